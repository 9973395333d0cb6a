/*
 * Carries out the hotkeys matched in one key press, in array order. It is the callback handed to
 * WaiterAndLauncher, so it runs on that class's background thread. Window commands act on the top
 * window directly, while launches are passed to Main.formRun as RunParamsElement items.
 */
namespace MivaDex.AIHotKey
{
	using System.Windows.Forms;
	internal abstract class RunFileFolderViaOneHotKeyInfos
	{
		public static void RunAllThis(OneHotKeyInfo[] value)
		{
			foreach (OneHotKeyInfo info in value)
			{



				// For SystemKey, the command is a localized text stored in AnyFilePath and
				// compared with the current texts z12, z11 and z13. A text that matches none of
				// them does nothing.
				switch (info.TypeOfAction)
				{
						// OneHotKeyInfo.ActionTypes.SystemKey - действия с окнами
						// OneHotKeyInfo.ActionTypes.InstalledApp - установленное приложение
						// OneHotKeyInfo.ActionTypes.DirectoryOrDisk - папка или диск
						// OneHotKeyInfo.ActionTypes.AnyFile - файл

					case OneHotKeyInfo.ActionTypes.SystemKey:
						// системные действия, сворачивание окон и пр.
						if (info.AnyFilePath == Main.loc.Gets(Main.loc.z12))
						{
							SomeWinApi.ShowWindow(SomeWinApi.GetTopWindowMYFUNC(), 3); // SW_MAXIMIZE
						}
						if (info.AnyFilePath == Main.loc.Gets(Main.loc.z11))
						{
							SomeWinApi.ShowWindow(SomeWinApi.GetTopWindowMYFUNC(), 6); // SW_MINIMIZE
						}
						if (info.AnyFilePath == Main.loc.Gets(Main.loc.z13))
						{
							SomeWinApi.ShowWindow(SomeWinApi.GetTopWindowMYFUNC(), 9); // SW_RESTORE
						}
						break;
					case OneHotKeyInfo.ActionTypes.InstalledApp:
						{
							// запуск установленного приложения

							RunParamsElement item = new RunParamsElement();
							// The three launch cases differ only in which path field they copy.
							// The window style is carried along in each.
							item.PathToFile = info.InstalledAppPath;
							item.processWindowStyle = info.WindowStyle;

							Main.formRun.AddToRun(item);
							break;
						}
					case OneHotKeyInfo.ActionTypes.DirectoryOrDisk:
						{
							// открытие указанной папки
							RunParamsElement item = new RunParamsElement();
							item.PathToFile = info.DirectoryOrDiskPath;
							item.processWindowStyle = info.WindowStyle;

							Main.formRun.AddToRun(item);
							break;
						}
					case OneHotKeyInfo.ActionTypes.AnyFile:
						{
							// открытие файла
							RunParamsElement item = new RunParamsElement();
							item.PathToFile = info.AnyFilePath;
							item.processWindowStyle = info.WindowStyle;

							Main.formRun.AddToRun(item);
							break;
						}
					default:
						{
							// не реагировать
							break;
						}
				}
			}
		}
	}
}
