/*
 * Binds one limit alarm entry to a set of editors: a text box for the numeric limit, a severity
 * spinner, two check boxes and a table of its message strings. Assigning LimitEntry pushes the
 * entry's values into the controls. After that, each control's change handler writes back to the
 * entry only when the control differs from it, so the values loaded by the setter cause no
 * write-back. The entry's StringNodeAdded event appends new Lo, LoLo, Hi and HiHi messages to the
 * table model. Removal through the context menu rebuilds the table from the entry. Key filtering
 * and validation on the limit box restrict typed input and flag unparsable text through an
 * ErrorProvider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using _3S.CoDeSys.Controls.Controls;


namespace AEConfiguration
{
    /// <summary>
    /// <see cref="UserControl"/> that displays an eaditable list of languages and strings for limit alarm messages.
    /// </summary>
    public partial class LimitControl : System.Windows.Forms.UserControl
    {
	
        #region Variablen

        /// <summary>
        /// Rows shown in the message table; created in the constructor and refilled whenever the
        /// entry or its messages change.
        /// </summary>
        private ModelTreeViewStrings _model;
        /// <summary>
        /// The entry being edited; the change handlers dereference it, so it must be assigned
        /// before the user touches any control.
        /// </summary>
        private LimitAlarmEntry      _limitEntry;


        private _3S.CoDeSys.Controls.Controls.TreeTableView _treeTableViewMessages;
        private System.Windows.Forms.NumericUpDown          _ncSeverity;
        private System.Windows.Forms.TextBox                _tbLimit;
        private System.Windows.Forms.Label                  _labelLimit;
        private System.Windows.Forms.Label                  severity;
        /// <summary>
        /// Created here rather than by InitializeComponent, so it is not added to the components
        /// container that Dispose clears.
        /// </summary>
        private System.Windows.Forms.ErrorProvider          _errorProvider = new ErrorProvider();
        private System.Windows.Forms.CheckBox               _cbAcknoledgeRequired;
        private System.Windows.Forms.CheckBox               _cbEnabled;
        private System.Windows.Forms.Label                  _labelMessages;
        private ContextMenuStrip                            _contextMenuTreeViewStrings;
        private ToolStripMenuItem                           removeToolStripMenuItem;

        #endregion
		
        #region Konstruktoren

        public LimitControl()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
            // Assigned after InitializeComponent because the designer code sets the table's Model
            // to null.
            _model = new ModelTreeViewStrings();
            _treeTableViewMessages.Model = _model;
        }

        #endregion

        #region Überschriebene Funktionen

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated (e);
            // The column widths are fractions of the table width at handle creation, e.g. width
            // 400 gives 100 for the language column and 200 for the message column.
            _treeTableViewMessages.Columns[0].Width = _treeTableViewMessages.Width / 4;
            _treeTableViewMessages.Columns[1].Width = _treeTableViewMessages.Width / 2 ;
        }
        #endregion

 
        #region Eigenschaften

        /// <summary>
        /// Gets or sets the <see cref="LimitAlarmEntry"/> that will be edited in this <see cref="UserControl"/>.
        /// </summary>
        public LimitAlarmEntry LimitEntry
        {
            get { return _limitEntry; }
            set
            {
                // Unsubscribing from the previous entry keeps its message additions out of this
                // table and prevents a second subscription when the same entry is assigned again.
                if (_limitEntry != null)
                    _limitEntry.StringNodeAdded -= new StringNodesAddedEventHandler(OnLimitEntryStringNodeAdded);  // ensure not to double add a eventhandler
                _limitEntry = value;
                if (_limitEntry != null)
                {
                    _limitEntry.StringNodeAdded += new StringNodesAddedEventHandler(OnLimitEntryStringNodeAdded);
                    
                    List<StringNode> strings = _limitEntry.GetVisibleStringNodes();

                    // The table is cleared first so rows of a previous entry do not remain.
                    _model.RemoveNodes();
                    foreach (StringNode stringNode in strings)
                        _model.AddNode(stringNode);

                    // Setting Text raises OnLimitTextChanged, but the text then equals the entry's
                    // invariant string, so nothing is written back.
                    _tbLimit.Text = _limitEntry.Limit.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);


                    try
                    {
                        // NumericUpDown throws when the value lies outside 1..1000.
                        _ncSeverity.Value = _limitEntry.Severity;
                    }
                    catch
                    {
                        // The handler is detached while showing the fallback 1, so an entry
                        // holding, say, severity 0 keeps 0 instead of being overwritten with 1.
                        _ncSeverity.ValueChanged -= new EventHandler(OnSeverityChanged);
                        _ncSeverity.Value = 1;
                        _ncSeverity.ValueChanged += new EventHandler(OnSeverityChanged);
                    }
                    _cbAcknoledgeRequired.Checked = _limitEntry.Acknoledge;
                    _cbEnabled.Checked = _limitEntry.Enable;
                }
            }
        }

        private void OnLimitEntryStringNodeAdded(object sender, StringNodeAddedArgs args)
        {
            // Messages of any other alarm type are ignored; only these four subtypes belong to a
            // limit table.
            if( args.AlarmType.Equals(AlarmSubEntryType.Lo) ||
                args.AlarmType.Equals(AlarmSubEntryType.LoLo) ||
                args.AlarmType.Equals(AlarmSubEntryType.Hi) ||
                args.AlarmType.Equals(AlarmSubEntryType.HiHi))
                _model.AddNode(args.Node);
        }

        /// <summary>
        /// Gets or sets the label text for the limit text box.
        /// </summary>
        public string LabelValue
        {
            get { return _labelLimit.Text;}
            set { _labelLimit.Text = value;}
        }

        /// <summary>
        /// Gets or sets the label text for the string table.
        /// </summary>
        public string LabelMessage
        {
            get { return _labelMessages.Text;}
            set { _labelMessages.Text = value;}
        }

        private void OnLimitTextChanged(object sender, System.EventArgs e)
        {
            // The comparison with the invariant string distinguishes user edits from text set by
            // the LimitEntry setter.
            string stringRep = _limitEntry.Limit.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

            if( stringRep != _tbLimit.Text)
            {
                try
                {
                    double limit = Double.Parse(_tbLimit.Text, System.Globalization.NumberFormatInfo.InvariantInfo) ;
                    _limitEntry.SetLimit(limit,false);
                }
                catch
                {
                    // Text that does not parse, such as an empty box or "1E", sets the limit to 0
                    // while the text stays as typed.
                    _limitEntry.SetLimit(0,false);
                }
            }
        }

        private void OnSeverityChanged(object sender, System.EventArgs e)
        {
            // Skipping equal values avoids a redundant write when the setter loads the spinner.
            if (_limitEntry.Severity != _ncSeverity.Value)
                _limitEntry.SetSeverity((int)_ncSeverity.Value,false);
        }

        private void OnAcknoledgeRequiredCheckedChanged(object sender, System.EventArgs e)
        {
            if( _limitEntry.Acknoledge != _cbAcknoledgeRequired.Checked)
                _limitEntry.SetAcknoledge(_cbAcknoledgeRequired.Checked,false);
        }

        private void OnEnableCheckedChanged(object sender, System.EventArgs e)
        {
            if( _limitEntry.Enable != _cbEnabled.Checked)
                _limitEntry.SetEnable(_cbEnabled.Checked,false);
        }

        #endregion

        #region Methoden

    	private TreeNodeString GetSelectedStringNode()
        {
            // With several rows selected only the first is used; a null result means no row or a
            // row that is not a TreeNodeString.
            if (_treeTableViewMessages.SelectedNodes.Count != 0)
            {
                TreeTableViewNode selectedNode = _treeTableViewMessages.SelectedNodes[0];
                if (selectedNode != null)
                {
                    return _treeTableViewMessages.GetModelNode(selectedNode) as TreeNodeString;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Removes the message of the selected row from the entry and refills the table; with no
        /// row selected it does nothing.
        /// </summary>
        private void OnRemoveClick(object sender, System.EventArgs e)
        {
            TreeNodeString selectedNode = GetSelectedStringNode();
            if (selectedNode != null)
            {
                _limitEntry.RemoveStringNode(selectedNode.StringNode);
                // The whole list is rebuilt from the entry instead of dropping one row, so the
                // table matches GetVisibleStringNodes.
                _model.RemoveNodes();
                foreach (StringNode stringNode in _limitEntry.GetVisibleStringNodes())
                    _model.AddNode(stringNode);
            }
        }

        /// <summary>
        /// Handles the pressed key to enable editing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace is always let through so the text can be shortened.
            if(e.KeyChar == 0x08) // backspace
                return;

            // Upper-casing lets one Contains("E") check catch an existing exponent written as 'e'
            // or 'E'.
            string stValue = _tbLimit.Text.ToUpper();

            // The decision is based on the whole text, not on the caret position.
            if(e.KeyChar == '-')
            {
                if(IsValidNegativeValue(stValue))
                    e.Handled = false;
                else
                    e.Handled = true;
                return;
            }

            // Setting Handled to true discards the key.
            if(e.KeyChar >= '0'  && e.KeyChar <= '9')
                e.Handled = false;
            else if(e.KeyChar == 'E' || e.KeyChar == 'e' || e.KeyChar == '.')
            {
                // A second '.' is refused, e.g. "1.5" blocks '.', and a second exponent letter is
                // refused in either case.
                if(e.KeyChar == '.' && stValue.Contains("."))
                    e.Handled=true;
                else if((e.KeyChar == 'E' && stValue.Contains("E")) || (e.KeyChar == 'e' && stValue.Contains("E")))
                    e.Handled=true;
                else
                    e.Handled=false;
            }
            else
                e.Handled=true;
        }

        /// <summary>
        /// Refuses a minus only when the text starts with '-' and already has another '-' after it:
        /// "-2E" accepts '-', "2E-3" accepts it, "-2E-3" refuses it.
        /// </summary>
        private bool IsValidNegativeValue(string stValue)
        {
            if(stValue.StartsWith("-"))
            {
                string stRest = stValue.Substring(1);
                if(!stRest.Contains("-"))
                    return true;
                else
                {
                    string[] stExponents = stValue.Split('-');
                    if(stExponents.Length == 2)
                    {
                        return true; 
                    }
                    return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// The handler never sets e.Cancel, so focus may leave; bad input is only marked with the
        /// error icon and message.
        /// </summary>
        private void OnLimitValidating(object sender, CancelEventArgs e)
        {
            string stValue = _tbLimit.Text;
            stValue = stValue.ToUpper();
            try
            {
               Double.Parse(stValue, System.Globalization.NumberFormatInfo.InvariantInfo);
                string[] exponents = stValue.Split('E');
                if(  (exponents.Length == 3 && exponents[1].EndsWith("E") && exponents[2] == String.Empty )||
                     (exponents.Length == 3 && !exponents[1].EndsWith("E")))
                {
                    // The message is built from the IncorrectLimitFormat resource with the
                    // upper-cased text inserted.
                    _errorProvider.SetError(_tbLimit, String.Format(global::AEConfiguration.Properties.Resources.IncorrectLimitFormat, stValue));
                }
                else
                    _errorProvider.SetError(_tbLimit, ""); 
            }
            catch
            {
                // Parse failure, e.g. "1.2.3" or "-", marks the box with the same message.
                _errorProvider.SetError(_tbLimit, String.Format(global::AEConfiguration.Properties.Resources.IncorrectLimitFormat, stValue));
            }
        }

        private void OnTbLimitMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Selecting all on click lets typing replace the whole value.
            _tbLimit.SelectAll();
        }

        private void OnSeverityValidating(object sender, CancelEventArgs e)
        {
            // Reading Value commits the typed text to the entry first; the severity the entry then
            // holds is shown again when focus leaves.
            decimal typedSeverity = _ncSeverity.Value;
            // Replacing the text afterwards discards any typed digits that the spinner did not
            // accept.
            _ncSeverity.Text = _limitEntry.Severity.ToString();
        }

        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Allen benutzten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // Detaching from the entry stops it from keeping a reference to this control and from
            // calling into it after disposal.
            if( disposing && (_limitEntry != null) )
                _limitEntry.StringNodeAdded -= new StringNodesAddedEventHandler(OnLimitEntryStringNodeAdded);
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

    }
}
