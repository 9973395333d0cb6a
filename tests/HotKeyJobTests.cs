/*
 * The tray program's job: a bound key combination pressed on the display launches what it is bound
 * to, and the system keys act on the top window. Runs inside xvfb-run -s '-screen 0 1024x768x24'
 * with stubs/ (xdg-open) first on PATH and xdotool installed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MelneZa.Universal.Classes;
using MivaDex.AIHotKey;
using Xunit;

namespace Tests
{
	public class HotKeyJobTests
	{
		private static OneHotKeyInfo Key(OneHotKeyInfo.ActionTypes type, string path, params int[] keys)
		{
			OneHotKeyInfo key = new OneHotKeyInfo();
			key.TypeOfAction = type;
			key.InstalledAppPath = type == OneHotKeyInfo.ActionTypes.InstalledApp ? path : "";
			key.DirectoryOrDiskPath = type == OneHotKeyInfo.ActionTypes.DirectoryOrDisk ? path : "";
			key.PressedKeys = keys;
			return key;
		}

		// One xdotool reads its commands from standard input and stays connected while the keys are
		// held: the X server lets go of the keys it pressed once it disconnects.
		private static Process StartXdotool()
		{
			ProcessStartInfo info = new ProcessStartInfo("xdotool", "-");
			info.UseShellExecute = false;
			info.RedirectStandardInput = true;
			return Process.Start(info);
		}

		private static void Send(Process xdotool, string command)
		{
			xdotool.StandardInput.WriteLine(command);
			xdotool.StandardInput.Flush();
		}

		[Fact]
		public void ABoundKeyPressedOnTheDisplayLaunchesTheProgramAndOpensTheFolder()
		{
			string folder = ProgramSetup.Fresh();
			string mark = Path.Combine(folder, "mark");
			string program = TestFolder.Script(folder, "program.sh", "echo ran > '" + mark + "'");
			string boundFolder = Directory.CreateDirectory(Path.Combine(folder, "bound folder")).FullName;
			string log = Path.Combine(folder, "opened.log");
			// Control + K and Control + L, as the keyboard reports them: generic and left codes.
			Main.settings.KeysListUser.Add(Key(OneHotKeyInfo.ActionTypes.InstalledApp, program, 17, 75, 162));
			Main.settings.KeysListUser.Add(Key(OneHotKeyInfo.ActionTypes.DirectoryOrDisk, boundFolder, 17, 76, 162));
			Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);

			// As Main.NextStarting joins them.
			Main.formRun = new FormRun();
			ProgramSetup.StartLauncher();
			// A failed launch shows a message box, which would hold the test: it is closed and named.
			string closed = "";
			System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer();
			guard.Interval = 500;
			guard.Tick += delegate
			{
				foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
				{
					closed += "; closed a " + open.GetType().Name;
					open.DialogResult = DialogResult.Cancel;
				}
			};
			guard.Start();
			Process xdotool = StartXdotool();
			try
			{
				Send(xdotool, "keydown Control_L k");
				Assert.True(ProgramSetup.PumpUntil(delegate { return File.Exists(mark); }), "the program bound to Control + K did not run" + closed);
				Send(xdotool, "keyup k Control_L");
				// The launcher matches again only after it has seen every key up.
				Assert.True(ProgramSetup.PumpUntil(delegate { return GetAsyncKeyState_Class.WhichKeysPressedNow().Length == 0; }));
				Thread.Sleep(100);
				Send(xdotool, "keydown Control_L l");
				Assert.True(ProgramSetup.PumpUntil(delegate { return File.Exists(log) && File.ReadAllText(log).Contains(boundFolder); }),
					"the folder bound to Control + L did not reach the opener" + closed);
				Send(xdotool, "keyup l Control_L");
			}
			finally
			{
				guard.Dispose();
				xdotool.StandardInput.Close();
				if (!xdotool.WaitForExit(10000))
					xdotool.Kill();
				xdotool.Dispose();
				Main.waiterAndLauncher.Stop();
				Main.formRun.Dispose();
				Environment.SetEnvironmentVariable("XDG_OPEN_LOG", null);
			}
		}

		/// <summary>
		/// Minimize comes last: the stand-in unmaps a minimized window, so IsWindowVisible says it
		/// is hidden and GetTopWindowMYFUNC cannot find it again for a restore (on Windows a
		/// minimized window stays visible).
		/// </summary>
		[Fact]
		public void TheThreeWindowActionsReachTheTopWindow()
		{
			ProgramSetup.Fresh();
			// GetTopWindowMYFUNC starts from the run form's window.
			Main.formRun = new FormRun();
			// The defaults, in SettingsLast's order.
			OneHotKeyInfo minimize = Main.settings.KeysListSystem[0];
			OneHotKeyInfo maximize = Main.settings.KeysListSystem[1];
			OneHotKeyInfo restore = Main.settings.KeysListSystem[2];
			Form window = new Form();
			window.StartPosition = FormStartPosition.Manual;
			window.Bounds = new Rectangle(100, 120, 300, 200);
			try
			{
				window.Show();
				Assert.True(ProgramSetup.PumpUntil(delegate { return SomeWinApi.IsWindowVisible(window.Handle); }));
				Rectangle place = window.Bounds;

				RunFileFolderViaOneHotKeyInfos.RunAllThis(new OneHotKeyInfo[] { maximize });
				Assert.True(ProgramSetup.PumpUntil(delegate { return window.Location == Point.Empty && window.ClientSize == new Size(1024, 768); }),
					"maximize: " + window.Bounds);
				RunFileFolderViaOneHotKeyInfos.RunAllThis(new OneHotKeyInfo[] { restore });
				Assert.True(ProgramSetup.PumpUntil(delegate { return window.Bounds == place; }), "restore after maximize: " + window.Bounds);

				RunFileFolderViaOneHotKeyInfos.RunAllThis(new OneHotKeyInfo[] { minimize });
				Assert.True(ProgramSetup.PumpUntil(delegate { return !SomeWinApi.IsWindowVisible(window.Handle); }), "minimize");
			}
			finally
			{
				window.Dispose();
				Main.formRun.Dispose();
			}
		}
	}
}
