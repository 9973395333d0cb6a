using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
	public class StarterTests
	{
		/// <summary>
		/// The starter from the Release folder, copied with the library beside an aihotkey.exe
		/// that leaves a mark; the answer is typed into its question on the display.
		/// </summary>
		private static bool StarterLaunches(string answer)
		{
			string folder = TestFolder.Make();
			string release = Path.GetFullPath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../bin/Release"));
			foreach (string name in new string[] { "AIHotKeyPreSetupStarter.exe", "MelneZa.Universal.dll", "MelneZa.Universal.dll.config", "libwin32stub.so" })
				File.Copy(Path.Combine(release, name), Path.Combine(folder, name));
			string mark = Path.Combine(folder, "launched");
			TestFolder.Script(folder, "aihotkey.exe", "echo launched > '" + mark + "'");

			ProcessStartInfo info = new ProcessStartInfo("mono", "AIHotKeyPreSetupStarter.exe");
			info.WorkingDirectory = folder;
			info.UseShellExecute = false;
			Process starter = Process.Start(info);
			Process.Start("xdotool", "search --sync --name \"Launch AIHotKey[?]\" windowfocus --sync %1").WaitForExit(15000);
			Process.Start("xdotool", "key " + answer).WaitForExit(15000);
			Assert.True(starter.WaitForExit(15000));
			return TestFolder.WaitFor(delegate { return File.Exists(mark); });
		}

		[Fact]
		public void TheStarterLaunchesTheProgramBesideItOnYesOnly()
		{
			Assert.True(StarterLaunches("Return"));
			Assert.False(StarterLaunches("Tab Return"));
		}
	}
}
