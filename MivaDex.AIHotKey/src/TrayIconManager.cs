/*
 * Puts the program's icon in the system tray and routes its clicks and menu commands to the
 * starters and dialogs of the rest of the program. The constructor builds the menu, loads the icon
 * and reads the stored name and code, so Main.settings and Main.loc must already exist. Exit
 * writes Main.settings to the settings file before Main.Stop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// The program's icon in the system tray. A left click opens the main dialog; the menu offers
	/// the same commands as the main dialog's menu. The tip and the Register item follow the
	/// registration state (UpdateRegisterMode).
	/// </summary>
	internal class TrayIconManager
	{
		private System.ComponentModel.IContainer components;
		private NotifyIcon notifyIcon;
		private ContextMenu contextMenuTray;
		private MenuItem menuItemMainDialog;
		private MenuItem menuItemHelp;
		private MenuItem menuItemHelpTopics;
		private MenuItem menuItemWebSite;
		private MenuItem menuItemSeparator1;
		private MenuItem menuItemAbout;
		private MenuItem menuItemRegister;
		private MenuItem menuItemSeparator2;
		private MenuItem menuItemExit;

		public TrayIconManager()
		{
			InitializeComponent();
			notifyIcon.Icon = new Icon(Main.FormsIconPath);
			UpdateRegisterMode();
		}

		/// <summary>
		/// The top menu items take indexes 0 to 4; Help's submenu counts its own items from 0 to 3.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuTray = new System.Windows.Forms.ContextMenu();
			this.menuItemMainDialog = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpTopics = new System.Windows.Forms.MenuItem();
			this.menuItemWebSite = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator1 = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.menuItemRegister = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator2 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenu = this.contextMenuTray;
			this.notifyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseUp);
			// 
			// contextMenuTray
			// 
			this.contextMenuTray.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuItemMainDialog,
																							this.menuItemHelp,
																							this.menuItemRegister,
																							this.menuItemSeparator2,
																							this.menuItemExit});
			// 
			// menuItemMainDialog
			// 
			this.menuItemMainDialog.DefaultItem = true;
			this.menuItemMainDialog.Index = 0;
			this.menuItemMainDialog.Text = Main.loc.Gets(Main.loc.z34);
			this.menuItemMainDialog.Click += new System.EventHandler(this.menuItemMainDialog_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 1;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemHelpTopics,
																						 this.menuItemWebSite,
																						 this.menuItemSeparator1,
																						 this.menuItemAbout});
			this.menuItemHelp.Text = Main.loc.Gets(Main.loc.z35);
			// 
			// menuItemHelpTopics
			// 
			this.menuItemHelpTopics.Index = 0;
			this.menuItemHelpTopics.Text = Main.loc.Gets(Main.loc.z38);
			this.menuItemHelpTopics.Click += new System.EventHandler(this.menuItemHelpTopics_Click);
			// 
			// menuItemWebSite
			// 
			this.menuItemWebSite.Index = 1;
			this.menuItemWebSite.Text = Main.loc.Gets(Main.loc.z39);
			this.menuItemWebSite.Click += new System.EventHandler(this.menuItemWebSite_Click);
			// 
			// menuItemSeparator1
			// 
			this.menuItemSeparator1.Index = 2;
			this.menuItemSeparator1.Text = "-";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = 3;
			this.menuItemAbout.Text = Main.loc.Gets(Main.loc.z40);
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// menuItemRegister
			// 
			this.menuItemRegister.Index = 2;
			this.menuItemRegister.Text = Main.loc.Gets(Main.loc.z36);
			this.menuItemRegister.Click += new System.EventHandler(this.menuItemRegister_Click);
			// 
			// menuItemSeparator2
			// 
			this.menuItemSeparator2.Index = 3;
			this.menuItemSeparator2.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 4;
			this.menuItemExit.Text = Main.loc.Gets(Main.loc.z37);
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
		}

		public bool VisibleIcon
		{
			get
			{
				return notifyIcon.Visible;
			}
			set
			{
				notifyIcon.Visible = value;
			}
		}

		/// <summary>
		/// Called after a registration: the tip changes and the Register item goes away once the
		/// stored code is valid.
		/// </summary>
		public void UpdateRegisterMode()
		{
			// CodeIsValid is false for a null name or a blank code, so the defaults of a first
			// start, with an empty UserCode, show the unregistered tip and the Register item.
			bool registered = HotKeyCodeWorker.CodeIsValid(Main.settings.UserName, Main.settings.UserCode);
			if (registered)
				notifyIcon.Text = Main.loc.Gets(Main.loc.z32);
			else
				notifyIcon.Text = Main.loc.Gets(Main.loc.z33);
			menuItemRegister.Visible = !registered;
		}

		/// <summary>
		/// Only the left button opens the main dialog; the right one shows the menu.
		/// </summary>
		private void notifyIcon_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				FormMainStarter.Go();
		}

		private void menuItemMainDialog_Click(object sender, EventArgs e)
		{
			FormMainStarter.Go();
		}

		private void menuItemHelpTopics_Click(object sender, EventArgs e)
		{
			HelpTopicsStarter.Go();
		}

		private void menuItemWebSite_Click(object sender, EventArgs e)
		{
			GoToWebSiteStarter.Go();
		}

		private void menuItemAbout_Click(object sender, EventArgs e)
		{
			// ShowDialog blocks until the window closes, and a form shown modally is not disposed
			// on close, so Dispose frees it here.
			FormAbout f = new FormAbout();
			f.ShowDialog();
			f.Dispose();
		}

		private void menuItemRegister_Click(object sender, EventArgs e)
		{
			FormOrder f = new FormOrder();
			f.ShowDialog();
			f.Dispose();
		}

		private void menuItemExit_Click(object sender, EventArgs e)
		{
			// The open main window's column widths are kept, as its File > Exit keeps them.
			if (Main.LinkToFormMain != null)
			{
				Main.LinkToFormMain.SaveUserColumnsState();
				Main.LinkToFormMain.SaveSystemColumnsState();
			}
			// The save comes after the column states, so the widths just taken from the main
			// window are written too.
			Main.settingsFileManager.SaveSettings(Main.settings);
			Main.Stop();
		}
	}
}
