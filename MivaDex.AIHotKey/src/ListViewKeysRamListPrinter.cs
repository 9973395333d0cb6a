/*
 * Rebuilds a ListView from scratch: columns come from the column list in its order and widths, and
 * each hot key becomes one row whose cells WhatToShowForThisColumn fills, one per column. A row
 * gets an icon from the icon manager only when a manager is given and the hot key's path names an
 * existing file or folder.
 */
using System.Windows.Forms;
using MelneZa.Universal.Classes;
using System.IO;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Summary description for ListViewKeysRamListPrinter.
	/// </summary>
	abstract class ListViewKeysRamListPrinter
	{
		/// <summary>
		/// This method prints KeysRamList object into ListView.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="keysRamList"></param>
		public static void Print (ListView listView, KeysRamList keysRamList, IconListManager iconListManager, ColumnInfosList columnInfosList)
		{
			// ListView.Clear removes columns as well as items, so repeated calls don't stack
			// duplicate columns.
			listView.Clear();
			foreach  (ColumnInfo info in columnInfosList)
			{
				listView.Columns.Add(info.Text,info.Width, HorizontalAlignment.Left);
			}
			listView.View = System.Windows.Forms.View.Details;
			foreach (OneHotKeyInfo one in keysRamList)
			{
				string[] text = new string[columnInfosList.Count];
				for (int i=0; i<columnInfosList.Count;i++)
				{
					text[i] = WhatToShowForThisColumn.Do (columnInfosList[i],one); 
				}
				// System key actions match no case and keep the empty path, which neither exists
				// check accepts, so those rows never get an icon.
				string appPath = "";
				switch (one.TypeOfAction)
				{
					case OneHotKeyInfo.ActionTypes.InstalledApp:
						appPath = one.InstalledAppPath;
						break;
					case OneHotKeyInfo.ActionTypes.DirectoryOrDisk:
						appPath = one.DirectoryOrDiskPath;
						break;
					case OneHotKeyInfo.ActionTypes.AnyFile:
						appPath = one.AnyFilePath;
						break;
				}
				bool FileOrDirExists = false;
				if (File.Exists (appPath)) FileOrDirExists = true;
				if (Directory.Exists (appPath)) FileOrDirExists = true;
				if ( (iconListManager != null) && ( FileOrDirExists == true ) )
				{
					ListViewItem item = new ListViewItem (text, iconListManager.AddIcon(appPath,true));
					listView.Items.Add(item);
				}
				else
				{
					ListViewItem item = new ListViewItem (text);
					listView.Items.Add (item);
				}
			}

		}
	}
}
