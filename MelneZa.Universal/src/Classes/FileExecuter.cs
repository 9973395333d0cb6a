/*
 * Opens a program, a document, a folder or a URL the way the desktop shell does. This is the one
 * place in the library and the programs that starts other processes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace MelneZa.Universal.Classes
{
    public abstract class FileExecuter
    {
        public static void SimpleExecute(string path)
        {
            ExecuteWithParams(path, "");
        }

        public static void ExecuteWithParams(string path, string parameters)
        {
            Execute(path, parameters, ProcessWindowStyle.Normal);
        }

        /// <summary>
        /// Starts the path with its parameters and window style. Under Mono on Unix the shell can
        /// only start executables, so anything else (a document, a folder, a URL) is handed to the
        /// desktop's opener, xdg-open.
        /// </summary>
        public static void Execute(string path, string parameters, ProcessWindowStyle windowStyle)
        {
            ProcessStartInfo info = new ProcessStartInfo(path, parameters);
            info.UseShellExecute = true;
            info.WindowStyle = windowStyle;
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                string unixPath = path.Replace('\\', '/');
                if (IsUnixExecutable(unixPath))
                {
                    info.FileName = unixPath;
                }
                else
                {
                    // Like the Windows shell, a file or folder that does not exist is refused.
                    if (unixPath.IndexOf("://") < 0 && !File.Exists(unixPath) && !Directory.Exists(unixPath))
                        throw new Win32Exception(2); // ERROR_FILE_NOT_FOUND
                    info.FileName = "xdg-open";
                    info.Arguments = "\"" + unixPath.Replace("\"", "\\\"") + "\"";
                    info.UseShellExecute = false;
                }
            }
            Process.Start(info);
        }

        private static bool IsUnixExecutable(string path)
        {
            if (!File.Exists(path))
                return false;
            return path.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) || access(path, 1) == 0; // X_OK
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int access(string pathname, int mode);
    }
}
