using System.ComponentModel;
using System.Windows.Forms;

namespace AEConfiguration
{
    partial class LimitControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LimitControl));
            this._treeTableViewMessages = new _3S.CoDeSys.Controls.Controls.TreeTableView();
            this._ncSeverity = new System.Windows.Forms.NumericUpDown();
            this._tbLimit = new System.Windows.Forms.TextBox();
            this._labelLimit = new System.Windows.Forms.Label();
            this.severity = new System.Windows.Forms.Label();
            this._cbAcknoledgeRequired = new System.Windows.Forms.CheckBox();
            this._cbEnabled = new System.Windows.Forms.CheckBox();
            this._labelMessages = new System.Windows.Forms.Label();
            this._contextMenuTreeViewStrings = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this._ncSeverity)).BeginInit();
            this._contextMenuTreeViewStrings.SuspendLayout();
            this.SuspendLayout();
            // 
            // _treeTableViewMessages
            // 
            resources.ApplyResources(this._treeTableViewMessages, "_treeTableViewMessages");
            this._treeTableViewMessages.BackColor = System.Drawing.SystemColors.Window;
            this._treeTableViewMessages.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._treeTableViewMessages.DoNotShrinkColumnsAutomatically = false;
            this._treeTableViewMessages.GridLines = false;
            this._treeTableViewMessages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
            this._treeTableViewMessages.HideSelection = true;
            this._treeTableViewMessages.ImmediateEdit = false;
            this._treeTableViewMessages.Indent = 20;
            this._treeTableViewMessages.KeepColumnWidthsAdjusted = false;
            this._treeTableViewMessages.Model = null;
            this._treeTableViewMessages.MultiSelect = true;
            this._treeTableViewMessages.Name = "_treeTableViewMessages";
            this._treeTableViewMessages.OpenEditOnDblClk = false;
            this._treeTableViewMessages.ReadOnly = false;
            this._treeTableViewMessages.Scrollable = true;
            this._treeTableViewMessages.ShowLines = false;
            this._treeTableViewMessages.ShowPlusMinus = false;
            this._treeTableViewMessages.ShowRootLines = false;
            this._treeTableViewMessages.ContextMenuStrip = this._contextMenuTreeViewStrings;
            // 
            // _ncSeverity
            // 
            resources.ApplyResources(this._ncSeverity, "_ncSeverity");
            this._ncSeverity.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._ncSeverity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._ncSeverity.Name = "_ncSeverity";
            this._ncSeverity.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._ncSeverity.ValueChanged += new System.EventHandler(this.OnSeverityChanged);
            this._ncSeverity.Validating += new System.ComponentModel.CancelEventHandler(this.OnSeverityValidating);
            // 
            // _tbLimit
            // 
            resources.ApplyResources(this._tbLimit, "_tbLimit");
            this._tbLimit.Name = "_tbLimit";
            this._tbLimit.TextChanged += new System.EventHandler(this.OnLimitTextChanged);
            this._tbLimit.MouseClick+=new MouseEventHandler(OnTbLimitMouseClick);
            this._tbLimit.KeyPress+=new KeyPressEventHandler(OnKeyPress);
            this._tbLimit.Validating+= new CancelEventHandler(OnLimitValidating);
            // 
            // _labelLimit
            // 
            resources.ApplyResources(this._labelLimit,"_labelLimit");
            this._labelLimit.Name = "_labelLimit";
            // 
            // severity
            // 
            resources.ApplyResources(this.severity, "severity");
            this.severity.Name = "severity";
            // 
            // _cbAcknoledgeRequired
            // 
            resources.ApplyResources(this._cbAcknoledgeRequired, "_cbAcknoledgeRequired");
            this._cbAcknoledgeRequired.Name = "_cbAcknoledgeRequired";
            this._cbAcknoledgeRequired.UseVisualStyleBackColor = true;
            this._cbAcknoledgeRequired.CheckedChanged += new System.EventHandler(this.OnAcknoledgeRequiredCheckedChanged);
            // 
            // _cbEnabled
            // 
            resources.ApplyResources(this._cbEnabled, "_cbEnabled");
            this._cbEnabled.Name = "_cbEnabled";
            this._cbEnabled.UseVisualStyleBackColor = true;
            this._cbEnabled.CheckStateChanged += new System.EventHandler(this.OnEnableCheckedChanged);
            // 
            // _labelMessages
            // 
            resources.ApplyResources(this._labelMessages, "_labelMessages");
            this._labelMessages.Name = "_labelMessages";
            // 
            // _contextMenuTreeViewStrings
            // 
            this._contextMenuTreeViewStrings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem});
            this._contextMenuTreeViewStrings.Name = "contextMenuStrip1";
            resources.ApplyResources(this._contextMenuTreeViewStrings, "_contextMenuTreeViewStrings");
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.OnRemoveClick);
            // 
            // LimitControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._cbEnabled);
            this.Controls.Add(this._cbAcknoledgeRequired);
            this.Controls.Add(this._labelMessages);
            this.Controls.Add(this.severity);
            this.Controls.Add(this._labelLimit);
            this.Controls.Add(this._ncSeverity);
            this.Controls.Add(this._tbLimit);
            this.Controls.Add(this._treeTableViewMessages);
            this.Name = "LimitControl";
            ((System.ComponentModel.ISupportInitialize)(this._ncSeverity)).EndInit();
            this._contextMenuTreeViewStrings.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
