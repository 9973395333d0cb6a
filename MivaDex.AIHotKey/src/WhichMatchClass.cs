/*
 * Collects every hot key, first from the user list and then from the system list, whose key
 * combination ArrayEquals.Do reports as equal to the keys pressed now. It returns them in that
 * order, or an empty array when nothing matches.
 */
using MelneZa.Universal.Classes;
using System.Collections;
using System.Windows.Forms;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Summary description for WhichMatchClass.
	/// </summary>
	abstract class WhichMatchClass
	{		
		public static OneHotKeyInfo[] WhichMatch(KeysRamList keysListUser, KeysRamList keysListSystem, int[] pressedNow)
		{
			ArrayList result = new ArrayList();
			foreach (OneHotKeyInfo one in keysListUser)
			{
				if ( ArrayEquals.Do (one.PressedKeys, pressedNow) ) result.Add (one);
			}
			foreach (OneHotKeyInfo one in keysListSystem)
			{
				if ( ArrayEquals.Do (one.PressedKeys, pressedNow) ) result.Add (one);
			}
			OneHotKeyInfo[] final = new OneHotKeyInfo[result.Count];
			for (int i=0; i<result.Count; i++ ) final[i] = (OneHotKeyInfo)result[i];
			return final;
		}

	}
}
