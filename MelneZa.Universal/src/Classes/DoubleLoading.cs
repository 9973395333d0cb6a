/*
 * Tells whether another running process already holds a key, such as the name and version of a
 * program, so that a second copy can end at once. The key is held through a lock on the first
 * byte of a file in the temp folder; the system drops the lock when the holder ends, even when it
 * crashes, and unlike a named Mutex under Mono the lock is seen by other processes.
 */
using System;
using System.IO;

namespace MelneZa.Universal.Classes
{
    public abstract class DoubleLoading
    {
        /// <summary>
        /// The open lock file of every key this process holds; it stays open until the process
        /// ends.
        /// </summary>
        private static System.Collections.Hashtable heldKeys = new System.Collections.Hashtable();

        /// <summary>
        /// True when another running process holds the key. Otherwise, when takeIfFree is set,
        /// this process becomes its holder until it ends.
        /// </summary>
        public static bool IsInstanceExist(string key, bool takeIfFree)
        {
            if (heldKeys.ContainsKey(key))
                return false;

            string name = key;
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            string path = Path.Combine(Path.GetTempPath(), name.Replace(' ', '_') + ".instance");

            FileStream file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
            try
            {
                file.Lock(0, 1);
            }
            catch (IOException)
            {
                file.Close();
                return true;
            }

            if (takeIfFree)
                heldKeys[key] = file;
            else
                file.Close();
            return false;
        }
    }
}
