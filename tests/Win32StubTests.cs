/*
 * Tests the STAND-IN FOR THE WINDOWS HOST (stubs/win32: User32.dll, Shell32.dll and Kernel32.dll
 * under Mono on X11): keys pressed on the Xvfb display with xdotool read as down through
 * GetAsyncKeyState. Needs DISPLAY (the runner runs inside xvfb-run) and xdotool.
 */
using System;
using System.Diagnostics;
using System.Linq;
using MelneZa.Universal.Classes;
using Xunit;

namespace Tests
{
    public class Win32StubTests
    {
        // One xdotool reads its commands from standard input and stays connected while the keys are
        // held: the X server lets go of the keys it pressed once it disconnects.
        internal static Process StartXdotool()
        {
            ProcessStartInfo info = new ProcessStartInfo("xdotool", "-");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            return Process.Start(info);
        }

        internal static void Send(Process xdotool, string command)
        {
            xdotool.StandardInput.WriteLine(command);
            xdotool.StandardInput.Flush();
        }

        private static int[] WaitForKeys(int[] wanted)
        {
            int[] now = GetAsyncKeyState_Class.WhichKeysPressedNow();
            Stopwatch clock = Stopwatch.StartNew();
            while (!now.SequenceEqual(wanted) && clock.ElapsedMilliseconds < 2000)
            {
                System.Threading.Thread.Sleep(20);
                now = GetAsyncKeyState_Class.WhichKeysPressedNow();
            }
            return now;
        }

        [Fact]
        public void KeysPressedWithXdotoolReadAsDownWithGenericAndSidedModifiers()
        {
            Assert.False(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")), "DISPLAY is not set: run under xvfb-run");
            using (Process xdotool = StartXdotool())
            {
                try
                {
                    Send(xdotool, "keydown Shift_L Control_L a");
                    // Shift 16, Control 17, A 65, LShift 160, LControl 162, in ascending order.
                    Assert.Equal(new[] { 16, 17, 65, 160, 162 }, WaitForKeys(new[] { 16, 17, 65, 160, 162 }));
                    Send(xdotool, "keyup a Control_L Shift_L");
                    Assert.Empty(WaitForKeys(new int[0]));
                }
                finally
                {
                    xdotool.StandardInput.Close();
                    if (!xdotool.WaitForExit(10000))
                        xdotool.Kill();
                }
            }
        }
    }
}
