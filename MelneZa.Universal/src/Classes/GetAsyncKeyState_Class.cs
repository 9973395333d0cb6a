/*
 * Reads which keys are held down at this moment.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace MelneZa.Universal.Classes
{
    public abstract class GetAsyncKeyState_Class
    {
        [DllImport("User32.dll")]
        public static extern short GetAsyncKeyState(int vKey);

        /// <summary>
        /// The virtual-key codes that are down now, in ascending order, as KeysRecognizer's
        /// BinarySearch needs them. The high bit of GetAsyncKeyState means "down".
        /// </summary>
        public static int[] WhichKeysPressedNow()
        {
            ArrayList pressed = new ArrayList();
            for (int vk = 1; vk < 256; vk++)
            {
                if ((GetAsyncKeyState(vk) & 0x8000) != 0)
                    pressed.Add(vk);
            }
            return (int[])pressed.ToArray(typeof(int));
        }
    }
}
