/*
 * The main window: its two lists show the stored keys in the stored columns, and its actions
 * (add, change, delete a user key; change a system key) change the stored lists and the settings
 * file. The actions open modal dialogs, which a timer drives from inside their loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MivaDex.AIHotKey;
using Xunit;

namespace Tests
{
	public class MainWindowTests
	{
		private static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
		}

		private static void Call(FormMain form, string method)
		{
			typeof(FormMain).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
		}

		private static string[] Cells(ListViewItem item)
		{
			return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}

		private static Control Find(Control parent, string name)
		{
			foreach (Control c in parent.Controls)
			{
				if (c.Name == name)
					return c;
				Control inside = Find(c, name);
				if (inside != null)
					return inside;
			}
			return null;
		}

		/// <summary>Clicks a button once it is enabled; fails if it never is.</summary>
		private static void Click(Control form, string name)
		{
			Button button = (Button)Find(form, name);
			if (!ProgramSetup.PumpUntil(delegate { return button.Enabled; }))
				throw new InvalidOperationException(name + " stays disabled");
			button.PerformClick();
		}

		/// <summary>
		/// Calls the main window's action; once each dialog of type T is open, fills it. A failure
		/// in the dialog, or anything (a message box) still open after 15 s, is cancelled and
		/// thrown here, so nothing is left waiting.
		/// </summary>
		private static void WithDialog<T>(FormMain form, string action, Action<T> fill) where T : Form
		{
			Exception failure = null;
			bool opened = false, returned = false;
			Timer watchdog = new Timer();
			watchdog.Interval = 15000;
			watchdog.Tick += delegate
			{
				watchdog.Stop();
				failure = failure ?? new TimeoutException("still open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Text)));
				foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
					open.DialogResult = DialogResult.Cancel;
			};
			watchdog.Start();
			Action onOpen = null;
			onOpen = delegate
			{
				// A dialog that never opened leaves this tick for later: it then does nothing.
				if (returned)
					return;
				opened = true;
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
				try
				{
					fill(dialog);
					// The action's next dialog, if it opens one.
					ProgramSetup.WhenDialogOpens(onOpen);
				}
				catch (Exception exc)
				{
					failure = exc;
					if (dialog != null)
						dialog.DialogResult = DialogResult.Cancel;
				}
			};
			ProgramSetup.WhenDialogOpens(onOpen);
			try
			{
				Call(form, action);
			}
			finally
			{
				returned = true;
				watchdog.Dispose();
			}
			if (failure != null)
				throw new Exception("in the dialog of " + action, failure);
			Assert.True(opened, action + " opened no " + typeof(T).Name);
		}

		private static SettingsLast Stored()
		{
			SettingsLast stored;
			new SettingsFileManager().LoadSettings(out stored);
			return stored;
		}

		[Fact]
		public void TheMainWindowListsTheUserAndSystemKeysInTheStoredColumns()
		{
			ProgramSetup.Fresh();
			OneHotKeyInfo key = new OneHotKeyInfo();
			key.InstalledAppAppName = "Editor";
			key.InstalledAppPath = "/bin/true";
			key.PressedKeys = new int[] { 17, 75, 162 };
			Main.settings.KeysListUser.Add(key);
			Main.settings.ColumnInfosListUser = new ColumnInfosList(new ColumnInfo[] {
				new ColumnInfo(ColumnInfo.ColumnTypeEnum.HotKey, 110),
				new ColumnInfo(ColumnInfo.ColumnTypeEnum.DisplayName, 130) });

			using (FormMain form = new FormMain())
			{
				ListView user = Field<ListView>(form, "listViewUserKeys");
				Assert.Equal(new[] { "Hot Key", "Display Name" }, user.Columns.Cast<ColumnHeader>().Select(c => c.Text));
				Assert.Equal(new[] { 110, 130 }, user.Columns.Cast<ColumnHeader>().Select(c => c.Width));
				Assert.Equal(new[] { "Left Control + K", "Editor" }, Cells(user.Items.Cast<ListViewItem>().Single()));

				ListView system = Field<ListView>(form, "listViewSystemKeys");
				Assert.Equal(new[] { "Display Name", "Hot Key", "Description" }, system.Columns.Cast<ColumnHeader>().Select(c => c.Text));
				Assert.Equal(new[] { "Minimize Active Window", "Maximize Active Window", "Restore Active Window" },
					system.Items.Cast<ListViewItem>().Select(i => i.Text));
				Assert.All(system.Items.Cast<ListViewItem>(), i => Assert.Equal("Undefined", i.SubItems[1].Text));
			}
		}

		/// <summary>
		/// Mono opens a list's context menu before MouseUp, so the menu follows the selection itself.
		/// </summary>
		[Fact]
		public void EachListPicksItsContextMenuAsItsSelectionChanges()
		{
			ProgramSetup.Fresh();
			OneHotKeyInfo key = new OneHotKeyInfo();
			key.InstalledAppPath = "/bin/true";
			Main.settings.KeysListUser.Add(key);
			using (FormMain form = new FormMain())
			{
				form.Show();
				ListView user = Field<ListView>(form, "listViewUserKeys");
				Assert.Same(Field<ContextMenu>(form, "contextMenuUserListUnSelected"), user.ContextMenu);
				user.Items[0].Selected = true;
				Assert.Same(Field<ContextMenu>(form, "contextMenuUserListSelected"), user.ContextMenu);
				user.Items[0].Selected = false;
				Assert.Same(Field<ContextMenu>(form, "contextMenuUserListUnSelected"), user.ContextMenu);

				Field<TabControl>(form, "tabControlMain").SelectedIndex = 1;
				ListView system = Field<ListView>(form, "listViewSystemKeys");
				system.Items[0].Selected = true;
				Assert.Same(Field<ContextMenu>(form, "contextMenuSystemListSelected"), system.ContextMenu);
				system.Items[0].Selected = false;
				Assert.Null(system.ContextMenu);
			}
		}

		[Fact]
		public void AddingChangingAndDeletingAUserKeyChangeTheStoredList()
		{
			string folder = ProgramSetup.Fresh();
			string bound = Directory.CreateDirectory(Path.Combine(folder, "bound")).FullName;
			// The actions stop the key watcher and start it again.
			ProgramSetup.StartLauncher();
			FormMain form = new FormMain();
			try
			{
				form.Show();
				ListView user = Field<ListView>(form, "listViewUserKeys");

				// Add: welcome, keys (Control + L), a folder, window style, description, finish.
				WithDialog<FormWizardAddNewHotKey>(form, "AddUserHotKey", delegate (FormWizardAddNewHotKey wizard)
				{
					Click(wizard, "buttonNext");
					wizard.panelHitHotKey1.FakeHitWithTheeseKeys(new int[] { 17, 76, 162 });
					Click(wizard, "buttonNext");
					wizard.radioButton2.Checked = true;
					// What the folder browser leaves.
					wizard.Result.DirectoryOrDiskPath = bound;
					wizard.textBoxFolder.Text = bound;
					Click(wizard, "buttonNext");
					Click(wizard, "buttonNext");
					wizard.textBoxDescription.Text = "my folder";
					Click(wizard, "buttonNext");
					Click(wizard, "buttonFinish");
				});
				AssertStoredFolderKey(bound, new int[] { 17, 76, 162 }, "my folder");
				Assert.Equal("bound", user.Items.Cast<ListViewItem>().Single().Text);

				// Change: the wizard starts filled in; new keys (Control + M) and description.
				user.Items[0].Selected = true;
				WithDialog<FormWizardAddNewHotKey>(form, "ChangeUserHotKey", delegate (FormWizardAddNewHotKey wizard)
				{
					Click(wizard, "buttonNext");
					wizard.panelHitHotKey1.FakeHitWithTheeseKeys(new int[] { 17, 77, 162 });
					Click(wizard, "buttonNext");
					Click(wizard, "buttonNext");
					Click(wizard, "buttonNext");
					wizard.textBoxDescription.Text = "changed";
					Click(wizard, "buttonNext");
					Click(wizard, "buttonFinish");
				});
				AssertStoredFolderKey(bound, new int[] { 17, 77, 162 }, "changed");
				Assert.True(user.Items[0].Selected);

				// Delete.
				user.Items[0].Selected = true;
				Call(form, "DeleteSelectedUserKey");
				Assert.Equal(0, Main.settings.KeysListUser.Count);
				Assert.Equal(0, Stored().KeysListUser.Count);
				Assert.Equal(0, user.Items.Count);
			}
			finally
			{
				form.Dispose();
				Main.waiterAndLauncher.Stop();
			}
		}

		[Fact]
		public void ChangingASystemKeyChangesTheStoredList()
		{
			ProgramSetup.Fresh();
			ProgramSetup.StartLauncher();
			FormMain form = new FormMain();
			try
			{
				form.Show();
				Field<TabControl>(form, "tabControlMain").SelectedIndex = 1;
				ListView system = Field<ListView>(form, "listViewSystemKeys");
				Assert.True(ProgramSetup.PumpUntil(delegate { return system.IsHandleCreated; }));
				string first = system.Items[0].Text, second = system.Items[1].Text, third = system.Items[2].Text;
				system.Items[0].Selected = true;
				system.Items[1].Selected = true;
				// Control + Alt + N for the first key, then Control + Alt + M for the second.
				int[][] typed = { new int[] { 17, 18, 78, 162, 164 }, new int[] { 17, 18, 77, 162, 164 } };
				int changed = 0;
				WithDialog<FormChangeSystemHotKey>(form, "ChangeSystemHotKey", delegate (FormChangeSystemHotKey dialog)
				{
					Field<MelneZa.Universal.Controls.PanelHitHotKey>(dialog, "panelHitHotKey1").FakeHitWithTheeseKeys(typed[changed++]);
					Click(dialog, "buttonOK");
				});
				Assert.Equal(2, changed);
				// Each changed key moves to the end.
				foreach (SettingsLast settings in new[] { Main.settings, Stored() })
				{
					OneHotKeyInfo[] keys = settings.KeysListSystem.Cast<OneHotKeyInfo>().ToArray();
					Assert.Equal(new[] { third, first, second }, keys.Select(k => k.AnyFilePath));
					Assert.Equal(new[] { new int[0], typed[0], typed[1] }, keys.Select(k => k.PressedKeys));
				}
				Assert.Contains(system.Items.Cast<ListViewItem>(), i => i.Text == second && i.SubItems[1].Text == "Left Control + Left Alt + M");
				// The last changed key stays selected.
				Assert.Equal(second, system.SelectedItems.Cast<ListViewItem>().Single().Text);
			}
			finally
			{
				form.Dispose();
				Main.waiterAndLauncher.Stop();
			}
		}

		/// <summary>
		/// The one user key, in memory and in the settings file, opens the folder with these keys.
		/// </summary>
		private static void AssertStoredFolderKey(string folder, int[] keys, string description)
		{
			foreach (SettingsLast settings in new[] { Main.settings, Stored() })
			{
				OneHotKeyInfo key = settings.KeysListUser.Cast<OneHotKeyInfo>().Single();
				Assert.Equal(OneHotKeyInfo.ActionTypes.DirectoryOrDisk, key.TypeOfAction);
				Assert.Equal(folder, key.DirectoryOrDiskPath);
				Assert.Equal(keys, key.PressedKeys);
				Assert.Equal(description, key.Description);
			}
		}
	}
}
