/*
 * Shows how to register, with a localized title, text and button caption, and a link that opens
 * the site through FileExecuter. OK has DialogResult.OK and is both the accept and the cancel
 * button. Enter, Escape and a click therefore all close the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MelneZa.Universal.Classes;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// How to register, with the site's address as a link.
	/// </summary>
	public class FormOrder : System.Windows.Forms.Form
	{
		/// <summary>
		/// The same address the registration wizard opens.
		/// </summary>
		private const string SiteAddress = "http://www.product-site.example";

		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.LinkLabel linkLabelSite;
		private System.Windows.Forms.Button buttonOK;

		public FormOrder()
		{
			InitializeComponent();
			Icon = new Icon(Main.FormsIconPath);

			Text = Main.loc.Gets(Main.loc.z16);
			// Getl returns several lines; they are joined with line breaks into the one label
			// text.
			labelText.Text = String.Join(Environment.NewLine, Main.loc.Getl(Main.loc.z19));
			linkLabelSite.Text = SiteAddress;
			buttonOK.Text = Main.loc.Gets(Main.loc.z51);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelText = new System.Windows.Forms.Label();
			this.linkLabelSite = new System.Windows.Forms.LinkLabel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelText
			// 
			this.labelText.Location = new System.Drawing.Point(16, 16);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(360, 72);
			this.labelText.TabIndex = 0;
			this.labelText.Text = "labelText";
			// 
			// linkLabelSite
			// 
			this.linkLabelSite.Location = new System.Drawing.Point(16, 96);
			this.linkLabelSite.Name = "linkLabelSite";
			this.linkLabelSite.Size = new System.Drawing.Size(240, 16);
			this.linkLabelSite.TabIndex = 2;
			this.linkLabelSite.TabStop = true;
			this.linkLabelSite.Text = "linkLabelSite";
			this.linkLabelSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSite_LinkClicked);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(288, 128);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(88, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// FormOrder
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(392, 168);
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.linkLabelSite);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOrder";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormOrder";
			this.ResumeLayout(false);

		}
		#endregion

		private void linkLabelSite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			FileExecuter.SimpleExecute(SiteAddress);
		}
	}
}
