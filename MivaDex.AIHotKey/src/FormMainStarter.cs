using System;
using System.Windows.Forms;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Shows the one main window: creates it when none is open and brings it forward when one is.
	/// Main.LinkToFormMain and Main.FormMainNowShowed describe it while it is open and are cleared
	/// once it has closed (a hide from FormMain also closes it).
	/// </summary>
	public abstract class FormMainStarter
	{
		public static void Go()
		{
			FormMain f = Main.LinkToFormMain;
			if (f == null || f.IsDisposed)
			{
				f = new FormMain();
				f.Closed += new EventHandler(FormMain_Closed);
				Main.LinkToFormMain = f;
				Main.FormMainNowShowed = true;
				f.Show();
			}
			else
			{
				if (f.WindowState == FormWindowState.Minimized)
					f.WindowState = FormWindowState.Normal;
				f.Show();
				f.Activate();
			}
		}

		private static void FormMain_Closed(object sender, EventArgs e)
		{
			if (Main.LinkToFormMain == sender)
			{
				Main.LinkToFormMain = null;
				Main.FormMainNowShowed = false;
			}
		}
	}
}
