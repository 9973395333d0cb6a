/*
 * Builds one OneHotKeyInfo in Result across six wizard pages: capture a key combination, choose a
 * target (installed program, folder or drive, or any file), choose a window style, then enter a
 * description. wizardControl_SelectionChanged runs the page logic by page index. It starts key
 * capture on index 1 and turns on a polling timer on index 2 that enables Next only when the
 * chosen target exists. On the last page it copies the description into Result and shows
 * Result.ToLines(). While keys are held, the capture panel's tick event lists existing user or
 * system hot keys with the same combination. The caption shows TextToFormCaption, plus the
 * recognized keys once a combination is captured.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using ASdesktop;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using MelneZa.Universal.Classes;
using MelneZa.Universal.Controls;



namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Derives from the library's WizardDialog, which supplies wizardControl and its Next and
	/// Finish buttons. InitializeComponent adds the six pages in display order, so SelectionChanged
	/// switches on positions 0 to 5.
	/// </summary>
	class FormWizardAddNewHotKey : Crownwood.Magic.Forms.WizardDialog
	{
		public Crownwood.Magic.Controls.WizardPage wizardPage1;
		public Crownwood.Magic.Controls.WizardPage wizardPage2;
		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar1;
		public MelneZa.Universal.Controls.PanelHitHotKey panelHitHotKey1;
		public Crownwood.Magic.Controls.WizardPage wizardPage3;
		public Crownwood.Magic.Controls.WizardPage wizardPage4;
		public Crownwood.Magic.Controls.WizardPage wizardPage5;
		public Crownwood.Magic.Controls.WizardPage wizardPage6;
		private System.Windows.Forms.GroupBox groupBoxArleadyExistedHotKeys;
		private System.Windows.Forms.PictureBox pictureBoxAttention1;
		private System.Windows.Forms.ListView listViewArleadyExistsHotKeys;
		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar2;
		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar3;
		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar4;
		public System.Windows.Forms.TextBox textBoxDescription;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.Label label2;
		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar5;
		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar8;
		private System.Windows.Forms.LinkLabel linkLabel1;
		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar7;
		private System.Windows.Forms.Button buttonChangeKeys;
		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar9;
		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar10;
		public System.Windows.Forms.RadioButton radioButton1;
		public System.Windows.Forms.RadioButton radioButton2;
		public System.Windows.Forms.RadioButton radioButton3;
		public System.Windows.Forms.TextBox textBoxNameOfProgram;
		private System.Windows.Forms.Button buttonChangeProgram;
		private System.Windows.Forms.Button buttonFolder;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		public System.Windows.Forms.TextBox textBoxFolder;
		private System.Windows.Forms.Button buttonAnyFile;
		public System.Windows.Forms.TextBox textBoxAnyFilePath;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		public System.Windows.Forms.RadioButton radioButton4;
		public System.Windows.Forms.RadioButton radioButton5;
		public System.Windows.Forms.RadioButton radioButton6;
		public System.Windows.Forms.RadioButton radioButton7;
		public MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBar11;
		private System.Windows.Forms.TextBox textBoxTime;
		private MelneZa.Universal.Controls.LabelWithScrollBar labelWithScrollBarParams;
		private System.Windows.Forms.Timer timerCanIGoFrom2To3;
		private System.Windows.Forms.ImageList smallImageList;
		private System.Windows.Forms.ImageList largeImageList;
		private MelneZa.Universal.Classes.IconListManager iconsListManager;
		//=========================================
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Handlers below fill this step by step: keys and creation time on capture, target on page
		/// three, window style on page four, and description when the last page is entered.
		/// </summary>
		public OneHotKeyInfo Result = new OneHotKeyInfo();//результат визарда.
		/// <summary>
		/// Base caption; UpdateFormTextCaption rebuilds the form's Text from it.
		/// </summary>
		string textToFormCaption = "";
		//=============================
		public FormWizardAddNewHotKey()
		{
			InitializeComponent();
			// Finish stays off until SelectionChanged reaches index 5.
			this.wizardControl.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			Icon ico = SystemIcons.Error;
			// The stock error icon marks the group box that lists clashing hot keys.
			this.pictureBoxAttention1.Image = ico.ToBitmap();
			// Replaces the icon that InitializeComponent loads from resources, so it must come
			// after that call.
			this.Icon = new Icon(Main.FormsIconPath);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		/// <summary>
		/// radioButton1 and radioButton4 are set Checked before their CheckedChanged handlers are
		/// attached, so neither handler runs for these defaults.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormWizardAddNewHotKey));
			this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
			this.labelWithScrollBar1 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
			this.buttonChangeKeys = new System.Windows.Forms.Button();
			this.groupBoxArleadyExistedHotKeys = new System.Windows.Forms.GroupBox();
			this.listViewArleadyExistsHotKeys = new System.Windows.Forms.ListView();
			this.largeImageList = new System.Windows.Forms.ImageList(this.components);
			this.smallImageList = new System.Windows.Forms.ImageList(this.components);
			this.pictureBoxAttention1 = new System.Windows.Forms.PictureBox();
			this.panelHitHotKey1 = new MelneZa.Universal.Controls.PanelHitHotKey();
			this.labelWithScrollBar9 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.labelWithScrollBar7 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
			this.buttonChangeProgram = new System.Windows.Forms.Button();
			this.textBoxNameOfProgram = new System.Windows.Forms.TextBox();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.labelWithScrollBar10 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.labelWithScrollBar2 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.buttonFolder = new System.Windows.Forms.Button();
			this.textBoxFolder = new System.Windows.Forms.TextBox();
			this.buttonAnyFile = new System.Windows.Forms.Button();
			this.textBoxAnyFilePath = new System.Windows.Forms.TextBox();
			this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.labelWithScrollBar3 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.radioButton5 = new System.Windows.Forms.RadioButton();
			this.radioButton6 = new System.Windows.Forms.RadioButton();
			this.radioButton7 = new System.Windows.Forms.RadioButton();
			this.labelWithScrollBar11 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.wizardPage5 = new Crownwood.Magic.Controls.WizardPage();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.labelWithScrollBar4 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.textBoxTime = new System.Windows.Forms.TextBox();
			this.wizardPage6 = new Crownwood.Magic.Controls.WizardPage();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.labelWithScrollBar5 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.labelWithScrollBarParams = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.labelWithScrollBar8 = new MelneZa.Universal.Controls.LabelWithScrollBar();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.timerCanIGoFrom2To3 = new System.Windows.Forms.Timer(this.components);
			this.wizardPage1.SuspendLayout();
			this.wizardPage2.SuspendLayout();
			this.groupBoxArleadyExistedHotKeys.SuspendLayout();
			this.wizardPage3.SuspendLayout();
			this.wizardPage4.SuspendLayout();
			this.wizardPage5.SuspendLayout();
			this.wizardPage6.SuspendLayout();
			// 
			// wizardControl
			// 
			this.wizardControl.Name = "wizardControl";
			this.wizardControl.Picture = ((System.Drawing.Image)(resources.GetObject("wizardControl.Picture")));
			this.wizardControl.SelectedIndex = 0;
			this.wizardControl.Size = new System.Drawing.Size(416, 352);
			this.wizardControl.Title = "Wizard Title";
			this.wizardControl.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage3,
            this.wizardPage4,
            this.wizardPage5,
            this.wizardPage6});
			this.wizardControl.SelectionChanged += new System.EventHandler(this.wizardControl_SelectionChanged);
			// 
			// wizardPage1
			// 
			this.wizardPage1.CaptionTitle = "Page 1/6";
			this.wizardPage1.Controls.Add(this.labelWithScrollBar1);
			this.wizardPage1.FullPage = false;
			this.wizardPage1.Icon = ((System.Drawing.Icon)(resources.GetObject("wizardPage1.Icon")));
			this.wizardPage1.Location = new System.Drawing.Point(0, 0);
			this.wizardPage1.Name = "wizardPage1";
			this.wizardPage1.Size = new System.Drawing.Size(416, 223);
			this.wizardPage1.SubTitle = "wizardPage1 SubTitle";
			this.wizardPage1.TabIndex = 3;
			// 
			// labelWithScrollBar1
			// 
			this.labelWithScrollBar1.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar1.BackgroundImage")));
			this.labelWithScrollBar1.Lines = new string[] {
        "labelWithScrollBar1 Text"};
			this.labelWithScrollBar1.Location = new System.Drawing.Point(8, 8);
			this.labelWithScrollBar1.Name = "labelWithScrollBar1";
			this.labelWithScrollBar1.Size = new System.Drawing.Size(400, 144);
			this.labelWithScrollBar1.TabIndex = 1;
			// 
			// wizardPage2
			// 
			this.wizardPage2.CaptionTitle = "Page 2/6";
			this.wizardPage2.Controls.Add(this.buttonChangeKeys);
			this.wizardPage2.Controls.Add(this.groupBoxArleadyExistedHotKeys);
			this.wizardPage2.Controls.Add(this.panelHitHotKey1);
			this.wizardPage2.Controls.Add(this.labelWithScrollBar9);
			this.wizardPage2.Controls.Add(this.labelWithScrollBar7);
			this.wizardPage2.FullPage = false;
			this.wizardPage2.Location = new System.Drawing.Point(0, 0);
			this.wizardPage2.Name = "wizardPage2";
			this.wizardPage2.Selected = false;
			this.wizardPage2.Size = new System.Drawing.Size(416, 223);
			this.wizardPage2.SubTitle = "wizardPage2 SubTitle";
			this.wizardPage2.TabIndex = 4;
			this.wizardPage2.PropertyChanged += new Crownwood.Magic.Controls.TabPage.PropChangeHandler(this.wizardPage2_PropertyChanged);
			// 
			// buttonChangeKeys
			// 
			this.buttonChangeKeys.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonChangeKeys.Location = new System.Drawing.Point(248, 136);
			this.buttonChangeKeys.Name = "buttonChangeKeys";
			this.buttonChangeKeys.Size = new System.Drawing.Size(160, 23);
			this.buttonChangeKeys.TabIndex = 6;
			this.buttonChangeKeys.Text = "Change Hot Key Combination";
			this.buttonChangeKeys.Visible = false;
			this.buttonChangeKeys.Click += new System.EventHandler(this.buttonChangeKeys_Click);
			// 
			// groupBoxArleadyExistedHotKeys
			// 
			this.groupBoxArleadyExistedHotKeys.Controls.Add(this.listViewArleadyExistsHotKeys);
			this.groupBoxArleadyExistedHotKeys.Controls.Add(this.pictureBoxAttention1);
			this.groupBoxArleadyExistedHotKeys.Location = new System.Drawing.Point(8, 160);
			this.groupBoxArleadyExistedHotKeys.Name = "groupBoxArleadyExistedHotKeys";
			this.groupBoxArleadyExistedHotKeys.Size = new System.Drawing.Size(400, 64);
			this.groupBoxArleadyExistedHotKeys.TabIndex = 4;
			this.groupBoxArleadyExistedHotKeys.TabStop = false;
			this.groupBoxArleadyExistedHotKeys.Text = "This Hot Key combination arleady exists:";
			this.groupBoxArleadyExistedHotKeys.Visible = false;
			// 
			// listViewArleadyExistsHotKeys
			// 
			this.listViewArleadyExistsHotKeys.LargeImageList = this.largeImageList;
			this.listViewArleadyExistsHotKeys.Location = new System.Drawing.Point(48, 16);
			this.listViewArleadyExistsHotKeys.Name = "listViewArleadyExistsHotKeys";
			this.listViewArleadyExistsHotKeys.Size = new System.Drawing.Size(344, 40);
			this.listViewArleadyExistsHotKeys.SmallImageList = this.smallImageList;
			this.listViewArleadyExistsHotKeys.TabIndex = 1;
			// 
			// largeImageList
			// 
			this.largeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.largeImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.largeImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// smallImageList
			// 
			this.smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.smallImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pictureBoxAttention1
			// 
			this.pictureBoxAttention1.Location = new System.Drawing.Point(8, 24);
			this.pictureBoxAttention1.Name = "pictureBoxAttention1";
			this.pictureBoxAttention1.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxAttention1.TabIndex = 0;
			this.pictureBoxAttention1.TabStop = false;
			// 
			// panelHitHotKey1
			// 
			this.panelHitHotKey1.Location = new System.Drawing.Point(8, 40);
			this.panelHitHotKey1.Name = "panelHitHotKey1";
			this.panelHitHotKey1.Size = new System.Drawing.Size(400, 96);
			this.panelHitHotKey1.TabIndex = 3;
			this.panelHitHotKey1.TextToShowAfterKeysHitted = "TextToShowAfterKeysHitted";
			this.panelHitHotKey1.WhenAnyNotPressedForAWhile += new System.EventHandler(this.panelHitHotKey1_WhenAnyNotPressedForAWhile);
			this.panelHitHotKey1.WhenAnyKeysPressedTick += new MelneZa.Universal.Controls.PanelHitHotKey.WhenHotKeyHittedDelegate(this.panelHitHotKey1_WhenAnyKeysPressedTick);
			this.panelHitHotKey1.WhenHotKeyHitted += new MelneZa.Universal.Controls.PanelHitHotKey.WhenHotKeyHittedDelegate(this.panelHitHotKey1_WhenHotKeyHitted);
			// 
			// labelWithScrollBar9
			// 
			this.labelWithScrollBar9.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar9.BackgroundImage")));
			this.labelWithScrollBar9.Lines = new string[] {
        "labelWithScrollBar9"};
			this.labelWithScrollBar9.Location = new System.Drawing.Point(16, 8);
			this.labelWithScrollBar9.Name = "labelWithScrollBar9";
			this.labelWithScrollBar9.Size = new System.Drawing.Size(376, 32);
			this.labelWithScrollBar9.TabIndex = 5;
			this.labelWithScrollBar9.Visible = false;
			// 
			// labelWithScrollBar7
			// 
			this.labelWithScrollBar7.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar7.BackgroundImage")));
			this.labelWithScrollBar7.Lines = new string[] {
        "labelWithScrollBar7"};
			this.labelWithScrollBar7.Location = new System.Drawing.Point(16, 8);
			this.labelWithScrollBar7.Name = "labelWithScrollBar7";
			this.labelWithScrollBar7.Size = new System.Drawing.Size(400, 32);
			this.labelWithScrollBar7.TabIndex = 5;
			// 
			// wizardPage3
			// 
			this.wizardPage3.CaptionTitle = "Page 3/6";
			this.wizardPage3.Controls.Add(this.buttonChangeProgram);
			this.wizardPage3.Controls.Add(this.textBoxNameOfProgram);
			this.wizardPage3.Controls.Add(this.radioButton1);
			this.wizardPage3.Controls.Add(this.labelWithScrollBar10);
			this.wizardPage3.Controls.Add(this.labelWithScrollBar2);
			this.wizardPage3.Controls.Add(this.radioButton2);
			this.wizardPage3.Controls.Add(this.radioButton3);
			this.wizardPage3.Controls.Add(this.buttonFolder);
			this.wizardPage3.Controls.Add(this.textBoxFolder);
			this.wizardPage3.Controls.Add(this.buttonAnyFile);
			this.wizardPage3.Controls.Add(this.textBoxAnyFilePath);
			this.wizardPage3.FullPage = false;
			this.wizardPage3.Location = new System.Drawing.Point(0, 0);
			this.wizardPage3.Name = "wizardPage3";
			this.wizardPage3.Selected = false;
			this.wizardPage3.Size = new System.Drawing.Size(416, 223);
			this.wizardPage3.SubTitle = "wizardPage3 SubTitle";
			this.wizardPage3.TabIndex = 5;
			this.wizardPage3.PropertyChanged += new Crownwood.Magic.Controls.TabPage.PropChangeHandler(this.wizardPage3_PropertyChanged);
			// 
			// buttonChangeProgram
			// 
			this.buttonChangeProgram.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonChangeProgram.Location = new System.Drawing.Point(224, 80);
			this.buttonChangeProgram.Name = "buttonChangeProgram";
			this.buttonChangeProgram.Size = new System.Drawing.Size(64, 23);
			this.buttonChangeProgram.TabIndex = 4;
			this.buttonChangeProgram.Text = "Change";
			this.buttonChangeProgram.Click += new System.EventHandler(this.buttonChangeProgram_Click);
			// 
			// textBoxNameOfProgram
			// 
			this.textBoxNameOfProgram.Location = new System.Drawing.Point(296, 80);
			this.textBoxNameOfProgram.Name = "textBoxNameOfProgram";
			this.textBoxNameOfProgram.ReadOnly = true;
			this.textBoxNameOfProgram.Size = new System.Drawing.Size(112, 21);
			this.textBoxNameOfProgram.TabIndex = 3;
			this.textBoxNameOfProgram.Text = "";
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(16, 80);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(216, 24);
			this.radioButton1.TabIndex = 2;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "Any Installed Program";
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// labelWithScrollBar10
			// 
			this.labelWithScrollBar10.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar10.BackgroundImage")));
			this.labelWithScrollBar10.Lines = new string[] {
        "labelWithScrollBar10"};
			this.labelWithScrollBar10.Location = new System.Drawing.Point(8, 168);
			this.labelWithScrollBar10.Name = "labelWithScrollBar10";
			this.labelWithScrollBar10.Size = new System.Drawing.Size(400, 48);
			this.labelWithScrollBar10.TabIndex = 1;
			// 
			// labelWithScrollBar2
			// 
			this.labelWithScrollBar2.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar2.BackgroundImage")));
			this.labelWithScrollBar2.Lines = new string[] {
        "labelWithScrollBar2"};
			this.labelWithScrollBar2.Location = new System.Drawing.Point(8, 8);
			this.labelWithScrollBar2.Name = "labelWithScrollBar2";
			this.labelWithScrollBar2.Size = new System.Drawing.Size(400, 64);
			this.labelWithScrollBar2.TabIndex = 0;
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(16, 104);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(208, 24);
			this.radioButton2.TabIndex = 2;
			this.radioButton2.Text = "Any Folder (Directory) or Disk Drive";
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point(16, 128);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(168, 24);
			this.radioButton3.TabIndex = 2;
			this.radioButton3.Text = "Any File";
			this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
			// 
			// buttonFolder
			// 
			this.buttonFolder.Enabled = false;
			this.buttonFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonFolder.Location = new System.Drawing.Point(224, 104);
			this.buttonFolder.Name = "buttonFolder";
			this.buttonFolder.Size = new System.Drawing.Size(64, 23);
			this.buttonFolder.TabIndex = 4;
			this.buttonFolder.Text = "Change";
			this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
			// 
			// textBoxFolder
			// 
			this.textBoxFolder.Location = new System.Drawing.Point(296, 104);
			this.textBoxFolder.Name = "textBoxFolder";
			this.textBoxFolder.ReadOnly = true;
			this.textBoxFolder.Size = new System.Drawing.Size(112, 21);
			this.textBoxFolder.TabIndex = 3;
			this.textBoxFolder.Text = "";
			// 
			// buttonAnyFile
			// 
			this.buttonAnyFile.Enabled = false;
			this.buttonAnyFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAnyFile.Location = new System.Drawing.Point(224, 128);
			this.buttonAnyFile.Name = "buttonAnyFile";
			this.buttonAnyFile.Size = new System.Drawing.Size(64, 23);
			this.buttonAnyFile.TabIndex = 4;
			this.buttonAnyFile.Text = "Change";
			this.buttonAnyFile.Click += new System.EventHandler(this.buttonAnyFile_Click);
			// 
			// textBoxAnyFilePath
			// 
			this.textBoxAnyFilePath.Location = new System.Drawing.Point(296, 128);
			this.textBoxAnyFilePath.Name = "textBoxAnyFilePath";
			this.textBoxAnyFilePath.ReadOnly = true;
			this.textBoxAnyFilePath.Size = new System.Drawing.Size(112, 21);
			this.textBoxAnyFilePath.TabIndex = 3;
			this.textBoxAnyFilePath.Text = "";
			// 
			// wizardPage4
			// 
			this.wizardPage4.CaptionTitle = "Page 4/6";
			this.wizardPage4.Controls.Add(this.radioButton4);
			this.wizardPage4.Controls.Add(this.labelWithScrollBar3);
			this.wizardPage4.Controls.Add(this.radioButton5);
			this.wizardPage4.Controls.Add(this.radioButton6);
			this.wizardPage4.Controls.Add(this.radioButton7);
			this.wizardPage4.Controls.Add(this.labelWithScrollBar11);
			this.wizardPage4.FullPage = false;
			this.wizardPage4.Location = new System.Drawing.Point(0, 0);
			this.wizardPage4.Name = "wizardPage4";
			this.wizardPage4.Selected = false;
			this.wizardPage4.Size = new System.Drawing.Size(416, 223);
			this.wizardPage4.SubTitle = "wizardPage4 SubTitle";
			this.wizardPage4.TabIndex = 6;
			this.wizardPage4.PropertyChanged += new Crownwood.Magic.Controls.TabPage.PropChangeHandler(this.wizardPage4_PropertyChanged);
			// 
			// radioButton4
			// 
			this.radioButton4.Checked = true;
			this.radioButton4.Location = new System.Drawing.Point(16, 32);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(264, 24);
			this.radioButton4.TabIndex = 1;
			this.radioButton4.TabStop = true;
			this.radioButton4.Text = "Normal Window (Default)";
			this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
			// 
			// labelWithScrollBar3
			// 
			this.labelWithScrollBar3.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar3.BackgroundImage")));
			this.labelWithScrollBar3.Lines = new string[] {
        "labelWithScrollBar3"};
			this.labelWithScrollBar3.Location = new System.Drawing.Point(8, 8);
			this.labelWithScrollBar3.Name = "labelWithScrollBar3";
			this.labelWithScrollBar3.Size = new System.Drawing.Size(400, 24);
			this.labelWithScrollBar3.TabIndex = 0;
			// 
			// radioButton5
			// 
			this.radioButton5.Location = new System.Drawing.Point(16, 56);
			this.radioButton5.Name = "radioButton5";
			this.radioButton5.Size = new System.Drawing.Size(264, 24);
			this.radioButton5.TabIndex = 1;
			this.radioButton5.Text = "Minimized Window";
			this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
			// 
			// radioButton6
			// 
			this.radioButton6.Location = new System.Drawing.Point(16, 80);
			this.radioButton6.Name = "radioButton6";
			this.radioButton6.Size = new System.Drawing.Size(264, 24);
			this.radioButton6.TabIndex = 1;
			this.radioButton6.Text = "Maximized Window";
			this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
			// 
			// radioButton7
			// 
			this.radioButton7.Location = new System.Drawing.Point(16, 104);
			this.radioButton7.Name = "radioButton7";
			this.radioButton7.Size = new System.Drawing.Size(264, 24);
			this.radioButton7.TabIndex = 1;
			this.radioButton7.Text = "Invisible Window";
			this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged);
			// 
			// labelWithScrollBar11
			// 
			this.labelWithScrollBar11.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar11.BackgroundImage")));
			this.labelWithScrollBar11.Lines = new string[] {
        "labelWithScrollBar11"};
			this.labelWithScrollBar11.Location = new System.Drawing.Point(8, 128);
			this.labelWithScrollBar11.Name = "labelWithScrollBar11";
			this.labelWithScrollBar11.Size = new System.Drawing.Size(400, 88);
			this.labelWithScrollBar11.TabIndex = 0;
			// 
			// wizardPage5
			// 
			this.wizardPage5.CaptionTitle = "Page 5/6";
			this.wizardPage5.Controls.Add(this.label2);
			this.wizardPage5.Controls.Add(this.label1);
			this.wizardPage5.Controls.Add(this.textBoxDescription);
			this.wizardPage5.Controls.Add(this.labelWithScrollBar4);
			this.wizardPage5.Controls.Add(this.textBoxTime);
			this.wizardPage5.FullPage = false;
			this.wizardPage5.Location = new System.Drawing.Point(0, 0);
			this.wizardPage5.Name = "wizardPage5";
			this.wizardPage5.Selected = false;
			this.wizardPage5.Size = new System.Drawing.Size(416, 223);
			this.wizardPage5.SubTitle = "wizardPage5 SubTitle";
			this.wizardPage5.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 152);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(400, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "label2";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(392, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "label1";
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Location = new System.Drawing.Point(8, 120);
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(400, 21);
			this.textBoxDescription.TabIndex = 1;
			this.textBoxDescription.Text = "";
			// 
			// labelWithScrollBar4
			// 
			this.labelWithScrollBar4.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar4.BackgroundImage")));
			this.labelWithScrollBar4.Lines = new string[] {
        "labelWithScrollBar4"};
			this.labelWithScrollBar4.Location = new System.Drawing.Point(8, 8);
			this.labelWithScrollBar4.Name = "labelWithScrollBar4";
			this.labelWithScrollBar4.Size = new System.Drawing.Size(400, 72);
			this.labelWithScrollBar4.TabIndex = 0;
			// 
			// textBoxTime
			// 
			this.textBoxTime.Location = new System.Drawing.Point(8, 184);
			this.textBoxTime.Name = "textBoxTime";
			this.textBoxTime.ReadOnly = true;
			this.textBoxTime.Size = new System.Drawing.Size(400, 21);
			this.textBoxTime.TabIndex = 1;
			this.textBoxTime.Text = "";
			// 
			// wizardPage6
			// 
			this.wizardPage6.CaptionTitle = "Page 6/6";
			this.wizardPage6.Controls.Add(this.linkLabel1);
			this.wizardPage6.Controls.Add(this.labelWithScrollBar5);
			this.wizardPage6.Controls.Add(this.labelWithScrollBarParams);
			this.wizardPage6.Controls.Add(this.labelWithScrollBar8);
			this.wizardPage6.FullPage = false;
			this.wizardPage6.Location = new System.Drawing.Point(0, 0);
			this.wizardPage6.Name = "wizardPage6";
			this.wizardPage6.Selected = false;
			this.wizardPage6.Size = new System.Drawing.Size(416, 223);
			this.wizardPage6.SubTitle = "wizardPage6 SubTitle";
			this.wizardPage6.TabIndex = 8;
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(278, 201);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(135, 17);
			this.linkLabel1.TabIndex = 1;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Нажмите здесьь для help";
			this.linkLabel1.Visible = false;
			// 
			// labelWithScrollBar5
			// 
			this.labelWithScrollBar5.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar5.BackgroundImage")));
			this.labelWithScrollBar5.Lines = new string[] {
        "labelWithScrollBar5"};
			this.labelWithScrollBar5.Location = new System.Drawing.Point(8, 8);
			this.labelWithScrollBar5.Name = "labelWithScrollBar5";
			this.labelWithScrollBar5.Size = new System.Drawing.Size(400, 24);
			this.labelWithScrollBar5.TabIndex = 0;
			// 
			// labelWithScrollBarParams
			// 
			this.labelWithScrollBarParams.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBarParams.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBarParams.BackgroundImage")));
			this.labelWithScrollBarParams.Lines = new string[] {
        "labelWithScrollBarParams automatically creating."};
			this.labelWithScrollBarParams.Location = new System.Drawing.Point(8, 40);
			this.labelWithScrollBarParams.Name = "labelWithScrollBarParams";
			this.labelWithScrollBarParams.Size = new System.Drawing.Size(400, 112);
			this.labelWithScrollBarParams.TabIndex = 0;
			// 
			// labelWithScrollBar8
			// 
			this.labelWithScrollBar8.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar8.BackgroundImage")));
			this.labelWithScrollBar8.Lines = new string[] {
        "labelWithScrollBar8"};
			this.labelWithScrollBar8.Location = new System.Drawing.Point(8, 160);
			this.labelWithScrollBar8.Name = "labelWithScrollBar8";
			this.labelWithScrollBar8.Size = new System.Drawing.Size(400, 56);
			this.labelWithScrollBar8.TabIndex = 0;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "All files|*.*";
			// 
			// timerCanIGoFrom2To3
			// 
			this.timerCanIGoFrom2To3.Tick += new System.EventHandler(this.timerCanIGoFrom2To3_Tick);
			// 
			// FormWizardAddNewHotKey
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(416, 352);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormWizardAddNewHotKey";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Wizard Text";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormWizardAddNewHotKey_Closing);
			this.Load += new System.EventHandler(this.FormWizardAddNewHotKey_Load);
			this.wizardPage1.ResumeLayout(false);
			this.wizardPage2.ResumeLayout(false);
			this.groupBoxArleadyExistedHotKeys.ResumeLayout(false);
			this.wizardPage3.ResumeLayout(false);
			this.wizardPage4.ResumeLayout(false);
			this.wizardPage5.ResumeLayout(false);
			this.wizardPage6.ResumeLayout(false);
		}
		/// <summary>
		/// Raised once the panel accepts a combination. It enables Next, swaps the prompt label for
		/// the confirmation label, and shows the button to record again.
		/// </summary>
		private void panelHitHotKey1_WhenHotKeyHitted(int[] hittedKeys)
		{
			wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
			buttonChangeKeys.Visible = true;
			labelWithScrollBar9.Visible = true;
			labelWithScrollBar7.Visible = false;
			//=====List of keys
			Result.PressedKeys = hittedKeys;
			//===================
			Result.DateTimeWhenCreated = DateTime.Now;
			// The timestamp comes from capture time, not Finish time, and page five's read-only
			// box shows it.
			string p1 = Result.DateTimeWhenCreated.ToLongDateString();
			string p2 = Result.DateTimeWhenCreated.ToLongTimeString();
			textBoxTime.Text = p1 + "   " + p2;
			//=====
			UpdateFormTextCaption();
		}
		private void FormWizardAddNewHotKey_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Ends any capture started on page two or by buttonChangeKeys before the form closes.
			panelHitHotKey1.Stop();
		}

		private void wizardPage2_PropertyChanged(Crownwood.Magic.Controls.TabPage page, Crownwood.Magic.Controls.TabPage.Property prop, object oldValue)
		{
		}

		/// <summary>
		/// Restores the prompt, blocks Next until WhenHotKeyHitted fires again, and restarts
		/// capture. Result.PressedKeys keeps the old keys until a new combination is accepted.
		/// </summary>
		private void buttonChangeKeys_Click(object sender, System.EventArgs e)
		{
			buttonChangeKeys.Visible = false;
			labelWithScrollBar9.Visible = false;
			labelWithScrollBar7.Visible = true;
			wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			panelHitHotKey1.Start();
		}

		private void wizardControl_SelectionChanged(object sender, System.EventArgs e)
		{
			// The index is the page's position in WizardPages: 0 is the welcome page and 5 is the
			// summary.
			switch (wizardControl.SelectedIndex)
			{
				case 0:
					//Страница длиалога приветствия:
					if (panelHitHotKey1.Started) panelHitHotKey1.Stop();
					wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					break;
				case 1:
					//Страница выбора Хот-Кеев.
					timerCanIGoFrom2To3.Enabled = false;
					// On returning here after a capture, the combination is kept and Next allowed.
					// Otherwise capture starts and Next waits for WhenHotKeyHitted.
					if (panelHitHotKey1.HotKeyHitted == false)
					{
						panelHitHotKey1.Start();
						wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					}
					else
					{
						wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					}
					break;
				// From here the timer's Tick keeps re-evaluating Next. Moving to index 1 or 3
				// switches it off so it cannot change Next on other pages.
				case 2:
					//Страница выбора действия:
					timerCanIGoFrom2To3.Enabled = true;
					break;
				case 3:
					//Страница выбора оформления окна
					timerCanIGoFrom2To3.Enabled = false;
					break;
				// Also turns Finish back off when the user steps back from the last page.
				case 4:
					//Страница описания.
					wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					wizardControl.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					break;
				case 5:
					//Последняя страница мастера
					wizardControl.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					// The description is copied only when this page is entered, so the summary
					// reflects the text at that moment.
					Result.Description = textBoxDescription.Text;
					labelWithScrollBarParams.Lines = Result.ToLines();
					break;
			}
		}

		private void wizardPage3_PropertyChanged(Crownwood.Magic.Controls.TabPage page, Crownwood.Magic.Controls.TabPage.Property prop, object oldValue)
		{
		}
		/// <summary>
		/// Syncs page three with the checked target radio. It enables only the matching Change
		/// button, sets Result.TypeOfAction, and shows only the matching path. Paths chosen earlier
		/// stay in Result, so switching back to a previous option redisplays its path.
		/// </summary>
		private void PropChanged()
		{
			if (radioButton1.Checked == true)
			{
				buttonChangeProgram.Enabled = true;
				buttonFolder.Enabled = false;
				buttonAnyFile.Enabled = false;
				Result.TypeOfAction = OneHotKeyInfo.ActionTypes.InstalledApp;
				//=====
				textBoxNameOfProgram.Text = Result.InstalledAppAppName;
				textBoxFolder.Text = "";
				textBoxAnyFilePath.Text = "";
			}
			if (radioButton2.Checked == true)
			{
				buttonChangeProgram.Enabled = false;
				buttonFolder.Enabled = true;
				buttonAnyFile.Enabled = false;
				Result.TypeOfAction = OneHotKeyInfo.ActionTypes.DirectoryOrDisk;
				//=====
				textBoxNameOfProgram.Text = "";
				textBoxFolder.Text = Result.DirectoryOrDiskPath;
				textBoxAnyFilePath.Text = "";
			}
			if (radioButton3.Checked == true)
			{
				buttonChangeProgram.Enabled = false;
				buttonFolder.Enabled = false;
				buttonAnyFile.Enabled = true;
				Result.TypeOfAction = OneHotKeyInfo.ActionTypes.AnyFile;
				//=====
				textBoxNameOfProgram.Text = "";
				textBoxFolder.Text = "";
				textBoxAnyFilePath.Text = Result.AnyFilePath;
			}
		}
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			PropChanged();
		}

		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			PropChanged();
		}

		private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
		{
			PropChanged();
		}

		private void buttonFolder_Click(object sender, System.EventArgs e)
		{
			// Result changes only on OK; cancelling keeps the previous folder.
			DialogResult dr = folderBrowserDialog1.ShowDialog();
			if (dr == DialogResult.OK)
			{
				textBoxFolder.Text = folderBrowserDialog1.SelectedPath;
				Result.DirectoryOrDiskPath = textBoxFolder.Text;
			}
		}

		private void buttonChangeProgram_Click(object sender, System.EventArgs e)
		{
			// The picker is disposed whatever the result. NameOfProgram is only displayed, while
			// SelectedPath is the value the page-three timer checks on disk.
			FormSelectAnyInstalledProgram form = new FormSelectAnyInstalledProgram();
			DialogResult dr = form.ShowDialog();
			if (dr == DialogResult.OK)
			{
				textBoxNameOfProgram.Text = form.NameOfProgram;
				Result.InstalledAppAppName = form.NameOfProgram;
				Result.InstalledAppPath = form.SelectedPath;
			}
			form.Dispose();
		}

		private void buttonAnyFile_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = openFileDialog1.ShowDialog();
			if (dr == DialogResult.OK)
			{
				// As with the folder, cancelling leaves Result.AnyFilePath unchanged.
				textBoxAnyFilePath.Text = openFileDialog1.FileName;
				Result.AnyFilePath = textBoxAnyFilePath.Text;
			}
		}

		private void radioButton6_CheckedChanged(object sender, System.EventArgs e)
		{
			Result.WindowStyle = ProcessWindowStyle.Maximized;
		}

		private void wizardPage4_PropertyChanged(Crownwood.Magic.Controls.TabPage page, Crownwood.Magic.Controls.TabPage.Property prop, object oldValue)
		{
		}

		/// <summary>
		/// Radios 4 to 7 map to Normal, Minimized, Maximized and Hidden in Result.WindowStyle.
		/// </summary>
		private void radioButton4_CheckedChanged(object sender, System.EventArgs e)
		{
			Result.WindowStyle = ProcessWindowStyle.Normal;
		}

		private void radioButton5_CheckedChanged(object sender, System.EventArgs e)
		{
			Result.WindowStyle = ProcessWindowStyle.Minimized;
		}

		private void radioButton7_CheckedChanged(object sender, System.EventArgs e)
		{
			Result.WindowStyle = ProcessWindowStyle.Hidden;
		}

		/// <summary>
		/// Polls at the timer's default interval while page three is shown. Next is enabled only if
		/// the path stored for the checked option exists at this moment. For example, if a chosen
		/// folder is deleted, Next turns off on the following tick. File.Exists and
		/// Directory.Exists return false for null or empty paths, so an unset choice keeps Next
		/// off.
		/// </summary>
		private void timerCanIGoFrom2To3_Tick(object sender, System.EventArgs e)
		{
			if (radioButton1.Checked == true)
			{
				if (File.Exists(Result.InstalledAppPath))
				{
					wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
				}
				else
				{
					wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
				}
			}
			if (radioButton2.Checked == true)
			{
				if (Directory.Exists(Result.DirectoryOrDiskPath))
				{
					wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
				}
				else
				{
					wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
				}
			}
			if (radioButton3.Checked == true)
			{
				if (File.Exists(Result.AnyFilePath))
				{
					wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
				}
				else
				{
					wizardControl.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
				}
			}
		}

		/// <summary>
		/// Hides and empties the clash list once the panel reports that no keys have been held for
		/// a while.
		/// </summary>
		private void panelHitHotKey1_WhenAnyNotPressedForAWhile(object sender, System.EventArgs e)
		{
			groupBoxArleadyExistedHotKeys.Visible = false;
			listViewArleadyExistsHotKeys.Clear();
		}

		/// <summary>
		/// Fires repeatedly while keys are held. It looks up hot keys with this combination in both
		/// the user and system lists of Main.settings. With no match the list is left as it is;
		/// only WhenAnyNotPressedForAWhile clears it.
		/// </summary>
		private void panelHitHotKey1_WhenAnyKeysPressedTick(int[] hittedKeys)
		{
			OneHotKeyInfo[] matches;

			matches = WhichMatchClass.WhichMatch(Main.settings.KeysListUser, Main.settings.KeysListSystem, hittedKeys);
			if (matches.Length > 0)
			{
				groupBoxArleadyExistedHotKeys.Visible = true;
				KeysRamList keysRamList = new KeysRamList();
				foreach (OneHotKeyInfo ohki in matches) keysRamList.Add(ohki);
				ColumnInfo[] columns = new ColumnInfo[] {
					new ColumnInfo(ColumnInfo.ColumnTypeEnum.DisplayName, 100),
					new ColumnInfo(ColumnInfo.ColumnTypeEnum.HotKey, 100),
					new ColumnInfo(ColumnInfo.ColumnTypeEnum.Description, 100) };
				// Prints three 100-pixel columns: name, hot key and description. iconsListManager
				// is created in the Load handler, so this relies on Load having run before any key
				// is pressed.
				ListViewKeysRamListPrinter.Print(listViewArleadyExistsHotKeys, keysRamList, iconsListManager, new ColumnInfosList(columns));
			}
		}
		/// <summary>
		/// Reads and writes the wizard header title directly.
		/// </summary>
		public string WizardTitle
		{
			get
			{
				return wizardControl.Title;
			}
			set
			{
				wizardControl.Title = value;
			}
		}
		//=======
		private void FormWizardAddNewHotKey_Load(object sender, System.EventArgs e)
		{
			// The manager gets the same two image lists the clash list view is bound to.
			this.iconsListManager = new IconListManager(smallImageList, largeImageList);
		}

		/// <summary>
		/// Setting it rebuilds the caption immediately, so it can be set before or after keys are
		/// captured.
		/// </summary>
		public string TextToFormCaption
		{
			get
			{
				return textToFormCaption;
			}
			set
			{
				textToFormCaption = value;
				UpdateFormTextCaption();
			}
		}
		/// <summary>
		/// Keys are copied into an ArrayList, which RecognizeToString takes. For example, a base of
		/// "New hot key" with recognized text s gives "New hot key (Now: s)". With no keys the
		/// caption is just the base text.
		/// </summary>
		void UpdateFormTextCaption()
		{
			if (Result != null && Result.PressedKeys.Length > 0)
			{
				ArrayList al = new ArrayList();
				foreach (int i in Result.PressedKeys) al.Add(i);
				string s = KeysRecognizer.RecognizeToString(al);
				this.Text = TextToFormCaption + " (Now: " + s + ")";
			}
			else
			{
				this.Text = TextToFormCaption;
			}
		}
	}
}
