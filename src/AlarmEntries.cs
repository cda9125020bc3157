using System.Collections.Generic;

namespace AEConfiguration
{
    /// <summary>
    /// The kinds of sub-entry an alarm holds messages for.
    /// </summary>
    public enum AlarmSubEntryType
    {
        Enable,
        ReturnToNormal,
        Lo,
        LoLo,
        Hi,
        HiHi
    }

    /// <summary>
    /// What every alarm entry shares: its sub-entry type and its messages, one StringNode each.
    /// The bool that the SetXxx methods of the entries take is false from every caller and
    /// changes nothing.
    /// </summary>
    public abstract class AlarmSubEntry
    {
        private AlarmSubEntryType _alarmType;
        private List<StringNode> _stringNodes = new List<StringNode>();

        /// <summary>
        /// Raised by AddStringNode with this entry's type and the new node.
        /// </summary>
        public event StringNodesAddedEventHandler StringNodeAdded;

        protected AlarmSubEntry(AlarmSubEntryType alarmType)
        {
            _alarmType = alarmType;
        }

        /// <summary>
        /// Returns the messages in the order they were added, as a list of its own.
        /// </summary>
        public List<StringNode> GetVisibleStringNodes()
        {
            return new List<StringNode>(_stringNodes);
        }

        public void AddStringNode(StringNode node)
        {
            _stringNodes.Add(node);
            if (StringNodeAdded != null)
                StringNodeAdded(this, new StringNodeAddedArgs(_alarmType, node));
        }

        public void RemoveStringNode(StringNode node)
        {
            _stringNodes.Remove(node);
        }
    }

    /// <summary>
    /// The Enable sub-entry of a digital alarm.
    /// </summary>
    public class EnableAlarmEntry : AlarmSubEntry
    {
        private bool _enabled;
        private bool _acknoledge;

        public EnableAlarmEntry() : base(AlarmSubEntryType.Enable)
        {
        }

        public bool Enabled
        {
            get { return _enabled; }
        }

        public bool Acknoledge
        {
            get { return _acknoledge; }
        }

        public void SetEnabled(bool enabled, bool bReserved)
        {
            _enabled = enabled;
        }

        public void SetAckRequired(bool acknoledge, bool bReserved)
        {
            _acknoledge = acknoledge;
        }
    }

    /// <summary>
    /// The Return-to-normal sub-entry of a digital alarm.
    /// </summary>
    public class ReturnToNormalAlarmEntry : AlarmSubEntry
    {
        private bool _enabled;

        public ReturnToNormalAlarmEntry() : base(AlarmSubEntryType.ReturnToNormal)
        {
        }

        public bool Enabled
        {
            get { return _enabled; }
        }

        public void SetRetNormEnabled(bool enabled, bool bReserved)
        {
            _enabled = enabled;
        }
    }

    /// <summary>
    /// One limit of a limit alarm, made for Lo, LoLo, Hi or HiHi. The severity starts at 1, the
    /// lowest that LimitControl shows.
    /// </summary>
    public class LimitAlarmEntry : AlarmSubEntry
    {
        private double _limit;
        private int _severity = 1;
        private bool _acknoledge;
        private bool _enable;

        public LimitAlarmEntry(AlarmSubEntryType alarmType) : base(alarmType)
        {
        }

        public double Limit
        {
            get { return _limit; }
        }

        public int Severity
        {
            get { return _severity; }
        }

        public bool Acknoledge
        {
            get { return _acknoledge; }
        }

        public bool Enable
        {
            get { return _enable; }
        }

        public void SetLimit(double limit, bool bReserved)
        {
            _limit = limit;
        }

        public void SetSeverity(int severity, bool bReserved)
        {
            _severity = severity;
        }

        public void SetAcknoledge(bool acknoledge, bool bReserved)
        {
            _acknoledge = acknoledge;
        }

        public void SetEnable(bool enable, bool bReserved)
        {
            _enable = enable;
        }
    }
}
