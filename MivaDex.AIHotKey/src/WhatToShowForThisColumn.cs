/*
 * Turns one hot key and one column description into the text of a single cell, choosing the field
 * by the column type and, for the name and path columns, also by the action type.
 */
using MelneZa.Universal.Classes;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Summary description for WhatToShowForThisColumn.
	/// </summary>
	abstract class WhatToShowForThisColumn
	{
		public static string Do (ColumnInfo columnInfo, OneHotKeyInfo one)
		{
			ColumnInfo.ColumnTypeEnum type = columnInfo.ColumnType;
			switch (type)
			{
				case ColumnInfo.ColumnTypeEnum.Description:
					return one.Description;

				case ColumnInfo.ColumnTypeEnum.DisplayName:
					switch (one.TypeOfAction)
					{
						// For system key actions the display name is read from AnyFilePath, while
						// the launch path column has no such case and shows the undefined-field
						// text.
						case OneHotKeyInfo.ActionTypes.SystemKey:
							return one.AnyFilePath;

						case OneHotKeyInfo.ActionTypes.InstalledApp:
							return one.InstalledAppAppName;

						case OneHotKeyInfo.ActionTypes.DirectoryOrDisk:
							string result;
							// GetFileName of a root such as "C:\" returns an empty string, so the
							// whole path is shown instead; "C:\Games" gives "Games".
							result = System.IO.Path.GetFileName(one.DirectoryOrDiskPath);
							if (result=="") result = one.DirectoryOrDiskPath;
							return result;

						case OneHotKeyInfo.ActionTypes.AnyFile:
							// Only the name part is shown: "C:\Docs\a.txt" gives "a.txt", and a
							// path ending in a separator gives an empty cell.
							return System.IO.Path.GetFileName(one.AnyFilePath);

						default:
							return Main.loc.Gets (Main.loc.z10);
					}

				case ColumnInfo.ColumnTypeEnum.HotKey:
					return KeysRecognizer.RecognizeToString (
						KeysRecognizer.ToArrayList (
						  one.PressedKeys));

				case ColumnInfo.ColumnTypeEnum.LaunchPath:
					switch (one.TypeOfAction)
					{
						case OneHotKeyInfo.ActionTypes.InstalledApp:
							return one.InstalledAppPath;

						case OneHotKeyInfo.ActionTypes.DirectoryOrDisk:
							return one.DirectoryOrDiskPath;

						case OneHotKeyInfo.ActionTypes.AnyFile:
							return one.AnyFilePath;

						default:
							return Main.loc.Gets (Main.loc.z10);
					}

				case ColumnInfo.ColumnTypeEnum.TimeCreated:
					return one.DateTimeWhenCreated.ToLongDateString()+" "+one.DateTimeWhenCreated.ToLongTimeString();

				case ColumnInfo.ColumnTypeEnum.WindowState:
					return one.WindowStyle.ToString();

				default:
					// This fallback is a fixed literal, not a looked-up localised text.
					return "Undefined field";
			}
		}	
	}
}
