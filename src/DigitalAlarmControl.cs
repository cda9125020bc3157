/*
 * Edits a DigitalAlarm: the enable and return-to-normal sub-entries, update interval, severity and
 * the value that raises the alarm. The constructor attaches empty string models to both tree
 * views. InitControl must then be called with an alarm before any edit handler runs, because every
 * handler reads _da or its cached entries. InitializeControl copies the alarm into the controls
 * and fills the models from the entries' visible string nodes. Later StringNodeAdded events append
 * nodes to the matching model. Each change handler writes back only when the control differs from
 * the alarm, so refreshing the controls from the alarm writes nothing back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using _3S.CoDeSys.Controls.Controls;
	

namespace AEConfiguration
{
	/// <summary>
	/// Summary description for DigitalAlarmControl.
	/// </summary>
	public class DigitalAlarmControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox _gbDigitalAlarm;
		private System.Windows.Forms.TabControl _tabControlDigitalAlarm;
		private System.Windows.Forms.TabPage _tpEnable;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox _cbVariableEnabled;
		private System.Windows.Forms.CheckBox _cbAcknoledgeRequired;
		private _3S.CoDeSys.Controls.Controls.TreeTableView _treeTableViewEnabled;
		private System.Windows.Forms.TextBox _tbUpdateInMs;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown _nummSeverity;
		private System.Windows.Forms.GroupBox _gbGenerateAlarmOn;
		private System.Windows.Forms.RadioButton _rbGenerateOnTrue;
		private System.Windows.Forms.RadioButton _rbGenerateOnFalse;
		private System.Windows.Forms.TabPage tabPage1;
		private TreeTableView _treeViewRetToNormalMsg;
		private Label label5;
		private CheckBox _cbReturnToNormal;

		/// <summary>
		/// Null until InitControl; the two entries are cached so their handlers can later be
		/// removed from the same objects they were added to.
		/// </summary>
		private DigitalAlarm _da;
		private ReturnToNormalAlarmEntry _retToNormEntry;
		private EnableAlarmEntry _enableEntry;

		/// <summary>
		/// One model per tree view, refilled from the matching entry by InitializeControl.
		/// </summary>
		private ModelTreeViewStrings _modelReturnToNormal;
		private ModelTreeViewStrings _modelEnabled;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public DigitalAlarmControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_modelReturnToNormal = new ModelTreeViewStrings();
			_treeViewRetToNormalMsg.Model = _modelReturnToNormal;

			_modelEnabled = new ModelTreeViewStrings();
			_treeTableViewEnabled.Model = _modelEnabled;
		}

		/// <summary>
		/// This may be called again for the same alarm or another one. Removing the handlers from
		/// the entries shown before keeps each new message node from being added to a view twice,
		/// and nodes of a previous alarm from being added at all.
		/// </summary>
		public void InitControl(DigitalAlarm alarm)
		{
			if (_da != null)
			{
				_retToNormEntry.StringNodeAdded -= new StringNodesAddedEventHandler(OnRetToNormEntryStringNodeAdded);
				_enableEntry.StringNodeAdded -= new StringNodesAddedEventHandler(OnEnableEntryStringNodeAdded);
			}
			_da = alarm;
			_retToNormEntry = _da.ReturnToNormal;
			_enableEntry = _da.Enable;

			_retToNormEntry.StringNodeAdded += new StringNodesAddedEventHandler(OnRetToNormEntryStringNodeAdded);
			_enableEntry.StringNodeAdded += new StringNodesAddedEventHandler(OnEnableEntryStringNodeAdded);

			InitializeControl();
		}

		/// <summary>
		/// Events carrying another sub-entry type are ignored, so only Enable nodes reach this
		/// model.
		/// </summary>
		private void OnEnableEntryStringNodeAdded(object sender, StringNodeAddedArgs args)
		{
			if(args.AlarmType.Equals(AlarmSubEntryType.Enable))
				_modelEnabled.AddNode(args.Node);
		}
		/// <summary>
		/// Likewise only ReturnToNormal nodes are added here.
		/// </summary>
		private void OnRetToNormEntryStringNodeAdded(object sender,StringNodeAddedArgs args)
		{
			if(args.AlarmType.Equals(AlarmSubEntryType.ReturnToNormal))
				_modelReturnToNormal.AddNode(args.Node);
		}
		
		/// <summary>
		/// Each model is emptied before loading, so nodes from a previously shown alarm don't
		/// remain; only nodes the entry reports as visible are listed.
		/// </summary>
		private void InitializeControl()
		{
			_cbAcknoledgeRequired.Checked = _enableEntry.Acknoledge;
			_cbReturnToNormal.Checked = _retToNormEntry.Enabled;

			_modelReturnToNormal.RemoveNodes();
			List<StringNode> retnodes = _retToNormEntry.GetVisibleStringNodes();
			foreach(StringNode node in retnodes)
			{
				_modelReturnToNormal.AddNode(node);
			}

			_modelEnabled.RemoveNodes();
			List<StringNode> nodes = _enableEntry.GetVisibleStringNodes();
			foreach(StringNode node in nodes)
			{
				_modelEnabled.AddNode(node);
			}
			_cbVariableEnabled.Checked = _enableEntry.Enabled;

			_tbUpdateInMs.Text = _da.UpdateMs.ToString();
			// The designer limits this NumericUpDown to 1..1000, and NumericUpDown throws if Value
			// is set outside that range.
			_nummSeverity.Value = _da.Severity;
			_rbGenerateOnTrue.Checked = _da.Val;
			_rbGenerateOnFalse.Checked = ! _da.Val;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// The first column gets a quarter of the view and the second a half, e.g. a 400-pixel
			// view gives 100 and 200; both columns must exist once the handle is created.
			_treeTableViewEnabled.Columns[0].Width = _treeTableViewEnabled.Width / 4;
			_treeTableViewEnabled.Columns[1].Width = _treeTableViewEnabled.Width / 2;

			_treeViewRetToNormalMsg.Columns[0].Width = _treeViewRetToNormalMsg.Width / 4;
			_treeViewRetToNormalMsg.Columns[1].Width = _treeViewRetToNormalMsg.Width / 2;
		}

		 protected override void OnSizeChanged(EventArgs e)
		 {
			 base.OnSizeChanged(e);
			 // SizeChanged can fire before any columns exist, so widths are set only once the view
			 // has columns.
			 if (_treeTableViewEnabled.Columns.Count > 0)
			 {
				 _treeTableViewEnabled.Columns[0].Width = _treeTableViewEnabled.Width / 4;
				 _treeTableViewEnabled.Columns[1].Width = _treeTableViewEnabled.Width / 2;
			 }
			 if (_treeViewRetToNormalMsg.Columns.Count > 0)
			 {
				 _treeViewRetToNormalMsg.Columns[0].Width = _treeViewRetToNormalMsg.Width / 4;
				 _treeViewRetToNormalMsg.Columns[1].Width = _treeViewRetToNormalMsg.Width / 2;
			 }
		}

		/// <summary>
		/// This guard stops the refresh in InitializeControl, which sets the checkbox from the
		/// entry, from writing the same value back.
		/// </summary>
		private void OnVariableCheckChanged(object sender, EventArgs e)
		{
			if (_enableEntry.Enabled != _cbVariableEnabled.Checked)
				_enableEntry.SetEnabled(_cbVariableEnabled.Checked, false);
		}
		
		private void OnAcknoledgeCheckedChanged(object sender, EventArgs e)
		{
			if (_enableEntry.Acknoledge != _cbAcknoledgeRequired.Checked)
				_enableEntry.SetAckRequired(_cbAcknoledgeRequired.Checked, false);
		}

		private void OnTbIdChanged(object sender, EventArgs e)
		{
		}

		private void OnUpdateMsChanged(object sender, EventArgs e)
		{
			// Text that is empty or won't parse becomes 0 through Normalize; key filtering in
			// OnKeyPress leaves typed input as decimal digits.
			int updateMs = Normalize.GetValueNormalizedInt(_tbUpdateInMs.Text);
			if (_da.UpdateMs != updateMs)
				_da.SetUpdateMs(updateMs, false);
		}

		/// <summary>
		/// Both radio buttons route here and only _rbGenerateOnTrue is read, so the unchecking and
		/// checking events give one result; the second event finds Val already equal and does
		/// nothing.
		/// </summary>
		private void OnGenerateAlarmOnCheckedChanged(object sender, EventArgs e)
		{
			if (_da.Val != _rbGenerateOnTrue.Checked)
				_da.Val = _rbGenerateOnTrue.Checked;
		}
		
		/// <summary>
		/// Also wired to the group box's TextChanged. With no decimal places set, the cast keeps
		/// the whole value.
		/// </summary>
		private void OnSeverityTextChanged(object sender, EventArgs e)
		{
			if (_da.Severity != (int)_nummSeverity.Value)
				_da.Severity = (int)_nummSeverity.Value;
		}

		/// <summary>
		/// Backspace (char 8) always passes through; any other key reaches the text box only if it
		/// is a digit from '0' to '9'.
		/// </summary>
		private void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar != 8)
			{
				if (e.KeyChar >= '0' && e.KeyChar <= '9')
					e.Handled = false;
				else
					e.Handled = true;
			}
		}

		private void _cbReturnToNormal_CheckedChanged(object sender, EventArgs e)
		{
			if (!_cbReturnToNormal.Checked.Equals(_retToNormEntry.Enabled))
				_retToNormEntry.SetRetNormEnabled(_cbReturnToNormal.Checked, false);
		}

		/// <summary>
		/// Selecting all on click lets the next typed digits replace the whole interval.
		/// </summary>
		private void OnTBUpdateInMsMouseClick(object sender, MouseEventArgs e)
		{
			_tbUpdateInMs.SelectAll();
		}

		/// <summary>
		/// When the control is left, the typed text is committed to the alarm by reading Value, and
		/// the stored severity is written back into the displayed text.
		/// </summary>
		private void OnSeverityValidating(object sender, CancelEventArgs e)
		{
			decimal typedSeverity = _nummSeverity.Value;
			_nummSeverity.Text = _da.Severity.ToString();
		}
		

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removing the handlers stops the alarm's entries from holding this control
				// through their delegates after disposal.
				if (_da != null)
				{
					_retToNormEntry.StringNodeAdded -= new StringNodesAddedEventHandler(OnRetToNormEntryStringNodeAdded);
					_enableEntry.StringNodeAdded -= new StringNodesAddedEventHandler(OnEnableEntryStringNodeAdded);
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigitalAlarmControl));
			this._gbDigitalAlarm = new System.Windows.Forms.GroupBox();
			this._gbGenerateAlarmOn = new System.Windows.Forms.GroupBox();
			this._rbGenerateOnFalse = new System.Windows.Forms.RadioButton();
			this._rbGenerateOnTrue = new System.Windows.Forms.RadioButton();
			this._nummSeverity = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this._tbUpdateInMs = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this._tabControlDigitalAlarm = new System.Windows.Forms.TabControl();
			this._tpEnable = new System.Windows.Forms.TabPage();
			this._treeTableViewEnabled = new _3S.CoDeSys.Controls.Controls.TreeTableView();
			this.label1 = new System.Windows.Forms.Label();
			this._cbVariableEnabled = new System.Windows.Forms.CheckBox();
			this._cbAcknoledgeRequired = new System.Windows.Forms.CheckBox();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this._treeViewRetToNormalMsg = new _3S.CoDeSys.Controls.Controls.TreeTableView();
			this.label5 = new System.Windows.Forms.Label();
			this._cbReturnToNormal = new System.Windows.Forms.CheckBox();
			this._gbDigitalAlarm.SuspendLayout();
			this._gbGenerateAlarmOn.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._nummSeverity)).BeginInit();
			this._tabControlDigitalAlarm.SuspendLayout();
			this._tpEnable.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _gbDigitalAlarm
			// 
			this._gbDigitalAlarm.Controls.Add(this._gbGenerateAlarmOn);
			this._gbDigitalAlarm.Controls.Add(this._nummSeverity);
			this._gbDigitalAlarm.Controls.Add(this.label3);
			this._gbDigitalAlarm.Controls.Add(this._tbUpdateInMs);
			this._gbDigitalAlarm.Controls.Add(this.label4);
			this._gbDigitalAlarm.Controls.Add(this._tabControlDigitalAlarm);
			resources.ApplyResources(this._gbDigitalAlarm, "_gbDigitalAlarm");
			this._gbDigitalAlarm.Name = "_gbDigitalAlarm";
			this._gbDigitalAlarm.TabStop = false;
			this._gbDigitalAlarm.TextChanged += new System.EventHandler(this.OnSeverityTextChanged);
			// 
			// _gbGenerateAlarmOn
			// 
			this._gbGenerateAlarmOn.Controls.Add(this._rbGenerateOnFalse);
			this._gbGenerateAlarmOn.Controls.Add(this._rbGenerateOnTrue);
			resources.ApplyResources(this._gbGenerateAlarmOn, "_gbGenerateAlarmOn");
			this._gbGenerateAlarmOn.Name = "_gbGenerateAlarmOn";
			this._gbGenerateAlarmOn.TabStop = false;
			// 
			// _rbGenerateOnFalse
			// 
			resources.ApplyResources(this._rbGenerateOnFalse, "_rbGenerateOnFalse");
			this._rbGenerateOnFalse.Name = "_rbGenerateOnFalse";
			this._rbGenerateOnFalse.UseVisualStyleBackColor = true;
			this._rbGenerateOnFalse.CheckedChanged += new System.EventHandler(this.OnGenerateAlarmOnCheckedChanged);
			// 
			// _rbGenerateOnTrue
			// 
			resources.ApplyResources(this._rbGenerateOnTrue, "_rbGenerateOnTrue");
			this._rbGenerateOnTrue.Checked = true;
			this._rbGenerateOnTrue.Name = "_rbGenerateOnTrue";
			this._rbGenerateOnTrue.TabStop = true;
			this._rbGenerateOnTrue.UseVisualStyleBackColor = true;
			this._rbGenerateOnTrue.CheckedChanged += new System.EventHandler(this.OnGenerateAlarmOnCheckedChanged);
			// 
			// _nummSeverity
			// 
			resources.ApplyResources(this._nummSeverity, "_nummSeverity");
			this._nummSeverity.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this._nummSeverity.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this._nummSeverity.Name = "_nummSeverity";
			this._nummSeverity.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this._nummSeverity.ValueChanged += new System.EventHandler(this.OnSeverityTextChanged);
			this._nummSeverity.Validating += new System.ComponentModel.CancelEventHandler(this.OnSeverityValidating);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// _tbUpdateInMs
			// 
			resources.ApplyResources(this._tbUpdateInMs, "_tbUpdateInMs");
			this._tbUpdateInMs.Name = "_tbUpdateInMs";
			this._tbUpdateInMs.TextChanged += new System.EventHandler(this.OnUpdateMsChanged);
			this._tbUpdateInMs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnTBUpdateInMsMouseClick);
			this._tbUpdateInMs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// _tabControlDigitalAlarm
			// 
			resources.ApplyResources(this._tabControlDigitalAlarm, "_tabControlDigitalAlarm");
			this._tabControlDigitalAlarm.Controls.Add(this._tpEnable);
			this._tabControlDigitalAlarm.Controls.Add(this.tabPage1);
			this._tabControlDigitalAlarm.Name = "_tabControlDigitalAlarm";
			this._tabControlDigitalAlarm.SelectedIndex = 0;
			// 
			// _tpEnable
			// 
			this._tpEnable.Controls.Add(this._treeTableViewEnabled);
			this._tpEnable.Controls.Add(this.label1);
			this._tpEnable.Controls.Add(this._cbVariableEnabled);
			this._tpEnable.Controls.Add(this._cbAcknoledgeRequired);
			resources.ApplyResources(this._tpEnable, "_tpEnable");
			this._tpEnable.Name = "_tpEnable";
			this._tpEnable.UseVisualStyleBackColor = true;
			// 
			// _treeTableViewEnabled
			// 
			resources.ApplyResources(this._treeTableViewEnabled, "_treeTableViewEnabled");
			this._treeTableViewEnabled.BackColor = System.Drawing.SystemColors.Window;
			this._treeTableViewEnabled.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._treeTableViewEnabled.DoNotShrinkColumnsAutomatically = false;
			this._treeTableViewEnabled.GridLines = false;
			this._treeTableViewEnabled.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
			this._treeTableViewEnabled.HideSelection = true;
			this._treeTableViewEnabled.ImmediateEdit = false;
			this._treeTableViewEnabled.Indent = ((uint)(20u));
			this._treeTableViewEnabled.KeepColumnWidthsAdjusted = false;
			this._treeTableViewEnabled.Model = null;
			this._treeTableViewEnabled.MultiSelect = true;
			this._treeTableViewEnabled.Name = "_treeTableViewEnabled";
			this._treeTableViewEnabled.OpenEditOnDblClk = false;
			this._treeTableViewEnabled.ReadOnly = false;
			this._treeTableViewEnabled.Scrollable = true;
			this._treeTableViewEnabled.ShowLines = false;
			this._treeTableViewEnabled.ShowPlusMinus = false;
			this._treeTableViewEnabled.ShowRootLines = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// _cbVariableEnabled
			// 
			resources.ApplyResources(this._cbVariableEnabled, "_cbVariableEnabled");
			this._cbVariableEnabled.Name = "_cbVariableEnabled";
			this._cbVariableEnabled.UseVisualStyleBackColor = true;
			this._cbVariableEnabled.CheckedChanged += new System.EventHandler(this.OnVariableCheckChanged);
			// 
			// _cbAcknoledgeRequired
			// 
			resources.ApplyResources(this._cbAcknoledgeRequired, "_cbAcknoledgeRequired");
			this._cbAcknoledgeRequired.Name = "_cbAcknoledgeRequired";
			this._cbAcknoledgeRequired.UseVisualStyleBackColor = true;
			this._cbAcknoledgeRequired.CheckedChanged += new System.EventHandler(this.OnAcknoledgeCheckedChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this._treeViewRetToNormalMsg);
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Controls.Add(this._cbReturnToNormal);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// _treeViewRetToNormalMsg
			// 
			resources.ApplyResources(this._treeViewRetToNormalMsg, "_treeViewRetToNormalMsg");
			this._treeViewRetToNormalMsg.BackColor = System.Drawing.SystemColors.Window;
			this._treeViewRetToNormalMsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._treeViewRetToNormalMsg.DoNotShrinkColumnsAutomatically = false;
			this._treeViewRetToNormalMsg.GridLines = false;
			this._treeViewRetToNormalMsg.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
			this._treeViewRetToNormalMsg.HideSelection = true;
			this._treeViewRetToNormalMsg.ImmediateEdit = false;
			this._treeViewRetToNormalMsg.Indent = ((uint)(20u));
			this._treeViewRetToNormalMsg.KeepColumnWidthsAdjusted = false;
			this._treeViewRetToNormalMsg.Model = null;
			this._treeViewRetToNormalMsg.MultiSelect = true;
			this._treeViewRetToNormalMsg.Name = "_treeViewRetToNormalMsg";
			this._treeViewRetToNormalMsg.OpenEditOnDblClk = false;
			this._treeViewRetToNormalMsg.ReadOnly = false;
			this._treeViewRetToNormalMsg.Scrollable = true;
			this._treeViewRetToNormalMsg.ShowLines = false;
			this._treeViewRetToNormalMsg.ShowPlusMinus = false;
			this._treeViewRetToNormalMsg.ShowRootLines = false;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// _cbReturnToNormal
			// 
			resources.ApplyResources(this._cbReturnToNormal, "_cbReturnToNormal");
			this._cbReturnToNormal.Name = "_cbReturnToNormal";
			this._cbReturnToNormal.UseVisualStyleBackColor = true;
			this._cbReturnToNormal.CheckedChanged += new System.EventHandler(this._cbReturnToNormal_CheckedChanged);
			// 
			// DigitalAlarmControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._gbDigitalAlarm);
			this.Name = "DigitalAlarmControl";
			this._gbDigitalAlarm.ResumeLayout(false);
			this._gbDigitalAlarm.PerformLayout();
			this._gbGenerateAlarmOn.ResumeLayout(false);
			this._gbGenerateAlarmOn.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._nummSeverity)).EndInit();
			this._tabControlDigitalAlarm.ResumeLayout(false);
			this._tpEnable.ResumeLayout(false);
			this._tpEnable.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
