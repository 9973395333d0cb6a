using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MivaDex.AIHotKey;

namespace Tests
{
	/// <summary>
	/// Sets up the tray program's shared state the way Main.Start does, in a fresh data folder or
	/// in the given one.
	/// </summary>
	static class ProgramSetup
	{
		public static string Fresh(string folder = null)
		{
			folder = folder ?? TestFolder.Make();
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormsIcon.ico"), Path.Combine(folder, "FormsIcon.ico"), true);
			Main.LocalAppDataPath = folder;
			Main.loc = new Localization();
			Main.loc.LoadDefaultScheme();
			Main.settingsFileManager.LoadSettings(out Main.settings);
			return folder;
		}

		/// <summary>
		/// Starts the key watcher over the settings' lists, as Main.NextStarting does.
		/// </summary>
		public static void StartLauncher()
		{
			Main.waiterAndLauncher = new WaiterAndLauncher(Main.settings.KeysListUser, Main.settings.KeysListSystem,
				new WaiterAndLauncher.WhatToDoWhenShottedDelegate(RunFileFolderViaOneHotKeyInfos.RunAllThis));
			Main.waiterAndLauncher.Start();
		}

		/// <summary>
		/// Pumps this thread's window messages until the condition holds or ten seconds (or the
		/// given milliseconds) pass.
		/// </summary>
		public static bool PumpUntil(Func<bool> condition, int milliseconds = 10000)
		{
			for (int i = 0; i < milliseconds / 20 && !condition(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return condition();
		}

		/// <summary>
		/// Runs the action on the first tick after a modal dialog has opened, from inside its loop.
		/// </summary>
		public static void WhenDialogOpens(Action action)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 300;
			timer.Tick += delegate { timer.Stop(); timer.Dispose(); action(); };
			timer.Start();
		}
	}

	/// <summary>
	/// The entry of Tests.exe, where a test runs a part of the program in a process of its own:
	/// mono Tests.exe folder.
	/// </summary>
	static class Entry
	{
		[STAThread]
		static void Main(string[] args)
		{
			ProgramTests.TrayExitWithTheQuickIntroOpen(args[0]);
		}
	}
}
