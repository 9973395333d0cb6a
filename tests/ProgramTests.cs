/*
 * Drives the tray program through the static state held in Main: saving and reloading settings,
 * the registration wizard's refusals, the trial countdown and nag screen, the guard against a
 * second instance, exiting from the tray with a dialog open, and the stored choice for closing the
 * main window. Most tests first call ProgramSetup.Fresh so that Main has a data folder,
 * localization and settings. Tests that open a modal dialog arm WhenDialogOpens before the
 * blocking call, and the timer then clicks from inside the dialog's loop. Two tests run the
 * program in separate mono processes, and private fields are reached by reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Windows.Forms;
using MelneZa.Universal.Classes;
using MivaDex.AIHotKey;
using Xunit;

namespace Tests
{
	public class ProgramTests
	{
		/// <summary>
		/// The declaring type is passed separately because GetField with NonPublic does not return
		/// private fields declared on a base class, such as the WizardDialog field read from the
		/// wizard.
		/// </summary>
		private static object Field(object owner, Type type, string name)
		{
			return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// Searches nested controls too and takes the first match; an absent name throws on the
		/// empty array.
		/// </summary>
		private static Button FindButton(Control parent, string name)
		{
			return (Button)parent.Controls.Find(name, true)[0];
		}

		[Fact]
		public void FirstStartWritesTheDefaultsAndTheNextReadsBackWhatWasSaved()
		{
			// The folder is new, so LoadSettings found no file and had to write the defaults.
			string folder = ProgramSetup.Fresh();
			Assert.True(File.Exists(Main.settingsFileManager.SettingsFilePath));
			Assert.True(Main.settings.FirstTimeLoaded && Main.settings.ShowTrayIcon && Main.settings.FormCloseOrMinimizeShowing);
			Assert.Equal(0, Main.settings.KeysListUser.Count);
			Assert.Equal(6, Main.settings.ColumnInfosListUser.Count);
			// The default system keys are built from the localization loaded in Fresh, so they are
			// compared with the same strings.
			Assert.Equal(Main.loc.Gets(Main.loc.z12), Main.settings.KeysListSystem[1].AnyFilePath);
			Assert.Equal(Main.loc.Gets(Main.loc.z97), Main.settings.KeysListSystem[1].Description);

			OneHotKeyInfo key = new OneHotKeyInfo();
			key.PressedKeys = new int[] { 17, 75, 162 };
			key.AnyFilePath = "/tmp/file.txt";
			key.TypeOfAction = OneHotKeyInfo.ActionTypes.AnyFile;
			key.DateTimeWhenCreated = new DateTime(2024, 1, 2, 3, 4, 5);
			Main.settings.KeysListUser.Add(key);
			Main.settings.FirstTimeLoaded = false;
			Main.settings.WhatToDoInsteadOfFormCloseOrMinimize = (int)FormCloseOrMinimize.Results.ExitApp;
			Main.settings.ColumnInfosListUser = new ColumnInfosList(new ColumnInfo[] { new ColumnInfo(ColumnInfo.ColumnTypeEnum.HotKey, 77) });
			Main.settingsFileManager.SaveSettings(Main.settings);

			SettingsLast again;
			// A second manager reads back the file just written to the same folder, which shows
			// that every checked field survives a save and a load.
			new SettingsFileManager().LoadSettings(out again);
			Assert.False(again.FirstTimeLoaded);
			Assert.Equal((int)FormCloseOrMinimize.Results.ExitApp, again.WhatToDoInsteadOfFormCloseOrMinimize);
			Assert.Equal(new int[] { 17, 75, 162 }, again.KeysListUser[0].PressedKeys);
			Assert.Equal("/tmp/file.txt", again.KeysListUser[0].AnyFilePath);
			Assert.Equal(key.DateTimeWhenCreated, again.KeysListUser[0].DateTimeWhenCreated);
			// The system list still has its three entries even though only the user's lists were
			// changed.
			Assert.Equal(3, again.KeysListSystem.Count);
			Assert.Equal(1, again.ColumnInfosListUser.Count);
			Assert.Equal(77, again.ColumnInfosListUser[0].Width);

			// No settings file and no place to write one: the start cannot go on.
			Main.LocalAppDataPath = Path.Combine(folder, "missing");
			Assert.Throws<SettingsLast.CantCreateDefaultSettingsFileException>(delegate { new SettingsFileManager().LoadSettings(out again); });
		}

		[Fact]
		public void RegistrationWizardRefusesAnEmptyAndAWrongCodeAndStaysOnItsPage()
		{
			ProgramSetup.Fresh();
			string refusal = Main.loc.Gets(Main.loc.z15);
			int refusals = 0;
			int pageAfterRefusals = -1;
			// This is armed before Go at the end, because Go shows the wizard modally and does not
			// return until the wizard closes.
			ProgramSetup.WhenDialogOpens(delegate
			{
				Form wizard = FindOpenForm(typeof(FormWizardEnterRegistrationCode));
				Crownwood.Magic.Controls.WizardControl control = (Crownwood.Magic.Controls.WizardControl)Field(wizard, typeof(Crownwood.Magic.Forms.WizardDialog), "wizardControl");
				Button next = FindButton(wizard, "buttonNext");
				// This click leaves the first page, so the code is entered on page 1, which is
				// checked after the refusals.
				next.PerformClick();
				foreach (string code in new string[] { "", "0123456789ABCDEF" })
				{
					((TextBox)Field(wizard, typeof(FormWizardEnterRegistrationCode), "textBoxKey")).Text = code;
					// Each refusal is a message box that is modal inside the Next click, so a
					// fresh timer is armed before each click to count that box and close it.
					ProgramSetup.WhenDialogOpens(delegate
					{
						Form box = FindOpenForm(null);
						if (box != null && ShowsText(box, refusal))
							refusals++;
						if (box != null)
							box.Close();
					});
					next.PerformClick();
				}
				pageAfterRefusals = control.SelectedIndex;
				FindButton(wizard, "buttonCancel").PerformClick();
			});
			// Cancel is the result because the handler ends by clicking Cancel.
			Assert.Equal(DialogResult.Cancel, FormWizardEnterRegistrationCodeStarterClass.Go(false));
			Assert.Equal(2, refusals);
			Assert.Equal(1, pageAfterRefusals);
			// Neither refused code was stored.
			Assert.Equal("", Main.settings.UserCode);
		}

		/// <summary>
		/// The open form of the type, or with a null type the message box (a form of the toolkit's
		/// own).
		/// </summary>
		private static Form FindOpenForm(Type type)
		{
			foreach (Form form in Application.OpenForms)
			{
				// With a null type, the first open form whose class comes from the Windows Forms
				// assembly is taken, which is the message box.
				if (type != null ? type.IsInstanceOfType(form) : form.GetType().Assembly == typeof(Form).Assembly)
					return form;
			}
			return null;
		}

		private static bool ShowsText(Form box, string text)
		{
			// The message text is searched for in the box's private string fields, not in its
			// controls.
			foreach (FieldInfo field in box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
			{
				if (field.FieldType == typeof(string) && (string)field.GetValue(box) == text)
					return true;
			}
			return false;
		}

		[Fact]
		public void TrialCountsDownAndOnceEndedTheNagNoLongerLetsTheProgramStart()
		{
			ProgramSetup.Fresh();
			// AgeTrialRecord writes to this same name, so the rewritten record is the one that
			// Evaluation reads.
			string record = Application.CompanyName + Application.ProductName + "EvalVer1EvalInfo.dat";
			// The trial record lies in the program assembly's own store.
			IsolatedStorageFile storage = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null, typeof(Main).Assembly.Evidence, null);
			try
			{
				// Removing any leftover record makes this check behave like a first start, with
				// the full 30 days left.
				if (storage.GetFileNames(record).Length > 0)
					storage.DeleteFile(record);
				int days;
				Assert.False(Evaluation.IsEvaluationTimeEnded(out days));
				Assert.Equal(30, days);

				// The record is dated 12 days and one hour back, which leaves 30 − 12 = 18 days.
				AgeTrialRecord(storage, record, 12);
				Assert.False(Evaluation.IsEvaluationTimeEnded(out days));
				Assert.Equal(18, days);

				// A date 31 days back is beyond the 30-day trial, so the trial is ended and 0 days
				// are left.
				AgeTrialRecord(storage, record, 31);
				Assert.True(Evaluation.IsEvaluationTimeEnded(out days));
				Assert.Equal(0, days);

				FormNagScreen nag = new FormNagScreen();
				bool stayedAfterContinue = false;
				ProgramSetup.WhenDialogOpens(delegate
				{
					// Once the trial has ended, Continue leaves the nag on screen, and only Exit
					// closes it, with Cancel as the result.
					FindButton(nag, "buttonContinue").PerformClick();
					stayedAfterContinue = nag.Visible;
					FindButton(nag, "buttonExit").PerformClick();
				});
				Assert.Equal(DialogResult.Cancel, nag.ShowDialog());
				Assert.True(stayedAfterContinue);
				nag.Dispose();
			}
			finally
			{
				// The record is deleted even after a failure, so later runs start a new trial.
				if (storage.GetFileNames(record).Length > 0)
					storage.DeleteFile(record);
				storage.Close();
			}
		}

		/// <summary>
		/// Rewrites the trial record as if the first start was the given number of days ago.
		/// </summary>
		private static void AgeTrialRecord(IsolatedStorageFile storage, string record, int daysAgo)
		{
			// FileMode.Create replaces the whole record, and the fields are written through
			// StreamWork in the same order each time.
			IsolatedStorageFileStream stream = new IsolatedStorageFileStream(record, FileMode.Create, storage);
			StreamWork s = StreamWork.Create(StreamWork.Versions.MRU, stream);
			s.WriteString(Application.CompanyName);
			s.WriteString(Application.ProductName);
			s.WriteString(Application.ProductVersion);
			s.WriteDateTime(DateTime.Now.AddDays(-daysAgo).AddHours(-1));
			stream.Close();
		}

		[Fact]
		public void ASecondStartEndsAtOnceWhileTheFirstRuns()
		{
			Assembly program = typeof(Main).Assembly;
			// The instance key is made of company, product and informational version joined by
			// spaces, so it matches the key of the running program built from the same assembly.
			string key = ((AssemblyCompanyAttribute)program.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0]).Company + " "
				+ ((AssemblyProductAttribute)program.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product + " "
				+ ((AssemblyInformationalVersionAttribute)program.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false)[0]).InformationalVersion;
			Assert.False(DoubleLoading.IsInstanceExist(key, false));

			Process first = StartProgram("aihotkey.exe");
			try
			{
				// The second start waits until the first one has registered itself, so it is sure
				// to meet a running instance.
				Assert.True(TestFolder.WaitFor(delegate { return DoubleLoading.IsInstanceExist(key, false); }));
				Process second = StartProgram("aihotkey.exe");
				Assert.True(second.WaitForExit(15000));
				Assert.False(first.HasExited);
			}
			finally
			{
				// The first process is killed even if an assertion failed, and the check that
				// follows shows that its guard is released when it ends.
				first.Kill();
				first.WaitForExit();
			}
			Assert.False(DoubleLoading.IsInstanceExist(key, false));
		}

		private static Process StartProgram(string arguments)
		{
			// Runs the given exe under mono from the test output folder, where the program and
			// Tests.exe both lie.
			ProcessStartInfo info = new ProcessStartInfo("mono", arguments);
			info.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
			info.UseShellExecute = false;
			return Process.Start(info);
		}

		/// <summary>
		/// Under Mono Application.Exit ends only the innermost message loop, here the quick intro's.
		/// </summary>
		[Fact]
		public void TrayExitWithADialogOpenEndsTheProgramAndKeepsTheColumnWidths()
		{
			string folder = TestFolder.Make();
			// The child process runs Entry, which calls TrayExitWithTheQuickIntroOpen; if it still
			// runs after 30 seconds it is killed so that it is not left running.
			using (Process program = StartProgram("Tests.exe \"" + folder + "\""))
			{
				bool ended = program.WaitForExit(30000);
				if (!ended)
					program.Kill();
				Assert.True(ended, "the program still runs after Exit");
			}
			// Loading the same folder in this process reads what the child saved on exit, and the
			// width of 234 shows that the widened column was kept.
			ProgramSetup.Fresh(folder);
			Assert.Equal(234, Main.settings.ColumnInfosListUser[0].Width);
		}

		/// <summary>
		/// Run by Tests.exe in a process of its own: the first start, whose quick intro is open
		/// when a column of the main window is widened and Exit is chosen in the tray icon's menu.
		/// </summary>
		internal static void TrayExitWithTheQuickIntroOpen(string folder)
		{
			ProgramSetup.Fresh(folder);
			// The timer fires inside the quick intro's modal loop, so Exit is chosen while that
			// dialog is still open.
			ProgramSetup.WhenDialogOpens(delegate
			{
				((ListView)Field(Main.LinkToFormMain, typeof(FormMain), "listViewUserKeys")).Columns[0].Width = 234;
				((MenuItem)Field(Main.trayIconManager, typeof(TrayIconManager), "menuItemExit")).PerformClick();
			});
			// The start after the licence check, as Main.Start runs it.
			typeof(Main).GetMethod("NextStarting", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { true });
			// A loop with no form keeps the process alive until the tray's Exit ends it.
			Application.Run();
		}

		[Fact]
		public void ClosingTheMainWindowFollowsTheStoredChoice()
		{
			ProgramSetup.Fresh();
			// With both helpers turned off, closing acts on the stored choice and asks nothing.
			Main.settings.FormCloseOrMinimizeShowing = false;
			Main.settings.FormWhereAppWhenMinimizeHelperShowing = false;

			Main.settings.WhatToDoInsteadOfFormCloseOrMinimize = (int)FormCloseOrMinimize.Results.Cancel;
			FormMainStarter.Go();
			FormMain window = Main.LinkToFormMain;
			// An activation that is no minimize gets the form's own handling (WM_ACTIVATE, WA_ACTIVE).
			bool activated = false;
			window.Activated += delegate { activated = true; };
			// WndProc is protected, so it is invoked through reflection.
			typeof(FormMain).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { Message.Create(window.Handle, 0x0006, (IntPtr)1, IntPtr.Zero) });
			Assert.True(activated);
			// With Cancel stored, the close is refused and the window stays visible and marked as
			// shown.
			window.Close();
			Application.DoEvents();
			Assert.True(Main.FormMainNowShowed && window.Visible);

			Main.settings.WhatToDoInsteadOfFormCloseOrMinimize = (int)FormCloseOrMinimize.Results.HideWindow;
			window.Close();
			// With HideWindow stored, the close takes effect only once messages are pumped, and
			// afterwards Main keeps no reference to the window.
			Assert.True(ProgramSetup.PumpUntil(delegate { return !Main.FormMainNowShowed; }));
			Assert.Null(Main.LinkToFormMain);
		}
	}
}
