/*
 * Declares user32 window calls and finds the window that the maximize, minimize and restore
 * hotkeys act on.
 */
namespace MivaDex.AIHotKey
{
	using System;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	public abstract class SomeWinApi
	{

		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);


		[DllImport("user32.dll", EntryPoint = "GetTopWindow")]
		public static extern IntPtr GetTopWindow(IntPtr hWnd);
		[DllImport("user32.dll", EntryPoint = "GetWindowText")]
		public static extern int GetWindowText(IntPtr hWnd, string lpString, int nMaxCount);
		[DllImport("user32.dll", EntryPoint = "GetWindow")]
		public static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);
		[DllImport("user32.dll", EntryPoint = "IsWindowVisible")]
		public static extern Boolean IsWindowVisible(IntPtr hWnd);


		public static IntPtr GetTopWindowMYFUNC()
		{
			// Walks the top-level windows in z-order, starting from GW_HWNDFIRST (0) at
			// Main.formRun's level and moving by GW_HWNDNEXT (2). Returns the first visible window
			// with no GW_OWNER (4), or IntPtr.Zero if there is none.
			IntPtr getValue = IntPtr.Zero;
			// получение верхнего окна
			for (IntPtr i=GetWindow(Main.formRun.Handle,0) ; i != IntPtr.Zero ; i=GetWindow(i,2))
			{
				// The & operator evaluates all three tests for each window. Only the first match is
				// returned.
				if (i != IntPtr.Zero &  IsWindowVisible(i) &  GetWindow(i, 4) == IntPtr.Zero)
				{
					// только видимые окна без владельца
					if (getValue == IntPtr.Zero)
						getValue = i;
				}

			}
			return getValue;
		}



	}
}
