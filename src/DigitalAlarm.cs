namespace AEConfiguration
{
    /// <summary>
    /// A digital alarm: raised when its variable takes the value Val, with an Enable and a
    /// Return-to-normal sub-entry. The severity starts at 1 and Val at true, as the controls show
    /// them before a load.
    /// </summary>
    public class DigitalAlarm
    {
        private int _id;
        private EnableAlarmEntry _enable = new EnableAlarmEntry();
        private ReturnToNormalAlarmEntry _returnToNormal = new ReturnToNormalAlarmEntry();
        private int _updateMs;
        private int _severity = 1;
        private bool _val = true;

        public DigitalAlarm(int id)
        {
            _id = id;
        }

        public int ID
        {
            get { return _id; }
        }

        public EnableAlarmEntry Enable
        {
            get { return _enable; }
        }

        public ReturnToNormalAlarmEntry ReturnToNormal
        {
            get { return _returnToNormal; }
        }

        /// <summary>
        /// Gets the update interval in milliseconds; SetUpdateMs changes it.
        /// </summary>
        public int UpdateMs
        {
            get { return _updateMs; }
        }

        /// <summary>
        /// Every caller passes false for bReserved, which changes nothing here.
        /// </summary>
        public void SetUpdateMs(int updateMs, bool bReserved)
        {
            _updateMs = updateMs;
        }

        public int Severity
        {
            get { return _severity; }
            set { _severity = value; }
        }

        /// <summary>
        /// Gets or sets the value of the variable that raises the alarm: true for TRUE.
        /// </summary>
        public bool Val
        {
            get { return _val; }
            set { _val = value; }
        }
    }
}
