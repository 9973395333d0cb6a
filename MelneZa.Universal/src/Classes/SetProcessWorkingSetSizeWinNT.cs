/*
 * Asks Windows to trim the working set of the current process.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace MelneZa.Universal.Classes
{
    public abstract class SetProcessWorkingSetSizeWinNT
    {
        [DllImport("Kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr hProcess, IntPtr dwMinimumWorkingSetSize, IntPtr dwMaximumWorkingSetSize);

        public static void SetMinimumToCurrentProcess()
        {
            // Passing -1 for both the minimum and the maximum tells SetProcessWorkingSetSize to
            // remove as many pages as it can from the working set.
            SetProcessWorkingSetSizeWinNT.SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, (IntPtr)(-1), (IntPtr)(-1));
        }
    }
}
