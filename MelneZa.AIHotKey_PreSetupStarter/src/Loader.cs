/*
 * Asks the user with a Yes/No box, then starts aihotkey.exe from the application's own folder if
 * they agree and the file exists.
 */
using System;
using System.IO;
using System.Windows.Forms;

using MelneZa.Universal.Classes;

namespace MelneZa.AIHotKey_PreSetupStarter
{
    public abstract class Loader
    {
        [STAThread]
        private static void Main()
        {
            // The file check runs only after Yes, and a missing file is skipped silently.
            if (MessageBox.Show("Do you want to launch AIHotKey program now?", "Launch AIHotKey?", MessageBoxButtons.YesNo)
                == DialogResult.Yes
                && File.Exists(Application.StartupPath + "\\aihotkey.exe"))
            { FileExecuter.SimpleExecute(Application.StartupPath + "\\aihotkey.exe"); }
        }
    }
}
