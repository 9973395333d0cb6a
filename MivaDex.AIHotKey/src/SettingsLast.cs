using System;
using System.IO;
using MelneZa.Universal.Classes;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// All the program's settings, stored in one file by SettingsFileManager. A new object holds
	/// the defaults of a first start.
	/// </summary>
	class SettingsLast : IStorableInStream
	{
		public string LocalizationSchemeName = "Default";
		public string UserName = "";
		public string UserCode = "";
		public bool FirstTimeLoaded = true;
		public bool ShowTrayIcon = true;
		public bool QuickIntroArleadyShowedAtStartup = false;
		public bool FormCloseOrMinimizeShowing = true;
		public bool FormWhereAppWhenMinimizeHelperShowing = true;
		/// <summary>
		/// A FormCloseOrMinimize.Results value, used while FormCloseOrMinimizeShowing is false.
		/// </summary>
		public int WhatToDoInsteadOfFormCloseOrMinimize = (int)FormCloseOrMinimize.Results.HideWindow;
		public KeysRamList KeysListUser = new KeysRamList();
		public KeysRamList KeysListSystem = new KeysRamList();
		public ColumnInfosList ColumnInfosListUser = new ColumnInfosList(new ColumnInfo[] {
			new ColumnInfo(ColumnInfo.ColumnTypeEnum.DisplayName, 120),
			new ColumnInfo(ColumnInfo.ColumnTypeEnum.HotKey, 140),
			new ColumnInfo(ColumnInfo.ColumnTypeEnum.LaunchPath, 200),
			new ColumnInfo(ColumnInfo.ColumnTypeEnum.Description, 150),
			new ColumnInfo(ColumnInfo.ColumnTypeEnum.WindowState, 90),
			new ColumnInfo(ColumnInfo.ColumnTypeEnum.TimeCreated, 200) });
		public ColumnInfosList ColumnInfosListSystem = new ColumnInfosList(new ColumnInfo[] {
			new ColumnInfo(ColumnInfo.ColumnTypeEnum.DisplayName, 180),
			new ColumnInfo(ColumnInfo.ColumnTypeEnum.HotKey, 180),
			new ColumnInfo(ColumnInfo.ColumnTypeEnum.Description, 200) });

		/// <summary>
		/// The defaults: the three window actions as system keys that have no keys yet. Their
		/// AnyFilePath is the text that RunFileFolderViaOneHotKeyInfos compares with.
		/// </summary>
		public SettingsLast()
		{
			AddSystemKey(Main.loc.z11, Main.loc.z98);
			AddSystemKey(Main.loc.z12, Main.loc.z97);
			AddSystemKey(Main.loc.z13, Main.loc.z99);
		}

		private void AddSystemKey(int actionText, int descriptionText)
		{
			OneHotKeyInfo key = new OneHotKeyInfo();
			key.TypeOfAction = OneHotKeyInfo.ActionTypes.SystemKey;
			key.AnyFilePath = Main.loc.Gets(actionText);
			key.Description = Main.loc.Gets(descriptionText);
			key.DateTimeWhenCreated = DateTime.Now;
			KeysListSystem.Add(key);
		}

		/// <summary>
		/// The field order here is the file layout; ReadFromStream reads the same order.
		/// </summary>
		public void WriteToStream(Stream stream)
		{
			StreamWork s = StreamWork.Create(StreamWork.Versions.MRU, stream);
			s.WriteString(LocalizationSchemeName);
			s.WriteString(UserName);
			s.WriteString(UserCode);
			s.WriteBool(FirstTimeLoaded);
			s.WriteBool(ShowTrayIcon);
			s.WriteBool(QuickIntroArleadyShowedAtStartup);
			s.WriteBool(FormCloseOrMinimizeShowing);
			s.WriteBool(FormWhereAppWhenMinimizeHelperShowing);
			s.WriteInt(WhatToDoInsteadOfFormCloseOrMinimize);
			KeysListUser.WriteToStream(stream);
			KeysListSystem.WriteToStream(stream);
			ColumnInfosListUser.WriteToStream(stream);
			ColumnInfosListSystem.WriteToStream(stream);
		}

		public void ReadFromStream(Stream stream)
		{
			StreamWork s = StreamWork.Create(StreamWork.Versions.MRU, stream);
			LocalizationSchemeName = s.ReadString();
			UserName = s.ReadString();
			UserCode = s.ReadString();
			FirstTimeLoaded = s.ReadBool();
			ShowTrayIcon = s.ReadBool();
			QuickIntroArleadyShowedAtStartup = s.ReadBool();
			FormCloseOrMinimizeShowing = s.ReadBool();
			FormWhereAppWhenMinimizeHelperShowing = s.ReadBool();
			WhatToDoInsteadOfFormCloseOrMinimize = s.ReadInt();
			KeysListUser.ReadFromStream(stream);
			KeysListSystem.ReadFromStream(stream);
			ColumnInfosListUser.ReadFromStream(stream);
			ColumnInfosListSystem.ReadFromStream(stream);
		}

		/// <summary>
		/// Thrown when no settings file exists and the default one cannot be written.
		/// </summary>
		public class CantCreateDefaultSettingsFileException : Exception
		{
			public CantCreateDefaultSettingsFileException(Exception inner)
				: base("The default settings file cannot be created.", inner)
			{
			}
		}
	}
}
