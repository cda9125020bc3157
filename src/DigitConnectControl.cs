/*
 * Shows a digital alarm's ID, trigger value, acknowledge flag and enabled flag. The constructor
 * copies these values into the controls once. No change handlers are attached, so edits made in
 * the controls are not written back to the alarm.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AEConfiguration
{
	/// <summary>
	/// Summary description for DigitConnectControl.
	/// </summary>
	public class DigitConnectControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox _gbDigitalAlarm;
		private System.Windows.Forms.GroupBox _gbGenerateAlarmOn;
		private System.Windows.Forms.RadioButton _rbTrue;
		private System.Windows.Forms.RadioButton _rbFalse;
		private System.Windows.Forms.CheckBox _cbVariableEnabled;
		private System.Windows.Forms.CheckBox _cbAcknoledgeRequired;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox _tbId;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The alarm must be non-null, since it is read straight away; the acknowledge and enabled
		/// flags come from its Enable sub-entry rather than from the alarm itself.
		/// </summary>
		public DigitConnectControl(DigitalAlarm alarm)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_tbId.Text = alarm.ID.ToString();
			// Both radio buttons are set because the designer checks _rbTrue by default; with Val
			// false, _rbTrue is cleared and _rbFalse checked.
			_rbTrue.Checked = alarm.Val;
			_rbFalse.Checked = !alarm.Val;
			_cbAcknoledgeRequired.Checked = alarm.Enable.Acknoledge;
			_cbVariableEnabled.Checked = alarm.Enable.Enabled;
		}


		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigitConnectControl));
			this._gbDigitalAlarm = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this._tbId = new System.Windows.Forms.TextBox();
			this._cbVariableEnabled = new System.Windows.Forms.CheckBox();
			this._cbAcknoledgeRequired = new System.Windows.Forms.CheckBox();
			this._gbGenerateAlarmOn = new System.Windows.Forms.GroupBox();
			this._rbTrue = new System.Windows.Forms.RadioButton();
			this._rbFalse = new System.Windows.Forms.RadioButton();
			this._gbDigitalAlarm.SuspendLayout();
			this._gbGenerateAlarmOn.SuspendLayout();
			this.SuspendLayout();
			// 
			// _gbDigitalAlarm
			// 
			this._gbDigitalAlarm.Controls.Add(this.label1);
			this._gbDigitalAlarm.Controls.Add(this._tbId);
			this._gbDigitalAlarm.Controls.Add(this._cbVariableEnabled);
			this._gbDigitalAlarm.Controls.Add(this._cbAcknoledgeRequired);
			this._gbDigitalAlarm.Controls.Add(this._gbGenerateAlarmOn);
			resources.ApplyResources(this._gbDigitalAlarm, "_gbDigitalAlarm");
			this._gbDigitalAlarm.Name = "_gbDigitalAlarm";
			this._gbDigitalAlarm.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// _tbId
			// 
			resources.ApplyResources(this._tbId, "_tbId");
			this._tbId.Name = "_tbId";
			// 
			// _cbVariableEnabled
			// 
			resources.ApplyResources(this._cbVariableEnabled, "_cbVariableEnabled");
			this._cbVariableEnabled.Name = "_cbVariableEnabled";
			this._cbVariableEnabled.UseVisualStyleBackColor = true;
			// 
			// _cbAcknoledgeRequired
			// 
			resources.ApplyResources(this._cbAcknoledgeRequired, "_cbAcknoledgeRequired");
			this._cbAcknoledgeRequired.Name = "_cbAcknoledgeRequired";
			this._cbAcknoledgeRequired.UseVisualStyleBackColor = true;
			// 
			// _gbGenerateAlarmOn
			// 
			this._gbGenerateAlarmOn.Controls.Add(this._rbTrue);
			this._gbGenerateAlarmOn.Controls.Add(this._rbFalse);
			resources.ApplyResources(this._gbGenerateAlarmOn, "_gbGenerateAlarmOn");
			this._gbGenerateAlarmOn.Name = "_gbGenerateAlarmOn";
			this._gbGenerateAlarmOn.TabStop = false;
			// 
			// _rbTrue
			// 
			resources.ApplyResources(this._rbTrue, "_rbTrue");
			this._rbTrue.Checked = true;
			this._rbTrue.Name = "_rbTrue";
			this._rbTrue.TabStop = true;
			this._rbTrue.UseVisualStyleBackColor = true;
			// 
			// _rbFalse
			// 
			resources.ApplyResources(this._rbFalse, "_rbFalse");
			this._rbFalse.Name = "_rbFalse";
			this._rbFalse.UseVisualStyleBackColor = true;
			// 
			// DigitConnectControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._gbDigitalAlarm);
			this.Name = "DigitConnectControl";
			this._gbDigitalAlarm.ResumeLayout(false);
			this._gbDigitalAlarm.PerformLayout();
			this._gbGenerateAlarmOn.ResumeLayout(false);
			this._gbGenerateAlarmOn.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
