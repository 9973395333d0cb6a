/*
 * Fills an about dialog from the assembly's product name, version and company when it is built.
 * The registration line depends on whether the saved user name and code pass
 * HotKeyCodeWorker.CodeIsValid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// The program's name, version and company, and whether this copy is registered.
	/// </summary>
	public class FormAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelProduct;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label labelCompany;
		private System.Windows.Forms.Label labelRegistered;
		/// <summary>
		/// It is both AcceptButton and CancelButton, so Enter and Escape both close the dialog with
		/// OK.
		/// </summary>
		private System.Windows.Forms.Button buttonOK;

		public FormAbout()
		{
			InitializeComponent();
			Icon = new Icon(Main.FormsIconPath);

			Text = "About " + Application.ProductName;
			labelProduct.Text = Application.ProductName;
			labelVersion.Text = "Version " + Application.ProductVersion;
			labelCompany.Text = Application.CompanyName;
			// The check runs once, at construction.
			if (HotKeyCodeWorker.CodeIsValid(Main.settings.UserName, Main.settings.UserCode))
				labelRegistered.Text = "This copy is registered.";
			else
				labelRegistered.Text = "This copy is unregistered.";
			buttonOK.Text = Main.loc.Gets(Main.loc.z51);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelProduct = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelCompany = new System.Windows.Forms.Label();
			this.labelRegistered = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelProduct
			// 
			this.labelProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
			this.labelProduct.Location = new System.Drawing.Point(16, 16);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(280, 24);
			this.labelProduct.TabIndex = 0;
			this.labelProduct.Text = "labelProduct";
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(16, 48);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(280, 16);
			this.labelVersion.TabIndex = 1;
			this.labelVersion.Text = "labelVersion";
			// 
			// labelCompany
			// 
			this.labelCompany.Location = new System.Drawing.Point(16, 68);
			this.labelCompany.Name = "labelCompany";
			this.labelCompany.Size = new System.Drawing.Size(280, 16);
			this.labelCompany.TabIndex = 2;
			this.labelCompany.Text = "labelCompany";
			// 
			// labelRegistered
			// 
			this.labelRegistered.Location = new System.Drawing.Point(16, 96);
			this.labelRegistered.Name = "labelRegistered";
			this.labelRegistered.Size = new System.Drawing.Size(280, 16);
			this.labelRegistered.TabIndex = 3;
			this.labelRegistered.Text = "labelRegistered";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(208, 128);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(88, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			// 
			// FormAbout
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(312, 168);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelCompany);
			this.Controls.Add(this.labelRegistered);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormAbout";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
