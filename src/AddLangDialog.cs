/*
 * Collects a language code from the user and returns it upper-cased through Lang. The OK button
 * starts disabled. OnLangTextChanged re-checks the text on every edit: it enables OK and clears
 * the error icon while IsLangValid passes, and otherwise disables OK and shows an example format
 * beside the text box.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace AEConfiguration
{
	/// <summary>
	/// Summary description for AddLangDialog.
	/// </summary>
	public class AddLangDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button _buttonOk;
		private System.Windows.Forms.Button _buttonCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox _tbLang;
		private System.Windows.Forms.ErrorProvider _errorproviederInsertLang;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		

		public AddLangDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public string Lang
		{
			get
			{
				// Upper-cases on every read, so typing "de-de" yields "DE-DE"; the text box itself
				// keeps what was typed.
				return _tbLang.Text.ToUpper();
			}
		}

		private void OnLangTextChanged(object sender, EventArgs e)
		{
			if (IsLangValid())
			{
				_errorproviederInsertLang.SetError(_tbLang,"");
				_buttonOk.Enabled = true;
			}
			else
			{
				_errorproviederInsertLang.SetError(_tbLang,"Language is not valid (e.g. DE-DE).");
				_buttonOk.Enabled = false;
			}
		}

		private void OnLangValidated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Only counts hyphen-separated pieces: "DE-DE" gives two and passes, while "DE" gives one
		/// and "A-B-C" gives three. A lone "-" splits into two empty pieces and passes too.
		/// </summary>
		private bool IsLangValid()
		{
			string lang = _tbLang.Text;
			string[] parts = lang.Split('-');
			if (parts.Length == 2)
				return true;
			else
				return false;
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddLangDialog));
			this._buttonOk = new System.Windows.Forms.Button();
			this._buttonCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this._tbLang = new System.Windows.Forms.TextBox();
			this._errorproviederInsertLang = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this._errorproviederInsertLang)).BeginInit();
			this.SuspendLayout();
			// 
			// _buttonOk
			// 
			this._buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this._buttonOk, "_buttonOk");
			this._buttonOk.Enabled = false;
			this._buttonOk.Name = "_buttonOk";
			this._buttonOk.UseVisualStyleBackColor = true;
			// 
			// _buttonCancel
			// 
			this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this._buttonCancel, "_buttonCancel");
			this._buttonCancel.Name = "_buttonCancel";
			this._buttonCancel.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// _tbLang
			// 
			resources.ApplyResources(this._tbLang, "_tbLang");
			this._tbLang.Name = "_tbLang";
			this._tbLang.TextChanged += new System.EventHandler(this.OnLangTextChanged);
			this._tbLang.Validated += new System.EventHandler(this.OnLangValidated);
			// 
			// _errorproviederInsertLang
			// 
			this._errorproviederInsertLang.ContainerControl = this;
			// 
			// AddLangDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tbLang);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._buttonCancel);
			this.Controls.Add(this._buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AddLangDialog";
			((System.ComponentModel.ISupportInitialize)(this._errorproviederInsertLang)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
