using System;
using System.Drawing;
using System.Windows.Forms;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Asks whether closing the main form exits the program or hides it. The caller reads Result
	/// after ShowDialog; closing the window any other way leaves it at Cancel.
	/// </summary>
	public class FormCloseOrMinimize : System.Windows.Forms.Form
	{
		/// <summary>
		/// The values are stored in the settings as integers, so the order must not change.
		/// </summary>
		public enum Results { Cancel, ExitApp, HideWindow }

		public Results Result = Results.Cancel;

		private System.Windows.Forms.Label labelQuestion;
		private System.Windows.Forms.Button buttonExitApp;
		private System.Windows.Forms.Button buttonHideWindow;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.CheckBox checkBoxNeverShow;

		public FormCloseOrMinimize()
		{
			InitializeComponent();
			Icon = new Icon(Main.FormsIconPath);
			// Becoming the CancelButton gave the button DialogResult.Cancel, which would close the
			// form before the handler could refuse; the handler decides instead.
			buttonCancel.DialogResult = DialogResult.None;

			Text = Main.loc.Gets(Main.loc.z41);
			labelQuestion.Text = Main.loc.Gets(Main.loc.z44);
			buttonExitApp.Text = Main.loc.Gets(Main.loc.z46);
			buttonHideWindow.Text = Main.loc.Gets(Main.loc.z47);
			buttonCancel.Text = Main.loc.Gets(Main.loc.z45);
			checkBoxNeverShow.Text = Main.loc.Gets(Main.loc.z42);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelQuestion = new System.Windows.Forms.Label();
			this.buttonExitApp = new System.Windows.Forms.Button();
			this.buttonHideWindow = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkBoxNeverShow = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// labelQuestion
			// 
			this.labelQuestion.Location = new System.Drawing.Point(16, 16);
			this.labelQuestion.Name = "labelQuestion";
			this.labelQuestion.Size = new System.Drawing.Size(392, 24);
			this.labelQuestion.TabIndex = 0;
			this.labelQuestion.Text = "labelQuestion";
			// 
			// buttonExitApp
			// 
			this.buttonExitApp.Location = new System.Drawing.Point(16, 48);
			this.buttonExitApp.Name = "buttonExitApp";
			this.buttonExitApp.Size = new System.Drawing.Size(128, 24);
			this.buttonExitApp.TabIndex = 1;
			this.buttonExitApp.Text = "buttonExitApp";
			this.buttonExitApp.Click += new System.EventHandler(this.buttonExitApp_Click);
			// 
			// buttonHideWindow
			// 
			this.buttonHideWindow.Location = new System.Drawing.Point(152, 48);
			this.buttonHideWindow.Name = "buttonHideWindow";
			this.buttonHideWindow.Size = new System.Drawing.Size(136, 24);
			this.buttonHideWindow.TabIndex = 2;
			this.buttonHideWindow.Text = "buttonHideWindow";
			this.buttonHideWindow.Click += new System.EventHandler(this.buttonHideWindow_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(296, 48);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(112, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "buttonCancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkBoxNeverShow
			// 
			this.checkBoxNeverShow.Location = new System.Drawing.Point(16, 88);
			this.checkBoxNeverShow.Name = "checkBoxNeverShow";
			this.checkBoxNeverShow.Size = new System.Drawing.Size(392, 24);
			this.checkBoxNeverShow.TabIndex = 4;
			this.checkBoxNeverShow.Text = "checkBoxNeverShow";
			// 
			// FormCloseOrMinimize
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(424, 128);
			this.Controls.Add(this.labelQuestion);
			this.Controls.Add(this.buttonExitApp);
			this.Controls.Add(this.buttonHideWindow);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.checkBoxNeverShow);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCloseOrMinimize";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormCloseOrMinimize";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonExitApp_Click(object sender, System.EventArgs e)
		{
			Choose(Results.ExitApp);
		}

		private void buttonHideWindow_Click(object sender, System.EventArgs e)
		{
			Choose(Results.HideWindow);
		}

		/// <summary>
		/// Cancel cannot be remembered, so with the box ticked it only explains and stays open.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			if (checkBoxNeverShow.Checked)
			{
				MessageBox.Show(this, Main.loc.Gets(Main.loc.z43), Text);
				return;
			}
			Result = Results.Cancel;
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// FormMain saves the settings before it shows this form, so a remembered choice is saved
		/// here to persist.
		/// </summary>
		private void Choose(Results choice)
		{
			Result = choice;
			if (checkBoxNeverShow.Checked)
			{
				Main.settings.WhatToDoInsteadOfFormCloseOrMinimize = (int)choice;
				Main.settings.FormCloseOrMinimizeShowing = false;
				Main.settingsFileManager.SaveSettings(Main.settings);
			}
			DialogResult = DialogResult.OK;
		}
	}
}
