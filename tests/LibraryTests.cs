/*
 * Round-trip and layout tests for the shared library helpers: the binary stream writer and reader,
 * key naming, the XML settings store, error-code merging, array comparison, launching files, and a
 * few controls and forms. Each test builds its own objects and checks them directly. The ones with
 * timers or child processes wait through TestFolder.WaitFor or ProgramSetup.PumpUntil, so a
 * missing result fails after a bounded wait. TestFolder supplies fresh temp folders and executable
 * shell scripts.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MelneZa.Universal.Classes;
using Xunit;

namespace Tests
{
	public class LibraryTests
	{
		[Fact]
		public void StreamWork2KeepsItsLayoutAndNullMarkers()
		{
			MemoryStream stream = new MemoryStream();
			StreamWork s = StreamWork.Create(StreamWork.Versions.MRU, stream);
			s.WriteInt(0);
			// The first four bytes are pinned exactly, so any change to how an int is laid out
			// fails here.
			Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0x7F }, stream.ToArray());

			DateTime when = new DateTime(2020, 2, 3, 4, 5, 6);
			s.WriteString(null);
			s.WriteString("");
			s.WriteString("Hi");
			s.WriteMemoryStream(null);
			s.WriteDateTime(when);
			s.WriteBool(true);

			// The data is written as MRU and read back as V20, so the test relies on both versions
			// sharing this layout.
			StreamWork r = StreamWork.Create(StreamWork.Versions.V20, stream);
			// Skips the four bytes of the int above.
			r.Seek(4);
			Assert.Null(r.ReadString());
			Assert.Equal("", r.ReadString());
			Assert.Equal("Hi", r.ReadString());
			Assert.Null(r.ReadMemoryStream());
			Assert.Equal(when, r.ReadDateTime());
			Assert.True(r.ReadBool());
			// Nothing may be left unread after the last value.
			Assert.Equal(stream.Length, r.Position);

			// A stream may hand over fewer bytes than asked in one Read.
			StreamWork slow = StreamWork.Create(StreamWork.Versions.V20, new OneByteAtATime(stream.ToArray()));
			// Offset 12 is where this test expects "Hi" to begin, after the int and the null and
			// empty strings.
			slow.Seek(12);
			Assert.Equal("Hi", slow.ReadString());
			Assert.Null(slow.ReadMemoryStream());
			Assert.Equal(when, slow.ReadDateTime());
		}

		/// <summary>
		/// Caps every Read at one byte, so a reader that takes one short Read as the whole value
		/// loses data.
		/// </summary>
		private class OneByteAtATime : MemoryStream
		{
			public OneByteAtATime(byte[] bytes) : base(bytes) { }

			public override int Read(byte[] buffer, int offset, int count)
			{
				return base.Read(buffer, offset, Math.Min(count, 1));
			}
		}

		[Fact]
		public void KeysRecognizerPutsModifiersFirstAndNamesSides()
		{
			// Shift + Control + A as the keyboard reports it: generic and left codes, ascending.
			ArrayList keys = KeysRecognizer.ToArrayList(new int[] { 16, 17, 65, 160, 162 });
			Assert.Equal("Left Shift + Left Control + A", KeysRecognizer.RecognizeToString(keys));
			// Naming must not reorder the caller's list in place.
			Assert.Equal(new int[] { 16, 17, 65, 160, 162 }, (int[])keys.ToArray(typeof(int)));

			ArrayList alt = KeysRecognizer.ToArrayList(new int[] { 18, 112, 165 });
			// The side comes from 165, given beside the generic Alt code 18.
			Assert.Equal("Right Alt + F1", KeysRecognizer.RecognizeToString(alt));
			// An empty list still gets a name instead of an empty string.
			Assert.Equal("Undefined", KeysRecognizer.RecognizeToString(new ArrayList()));
		}

		[Fact]
		public void XMLSimpleWorkReadsBackEachType()
		{
			XMLSimpleWork xml = new XMLSimpleWork();
			// Loading a missing file must leave an empty store, not throw.
			xml.Load(Path.Combine(Path.GetTempPath(), "no-such-settings.xml"));
			xml.set("Text", "hello");
			xml.set("Flag", false);
			xml.set("Count", (ulong)42);
			xml.set("Amount", 1.5m);
			// A section set again with a value of another type keeps the new one.
			xml.set("Kind", "text");
			xml.set("Kind", true);
			MemoryStream stream = new MemoryStream();
			Assert.Equal(tse.OK, xml.Save(stream));

			XMLSimpleWork again = new XMLSimpleWork();
			stream.Position = 0;
			again.Load(stream);
			Assert.Equal("hello", again.get("Text", ""));
			Assert.Equal(false, again.get("Flag", true));
			Assert.Equal((ulong)42, again.get("Count", (ulong)0));
			Assert.Equal(1.5m, again.get("Amount", 0m));
			Assert.Equal(true, again.get("Kind", false));
			// Sections never written read as defaults.
			Assert.Equal((ulong)0, again.get("None", (ulong)0));
			Assert.Equal(0m, again.get("Nothing", 1m));
			// A missing DateTime reads as new DateTime(55), not as the default passed in.
			Assert.Equal(new DateTime(55), again.get("When", DateTime.Now));
			// Reading with an int default throws, whatever the section holds.
			Assert.Throws<Exception>(() => again.get("Other", 1));
		}

		[Fact]
		public void TseResKeepsTheLastError()
		{
			ushort result = tse.OK;
			// Merging OK into OK stays OK.
			tse.res(ref result, tse.OK);
			Assert.Equal(tse.OK, result);
			tse.res(ref result, tse.TSE_FILE_ACCESS_DENIED);
			// A later OK must not clear an earlier error.
			tse.res(ref result, tse.OK);
			Assert.Equal(tse.TSE_FILE_ACCESS_DENIED, result);
			// A later error replaces the earlier one.
			tse.res(ref result, tse.NOT_EXISTS);
			Assert.Equal(tse.NOT_EXISTS, result);
		}

		[Fact]
		public void ArrayEqualsNeedsSameValuesInSameOrder()
		{
			Assert.True(ArrayEquals.Do(new int[] { 17, 65 }, new int[] { 17, 65 }));
			Assert.False(ArrayEquals.Do(new int[] { 65, 17 }, new int[] { 17, 65 }));
			// Arrays of different lengths differ even when one is a prefix of the other.
			Assert.False(ArrayEquals.Do(new int[] { 17 }, new int[] { 17, 65 }));
		}

		[Fact]
		public void FileExecuterRunsAnExecutableAndHandsADocumentToTheOpener()
		{
			string folder = TestFolder.Make();
			string mark = Path.Combine(folder, "mark");
			string script = TestFolder.Script(folder, "run.sh", "echo ran > '" + mark + "'");
			// The script is run directly, so it must be executable.
			FileExecuter.SimpleExecute(script);
			Assert.True(TestFolder.WaitFor(delegate { return File.Exists(mark); }));

			string log = Path.Combine(folder, "opened.log");
			Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
			string document = Path.Combine(folder, "notes.txt");
			File.WriteAllText(document, "notes");
			// A document is not run; it goes to the opener, which logs its argument to
			// XDG_OPEN_LOG.
			FileExecuter.SimpleExecute(document);
			Assert.True(TestFolder.WaitFor(delegate { return File.Exists(log) && File.ReadAllText(log).Contains(document); }));

			// A path that has gone is refused, as the Windows shell refuses it; a URL is handed on.
			string gone = Path.Combine(folder, "gone.txt");
			// The missing file is refused before anything is launched.
			Assert.Throws<Win32Exception>(delegate { FileExecuter.SimpleExecute(gone); });
			FileExecuter.SimpleExecute("http://www.example.org/");
			Assert.True(TestFolder.WaitFor(delegate { return File.ReadAllText(log).Contains("http://www.example.org/"); }));
			// Proves the refused path never reached the opener.
			Assert.DoesNotContain(gone, File.ReadAllText(log));
		}

		[Fact]
		public void PleaserWaiterMovesItsDotsWhileItWaits()
		{
			PleaserWaiter waiter = new PleaserWaiter();
			// The waiting form is private, so reflection reads the frm field.
			Form form = (Form)typeof(PleaserWaiter).GetField("frm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(waiter);
			waiter.StartWait();
			try
			{
				// Two dots can only appear once the title has changed at least once after
				// StartWait.
				Assert.True(TestFolder.WaitFor(delegate { return form.Text == "Please, wait .."; }), form.Text);
			}
			finally
			{
				waiter.EndWait();
			}
		}

		[Fact]
		public void PanelHitHotKeyTellsOfNoKeysOncePerInterval()
		{
			using (Form form = new Form())
			{
				MelneZa.Universal.Controls.PanelHitHotKey panel = new MelneZa.Universal.Controls.PanelHitHotKey();
				form.Controls.Add(panel);
				int quiet = 0;
				panel.WhenAnyNotPressedForAWhile += delegate { quiet++; };
				form.Show();
				panel.Start();
				Assert.True(ProgramSetup.PumpUntil(delegate { return quiet > 0; }));
				// Keeps pumping messages with a condition that never holds, so any second event
				// would arrive before the count is checked.
				ProgramSetup.PumpUntil(delegate { return false; }, 600);
				panel.Stop();
				Assert.Equal(1, quiet);
			}
		}

		[Fact]
		public void LabelWithScrollBarDrawsOverItsParentsPictureFromAnyPlace()
		{
			using (Form form = new Form())
			{
				form.BackgroundImage = new System.Drawing.Bitmap(50, 50);
				MelneZa.Universal.Controls.LabelWithScrollBar label = new MelneZa.Universal.Controls.LabelWithScrollBar();
				// A negative location puts part of the label outside the form's picture.
				label.Location = new System.Drawing.Point(-10, -10);
				form.Controls.Add(label);
				form.Show();
				label.Lines = new string[] { "partly outside" };
				// Setting Lines must give the label a background even though its bounds reach past
				// the parent's image.
				Assert.NotNull(label.BackgroundImage);
			}
		}

		/// <summary>
		/// Test01 keeps its text in its fixed path F:\0\file.txt, whose folder the host provides;
		/// under Mono that is F:/0 below the working folder.
		/// </summary>
		[Fact]
		public void Test01LoadsBackTheTextItSaved()
		{
			// Creates only the folder part of the fixed path, since the form writes the file
			// itself.
			Directory.CreateDirectory(Path.GetDirectoryName(@"F:\0\file.txt"));
			using (Test01 form = new Test01())
			{
				form.Show();
				TextBox text = (TextBox)form.Controls["txtBx_TextData1"];
				text.Text = "kept text";
				((Button)form.Controls["btn_Save_TextData1"]).PerformClick();
				// Clearing the box first ensures the loaded text comes from the file.
				text.Text = "";
				((Button)form.Controls["btn_Load_TextData1"]).PerformClick();
				Assert.Equal("kept text", text.Text);
			}
		}
	}

	/// <summary>
	/// A fresh temp folder, executable scripts and bounded waits for the tests.
	/// </summary>
	public static class TestFolder
	{
		public static string Make()
		{
			// The N format gives a GUID without hyphens, so each call gets its own folder.
			string folder = Path.Combine(Path.GetTempPath(), "aihotkey-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		public static string Script(string folder, string name, string body)
		{
			string path = Path.Combine(folder, name);
			// The shebang line lets the file run without naming a shell.
			File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
			// Waiting for chmod means the script is executable before its path is returned.
			Process.Start("chmod", "+x '" + path + "'").WaitForExit();
			return path;
		}

		public static bool WaitFor(Func<bool> condition)
		{
			// Checks up to 100 times, 100 ms apart, about ten seconds in all.
			for (int i = 0; i < 100; i++)
			{
				if (condition())
					return true;
				Thread.Sleep(100);
			}
			// One last check after the final sleep, so a condition met during it still counts.
			return condition();
		}
	}
}
