/*
 * The library's example: one window that uses the public pieces of MelneZa.Universal that the
 * tray program does not: the labelled text boxes, NetAdd's page swap, IconReader and
 * GetExplorerLikeIconToFile, XMLSimpleWork with tse.res, PleaserWaiter, and the library's own
 * test windows (Test01, Form_StreamWork2_Test, Form2).
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MelneZa.Universal.Classes;
using MelneZa.Universal.Controls;

namespace LibraryExample
{
	public class ExampleForm : Form
	{
		private TabControl tabs = new TabControl();
		private TabPage first = new TabPage("First");
		private TabPage second = new TabPage("Second");
		private TextBoxWithLabel settingsFile = new TextBoxWithLabel();
		private TextBoxWithLeftLabel value = new TextBoxWithLeftLabel();
		private Label result = new Label();

		public ExampleForm()
		{
			Text = "MelneZa.Universal example";
			ClientSize = new Size(420, 260);

			settingsFile.Caption = "Settings file:";
			settingsFile.TextCaption = Path.Combine(Path.GetTempPath(), "example-settings.xml");
			settingsFile.SetBounds(8, 8, 360, 24);
			value.Caption = "Value to keep:";
			value.Text = "Hello";
			value.SetBounds(8, 40, 360, 24);
			result.SetBounds(8, 72, 360, 40);
			first.Controls.AddRange(new Control[] { settingsFile, value, result });
			second.Controls.Add(NewButton("Test01", 8, delegate
			{
				// The host's part: the folder of Test01's fixed path, which under Mono is F:/0 below
				// the working folder.
				Directory.CreateDirectory(Path.GetDirectoryName(@"F:\0\file.txt"));
				new Test01().Show();
			}));
			second.Controls.Add(NewButton("StreamWork2", 112, delegate { new Form_StreamWork2_Test().Show(); }));
			second.Controls.Add(NewButton("Form2", 216, delegate { new Form2().Show(); }));
			tabs.TabPages.AddRange(new TabPage[] { first, second });
			tabs.SetBounds(0, 40, 420, 220);

			Controls.Add(NewButton("Save and load", 8, new EventHandler(SaveAndLoad)));
			Controls.Add(NewButton("Swap pages", 112, delegate { NetAdd.SwapPagesInTabControl(ref tabs, first, second); }));
			Controls.Add(tabs);

			// The shell's icon for a text file, as an Icon and as an Image.
			PictureBox icon = new PictureBox();
			icon.SetBounds(340, 8, 32, 32);
			icon.Image = IconReader.GetFileIcon("example.txt", IconReader.IconSize.Large, false).ToBitmap();
			PictureBox image = new PictureBox();
			image.SetBounds(380, 8, 32, 32);
			image.Image = GetExplorerLikeIconToFile.GetFileIcon("example.txt");
			Controls.AddRange(new Control[] { icon, image });
		}

		private Button NewButton(string text, int left, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.SetBounds(left, 8, 100, 24);
			button.Click += click;
			return button;
		}

		/// <summary>
		/// Stores the value with XMLSimpleWork and reads it back; tse.res gathers the codes.
		/// </summary>
		private void SaveAndLoad(object sender, EventArgs e)
		{
			ushort code = tse.OK;
			XMLSimpleWork xml = new XMLSimpleWork();
			tse.res(ref code, xml.Load(settingsFile.TextCaption));
			xml.set("Value", value.Text);
			tse.res(ref code, xml.Save(settingsFile.TextCaption));
			XMLSimpleWork again = new XMLSimpleWork();
			tse.res(ref code, again.Load(settingsFile.TextCaption));
			result.Text = "Read back: " + again.get("Value", "") + " (code " + code + ")";
		}

		[STAThread]
		public static void Main()
		{
			// The waiting window stands while a slow start-up runs, here a second's pause.
			PleaserWaiter waiter = new PleaserWaiter();
			waiter.StartWait();
			ExampleForm form = new ExampleForm();
			System.Threading.Thread.Sleep(1000);
			waiter.EndWait();
			Application.Run(form);
		}
	}
}
