/*
 * Shows a localized note and a never-show box. OK closes the form with DialogResult.OK, and Enter,
 * Escape and the close box also close it. The Closed handler then reads the box. When the box is
 * ticked, the handler clears the show flag and saves the settings at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Tells where the program went after the main form was hidden. A ticked box turns the helper
	/// off for good when the form closes, whichever way it is closed.
	/// </summary>
	public class FormWhereAppWhenMinimizeHelper : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.CheckBox checkBoxNeverShow;
		private System.Windows.Forms.Button buttonOK;

		public FormWhereAppWhenMinimizeHelper()
		{
			InitializeComponent();
			Icon = new Icon(Main.FormsIconPath);

			Text = Main.loc.Gets(Main.loc.z48);
			labelText.Text = Main.loc.Gets(Main.loc.z49);
			checkBoxNeverShow.Text = Main.loc.Gets(Main.loc.z50);
			buttonOK.Text = Main.loc.Gets(Main.loc.z51);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelText = new System.Windows.Forms.Label();
			this.checkBoxNeverShow = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelText
			// 
			this.labelText.Location = new System.Drawing.Point(16, 16);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(376, 72);
			this.labelText.TabIndex = 0;
			this.labelText.Text = "labelText";
			// 
			// checkBoxNeverShow
			// 
			this.checkBoxNeverShow.Location = new System.Drawing.Point(16, 96);
			this.checkBoxNeverShow.Name = "checkBoxNeverShow";
			this.checkBoxNeverShow.Size = new System.Drawing.Size(264, 24);
			this.checkBoxNeverShow.TabIndex = 1;
			this.checkBoxNeverShow.Text = "checkBoxNeverShow";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(304, 96);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(88, 24);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			// 
			// FormWhereAppWhenMinimizeHelper
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(408, 136);
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.checkBoxNeverShow);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormWhereAppWhenMinimizeHelper";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormWhereAppWhenMinimizeHelper";
			this.Closed += new System.EventHandler(this.FormWhereAppWhenMinimizeHelper_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormWhereAppWhenMinimizeHelper_Closed(object sender, System.EventArgs e)
		{
			// An unticked box leaves the settings untouched, so the helper keeps appearing.
			if (checkBoxNeverShow.Checked)
			{
				Main.settings.FormWhereAppWhenMinimizeHelperShowing = false;
				Main.settingsFileManager.SaveSettings(Main.settings);
			}
		}
	}
}
