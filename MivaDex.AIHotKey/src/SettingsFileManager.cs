using System;
using System.IO;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Loads and saves SettingsLast in one file in Main.LocalAppDataPath.
	/// </summary>
	class SettingsFileManager
	{
		public static string SettingsFileName = @"\settings.dat";

		public string SettingsFilePath
		{
			get
			{
				return Main.LocalAppDataPath + SettingsFileName;
			}
		}

		/// <summary>
		/// A missing file is a first start: the defaults are written at once and returned. Any
		/// other failure reaches the caller.
		/// </summary>
		public void LoadSettings(out SettingsLast settings)
		{
			if (!File.Exists(SettingsFilePath))
			{
				settings = new SettingsLast();
				try
				{
					SaveSettings(settings);
				}
				catch (Exception exc)
				{
					throw new SettingsLast.CantCreateDefaultSettingsFileException(exc);
				}
				return;
			}
			FileStream stream = new FileStream(SettingsFilePath, FileMode.Open, FileAccess.Read);
			try
			{
				settings = new SettingsLast();
				settings.ReadFromStream(stream);
			}
			finally
			{
				stream.Close();
			}
		}

		public void SaveSettings(SettingsLast settings)
		{
			FileStream stream = new FileStream(SettingsFilePath, FileMode.Create, FileAccess.Write);
			try
			{
				settings.WriteToStream(stream);
			}
			finally
			{
				stream.Close();
			}
		}
	}
}
