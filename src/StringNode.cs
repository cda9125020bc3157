using System;

namespace AEConfiguration
{
    /// <summary>
    /// One message of an alarm entry: the text shown for one language.
    /// </summary>
    public class StringNode
    {
        private string _language;
        private string _value;

        /// <summary>
        /// Raised by SetValue after the text has been stored.
        /// </summary>
        public event EventHandler OnValueChanged;

        public StringNode(string language, string value)
        {
            _language = language;
            _value = value;
        }

        /// <summary>
        /// Gets or sets the language code, such as "DE-DE".
        /// </summary>
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// Gets the message text; SetValue changes it.
        /// </summary>
        public string Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Stores the text and raises OnValueChanged. Every caller passes false for bReserved,
        /// which changes nothing here.
        /// </summary>
        public void SetValue(string value, bool bReserved)
        {
            _value = value;
            if (OnValueChanged != null)
                OnValueChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Tells which sub-entry a StringNode was added to, and the node itself.
    /// </summary>
    public class StringNodeAddedArgs : EventArgs
    {
        private AlarmSubEntryType _alarmType;
        private StringNode _node;

        public StringNodeAddedArgs(AlarmSubEntryType alarmType, StringNode node)
        {
            _alarmType = alarmType;
            _node = node;
        }

        public AlarmSubEntryType AlarmType
        {
            get { return _alarmType; }
        }

        public StringNode Node
        {
            get { return _node; }
        }
    }

    public delegate void StringNodesAddedEventHandler(object sender, StringNodeAddedArgs args);
}
