/*
 * Runs a three-page wizard dialog that collects a registration key, checks it when the user leaves
 * the second page, and on Finish stores it in the shared settings and saves them. Next and Finish
 * are enabled per page by the selection handler, which the constructor also calls once so the
 * first page shown gets the right buttons. The starter class builds the form, fills every caption
 * and text from localized strings, can pause the launcher while the modal dialog is open, and
 * disposes the form afterward.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MelneZa.Universal.Classes;


namespace MivaDex.AIHotKey
{
	public class FormWizardEnterRegistrationCode : Crownwood.Magic.Forms.WizardDialog
	{
		public Crownwood.Magic.Controls.WizardPage wizardPage1;
		public Crownwood.Magic.Controls.WizardPage wizardPage2;

		
		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar1;
		private System.Windows.Forms.LinkLabel linkLabelGoAndRegister;

		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar2;
		private System.Windows.Forms.LinkLabel linkLabel2;
		public Crownwood.Magic.Controls.WizardPage wizardPage3;
		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar4;
		/// <summary>
		/// The key typed here is checked on Next from page index 1 and stored on Finish.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxKey;
		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar5;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		
		public FormWizardEnterRegistrationCode()
		{
			// Required designer support
			InitializeComponent();
			// Passing nulls works because the handler reads only SelectedIndex, which
			// InitializeComponent sets to 1, so Next is enabled and Finish is disabled at start.
			wizardControl_SelectionChanged(null, null);

			Icon = new Icon(Main.FormsIconPath);
		}


		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			//Required designer support
			//This piece of code should not be deleted or changed
			if ( disposing )
				if (components != null) 
					components.Dispose();
			
			
			// call base class
			base.Dispose(disposing);

		}

		/// <summary>
		/// Lets the starter class set the wizard's title text without reaching into the inherited
		/// wizardControl.
		/// </summary>
		public string WizardTitle {
			get {
				return wizardControl.Title;
			}
			set {
				wizardControl.Title = value;
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormWizardEnterRegistrationCode));
			this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
			this.linkLabelGoAndRegister = new System.Windows.Forms.LinkLabel();
			this.labelWithScrollBar1 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.labelWithScrollBar2 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
			this.labelWithScrollBar4 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.textBoxKey = new System.Windows.Forms.TextBox();
			this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.labelWithScrollBar5 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.wizardPage1.SuspendLayout();
			this.wizardPage2.SuspendLayout();
			this.wizardPage3.SuspendLayout();
			// 
			// wizardControl
			// 
			this.wizardControl.Name = "wizardControl";
			this.wizardControl.Picture = ((System.Drawing.Image)(resources.GetObject("wizardControl.Picture")));
			this.wizardControl.SelectedIndex = 1;
			this.wizardControl.Size = new System.Drawing.Size(352, 270);
			this.wizardControl.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
																								  this.wizardPage1,
																								  this.wizardPage2,
																								  this.wizardPage3});
			this.wizardControl.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_NextClick);
			this.wizardControl.FinishClick += new System.EventHandler(this.wizardControl_FinishClick);
			this.wizardControl.SelectionChanged += new System.EventHandler(this.wizardControl_SelectionChanged);
			// 
			// wizardPage1
			// 
			this.wizardPage1.CaptionTitle = "(Page Title)";
			this.wizardPage1.Controls.Add(this.linkLabelGoAndRegister);
			this.wizardPage1.Controls.Add(this.labelWithScrollBar1);
			this.wizardPage1.Controls.Add(this.labelWithScrollBar2);
			this.wizardPage1.FullPage = false;
			this.wizardPage1.Location = new System.Drawing.Point(0, 0);
			this.wizardPage1.Name = "wizardPage1";
			this.wizardPage1.Selected = false;
			this.wizardPage1.Size = new System.Drawing.Size(352, 141);
			this.wizardPage1.SubTitle = "(Page Description not defined)";
			this.wizardPage1.TabIndex = 3;
			// 
			// linkLabelGoAndRegister
			// 
			this.linkLabelGoAndRegister.Location = new System.Drawing.Point(24, 64);
			this.linkLabelGoAndRegister.Name = "linkLabelGoAndRegister";
			this.linkLabelGoAndRegister.Size = new System.Drawing.Size(160, 16);
			this.linkLabelGoAndRegister.TabIndex = 3;
			this.linkLabelGoAndRegister.TabStop = true;
			this.linkLabelGoAndRegister.Text = "http://www.product-site.example";
			this.linkLabelGoAndRegister.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGoAndRegister_LinkClicked);
			// 
			// labelWithScrollBar1
			// 
			this.labelWithScrollBar1.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar1.BackgroundImage")));
			this.labelWithScrollBar1.Lines = new string[] {
															  "labelWithScrollBar1 Text"};
			this.labelWithScrollBar1.Location = new System.Drawing.Point(8, 8);
			this.labelWithScrollBar1.Name = "labelWithScrollBar1";
			this.labelWithScrollBar1.Size = new System.Drawing.Size(336, 56);
			this.labelWithScrollBar1.TabIndex = 2;
			// 
			// labelWithScrollBar2
			// 
			this.labelWithScrollBar2.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar2.BackgroundImage")));
			this.labelWithScrollBar2.Lines = new string[] {
															  "labelWithScrollBar1 Text"};
			this.labelWithScrollBar2.Location = new System.Drawing.Point(8, 80);
			this.labelWithScrollBar2.Name = "labelWithScrollBar2";
			this.labelWithScrollBar2.Size = new System.Drawing.Size(336, 56);
			this.labelWithScrollBar2.TabIndex = 2;
			// 
			// wizardPage2
			// 
			this.wizardPage2.CaptionTitle = "(Page Title)";
			this.wizardPage2.Controls.Add(this.labelWithScrollBar4);
			this.wizardPage2.Controls.Add(this.textBoxKey);
			this.wizardPage2.FullPage = false;
			this.wizardPage2.Location = new System.Drawing.Point(0, 0);
			this.wizardPage2.Name = "wizardPage2";
			this.wizardPage2.Size = new System.Drawing.Size(352, 141);
			this.wizardPage2.SubTitle = "(Page Description not defined)";
			this.wizardPage2.TabIndex = 4;
			// 
			// labelWithScrollBar4
			// 
			this.labelWithScrollBar4.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar4.BackgroundImage")));
			this.labelWithScrollBar4.Lines = new string[] {
															  "labelWithScrollBar1 Text"};
			this.labelWithScrollBar4.Location = new System.Drawing.Point(8, 8);
			this.labelWithScrollBar4.Name = "labelWithScrollBar4";
			this.labelWithScrollBar4.Size = new System.Drawing.Size(336, 32);
			this.labelWithScrollBar4.TabIndex = 3;
			// 
			// textBoxKey
			// 
			this.textBoxKey.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxKey.Location = new System.Drawing.Point(13, 40);
			this.textBoxKey.Name = "textBoxKey";
			this.textBoxKey.Size = new System.Drawing.Size(328, 21);
			this.textBoxKey.TabIndex = 4;
			this.textBoxKey.Text = "";
			// 
			// wizardPage3
			// 
			this.wizardPage3.CaptionTitle = "(Page Title)";
			this.wizardPage3.Controls.Add(this.linkLabel2);
			this.wizardPage3.Controls.Add(this.labelWithScrollBar5);
			this.wizardPage3.FullPage = false;
			this.wizardPage3.Location = new System.Drawing.Point(0, 0);
			this.wizardPage3.Name = "wizardPage3";
			this.wizardPage3.Selected = false;
			this.wizardPage3.Size = new System.Drawing.Size(352, 141);
			this.wizardPage3.SubTitle = "(Page Description not defined)";
			this.wizardPage3.TabIndex = 6;
			// 
			// linkLabel2
			// 
			this.linkLabel2.Location = new System.Drawing.Point(16, 80);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(176, 16);
			this.linkLabel2.TabIndex = 6;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "http://www.product-site.example";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGoAndRegister_LinkClicked);
			// 
			// labelWithScrollBar5
			// 
			this.labelWithScrollBar5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithScrollBar5.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar5.BackgroundImage")));
			this.labelWithScrollBar5.Lines = new string[] {
															  "labelWithScrollBar1 Text"};
			this.labelWithScrollBar5.Location = new System.Drawing.Point(8, 8);
			this.labelWithScrollBar5.Name = "labelWithScrollBar5";
			this.labelWithScrollBar5.Size = new System.Drawing.Size(336, 72);
			this.labelWithScrollBar5.TabIndex = 5;
			// 
			// FormWizardEnterRegistrationCode
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(352, 270);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormWizardEnterRegistrationCode";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormWizardEnterRegistrationCode";
			this.wizardPage1.ResumeLayout(false);
			this.wizardPage2.ResumeLayout(false);
			this.wizardPage3.ResumeLayout(false);

		}

		#region Work with wizardControl
		private void wizardControl_SelectionChanged(object sender, System.EventArgs e)
		{
			// Pages 0 and 1 allow only Next and the last page, 2, allows only Finish; any other
			// index leaves the button states as they were.
			switch (wizardControl.SelectedIndex)
			{
				case 0:
					wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					wizardControl.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					break;
				case 1:
					wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					wizardControl.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					break;
				case 2:
					wizardControl.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					break;
			}
		}

		private void wizardControl_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only page index 1 is validated; setting Cancel keeps the wizard on that page after
			// the localized error message.
			switch (wizardControl.SelectedIndex)
			{
				case 1:
					// The same literal user name is stored at Finish, so the two must be changed
					// together for a valid key to stay valid.
					if (!HotKeyCodeWorker.CodeIsValid("this.textBoxUserName.Text", textBoxKey.Text))
					{
						e.Cancel = true;
						MessageBox.Show(Main.loc.Gets(Main.loc.z15));
					}
					break;
			} // switch		
		}

		private void wizardControl_FinishClick(object sender, System.EventArgs e)
		{
			Main.settings.UserName = "this.textBoxUserName.Text";
			Main.settings.UserCode = textBoxKey.Text;

			// The tray and main form are refreshed only when they exist or are shown, but the
			// settings are saved in every case.
			if (Main.trayIconManager != null)
			{
				Main.trayIconManager.UpdateRegisterMode();
				if (Main.FormMainNowShowed)
					Main.LinkToFormMain.RegisteredOrNotInit();
			}
			Main.settingsFileManager.SaveSettings(Main.settings);
		}
		#endregion
		
		#region False events
		/// <summary>
		/// Both link labels use this handler, so either one opens the same site.
		/// </summary>
		private void linkLabelGoAndRegister_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{			
			FileExecuter.SimpleExecute("http://www.product-site.example");
		}		
		#endregion
	}
	
	public abstract class FormWizardEnterRegistrationCodeStarterClass
	{
		public static DialogResult Go(bool startStopLauncher)
		{
			FormWizardEnterRegistrationCode form = new FormWizardEnterRegistrationCode();
				if (startStopLauncher) Main.waiterAndLauncher.Stop();
			
			form.Text = Main.loc.Gets(Main.loc.z16);
			form.WizardTitle = Main.loc.Gets(Main.loc.z17);
			form.wizardPage1.SubTitle = Main.loc.Gets(Main.loc.z18);
			form.labelWithScrollBar1.Lines = Main.loc.Getl(Main.loc.z19);
			form.labelWithScrollBar2.Lines = Main.loc.Getl(Main.loc.z20);
			form.wizardPage1.CaptionTitle = Main.loc.Gets(Main.loc.z52);
			form.wizardPage2.SubTitle = Main.loc.Gets(Main.loc.z21);
			form.labelWithScrollBar4.Lines = Main.loc.Getl(Main.loc.z23);
			form.wizardPage2.CaptionTitle = Main.loc.Gets(Main.loc.z53);
			form.wizardPage3.SubTitle = Main.loc.Gets(Main.loc.z24);
			form.labelWithScrollBar5.Lines = Main.loc.Getl(Main.loc.z25);
			form.wizardPage3.CaptionTitle = Main.loc.Gets(Main.loc.z54);

			// ShowDialog blocks until the wizard closes, and a form shown modally is not disposed
			// on close, so it is disposed here.
			DialogResult result = form.ShowDialog();
			form.Dispose();
				// The launcher is restarted only after the dialog closes, matching the stop made
				// before it opened.
				if (startStopLauncher) Main.waiterAndLauncher.Start();

			return result;
		}

	}
}
