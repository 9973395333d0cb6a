/*
 * Runs startup in a fixed order: default texts, settings, chosen texts, then the registration
 * check or nag dialog, then NextStarting and the message loop that keeps the tray program alive.
 * NextStarting creates the run form, starts the key-watching thread, shows the main form and quick
 * intro when due, and saves the settings. The static fields are the shared state that other
 * classes reach through Main. Stop tears down the thread and ends the loop.
 */
namespace MivaDex.AIHotKey
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using System.Diagnostics;
	using System.Threading;
	using MelneZa.Universal.Classes;
	internal abstract class Main
	{
		public static bool FormMainNowShowed = false;
		public static string LocalAppDataPath = Application.StartupPath;
		public static void Start()
		{
			// Must run before the nag check, because Debug decides whether the dialog is shown.
			// Outside DEBUG builds the call is compiled out and Debug stays false.
			DebugDebugInit();
			bool stopIt = false;
			// Данные для интерфейса
			loc = new Localization();
			// The default texts load before the settings so that the error messages below can
			// already be read from loc.
			loc.LoadDefaultScheme();


			// параметры, разрешения, разное и смешное
			DebugInit();


			// настройки
			try
			{
				settingsFileManager.LoadSettings(out settings);
			}
			catch (Exception exc)
			{
				// ошибка чтения файла настроек
				if ((exc as SettingsLast.CantCreateDefaultSettingsFileException) != null)
				{
					MessageBox.Show(Main.loc.Gets(Main.loc.z1));
				}
				else
				{
					MessageBox.Show(Main.loc.Gets(Main.loc.z2));
				}
				// Any settings failure ends startup before Application.Run, so the process exits
				// after the message.
				stopIt = true;
			}
			if (stopIt)
				return;






			// локализация
			try
			{
				// On failure only a message is shown, and the default texts loaded above stay in
				// use.
				loc.LoadScheme(settings.LocalizationSchemeName);
			}
			catch
			{
				MessageBox.Show(Main.loc.Gets(Main.loc.z3));
			}


			//выяснить, был ли требуемый код
			if (HotKeyCodeWorker.CodeIsValid(settings.UserName,settings.UserCode))
			{
				// можно загружаться
				NextStarting(settings.FirstTimeLoaded);
			}
			else
			{
				// показ нэг-скрина
				FormNagScreen formNag = new FormNagScreen();
				DialogResult dRes;
				// In DEBUG builds the dialog is skipped and treated as OK.
				if (Debug == false)
					dRes = formNag.ShowDialog(); 
				else
					dRes = DialogResult.OK;
				if (dRes == DialogResult.OK)
				{
					// выдано разрешение на запуск программы
					NextStarting(settings.FirstTimeLoaded);
				}
				else
				{
					// сохраняются настройки и выход
					settingsFileManager.SaveSettings(settings);
					return ;
				}
			}

			// работа приложения
			Application.Run();
		}

		/// <summary>
		/// The argument is settings.FirstTimeLoaded, which is cleared below and saved, so the main
		/// form opens only on the first run.
		/// </summary>
		private static void NextStarting(bool showMainFormToUserNow) 
		{
			// данные о горячих клавишах
			formRun = new FormRun();

			// данные о запуске файла/папки горячей клавишей
			{
				// formRun is created first because RunAllThis and GetTopWindowMYFUNC read
				// Main.formRun once a hotkey fires on the new thread.
				waiterAndLauncher = new WaiterAndLauncher(settings.KeysListUser,
					settings.KeysListSystem,
					new WaiterAndLauncher.WhatToDoWhenShottedDelegate(
					RunFileFolderViaOneHotKeyInfos.RunAllThis));

				waiterAndLauncher.Start();
			}

			if (showMainFormToUserNow)
			{
				FormMainStarter.Go();
			}
			settings.FirstTimeLoaded = false;

			// Значок в трее.
			{
				trayIconManager = new TrayIconManager();
				if (settings.ShowTrayIcon)
				    trayIconManager.VisibleIcon = true;
				else
					trayIconManager.VisibleIcon = false;
			}

			// Быстрое ознакомление
			if (!settings.QuickIntroArleadyShowedAtStartup)
			{
				// ShowDialog blocks here until the intro closes. The flag is set only afterwards
				// and is saved below, so the intro appears once.
				System.Threading.Thread.Sleep(500);
				FormQuickIntro q = new FormQuickIntro();
				q.ShowInTaskbar = true;
				q.TopMost = true;
				q.ShowDialog();
				settings.QuickIntroArleadyShowedAtStartup = true;
			}

			// настройки
			settingsFileManager.SaveSettings(settings);


			SetProcessWorkingSetSizeWinNT.SetMinimumToCurrentProcess();
		}

		[Conditional("DEBUG")]
		public static void DebugInit()
		{
			// для вызова из дизайна формы
			LocalAppDataPath = Application.StartupPath + @"\..\..\RunTimeFolders\AppFolder";
		}

		[Conditional("DEBUG")]
		public static void DebugInit2(ref bool showMainFormAtStartUp)
		{
			// для вызова из дизайна формы
			showMainFormAtStartUp = true;
		}

		/// <summary>
		/// Останов
		/// </summary>
		public static void Stop()
		{
			// The key thread is stopped first so that no hotkey callback runs during shutdown.
			// Dispose calls Stop again, which does nothing once the thread is idle.
			waiterAndLauncher.Stop();
			waiterAndLauncher.Dispose();

			trayIconManager.VisibleIcon = false;
			// Application.Exit closes the open windows with WM_CLOSE under Mono, which the main
			// window would answer with its exit-or-hide question again; it is disposed instead.
			if (LinkToFormMain != null)
				LinkToFormMain.Dispose();
			// Ends the Application.Run loop entered at the end of Start.
			Application.Exit();
			// Under Mono Application.Exit ends only the innermost loop (an open dialog's), so the
			// process is ended here; every caller has saved the settings.
			Environment.Exit(0);
		}
		/// <summary>
		/// полный путь к файлу помощи
		/// </summary>
		public static string HelpTopicsPath
		{
			get
			{
				// For example, LocalAppDataPath "D:\Tool" gives "D:\Tool\aihotkey.chm". This works
				// only because the relative part starts with a backslash.
				return LocalAppDataPath + HelpTopicsRelativePath;
			}
		}
		public static string HelpTopicsRelativePath = @"\aihotkey.chm";
		// Основной объект с данными для локализации программы.
		public static Localization loc;
		public static WaiterAndLauncher waiterAndLauncher;
		public static SettingsFileManager settingsFileManager = new SettingsFileManager();
		public static SettingsLast settings;
		public static TrayIconManager trayIconManager;
		public static FormRun formRun;





		public static bool Debug = false;
		[Conditional("DEBUG")]
		public static void DebugDebugInit()
		{
			Debug = true;
		}
		public static string FormsIconPath
		{
			get
			{
				return LocalAppDataPath + @"\FormsIcon.ico";
			}
		}
		public static FormMain LinkToFormMain;
	}
}
