/*
 * Turns a list of integer key codes into Windows Forms key values and a readable combination such
 * as "Left Shift + A". RecognizeToFormsKeys puts shift, control and alt entries first, in that
 * order, and then the remaining codes. RecognizeToString builds on that ordering to join display
 * names with " + ". ToArrayList packs an int array into the ArrayList form both methods take.
 */
namespace MelneZa.Universal.Classes
{
	using System;
	using System.Collections;

	public abstract class KeysRecognizer
	{
		protected KeysRecognizer ()
		{
		}

		public static string RecognizeToString (ArrayList keys) 
		{
			// An empty list gives the fixed text "Undefined" instead of an empty string.
			if (keys. Count == 0)
			{
				return "Undefined";
			}
			else
			{
				string keyString = "";
				System. Windows. Forms. Keys [] formsKeys = RecognizeToFormsKeys (keys);
				for (int i = 0; i < formsKeys. Length; i ++)
				{
					System. Windows. Forms. Keys key = formsKeys [i];
					// The separator goes after every key but the last. For example, LShiftKey and
					// A give "Left Shift + A".
					if (i != formsKeys. Length - 1)
					{
						keyString += FormsKeyToString (key) + " + ";
					}
					else
					{
						keyString += FormsKeyToString (key);
					}
				}
				return keyString;
			}
		}

		private static string FormsKeyToString (System. Windows. Forms. Keys key)
		{
			switch  (key)
			{
				case System. Windows. Forms. Keys. LShiftKey:
					return "Left Shift";
				case System. Windows. Forms. Keys. RShiftKey:
					return "Right Shift";
				case System. Windows. Forms. Keys. LControlKey:
					return "Left Control";
				case System. Windows. Forms. Keys. RControlKey:
					return "Right Control";
				case System. Windows. Forms. Keys. LMenu:
					return "Left Alt";
				case System. Windows. Forms. Keys. RMenu:
					return "Right Alt";
				default:
					// GetName returns null for a value with no enum name, and the concatenation in
					// the caller then adds nothing for that key.
					return System. Enum. GetName (typeof (System. Windows. Forms. Keys), key);
			}
		}


		public static System. Windows. Forms. Keys [] RecognizeToFormsKeys (ArrayList keys)
		{
			// The method works on a clone, so removals never change the caller's list.
			// BinarySearch assumes ascending order, so callers must pass sorted codes or lookups
			// can miss.
			ArrayList list = (ArrayList) keys. Clone ();
			ArrayList result = new ArrayList (); 

			// shift
			if (list. BinarySearch ((int) System. Windows. Forms. Keys. ShiftKey) >= 0)
			{
				// Remove drops only the first matching element, so a duplicated code stays behind
				// for the final loop.
				list. Remove ((int) System. Windows. Forms. Keys. ShiftKey);
				if (list. BinarySearch ((int) System. Windows. Forms. Keys. LShiftKey) >= 0)
				{
					list. Remove ((int) System. Windows. Forms. Keys. LShiftKey);
					result. Add (System. Windows. Forms. Keys. LShiftKey);
				}				
				if (list. BinarySearch ((int) System. Windows. Forms. Keys. RShiftKey) >= 0)
				{
					list. Remove ((int) System. Windows. Forms. Keys. RShiftKey);
					result. Add (System. Windows. Forms. Keys. RShiftKey);
				}

				if (list. BinarySearch (272) >= 0)
				{
					list. Remove (272);
					result. Add (System. Windows. Forms. Keys. ShiftKey);
				}

			}		

			// control
			if (list. BinarySearch ((int) System. Windows. Forms. Keys. ControlKey) >= 0)
			{
				list. Remove ((int) System. Windows. Forms. Keys. ControlKey);
				if (list. BinarySearch ((int) System. Windows. Forms. Keys. LControlKey) >= 0)
				{
					list. Remove ((int) System. Windows. Forms. Keys. LControlKey);
					result. Add (System. Windows. Forms. Keys. LControlKey);
				}				
				if (list. BinarySearch ((int) System. Windows. Forms. Keys. RControlKey) >= 0)
				{
					list. Remove ((int) System. Windows. Forms. Keys. RControlKey);
					result. Add (System. Windows. Forms. Keys. RControlKey);
				}

				if (list. BinarySearch (273) >= 0)
				{
					list. Remove (273);
					result. Add (System. Windows. Forms. Keys. ControlKey);
				}

			}

			// alt
			if (list. BinarySearch ((int) System. Windows. Forms. Keys. Menu) >= 0)
			{
				list. Remove ((int) System. Windows. Forms. Keys. Menu);
				if (list. BinarySearch ((int) System. Windows. Forms. Keys. LMenu) >= 0)
				{
					list. Remove ((int) System. Windows. Forms. Keys. LMenu);
					result. Add (System. Windows. Forms. Keys. LMenu);
				}				
				if (list. BinarySearch ((int) System. Windows. Forms. Keys. RMenu) >= 0)
				{
					list. Remove ((int) System. Windows. Forms. Keys. RMenu);
					result. Add (System. Windows. Forms. Keys. RMenu);
				}

				if (list. BinarySearch (274) >= 0)
				{
					list. Remove (274);
					result. Add (System. Windows. Forms. Keys. Alt);
				}
			}

			// Whatever was not claimed as a modifier follows the modifiers, in its original order.
			foreach (int nextInt in list)
			{				
				System. Windows. Forms. Keys key = (System. Windows. Forms. Keys) nextInt;
				result. Add (key);
			}

			System. Windows. Forms. Keys [] resultKeys = new System.Windows.Forms.Keys[result. Count];
		
			int n = 0;
			foreach (System. Windows. Forms. Keys key in result)
			{				
				resultKeys [n] = key;
				n ++;				
			}

		
			return resultKeys;
		}

		public static ArrayList ToArrayList (int [] array)
		{
			// Elements are added in array order and not sorted, so unsorted input stays unsorted
			// for RecognizeToFormsKeys.
			ArrayList list = new ArrayList ();
			foreach (int nextInt in array)
			{
				list. Add (nextInt);
			}
			return list;
		}
	}
}
