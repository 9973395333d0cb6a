using MelneZa.Universal.Classes;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Summary description for GoToWebSiteStarter.
	/// </summary>
	public abstract class GoToWebSiteStarter
	{
		public static void Go()
		{
			// This hands the address to FileExecuter, which opens it through the shell's default
			// handler.
			FileExecuter.SimpleExecute ("http://www.hotkeys-product.example");
		}
	}
}
