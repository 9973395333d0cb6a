/*
 * Fills a two-part introduction with localized titles and text, plus a hot-key hint built in code.
 * The hint embeds a localized button caption. OK has no DialogResult of its own; its click handler
 * ends the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// A short introduction: where the program lives while minimized and how keys are added. Main
	/// shows it modally at the first start and the Help menu shows it modelessly, so OK closes it
	/// with Close, which works both ways.
	/// </summary>
	public class FormQuickIntro : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelPlaceTitle;
		private System.Windows.Forms.Label labelPlace;
		private System.Windows.Forms.Label labelKeysTitle;
		private System.Windows.Forms.Label labelKeys;
		private System.Windows.Forms.Button buttonOK;

		public FormQuickIntro()
		{
			InitializeComponent();
			Icon = new Icon(Main.FormsIconPath);

			Text = Application.ProductName + " - Quick Intro";
			labelPlaceTitle.Text = Main.loc.Gets(Main.loc.z48);
			labelPlace.Text = Main.loc.Gets(Main.loc.z49);
			// The localized caption is spliced into the sentence, so the hint names the button the
			// same way the main dialog labels it.
			labelKeys.Text = "To add a hot key, open the Main Dialog, choose the User Keys tab and press the '"
				+ Main.loc.Gets(Main.loc.z26) + "' button. A wizard will lead you through pressing the keys "
				+ "and choosing the program, folder or document they launch.";
			buttonOK.Text = Main.loc.Gets(Main.loc.z51);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelPlaceTitle = new System.Windows.Forms.Label();
			this.labelPlace = new System.Windows.Forms.Label();
			this.labelKeysTitle = new System.Windows.Forms.Label();
			this.labelKeys = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPlaceTitle
			// 
			this.labelPlaceTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
			this.labelPlaceTitle.Location = new System.Drawing.Point(16, 16);
			this.labelPlaceTitle.Name = "labelPlaceTitle";
			this.labelPlaceTitle.Size = new System.Drawing.Size(392, 16);
			this.labelPlaceTitle.TabIndex = 0;
			this.labelPlaceTitle.Text = "labelPlaceTitle";
			// 
			// labelPlace
			// 
			this.labelPlace.Location = new System.Drawing.Point(16, 40);
			this.labelPlace.Name = "labelPlace";
			this.labelPlace.Size = new System.Drawing.Size(392, 72);
			this.labelPlace.TabIndex = 1;
			this.labelPlace.Text = "labelPlace";
			// 
			// labelKeysTitle
			// 
			this.labelKeysTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
			this.labelKeysTitle.Location = new System.Drawing.Point(16, 120);
			this.labelKeysTitle.Name = "labelKeysTitle";
			this.labelKeysTitle.Size = new System.Drawing.Size(392, 16);
			this.labelKeysTitle.TabIndex = 2;
			this.labelKeysTitle.Text = "Adding hot keys";
			// 
			// labelKeys
			// 
			this.labelKeys.Location = new System.Drawing.Point(16, 144);
			this.labelKeys.Name = "labelKeys";
			this.labelKeys.Size = new System.Drawing.Size(392, 48);
			this.labelKeys.TabIndex = 3;
			this.labelKeys.Text = "labelKeys";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(168, 200);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(88, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// FormQuickIntro
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(424, 240);
			this.Controls.Add(this.labelPlaceTitle);
			this.Controls.Add(this.labelPlace);
			this.Controls.Add(this.labelKeysTitle);
			this.Controls.Add(this.labelKeys);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormQuickIntro";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormQuickIntro";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Escape reaches this handler too, because buttonOK is also the CancelButton. When the
			// form is shown modally, Close makes ShowDialog return DialogResult.Cancel.
			Close();
		}
	}
}
