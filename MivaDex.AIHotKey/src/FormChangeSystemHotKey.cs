/*
 * Re-records the keys of one hot key. Load fills the labels from Result, moves focus to the
 * capture panel and starts it. Each WhenHotKeyHitted event replaces hittedKeys, shows the new keys
 * and enables OK. OK copies hittedKeys into Result.PressedKeys. Closing stops the panel however
 * the form is closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelneZa.Universal.Classes;
using MelneZa.Universal.Controls;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Shows a system hot key (its action, description and keys) and captures new keys for it.
	/// The caller sets Result before ShowDialog. OK, enabled once keys were hit, puts the new keys
	/// into Result; Cancel leaves Result as it was.
	/// </summary>
	internal class FormChangeSystemHotKey : Form
	{
		private System.Windows.Forms.Label labelAction;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.Label labelKeys;
		private MelneZa.Universal.Controls.PanelHitHotKey panelHitHotKey1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// OK changes a field of this object and does not replace the object, so a caller that
		/// passed in its own object sees the new keys there.
		/// </summary>
		public OneHotKeyInfo Result = new OneHotKeyInfo();
		/// <summary>
		/// Null until the first hit, but OK is enabled only by a hit, so null is never written to
		/// Result.
		/// </summary>
		private int[] hittedKeys;

		public FormChangeSystemHotKey()
		{
			InitializeComponent();
			// z60, the add wizard's text, names the wizard's buttons; z61 says only that the keys
			// were accepted.
			panelHitHotKey1.TextToShowAfterKeysHitted = Main.loc.Getl(Main.loc.z61)[0];
			buttonOK.Text = Main.loc.Gets(Main.loc.z51);
			buttonCancel.Text = Main.loc.Gets(Main.loc.z45);
			Icon = new Icon(Main.FormsIconPath);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelAction = new System.Windows.Forms.Label();
			this.labelDescription = new System.Windows.Forms.Label();
			this.labelKeys = new System.Windows.Forms.Label();
			this.panelHitHotKey1 = new MelneZa.Universal.Controls.PanelHitHotKey();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelAction
			// 
			this.labelAction.Location = new System.Drawing.Point(8, 8);
			this.labelAction.Name = "labelAction";
			this.labelAction.Size = new System.Drawing.Size(400, 16);
			this.labelAction.TabIndex = 0;
			this.labelAction.Text = "labelAction";
			// 
			// labelDescription
			// 
			this.labelDescription.Location = new System.Drawing.Point(8, 28);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(400, 16);
			this.labelDescription.TabIndex = 1;
			this.labelDescription.Text = "labelDescription";
			// 
			// labelKeys
			// 
			this.labelKeys.Location = new System.Drawing.Point(8, 48);
			this.labelKeys.Name = "labelKeys";
			this.labelKeys.Size = new System.Drawing.Size(400, 16);
			this.labelKeys.TabIndex = 2;
			this.labelKeys.Text = "labelKeys";
			// 
			// panelHitHotKey1
			// 
			this.panelHitHotKey1.Location = new System.Drawing.Point(8, 72);
			this.panelHitHotKey1.Name = "panelHitHotKey1";
			this.panelHitHotKey1.Size = new System.Drawing.Size(400, 96);
			this.panelHitHotKey1.TabIndex = 3;
			this.panelHitHotKey1.TextToShowAfterKeysHitted = "TextToShowAfterKeysHitted";
			this.panelHitHotKey1.WhenHotKeyHitted += new MelneZa.Universal.Controls.PanelHitHotKey.WhenHotKeyHittedDelegate(this.panelHitHotKey1_WhenHotKeyHitted);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(248, 176);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(332, 176);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormChangeSystemHotKey
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(416, 208);
			this.Controls.Add(this.labelAction);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.labelKeys);
			this.Controls.Add(this.panelHitHotKey1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormChangeSystemHotKey";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormChangeSystemHotKey";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormChangeSystemHotKey_Closing);
			this.Load += new System.EventHandler(this.FormChangeSystemHotKey_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Result is set by the caller after construction, so the labels are filled here.
		/// </summary>
		private void FormChangeSystemHotKey_Load(object sender, EventArgs e)
		{
			labelAction.Text = Main.loc.Gets(Main.loc.z4) + ": " + Result.AnyFilePath;
			labelDescription.Text = Main.loc.Gets(Main.loc.z5) + ": " + Result.Description;
			ShowKeys(Result.PressedKeys);
			// Keys pressed for the capture should not click a button, so no button has the
			// focus and the form has no Accept or Cancel button.
			ActiveControl = panelHitHotKey1;
			panelHitHotKey1.Start();
		}

		private void ShowKeys(int[] keys)
		{
			// On Load this shows the stored keys; after each hit it shows the newly captured ones.
			labelKeys.Text = Main.loc.Gets(Main.loc.z6) + ": " + KeysRecognizer.RecognizeToString(KeysRecognizer.ToArrayList(keys));
		}

		private void panelHitHotKey1_WhenHotKeyHitted(int[] keys)
		{
			// Each hit overwrites the previous one, so OK keeps only the last combination.
			hittedKeys = keys;
			ShowKeys(keys);
			buttonOK.Enabled = true;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Result.PressedKeys = hittedKeys;
		}

		private void FormChangeSystemHotKey_Closing(object sender, CancelEventArgs e)
		{
			// Closing fires for OK, Cancel and the title-bar close alike, so the capture is
			// stopped on every path.
			panelHitHotKey1.Stop();
		}
	}
}
