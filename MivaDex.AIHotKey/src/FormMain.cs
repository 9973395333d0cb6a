/*
 * Shows the user and system hot-key lists kept in Main.settings in two list views, and lets the
 * user add, change or delete user keys and change system keys through modal dialogs. Tab-page
 * Layout events swap the toolbar between two prebuilt button arrays, and selection changes enable
 * those buttons and pick the list's context menu. Add and change stop Main.waiterAndLauncher while
 * their dialog is open. Every edit saves column layouts first, writes settings through
 * Main.settingsFileManager and reprints the affected list. WndProc intercepts minimize and close
 * so it can save state and then exit, hide or close.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using MivaDex.AIHotKey;
using MelneZa.Universal.Classes;

namespace MivaDex.AIHotKey
{
	public class FormMain : Form
	{
		#region Fields
		private TabPage tabPageUserKeys;
		private MainMenu mainMenu;
		private MenuItem menuItem1;
		private ImageList imageListUserKeysSmall;
		private ImageList imageListUserKeysLarge;
		private MenuItem menuItem3;
		private MenuItem menuItemExitFromApp;
		private GroupBox groupBoxUserList;
		private TabControl tabControlMain;
		private ListView listView1;
		private ColumnHeader columnHeaderFileName;
		private ColumnHeader columnHeaderDescription;
		private ColumnHeader columnHeaderKeys;
		private ColumnHeader columnHeaderPathToFile;
		private ColumnHeader columnHeaderTimeCreated;
		private ColumnHeader columnHeaderWindowState;
		private ListView listViewUserKeys;
		private ToolBar toolBarMain;
		private ImageList imageListToolBar;
		private MenuItem menuItemAbout;
		private MenuItem menuItem2;
		private ListView listViewSystemKeys;
		private TabPage tabPageSystemKeys;
		private GroupBox groupBoxSystemList;
		/// <summary>
		/// Records which button set is on toolBarMain, so the frequent Layout events rebuild the
		/// toolbar only when the shown tab actually changes.
		/// </summary>
		private enum CurrentShowOfToolBarsModeEnum { None, User, System }
		private CurrentShowOfToolBarsModeEnum CurrentShowOfToolBarsMode = CurrentShowOfToolBarsModeEnum.None;
		private IconListManager iconListManagerKeysUser;
		/// <summary>
		/// Index 0 adds, 1 changes and 2 deletes; toolBarMain_ButtonClick and
		/// EnabeUserToolBarButtonChangeAndDelete depend on this order.
		/// </summary>
		private ToolBarButton[] listOfToolBarButtonUser = new ToolBarButton[3];
		/// <summary>
		/// A single change button for the system list, shown instead of the user buttons while the
		/// system tab is laid out.
		/// </summary>
		private ToolBarButton[] listOfToolBarButtonSystem = new ToolBarButton[1];
		private MenuItem menuItemEnterRegistrationCode;
		private TabPage tabPageTest1;
		private Button button2;
		private Button button3;
		private MenuItem menuItemQuickIntro;
		private ContextMenu contextMenuUserListSelected;
		private ContextMenu contextMenuUserListUnSelected;
		private MenuItem menuItemContextUserChange;
		private System.ComponentModel.IContainer components;

		private MenuItem menuItemContextUserDelete;
		private MenuItem menuItemContextUserAdd;
		private ContextMenu contextMenuSystemListSelected;
		private MenuItem menuItemContextSystemChange;
		private MenuItem menuItemHelpTopics;
		private MenuItem menuItemWebSite;
		private Button button4;
		private Button button5;
		private Button button1;
		private MenuItem menuItemRegister;

		/// <summary>
		/// Standard Win32 message identifiers that WndProc intercepts.
		/// </summary>
		private const int WM_ACTIVATE = 0x0006;
		private const int WM_CLOSE = 0x0010;
		/// <summary>
		/// The exact WParam value WndProc compares against to detect a minimize; only this value
		/// takes the minimize path.
		/// </summary>
		private const int InactiveMinimizedWParam = 0x200000;

		#endregion Fields
		#region Constructors
		/// <summary>
		/// InitializeToolBarButtons must run before EnabeUserToolBarButtonChangeAndDelete, which
		/// indexes the button array. The icon manager must exist before the first user-list Print.
		/// </summary>
		public FormMain()
		{
			InitializeComponent();
			InitializeToolBarButtons();
			// Drops the test page the designer attached, leaving only the two key tabs.
			tabControlMain.TabPages.Clear();
			tabControlMain.TabPages.Add(tabPageUserKeys);
			tabControlMain.TabPages.Add(tabPageSystemKeys);
			iconListManagerKeysUser = new IconListManager(imageListUserKeysSmall, imageListUserKeysLarge);
			// Sets the window title from the stored registration data, so it must follow
			// InitializeComponent, which sets Text.
			RegisteredOrNotInit();
			ListViewKeysRamListPrinter.Print(listViewUserKeys, Main.settings.KeysListUser, iconListManagerKeysUser, Main.settings.ColumnInfosListUser);
			// The system list is printed with no icon manager, so its rows get no per-key icons.
			ListViewKeysRamListPrinter.Print(listViewSystemKeys, Main.settings.KeysListSystem, null, Main.settings.ColumnInfosListSystem);
			EnabeUserToolBarButtonChangeAndDelete();
			// Replaces the icon loaded from resources in InitializeComponent.
			Icon = new Icon(Main.FormsIconPath);
		}
		#region Dispose
		/// <summary>
		/// Disposes the designer container, which owns the three image lists created with it.
		/// </summary>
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
		#endregion Dispose
		#endregion Constructors
		#region Designer generated code
		/// <summary>
		/// Builds the controls, including the test tab that the constructor later removes. It also
		/// wires the tab Layout handlers that drive toolbar switching and the selection handlers
		/// that update buttons and context menus.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMain));
			this.tabControlMain = new System.Windows.Forms.TabControl();
			this.tabPageUserKeys = new System.Windows.Forms.TabPage();
			this.groupBoxUserList = new System.Windows.Forms.GroupBox();
			this.listViewUserKeys = new System.Windows.Forms.ListView();
			this.imageListUserKeysLarge = new System.Windows.Forms.ImageList(this.components);
			this.imageListUserKeysSmall = new System.Windows.Forms.ImageList(this.components);
			this.tabPageSystemKeys = new System.Windows.Forms.TabPage();
			this.groupBoxSystemList = new System.Windows.Forms.GroupBox();
			this.listViewSystemKeys = new System.Windows.Forms.ListView();
			this.tabPageTest1 = new System.Windows.Forms.TabPage();
			this.button1 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderKeys = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPathToFile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTimeCreated = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderWindowState = new System.Windows.Forms.ColumnHeader();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemExitFromApp = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemHelpTopics = new System.Windows.Forms.MenuItem();
			this.menuItemWebSite = new System.Windows.Forms.MenuItem();
			this.menuItemQuickIntro = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.menuItemEnterRegistrationCode = new System.Windows.Forms.MenuItem();
			this.menuItemRegister = new System.Windows.Forms.MenuItem();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuUserListSelected = new System.Windows.Forms.ContextMenu();
			this.menuItemContextUserChange = new System.Windows.Forms.MenuItem();
			this.menuItemContextUserDelete = new System.Windows.Forms.MenuItem();
			this.contextMenuUserListUnSelected = new System.Windows.Forms.ContextMenu();
			this.menuItemContextUserAdd = new System.Windows.Forms.MenuItem();
			this.contextMenuSystemListSelected = new System.Windows.Forms.ContextMenu();
			this.menuItemContextSystemChange = new System.Windows.Forms.MenuItem();
			this.tabControlMain.SuspendLayout();
			this.tabPageUserKeys.SuspendLayout();
			this.groupBoxUserList.SuspendLayout();
			this.tabPageSystemKeys.SuspendLayout();
			this.groupBoxSystemList.SuspendLayout();
			this.tabPageTest1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlMain
			// 
			this.tabControlMain.Controls.Add(this.tabPageUserKeys);
			this.tabControlMain.Controls.Add(this.tabPageSystemKeys);
			this.tabControlMain.Controls.Add(this.tabPageTest1);
			this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlMain.Location = new System.Drawing.Point(0, 28);
			this.tabControlMain.Name = "tabControlMain";
			this.tabControlMain.SelectedIndex = 0;
			this.tabControlMain.ShowToolTips = true;
			this.tabControlMain.Size = new System.Drawing.Size(632, 373);
			this.tabControlMain.TabIndex = 2;
			// 
			// tabPageUserKeys
			// 
			this.tabPageUserKeys.Controls.Add(this.groupBoxUserList);
			this.tabPageUserKeys.Location = new System.Drawing.Point(4, 22);
			this.tabPageUserKeys.Name = "tabPageUserKeys";
			this.tabPageUserKeys.Size = new System.Drawing.Size(624, 347);
			this.tabPageUserKeys.TabIndex = 0;
			this.tabPageUserKeys.Text = "User Keys";
			this.tabPageUserKeys.Layout += new System.Windows.Forms.LayoutEventHandler(this.tabPageUserKeys_Layout);
			// 
			// groupBoxUserList
			// 
			this.groupBoxUserList.Controls.Add(this.listViewUserKeys);
			this.groupBoxUserList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxUserList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBoxUserList.Location = new System.Drawing.Point(0, 0);
			this.groupBoxUserList.Name = "groupBoxUserList";
			this.groupBoxUserList.Size = new System.Drawing.Size(624, 347);
			this.groupBoxUserList.TabIndex = 4;
			this.groupBoxUserList.TabStop = false;
			this.groupBoxUserList.Text = "List of user keys";
			// 
			// listViewUserKeys
			// 
			this.listViewUserKeys.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewUserKeys.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewUserKeys.FullRowSelect = true;
			this.listViewUserKeys.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewUserKeys.LargeImageList = this.imageListUserKeysLarge;
			this.listViewUserKeys.Location = new System.Drawing.Point(3, 16);
			this.listViewUserKeys.MultiSelect = false;
			this.listViewUserKeys.Name = "listViewUserKeys";
			this.listViewUserKeys.Size = new System.Drawing.Size(618, 328);
			this.listViewUserKeys.SmallImageList = this.imageListUserKeysSmall;
			this.listViewUserKeys.TabIndex = 0;
			this.listViewUserKeys.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewUserKeys_MouseUp);
			// Mono opens the context menu before MouseUp, so the menu is also picked as the
			// selection changes.
			this.listViewUserKeys.ContextMenu = this.contextMenuUserListUnSelected;
			this.listViewUserKeys.SelectedIndexChanged += new System.EventHandler(this.listViewUserKeys_MouseUp);
			// 
			// imageListUserKeysLarge
			// 
			this.imageListUserKeysLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListUserKeysLarge.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListUserKeysLarge.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListUserKeysSmall
			// 
			this.imageListUserKeysSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListUserKeysSmall.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListUserKeysSmall.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tabPageSystemKeys
			// 
			this.tabPageSystemKeys.Controls.Add(this.groupBoxSystemList);
			this.tabPageSystemKeys.Location = new System.Drawing.Point(4, 22);
			this.tabPageSystemKeys.Name = "tabPageSystemKeys";
			this.tabPageSystemKeys.Size = new System.Drawing.Size(624, 267);
			this.tabPageSystemKeys.TabIndex = 1;
			this.tabPageSystemKeys.Text = "Special HotKeys";
			this.tabPageSystemKeys.Layout += new System.Windows.Forms.LayoutEventHandler(this.tabPageSystemKeys_Layout);
			// 
			// groupBoxSystemList
			// 
			this.groupBoxSystemList.Controls.Add(this.listViewSystemKeys);
			this.groupBoxSystemList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxSystemList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBoxSystemList.Location = new System.Drawing.Point(0, 0);
			this.groupBoxSystemList.Name = "groupBoxSystemList";
			this.groupBoxSystemList.Size = new System.Drawing.Size(624, 267);
			this.groupBoxSystemList.TabIndex = 4;
			this.groupBoxSystemList.TabStop = false;
			this.groupBoxSystemList.Text = "List of system keys";
			// 
			// listViewSystemKeys
			// 
			this.listViewSystemKeys.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewSystemKeys.FullRowSelect = true;
			this.listViewSystemKeys.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewSystemKeys.Location = new System.Drawing.Point(3, 16);
			this.listViewSystemKeys.Name = "listViewSystemKeys";
			this.listViewSystemKeys.Size = new System.Drawing.Size(618, 248);
			this.listViewSystemKeys.TabIndex = 3;
			this.listViewSystemKeys.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewSystemKeys_MouseUp);
			this.listViewSystemKeys.SelectedIndexChanged += new System.EventHandler(this.listViewSystemKeys_MouseUp);
			this.listViewSystemKeys.ColumnClick += new ColumnClickEventHandler(this.listViewSystemKeys_ColumnClick);
			this.listViewSystemKeys.DragDrop += new DragEventHandler(this.listViewSystemKeys_DragDrop);
			// 
			// tabPageTest1
			// 
			this.tabPageTest1.Controls.Add(this.button1); 
			this.tabPageTest1.Controls.Add(this.button5);
			this.tabPageTest1.Controls.Add(this.button4);
			this.tabPageTest1.Controls.Add(this.button3);
			this.tabPageTest1.Controls.Add(this.button2);
			this.tabPageTest1.Controls.Add(this.listView1);
			this.tabPageTest1.Location = new System.Drawing.Point(4, 22);
			this.tabPageTest1.Name = "tabPageTest1";
			this.tabPageTest1.Size = new System.Drawing.Size(624, 267);
			this.tabPageTest1.TabIndex = 2;
			this.tabPageTest1.Text = "tabPageTest1";
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(520, 224);
			this.button1.Name = "button1";
			this.button1.TabIndex = 8;
			this.button1.Text = "button1";
			this.button1.Click += new EventHandler(this.button1_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(432, 8);
			this.button5.Name = "button5";
			this.button5.TabIndex = 7;
			this.button5.Text = "button5";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(520, 16);
			this.button4.Name = "button4";
			this.button4.TabIndex = 6;
			this.button4.Text = "Form Test";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(384, 104);
			this.button3.Name = "button3";
			this.button3.TabIndex = 5;
			this.button3.Text = "button3";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(360, 40);
			this.button2.Name = "button2";
			this.button2.TabIndex = 4;
			this.button2.Text = "button2";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.columnHeaderFileName,
																						 this.columnHeaderDescription,
																						 this.columnHeaderKeys,
																						 this.columnHeaderPathToFile,
																						 this.columnHeaderTimeCreated,
																						 this.columnHeaderWindowState});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.HoverSelection = true;
			this.listView1.LargeImageList = this.imageListUserKeysLarge;
			this.listView1.Location = new System.Drawing.Point(8, 24);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(280, 136);
			this.listView1.SmallImageList = this.imageListUserKeysSmall;
			this.listView1.TabIndex = 3;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderFileName
			// 
			this.columnHeaderFileName.Text = "File Name";
			// 
			// columnHeaderDescription
			// 
			this.columnHeaderDescription.Text = "Description";
			// 
			// columnHeaderKeys
			// 
			this.columnHeaderKeys.Text = "Hot Key";
			// 
			// columnHeaderPathToFile
			// 
			this.columnHeaderPathToFile.Text = "Launch path";
			// 
			// columnHeaderTimeCreated
			// 
			this.columnHeaderTimeCreated.Text = "Time Created";
			// 
			// columnHeaderWindowState
			// 
			this.columnHeaderWindowState.Text = "Window State";
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItem3,
																					 this.menuItem1});
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemExitFromApp});
			this.menuItem3.Text = "File";
			// 
			// menuItemExitFromApp
			// 
			this.menuItemExitFromApp.Index = 0;
			this.menuItemExitFromApp.Text = "Exit";
			this.menuItemExitFromApp.Click += new System.EventHandler(this.menuItemExitFromApp_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemHelpTopics,
																					  this.menuItemWebSite,
																					  this.menuItemQuickIntro,
																					  this.menuItem2,
																					  this.menuItemAbout,
																					  this.menuItemEnterRegistrationCode,
																					  this.menuItemRegister});
			this.menuItem1.Text = "Help";
			// 
			// menuItemHelpTopics
			// 
			this.menuItemHelpTopics.Index = 0;
			this.menuItemHelpTopics.Text = "Help Topics";
			this.menuItemHelpTopics.Click += new System.EventHandler(this.menuItemHelpTopics_Click);
			// 
			// menuItemWebSite
			// 
			this.menuItemWebSite.Index = 1;
			this.menuItemWebSite.Text = "AIHotKey Web Site";
			this.menuItemWebSite.Click += new System.EventHandler(this.menuItemWebSite_Click);
			// 
			// menuItemQuickIntro
			// 
			this.menuItemQuickIntro.Index = 2;
			this.menuItemQuickIntro.Text = "Quick Intro...";
			this.menuItemQuickIntro.Click += new System.EventHandler(this.menuItemQuickIntro_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 3;
			this.menuItem2.Text = "-";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = 4;
			this.menuItemAbout.Text = "About...";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// menuItemEnterRegistrationCode
			// 
			this.menuItemEnterRegistrationCode.Index = 5;
			this.menuItemEnterRegistrationCode.Text = "Enter Registration Code";
			this.menuItemEnterRegistrationCode.Click += new System.EventHandler(this.menuItemEnterRegistrationCode_Click);
			// 
			// menuItemRegister
			// 
			this.menuItemRegister.Index = 6;
			this.menuItemRegister.Text = "Register...";
			this.menuItemRegister.Click += new System.EventHandler(this.menuItemRegister_Click);
			// 
			// toolBarMain
			// 
			this.toolBarMain.DropDownArrows = true;
			this.toolBarMain.ImageList = this.imageListToolBar;
			this.toolBarMain.Location = new System.Drawing.Point(0, 0);
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.ShowToolTips = true;
			this.toolBarMain.Size = new System.Drawing.Size(632, 28);
			this.toolBarMain.TabIndex = 3;
			this.toolBarMain.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListToolBar.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// contextMenuUserListSelected
			// 
			this.contextMenuUserListSelected.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										this.menuItemContextUserChange,
																										this.menuItemContextUserDelete});
			// 
			// menuItemContextUserChange
			// 
			this.menuItemContextUserChange.Index = 0;
			this.menuItemContextUserChange.Text = "Change";
			this.menuItemContextUserChange.Click += new System.EventHandler(this.menuItemContextUserChange_Click);
			// 
			// menuItemContextUserDelete
			// 
			this.menuItemContextUserDelete.Index = 1;
			this.menuItemContextUserDelete.Text = "Delete";
			this.menuItemContextUserDelete.Click += new System.EventHandler(this.menuItemContextUserDelete_Click);
			// 
			// contextMenuUserListUnSelected
			// 
			this.contextMenuUserListUnSelected.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										  this.menuItemContextUserAdd});
			// 
			// menuItemContextUserAdd
			// 
			this.menuItemContextUserAdd.Index = 0;
			this.menuItemContextUserAdd.Text = "Add";
			this.menuItemContextUserAdd.Click += new System.EventHandler(this.menuItemContextUserAdd_Click);
			// 
			// contextMenuSystemListSelected
			// 
			this.contextMenuSystemListSelected.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										 this.menuItemContextSystemChange});
			// 
			// menuItemContextSystemChange
			// 
			this.menuItemContextSystemChange.Index = 0;
			this.menuItemContextSystemChange.Text = "Change";
			this.menuItemContextSystemChange.Click += new System.EventHandler(this.menuItemContextSystemChange_Click);
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(632, 401);
			this.Controls.Add(this.tabControlMain);
			this.Controls.Add(this.toolBarMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormMain";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
			this.Load += new System.EventHandler(this.Form_Main_Load);
			this.Closed += new System.EventHandler(this.FormMain_Closed);
			this.VisibleChanged += new System.EventHandler(this.FormMain_VisibleChanged);
			this.tabControlMain.ResumeLayout(false);
			this.tabPageUserKeys.ResumeLayout(false);
			this.groupBoxUserList.ResumeLayout(false);
			this.tabPageSystemKeys.ResumeLayout(false);
			this.groupBoxSystemList.ResumeLayout(false);
			this.tabPageTest1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Designer generated code
		#region Other Methods
		/// <summary>
		/// Calls to this method are removed from builds that don't define DEBUG; it appends the
		/// test tab again.
		/// </summary>
		[Conditional("DEBUG")]
		private void DebugInit()
		{
			tabControlMain.TabPages.Add(this.tabPageTest1);
		}


		/// <summary>
		/// Column layouts are saved first because Print reads ColumnInfosListUser to lay out the
		/// reprinted columns.
		/// </summary>
		private void DeleteSelectedUserKey()
		{
			SaveUserColumnsState();
			SaveSystemColumnsState();

			// The user list has MultiSelect off, so this loop deletes at most one key; item.Index
			// is used directly as the position in KeysListUser.
			if (listViewUserKeys.SelectedItems.Count > 0)
				foreach (ListViewItem item in listViewUserKeys.SelectedItems)
				{
					Main.settings.KeysListUser.Delete(item.Index);

					ListViewKeysRamListPrinter.Print(listViewUserKeys, Main.settings.KeysListUser, iconListManagerKeysUser, Main.settings.ColumnInfosListUser);

				}
			// The settings file is written even when nothing was selected.
			Main.settingsFileManager.SaveSettings(Main.settings);
		}


		/// <summary>
		/// Replaces the stored user column list with a fresh snapshot of the current column headers
		/// and writes the settings file at once, so column widths survive any later reprint.
		/// </summary>
		internal void SaveUserColumnsState()
		{
			ColumnInfosList columnInfos = new ColumnInfosList();

			ColumnInfo columnState;
			foreach (ColumnHeader c in listViewUserKeys.Columns)
			{
				columnState = new ColumnInfo(c);
				columnInfos.Add(columnState);
			}

			Main.settings.ColumnInfosListUser = columnInfos;
			// Сохраняем настройки
			Main.settingsFileManager.SaveSettings(Main.settings);

		}


		/// <summary>
		/// Same as SaveUserColumnsState, but for the system list and ColumnInfosListSystem.
		/// </summary>
		internal void SaveSystemColumnsState()
		{
			ColumnInfosList columnInfos = new ColumnInfosList();

			ColumnInfo columnState;
			foreach (ColumnHeader c in listViewSystemKeys.Columns)
			{
				columnState = new ColumnInfo(c);
				columnInfos.Add(columnState);
			}

			Main.settings.ColumnInfosListSystem = columnInfos;
			// Сохраняем настройки
			Main.settingsFileManager.SaveSettings(Main.settings);

		}

		/// <summary>
		/// Buttons are added in array order. The enabled state is then refreshed because the reused
		/// buttons keep whatever Enabled value they had when last shown.
		/// </summary>
		private void DrawUserToolBarButtons()
		{
			toolBarMain.Buttons.Clear();
			foreach (ToolBarButton t in listOfToolBarButtonUser)
				toolBarMain.Buttons.Add(t);

			EnabeUserToolBarButtonChangeAndDelete();
		}

		/// <summary>
		/// Change and delete need a selected row; the add button at index 0 is never disabled here.
		/// </summary>
		private void EnabeUserToolBarButtonChangeAndDelete()
		{
			if (listViewUserKeys.SelectedItems.Count > 0)
			{
				listOfToolBarButtonUser[1].Enabled = true;
				listOfToolBarButtonUser[2].Enabled = true;
			}
			else
			{
				listOfToolBarButtonUser[1].Enabled = false;
				listOfToolBarButtonUser[2].Enabled = false;
			}
		}
		private void EnabeSystemToolBarButtonChange()
		{
			if (listViewSystemKeys.SelectedItems.Count > 0)
			{
				listOfToolBarButtonSystem[0].Enabled = true;
			}
			else
			{
				listOfToolBarButtonSystem[0].Enabled = false;
			}
		}

		/// <summary>
		/// ImageIndex -1 shows no picture from imageListToolBar, so the buttons are text-only. The
		/// system button reuses the user change button's text keys, which is why ButtonClick tells
		/// those two apart by reference.
		/// </summary>
		private void InitializeToolBarButtons()
		{
			listOfToolBarButtonUser[0] = new ToolBarButton();
			listOfToolBarButtonUser[0].Text = Main.loc.Gets(Main.loc.z26);
			listOfToolBarButtonUser[0].ToolTipText = Main.loc.Gets(Main.loc.z27);
			listOfToolBarButtonUser[0].Style = ToolBarButtonStyle.PushButton;
			listOfToolBarButtonUser[0].ImageIndex = -1;

			listOfToolBarButtonUser[1] = new ToolBarButton();
			listOfToolBarButtonUser[1].Text = Main.loc.Gets(Main.loc.z28);
			listOfToolBarButtonUser[1].ToolTipText = Main.loc.Gets(Main.loc.z29);
			listOfToolBarButtonUser[1].Style = ToolBarButtonStyle.PushButton;
			listOfToolBarButtonUser[1].ImageIndex = -1;

			listOfToolBarButtonUser[2] = new ToolBarButton();
			listOfToolBarButtonUser[2].Text = Main.loc.Gets(Main.loc.z30);
			listOfToolBarButtonUser[2].ToolTipText = Main.loc.Gets(Main.loc.z31);
			listOfToolBarButtonUser[2].Style = ToolBarButtonStyle.PushButton;
			listOfToolBarButtonUser[2].ImageIndex = -1;

			listOfToolBarButtonSystem[0] = new ToolBarButton();
			listOfToolBarButtonSystem[0].Text = Main.loc.Gets(Main.loc.z28);
			listOfToolBarButtonSystem[0].ToolTipText = Main.loc.Gets(Main.loc.z29);
			listOfToolBarButtonSystem[0].Style = ToolBarButtonStyle.PushButton;
			listOfToolBarButtonSystem[0].ImageIndex = -1;
		}

		/// <summary>
		/// Replaces the whole toolbar with the single system button, then syncs its enabled state
		/// with the system list's selection.
		/// </summary>
		private void DrawSystemToolBarButtons()
		{
			toolBarMain.Buttons.Clear();
			foreach (ToolBarButton t in listOfToolBarButtonSystem)
				toolBarMain.Buttons.Add(t);

			EnabeSystemToolBarButtonChange();
		}

		/// <summary>
		/// Each changed key is deleted and appended, so the list order changes as the loop runs;
		/// the index arithmetic below accounts for that.
		/// </summary>
		private void ChangeSystemHotKey()
		{
			SaveUserColumnsState();
			SaveSystemColumnsState();

			// The selected rows are taken before the first reprint clears them. Each changed key
			// moves to the end, so every later row sits one place higher for each key changed.
			int moved = 0;
			if (listViewSystemKeys.SelectedItems.Count > 0)
				foreach (int index in new System.Collections.ArrayList(listViewSystemKeys.SelectedIndices))
				{
					// Example: rows 1 and 3 are selected in a five-key list. Accepting the first
					// deletes index 1 and appends the key, so moved becomes 1, and the old row 3
					// is read at 3 - 1 = 2. A cancelled dialog leaves moved unchanged.
					OneHotKeyInfo newKey = Main.settings.KeysListSystem[index - moved];

					FormChangeSystemHotKey f = new FormChangeSystemHotKey();
					// The launcher stays stopped while the dialog is open and is restarted at the
					// end of each pass through the loop.
					Main.waiterAndLauncher.Stop();

					f.Text = "Changing Hot Key";
					// The dialog edits a clone, so Cancel leaves the stored key untouched.
					f.Result = (OneHotKeyInfo)newKey.Clone();

					DialogResult res = f.ShowDialog();

					if (res == DialogResult.OK)
					{
						// The post-increment deletes at the current adjusted position first, then
						// shifts every later selected index by one more.
						Main.settings.KeysListSystem.Delete(index - moved++);
						OneHotKeyInfo k = f.Result;

						Main.settings.KeysListSystem.Add(k);
						Main.settingsFileManager.SaveSettings(Main.settings);
					}
					ListViewKeysRamListPrinter.Print(listViewSystemKeys, Main.settings.KeysListSystem, null, Main.settings.ColumnInfosListSystem);
					// After the reprint the last row is the re-added key.
					if (res == DialogResult.OK)
					{
						ListViewItem s = listViewSystemKeys.Items[listViewSystemKeys.Items.Count - 1];
						s.Selected = true;
					}

					f.Dispose();
					Main.waiterAndLauncher.Start();

				}
		}

		/// <summary>
		/// Uses the same delete-and-append scheme as ChangeSystemHotKey, but through the add-key
		/// wizard filled with the selected key's values.
		/// </summary>
		private void ChangeUserHotKey()
		{
			SaveUserColumnsState();
			SaveSystemColumnsState();

			if (listViewUserKeys.SelectedItems.Count > 0)
				foreach (ListViewItem item in listViewUserKeys.SelectedItems)
				{
					OneHotKeyInfo newKey = Main.settings.KeysListUser[item.Index];

					FormWizardAddNewHotKey f = new FormWizardAddNewHotKey();

					Main.waiterAndLauncher.Stop();

					f.TextToFormCaption = Main.loc.Gets(Main.loc.z76);
					f.WizardTitle = Main.loc.Gets(Main.loc.z77);

					f.wizardPage1.SubTitle = Main.loc.Gets(Main.loc.z78);
					f.labelWithScrollBar1.Lines = Main.loc.Getl(Main.loc.z79);

					f.wizardPage2.SubTitle = Main.loc.Gets(Main.loc.z80);
					f.panelHitHotKey1.TextToShowAfterKeysHitted = Main.loc.Gets(Main.loc.z81);
					// Pre-loads the key panel with the stored key combination, so the wizard shows
					// the key being changed.
					f.panelHitHotKey1.FakeHitWithTheeseKeys(newKey.PressedKeys);
					f.labelWithScrollBar9.Lines = Main.loc.Getl(Main.loc.z82);
					f.labelWithScrollBar7.Lines = Main.loc.Getl(Main.loc.z83);

					// PerformClick raises each radio button's Click event, so the wizard reacts as
					// if the user had chosen the action before its path field is filled. An action
					// type with no case here sets no action radio button.
					switch (newKey.TypeOfAction)
					{
						case OneHotKeyInfo.ActionTypes.InstalledApp:
							f.radioButton1.Checked = true;
							f.radioButton1.PerformClick();
							f.textBoxNameOfProgram.Text = newKey.InstalledAppAppName;
							break;

						case OneHotKeyInfo.ActionTypes.DirectoryOrDisk:
							f.radioButton2.Checked = true;
							f.radioButton2.PerformClick();
							f.textBoxFolder.Text = newKey.DirectoryOrDiskPath;
							break;

						case OneHotKeyInfo.ActionTypes.AnyFile:
							f.radioButton3.Checked = true;
							f.radioButton3.PerformClick();
							f.textBoxAnyFilePath.Text = newKey.AnyFilePath;
							break;
					}

					f.wizardPage3.SubTitle = Main.loc.Gets(Main.loc.z84);
					f.labelWithScrollBar2.Lines = Main.loc.Getl(Main.loc.z85);
					f.labelWithScrollBar10.Lines = Main.loc.Getl(Main.loc.z86);
					// A WindowStyle outside these four cases leaves every window-style radio button
					// unchecked.
					switch (newKey.WindowStyle)
					{
						case ProcessWindowStyle.Normal: f.radioButton4.Checked = true; break;
						case ProcessWindowStyle.Minimized: f.radioButton5.Checked = true; break;
						case ProcessWindowStyle.Maximized: f.radioButton6.Checked = true; break;
						case ProcessWindowStyle.Hidden: f.radioButton7.Checked = true; break;
					}

					f.wizardPage4.SubTitle = Main.loc.Gets(Main.loc.z87);
					f.labelWithScrollBar3.Lines = Main.loc.Getl(Main.loc.z88);
					f.labelWithScrollBar11.Lines = Main.loc.Getl(Main.loc.z89);

					f.wizardPage5.SubTitle = Main.loc.Gets(Main.loc.z90);
					f.labelWithScrollBar4.Lines = Main.loc.Getl(Main.loc.z91);
					f.label1.Text = Main.loc.Gets(Main.loc.z92);
					f.label2.Text = Main.loc.Gets(Main.loc.z93);
					f.textBoxDescription.Text = newKey.Description;

					f.wizardPage6.SubTitle = Main.loc.Gets(Main.loc.z94);
					f.labelWithScrollBar5.Lines = Main.loc.Getl(Main.loc.z95);
					f.labelWithScrollBar8.Lines = Main.loc.Getl(Main.loc.z96);

					// The clone is the wizard's starting Result; on OK its edited value replaces
					// the stored key.
					f.Result = (OneHotKeyInfo)newKey.Clone();

					DialogResult res = f.ShowDialog();

					if (res == DialogResult.OK)
					{
						// The key is removed from its old position and appended at the end, which
						// is why the last row is selected after the reprint.
						Main.settings.KeysListUser.Delete(item.Index);
						OneHotKeyInfo k = f.Result;

						Main.settings.KeysListUser.Add(k);
						Main.settingsFileManager.SaveSettings(Main.settings);
					}
					ListViewKeysRamListPrinter.Print(listViewUserKeys, Main.settings.KeysListUser, iconListManagerKeysUser, Main.settings.ColumnInfosListUser);
					if (res == DialogResult.OK)
					{
						ListViewItem s = listViewUserKeys.Items[listViewUserKeys.Items.Count - 1];
						// Selecting the row fires SelectedIndexChanged, which re-enables change
						// and delete and switches to the selected-row context menu.
						s.Selected = true;
					}

					f.Dispose();
					Main.waiterAndLauncher.Start();

				}
		}

		/// <summary>
		/// Unlike ChangeUserHotKey, the wizard starts with no preset Result or keys. The list is
		/// reprinted even when the dialog is cancelled.
		/// </summary>
		private void AddUserHotKey()
		{
			SaveUserColumnsState();
			SaveSystemColumnsState();

			FormWizardAddNewHotKey f = new FormWizardAddNewHotKey();

			Main.waiterAndLauncher.Stop();

			f.TextToFormCaption = Main.loc.Gets(Main.loc.z55);
			f.WizardTitle = Main.loc.Gets(Main.loc.z56);

			f.wizardPage1.SubTitle = Main.loc.Gets(Main.loc.z57);
			f.labelWithScrollBar1.Lines = Main.loc.Getl(Main.loc.z58);

			f.wizardPage2.SubTitle = Main.loc.Gets(Main.loc.z59);
			f.panelHitHotKey1.TextToShowAfterKeysHitted = Main.loc.Gets(Main.loc.z60);
			f.labelWithScrollBar9.Lines = Main.loc.Getl(Main.loc.z61);
			f.labelWithScrollBar7.Lines = Main.loc.Getl(Main.loc.z62);

			f.wizardPage3.SubTitle = Main.loc.Gets(Main.loc.z63);
			f.labelWithScrollBar2.Lines = Main.loc.Getl(Main.loc.z64);
			f.labelWithScrollBar10.Lines = Main.loc.Getl(Main.loc.z65);

			f.wizardPage4.SubTitle = Main.loc.Gets(Main.loc.z66);
			f.labelWithScrollBar3.Lines = Main.loc.Getl(Main.loc.z67);
			f.labelWithScrollBar11.Lines = Main.loc.Getl(Main.loc.z68);

			f.wizardPage5.SubTitle = Main.loc.Gets(Main.loc.z69);
			f.labelWithScrollBar4.Lines = Main.loc.Getl(Main.loc.z70);
			f.label1.Text = Main.loc.Gets(Main.loc.z71);
			f.label2.Text = Main.loc.Gets(Main.loc.z72);

			f.wizardPage6.SubTitle = Main.loc.Gets(Main.loc.z73);
			f.labelWithScrollBar5.Lines = Main.loc.Getl(Main.loc.z74);
			f.labelWithScrollBar8.Lines = Main.loc.Getl(Main.loc.z75);

			DialogResult res = f.ShowDialog();

			if (res == DialogResult.OK)
			{
				OneHotKeyInfo k = f.Result;
				Main.settings.KeysListUser.Add(k);
				Main.settingsFileManager.SaveSettings(Main.settings);
			}

			ListViewKeysRamListPrinter.Print(listViewUserKeys, Main.settings.KeysListUser, iconListManagerKeysUser, Main.settings.ColumnInfosListUser);

			f.Dispose();
			Main.waiterAndLauncher.Start();
		}

		/// <summary>
		/// Bound to both MouseUp and SelectedIndexChanged; its EventArgs parameter fits both
		/// delegates. The context menu offers change and delete when a row is selected, and only
		/// add otherwise.
		/// </summary>
		private void listViewUserKeys_MouseUp(object sender, EventArgs e)
		{
			EnabeUserToolBarButtonChangeAndDelete();
			if (listViewUserKeys.SelectedItems.Count > 0)
				listViewUserKeys.ContextMenu = contextMenuUserListSelected;
			else
				listViewUserKeys.ContextMenu = contextMenuUserListUnSelected;
		}

		private void FormMain_Closed(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Column layouts and settings are written before Main.Stop.
		/// </summary>
		private void menuItemExitFromApp_Click(object sender, System.EventArgs e)
		{
			SaveUserColumnsState();
			SaveSystemColumnsState();
			Main.settingsFileManager.SaveSettings(Main.settings);
			Main.Stop();
		}

		private void menuItemNotifyIconExitApp_Click(object sender, System.EventArgs e)
		{
		}

		private void Form_Main_Load(object sender, EventArgs e)
		{
		}

		private void OnNotifyIconClickIcon(object sender, EventArgs e)
		{
		}

		private void FormMain_Closing(object sender, CancelEventArgs e)
		{
		}

		private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Add and delete are matched by their localized text. Change is matched by button
			// reference, because the user and system change buttons share the same text.
			if (e.Button.Text == Main.loc.Gets(Main.loc.z26)) AddUserHotKey();
			if (e.Button == listOfToolBarButtonUser[1]) ChangeUserHotKey();
			if (e.Button.Text == Main.loc.Gets(Main.loc.z30)) DeleteSelectedUserKey();
			if (e.Button == listOfToolBarButtonSystem[0]) ChangeSystemHotKey();
		}

		/// <summary>
		/// With no row selected, the system list gets no context menu at all.
		/// </summary>
		private void listViewSystemKeys_MouseUp(object sender, EventArgs e)
		{
			EnabeSystemToolBarButtonChange();
			if (listViewSystemKeys.SelectedItems.Count > 0)
				listViewSystemKeys.ContextMenu = contextMenuSystemListSelected;
			else
				listViewSystemKeys.ContextMenu = null;
		}

		/// <summary>
		/// Layout can fire many times; the mode check makes the toolbar rebuild happen only on the
		/// switch to this tab.
		/// </summary>
		private void tabPageSystemKeys_Layout(object sender, LayoutEventArgs e)
		{
			if (CurrentShowOfToolBarsMode != CurrentShowOfToolBarsModeEnum.System)
			{
				CurrentShowOfToolBarsMode = CurrentShowOfToolBarsModeEnum.System;
				DrawSystemToolBarButtons();
			}
		}

		/// <summary>
		/// Mirrors tabPageSystemKeys_Layout for the user tab and its three-button set.
		/// </summary>
		private void tabPageUserKeys_Layout(object sender, LayoutEventArgs e)
		{
			if (CurrentShowOfToolBarsMode != CurrentShowOfToolBarsModeEnum.User)
			{
				CurrentShowOfToolBarsMode = CurrentShowOfToolBarsModeEnum.User;
				DrawUserToolBarButtons();
			}
		}

		private void menuItemEnterRegistrationCode_Click(object sender, EventArgs e)
		{
          FormWizardEnterRegistrationCodeStarterClass.Go(true);
		}

		/// <summary>
		/// Writes a string through StreamWork, takes the SHA-1 of the bytes written, then writes
		/// the integer 20 and the raw hash bytes to a second stream and reads them back as a
		/// string.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
            StreamWork sw = StreamWork.Create(StreamWork.Versions.V20, ms);

			sw.WriteString("Привет");

			byte[] sha ;
            System.Security.Cryptography.SHA1 md = new System.Security.Cryptography.SHA1Managed();
            sha = md.ComputeHash( ms.ToArray() );

			System.IO.MemoryStream ms2 = new System.IO.MemoryStream();
			StreamWork sw2 = StreamWork.Create(StreamWork.Versions.V20, ms2);
			sw2.WriteInt(20);
			foreach (byte b in sha)
				ms2.WriteByte(b);

			sw2.Seek(0);
			string s2 = sw2.ReadString();


			// The string read back is replaced by one char per hash byte shifted up by 30; for
			// example, byte 65 becomes char 95.
			s2 = "";
			foreach (byte b in sha)
				s2 += (char)((int)b+30);

			// The message shows the written stream's bytes and the hash bytes as decimal values
			// each followed by a hyphen, then the shifted-character string.
			string s = "";
			foreach (byte b in ms.ToArray())
				s += b.ToString()+"-";
			s+="\n";
			foreach (byte b in sha)
				s += b.ToString()+"-";

			s += "\n" + s2;

			MessageBox.Show(s);

		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			// Shows the MD5 of a fixed string as FormsAuthentication formats it for storing in a
			// config file.
			string s = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile("onestring", "MD5");
			MessageBox.Show(s);
		}

		private void menuItemQuickIntro_Click(object sender, System.EventArgs e)
		{
			// Shown modeless and not disposed here, so it lives on independently of this window.
			FormQuickIntro f = new FormQuickIntro();
			f.ShowInTaskbar = true;
			f.Show();
		}

		private void menuItemContextUserChange_Click(object sender, System.EventArgs e)
		{
			ChangeUserHotKey();
		}

		private void menuItemContextUserDelete_Click(object sender, System.EventArgs e)
		{
			DeleteSelectedUserKey();
		}

		private void menuItemContextUserAdd_Click(object sender, System.EventArgs e)
		{
			AddUserHotKey();
		}

		private void menuItemContextSystemChange_Click(object sender, System.EventArgs e)
		{
			ChangeSystemHotKey();
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
		}

		//registered
		public void RegisteredOrNotInit()
		{
			// A valid name/code pair keeps the bare product name as the title and disposes both
			// registration menu items. An invalid pair appends the unregistered marker.
			if (!HotKeyCodeWorker.CodeIsValid(Main.settings.UserName, Main.settings.UserCode))
			{
				Text = Application.ProductName + " (Unregistered)";
			}
			else
			{
				Text = Application.ProductName + "";
				menuItemEnterRegistrationCode.Dispose();
				menuItemRegister.Dispose();
			}
		}


		private void button5_Click(object sender, EventArgs e)
		{
		}

		bool justMini = false;

		/// <summary>
		/// justMini is set only by a minimize, whose Close ends this window, so it needs no reset:
		/// the next window starts with it false.
		/// </summary>
		private void FormMain_VisibleChanged(object sender, EventArgs e)
		{
			// VisibleChanged fires on both show and hide. justMini is true only after the minimize
			// path in WndProc, and the helper also needs its setting turned on.
			if (justMini && Main.settings.FormWhereAppWhenMinimizeHelperShowing)
			{
				FormWhereAppWhenMinimizeHelper f = new FormWhereAppWhenMinimizeHelper();
				f.ShowDialog();

				f.Dispose();
			}
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				// Only the minimize returns without reaching base.WndProc; every other
				// WM_ACTIVATE gets the default activation handling.
				case WM_ACTIVATE:
					// Any other WParam falls through to base.WndProc, so normal activation and
					// deactivation still work.
					if ((int)m.WParam == InactiveMinimizedWParam)
					{
						justMini = true;
						// Close posts WM_CLOSE back through this method; justMini makes that pass
						// skip the close-or-minimize prompt.
						Close();
						return;
					}
					break;


				case WM_CLOSE:


					// Layouts and settings are saved on every close request, including those that
					// end with the window left open.
					SaveUserColumnsState();
					SaveSystemColumnsState();

					Main.settingsFileManager.SaveSettings(Main.settings);

					if (justMini)
					{
						// A minimize-triggered close goes straight to default handling, which
						// closes this form.
						base.WndProc(ref m);
						return;
					}


					FormCloseOrMinimize.Results res;

					// Either asks the user or uses the stored choice, cast from the settings value
					// to the dialog's result enum.
					if (Main.settings.FormCloseOrMinimizeShowing == true)
					{
						FormCloseOrMinimize f = new FormCloseOrMinimize();
						f.ShowDialog(this);
						res = f.Result;

						f.Dispose();
					}
					else
						res = (FormCloseOrMinimize.Results)Main.settings.WhatToDoInsteadOfFormCloseOrMinimize;

					// After Main.Stop the message returns without base handling.
					if (res == FormCloseOrMinimize.Results.ExitApp) Main.Stop();
					// Only HideWindow passes the message on to default close handling. Any other
					// result besides ExitApp returns without it, so the window stays open.
					if (res == FormCloseOrMinimize.Results.HideWindow)
					{
						if (Main.settings.FormWhereAppWhenMinimizeHelperShowing)
						{
							FormWhereAppWhenMinimizeHelper f = new FormWhereAppWhenMinimizeHelper();
							f.ShowDialog();

							f.Dispose();
						}

						base.WndProc(ref m);
					}
					return;
			}
			base.WndProc(ref m);
		}

		#endregion Other Methods

		private void button1_Click(object sender, EventArgs e)
		{
		}

		private void menuItemHelpTopics_Click(object sender, System.EventArgs e)
		{
			HelpTopicsStarter.Go();
		}

		private void menuItemWebSite_Click(object sender, System.EventArgs e)
		{
			GoToWebSiteStarter.Go();
		}

		/// <summary>
		/// Each of these dialog handlers shows its form modally and disposes it once the dialog
		/// returns.
		/// </summary>
		private void menuItemAbout_Click(object sender, EventArgs e)
		{
			FormAbout f = new FormAbout();
			f.ShowDialog();
			f.Dispose();
		}

		private void menuItemRegister_Click(object sender, System.EventArgs e)
		{
			FormOrder f = new FormOrder();
			f.ShowDialog();
			f.Dispose();
		}

		private void listViewSystemKeys_ColumnClick(object sender, ColumnClickEventArgs e)
		{

		}

		private void listViewSystemKeys_DragDrop(object sender, DragEventArgs e)
		{

		}
	}
}
