// Small stand-in for the third-party wizard controls (Crownwood.Magic), written from the project's
// two callers alone (FormWizardAddNewHotKey and FormWizardEnterRegistrationCode). It holds only
// what they use.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.Magic.Controls
{
	/// <summary>
	/// A plain wizard: a header with the wizard's Title and Picture and the selected page's
	/// CaptionTitle and SubTitle, the selected page below it, and the buttons Back, Next, Finish
	/// and Cancel at the bottom.
	/// </summary>
	public class WizardControl : UserControl
	{
		/// <summary>Whether a button may be used.</summary>
		public enum Status
		{
			Yes,
			No
		}

		// The callers' pages are designed 129 pixels shorter than the wizard: header plus buttons.
		private const int HeaderHeight = 80;
		private const int ButtonBarHeight = 49;

		/// <summary>Raised by Next before the page changes; setting Cancel keeps the page.</summary>
		public event CancelEventHandler NextClick;

		/// <summary>Raised by Finish before the form is closed with DialogResult.OK.</summary>
		public event EventHandler FinishClick;

		/// <summary>Raised after each change of SelectedIndex.</summary>
		public event EventHandler SelectionChanged;

		private readonly WizardPageCollection wizardPages;
		private int selectedIndex = -1;
		private string title = "";
		private Status enableNextButton = Status.Yes;
		private Status enableFinishButton = Status.Yes;

		private readonly Panel header;
		private readonly PictureBox picture;
		private readonly Label labelTitle;
		private readonly Label labelCaption;
		private readonly Label labelSubTitle;
		private readonly Panel pageHost;
		private readonly Panel buttonBar;
		private readonly Button buttonBack;
		private readonly Button buttonNext;
		private readonly Button buttonFinish;
		private readonly Button buttonCancel;

		public WizardControl()
		{
			wizardPages = new WizardPageCollection(this);

			// Header.
			header = new Panel();
			header.Name = "header";
			header.Dock = DockStyle.Top;
			header.Height = HeaderHeight;
			header.BackColor = SystemColors.Window;
			header.ForeColor = SystemColors.WindowText;

			picture = new PictureBox();
			picture.Name = "picture";
			picture.SizeMode = PictureBoxSizeMode.Zoom;
			picture.BackColor = SystemColors.Window;

			labelTitle = new Label();
			labelTitle.Name = "labelTitle";
			labelTitle.Font = new Font(Font, FontStyle.Bold);
			labelTitle.AutoSize = false;

			labelCaption = new Label();
			labelCaption.Name = "labelCaption";
			labelCaption.AutoSize = false;

			labelSubTitle = new Label();
			labelSubTitle.Name = "labelSubTitle";
			labelSubTitle.AutoSize = false;

			Label headerLine = new Label();
			headerLine.BorderStyle = BorderStyle.Fixed3D;
			headerLine.Height = 2;
			headerLine.Dock = DockStyle.Bottom;

			header.Controls.Add(headerLine);
			header.Controls.Add(picture);
			header.Controls.Add(labelTitle);
			header.Controls.Add(labelCaption);
			header.Controls.Add(labelSubTitle);
			header.Layout += delegate { LayoutHeader(); };

			// Page area.
			pageHost = new Panel();
			pageHost.Name = "pageHost";
			pageHost.Dock = DockStyle.Fill;

			// Buttons.
			buttonBar = new Panel();
			buttonBar.Name = "buttonBar";
			buttonBar.Dock = DockStyle.Bottom;
			buttonBar.Height = ButtonBarHeight;

			Label barLine = new Label();
			barLine.BorderStyle = BorderStyle.Fixed3D;
			barLine.Height = 2;
			barLine.Dock = DockStyle.Top;

			buttonBack = MakeButton("buttonBack", "< Back", 0);
			buttonNext = MakeButton("buttonNext", "Next >", 1);
			buttonFinish = MakeButton("buttonFinish", "Finish", 2);
			buttonCancel = MakeButton("buttonCancel", "Cancel", 3);
			buttonBack.Click += delegate { OnBackButton(); };
			buttonNext.Click += delegate { OnNextButton(); };
			buttonFinish.Click += delegate { OnFinishButton(); };
			buttonCancel.Click += delegate { OnCancelButton(); };

			buttonBar.Controls.Add(barLine);
			buttonBar.Controls.Add(buttonBack);
			buttonBar.Controls.Add(buttonNext);
			buttonBar.Controls.Add(buttonFinish);
			buttonBar.Controls.Add(buttonCancel);
			buttonBar.Layout += delegate { LayoutButtons(); };

			// Docking works from the last control added to the first, so the filling page area
			// goes in first and gets what the header and the button bar leave.
			Controls.Add(pageHost);
			Controls.Add(header);
			Controls.Add(buttonBar);

			LayoutHeader();
			LayoutButtons();
			UpdateHeader();
			UpdateButtons();
		}

		private Button MakeButton(string name, string text, int tabIndex)
		{
			Button b = new Button();
			b.Name = name;
			b.Text = text;
			b.Size = new Size(75, 23);
			b.TabIndex = tabIndex;
			return b;
		}

		/// <summary>The wizard's title, shown in bold at the top of the header.</summary>
		public string Title
		{
			get { return title; }
			set
			{
				title = value ?? "";
				UpdateHeader();
			}
		}

		/// <summary>The image shown on the right of the header; may be null.</summary>
		public Image Picture
		{
			get { return picture.Image; }
			set
			{
				picture.Image = value;
				LayoutHeader();
			}
		}

		public WizardPageCollection WizardPages
		{
			get { return wizardPages; }
		}

		/// <summary>
		/// The index of the page shown, or -1 while there are no pages. An index outside the pages
		/// is ignored; when pages are first added the first one is selected.
		/// </summary>
		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				if (value < 0 || value >= wizardPages.Count) return;
				if (value == selectedIndex) return;
				SelectPage(value);
			}
		}

		/// <summary>Next is usable when this is Yes and there is a page after the selected one.</summary>
		public Status EnableNextButton
		{
			get { return enableNextButton; }
			set
			{
				enableNextButton = value;
				UpdateButtons();
			}
		}

		/// <summary>Finish is usable when this is Yes.</summary>
		public Status EnableFinishButton
		{
			get { return enableFinishButton; }
			set
			{
				enableFinishButton = value;
				UpdateButtons();
			}
		}

		// Called by WizardPageCollection.
		internal void PageAdded(WizardPage page)
		{
			page.Dock = DockStyle.Fill;
			page.Visible = false;
			pageHost.Controls.Add(page);
			page.PropertyChanged += OnPagePropertyChanged;
			if (selectedIndex < 0)
				SelectPage(wizardPages.IndexOf(page));
			else
				UpdateButtons();
		}

		private void SelectPage(int index)
		{
			WizardPage oldPage = selectedIndex >= 0 ? wizardPages[selectedIndex] : null;
			WizardPage newPage = wizardPages[index];
			selectedIndex = index;

			newPage.Visible = true;
			newPage.BringToFront();
			if (oldPage != null) oldPage.Visible = false;

			if (oldPage != null) oldPage.Selected = false;
			newPage.Selected = true;

			UpdateHeader();
			UpdateButtons();

			EventHandler handler = SelectionChanged;
			if (handler != null) handler(this, EventArgs.Empty);
		}

		private void OnPagePropertyChanged(TabPage page, TabPage.Property prop, object oldValue)
		{
			WizardPage wizardPage = page as WizardPage;
			int index = wizardPages.IndexOf(wizardPage);
			if (index < 0) return;

			if (prop == TabPage.Property.Selected)
			{
				if (wizardPage.Selected && index != selectedIndex)
					SelectedIndex = index;
				else if (!wizardPage.Selected && index == selectedIndex)
					wizardPage.Selected = true; // a wizard always shows one page
				return;
			}
			if (index == selectedIndex) UpdateHeader();
		}

		private void OnBackButton()
		{
			if (selectedIndex > 0) SelectedIndex = selectedIndex - 1;
		}

		private void OnNextButton()
		{
			if (selectedIndex < 0 || selectedIndex >= wizardPages.Count - 1) return;
			CancelEventArgs e = new CancelEventArgs();
			CancelEventHandler handler = NextClick;
			if (handler != null) handler(this, e);
			if (e.Cancel) return;
			SelectedIndex = selectedIndex + 1;
		}

		private void OnFinishButton()
		{
			EventHandler handler = FinishClick;
			if (handler != null) handler(this, EventArgs.Empty);
			CloseForm(DialogResult.OK);
		}

		private void OnCancelButton()
		{
			CloseForm(DialogResult.Cancel);
		}

		// A modal form closes when its DialogResult is set; a form shown with Show() is closed.
		private void CloseForm(DialogResult result)
		{
			Form form = FindForm();
			if (form == null) return;
			form.DialogResult = result;
			if (!form.Modal) form.Close();
		}

		private void UpdateHeader()
		{
			WizardPage page = selectedIndex >= 0 ? wizardPages[selectedIndex] : null;
			labelTitle.Text = title;
			labelCaption.Text = page != null ? page.CaptionTitle : "";
			labelSubTitle.Text = page != null ? page.SubTitle : "";
			header.Visible = page == null || !page.FullPage;
		}

		private void UpdateButtons()
		{
			int count = wizardPages.Count;
			buttonBack.Enabled = selectedIndex > 0;
			buttonNext.Enabled = enableNextButton == Status.Yes && selectedIndex >= 0 && selectedIndex < count - 1;
			buttonFinish.Enabled = enableFinishButton == Status.Yes && count > 0;
		}

		private void LayoutHeader()
		{
			const int margin = 8;
			int height = header.ClientSize.Height - 2; // above the line at the bottom
			int pictureSide = picture.Image != null ? Math.Max(0, height - 2 * margin) : 0;
			picture.Visible = pictureSide > 0;
			picture.SetBounds(header.ClientSize.Width - margin - pictureSide, margin, pictureSide, pictureSide);

			int left = margin + 4;
			int width = Math.Max(0, header.ClientSize.Width - left - margin - (pictureSide > 0 ? pictureSide + margin : 0));
			int lineHeight = Font.Height + 3;
			labelTitle.SetBounds(left, 6, width, lineHeight);
			labelCaption.SetBounds(left + 8, 6 + lineHeight, width - 8, lineHeight);
			int subTop = 6 + 2 * lineHeight;
			labelSubTitle.SetBounds(left + 16, subTop, Math.Max(0, width - 16), Math.Max(0, height - subTop));
		}

		private void LayoutButtons()
		{
			const int margin = 8;
			const int gap = 6;
			int width = buttonBar.ClientSize.Width;
			int top = 2 + (buttonBar.ClientSize.Height - 2 - buttonCancel.Height) / 2;
			int x = width - margin - buttonCancel.Width;
			buttonCancel.Location = new Point(x, top);
			x -= gap + buttonFinish.Width;
			buttonFinish.Location = new Point(x, top);
			x -= gap + buttonNext.Width;
			buttonNext.Location = new Point(x, top);
			x -= buttonBack.Width; // Back and Next sit together
			buttonBack.Location = new Point(x, top);
		}
	}
}
