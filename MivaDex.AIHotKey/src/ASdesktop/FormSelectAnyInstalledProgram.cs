/*
 * Lists the programs registered under the registry's App Paths keys and returns the user's choice.
 * The constructor sets localized captions, fills the list and loads the form icon. FillList reads
 * the current user hive first and then the machine hive, sharing one table of names. OK stays
 * disabled until a row is selected. OK or a double-click then copies that row into the public
 * fields before the dialog closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ASdesktop
{
	/// <summary>
	/// Lists the installed programs named by the App Paths keys of the registry (current user
	/// first, then the machine) and lets the user pick one. OK hands back NameOfProgram (the key's
	/// name, e.g. "notepad.exe") and SelectedPath (the key's default value).
	/// </summary>
	public class FormSelectAnyInstalledProgram : Form
	{
		private const string AppPathsKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths";

		private System.Windows.Forms.ListView listViewPrograms;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderPath;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Both stay empty when the dialog is cancelled, since only buttonOK_Click writes them.
		/// </summary>
		public string NameOfProgram = "";
		public string SelectedPath = "";

		public FormSelectAnyInstalledProgram()
		{
			InitializeComponent();
			columnHeaderName.Text = MivaDex.AIHotKey.Main.loc.Gets(MivaDex.AIHotKey.Main.loc.z4);
			columnHeaderPath.Text = MivaDex.AIHotKey.Main.loc.Gets(MivaDex.AIHotKey.Main.loc.z7);
			buttonOK.Text = MivaDex.AIHotKey.Main.loc.Gets(MivaDex.AIHotKey.Main.loc.z51);
			buttonCancel.Text = MivaDex.AIHotKey.Main.loc.Gets(MivaDex.AIHotKey.Main.loc.z45);
			// FillList must run after InitializeComponent, because it adds rows to
			// listViewPrograms.
			FillList();
			Icon = new Icon(MivaDex.AIHotKey.Main.FormsIconPath);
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
			this.listViewPrograms = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPath = new System.Windows.Forms.ColumnHeader();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listViewPrograms
			// 
			this.listViewPrograms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewPrograms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.columnHeaderName,
																							   this.columnHeaderPath});
			this.listViewPrograms.FullRowSelect = true;
			this.listViewPrograms.HideSelection = false;
			this.listViewPrograms.Location = new System.Drawing.Point(8, 8);
			this.listViewPrograms.MultiSelect = false;
			this.listViewPrograms.Name = "listViewPrograms";
			this.listViewPrograms.Size = new System.Drawing.Size(456, 264);
			this.listViewPrograms.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewPrograms.TabIndex = 0;
			this.listViewPrograms.View = System.Windows.Forms.View.Details;
			this.listViewPrograms.DoubleClick += new System.EventHandler(this.listViewPrograms_DoubleClick);
			this.listViewPrograms.SelectedIndexChanged += new System.EventHandler(this.listViewPrograms_SelectedIndexChanged);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Program";
			this.columnHeaderName.Width = 140;
			// 
			// columnHeaderPath
			// 
			this.columnHeaderPath.Text = "Path";
			this.columnHeaderPath.Width = 290;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(304, 280);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(388, 280);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormSelectAnyInstalledProgram
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(472, 312);
			this.Controls.Add(this.listViewPrograms);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.MinimizeBox = false;
			this.Name = "FormSelectAnyInstalledProgram";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select Installed Program";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// A program named under both hives is listed once, with the current user's path.
		/// </summary>
		private void FillList()
		{
			// Names compare ignoring case, so "Notepad.exe" under the machine hive is skipped when
			// "notepad.exe" was already read from the user hive.
			Hashtable names = new Hashtable(StringComparer.OrdinalIgnoreCase);
			AddPrograms(Registry.CurrentUser, names);
			AddPrograms(Registry.LocalMachine, names);
		}

		private void AddPrograms(RegistryKey hive, Hashtable names)
		{
			// When the hive has no App Paths key, OpenSubKey returns null and this hive adds
			// nothing.
			RegistryKey appPaths = hive.OpenSubKey(AppPathsKey);
			if (appPaths == null)
				return;
			foreach (string name in appPaths.GetSubKeyNames())
			{
				RegistryKey program = appPaths.OpenSubKey(name);
				if (program == null)
					continue;
				// A default value that is missing or not a string becomes null through the as
				// cast, and the entry is skipped.
				string path = program.GetValue("") as string;
				program.Close();
				if (path == null)
					continue;
				// The default value may be quoted, as in "C:\Program Files\App\app.exe".
				path = path.Trim().Trim('"');
				if (path == "" || names.Contains(name))
					continue;
				names.Add(name, path);
				ListViewItem item = new ListViewItem(name);
				item.SubItems.Add(path);
				listViewPrograms.Items.Add(item);
			}
			appPaths.Close();
		}

		private void listViewPrograms_SelectedIndexChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = listViewPrograms.SelectedItems.Count > 0;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			ListViewItem item = listViewPrograms.SelectedItems[0];
			NameOfProgram = item.Text;
			// Index 1 is the path subitem that AddPrograms added after the name.
			SelectedPath = item.SubItems[1].Text;
		}

		private void listViewPrograms_DoubleClick(object sender, EventArgs e)
		{
			// A double-click on empty space leaves nothing selected, so it is ignored; setting
			// DialogResult closes the modal form.
			if (listViewPrograms.SelectedItems.Count > 0)
			{
				buttonOK_Click(sender, e);
				DialogResult = DialogResult.OK;
			}
		}
	}
}
