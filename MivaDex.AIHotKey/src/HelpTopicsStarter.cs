/*
 * Opens the help file at Main.HelpTopicsPath with an empty parameter string, or shows a message
 * with that path when no file exists there.
 */
using MelneZa.Universal.Classes;
using System.Windows.Forms;
using System.IO;


namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Summary description for HelpTopicsStarter.
	/// </summary>
	public abstract class HelpTopicsStarter
	{
		public static void Go ()
		{
			if ( File.Exists ( Main.HelpTopicsPath ) )
			{
				FileExecuter.ExecuteWithParams (Main.HelpTopicsPath,"");
			}
			else
			{
				MessageBox.Show ("Help topics was not found.\nPath to file: "+Main.HelpTopicsPath);
			}
			
		}
	}
}
