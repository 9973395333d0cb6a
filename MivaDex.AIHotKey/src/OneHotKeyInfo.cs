using System;
using System.Diagnostics;
using System.IO;
using MelneZa.Universal.Classes;
using System.Collections;
using System.Windows.Forms;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Summary description for OneHotKeyInfo.
	/// </summary>
	class OneHotKeyInfo: IStorableInStream, ICloneable
	{
		#region Constructor
		/// <summary>
		/// Reserved and no-variable constructor.
		/// </summary>
		public OneHotKeyInfo()
		{
		}
		#endregion
		
		#region Reading and writing to stream
		/// <summary>
		/// This method writes information to stream.
		/// </summary>
		/// <param name="stream"></param>
		public void WriteToStream(Stream stream)
		{
			// This field order is the on-disk record layout. ReadFromStream must read the same
			// fields in the same order, and reordering either side corrupts saved bindings.
			StreamWork s = StreamWork.Create(StreamWork.Versions.MRU,stream);
			s.WriteInt((int)TypeOfAction);
			// The key count is written before the keys so the reader knows how many ints follow.
			// An empty array writes just 0.
			s.WriteInt (PressedKeys.Length);
			foreach (int key in PressedKeys)
			{
				s.WriteInt (key);
			}
			s.WriteInt ((int)WindowStyle);
			s.WriteString (InstalledAppPath);
			s.WriteString (InstalledAppAppName);
			s.WriteString (DirectoryOrDiskPath);
			s.WriteString (AnyFilePath);
			s.WriteDateTime (DateTimeWhenCreated);
			s.WriteString (Description);
		}

		/// <summary>
		/// This method reads information from stream.
		/// </summary>
		/// <param name="stream"></param>
		public void ReadFromStream(Stream stream)
		{
			StreamWork s = StreamWork.Create(StreamWork.Versions.MRU,stream);
			// Enum values are cast without checking, so stored numbers outside ActionTypes or
			// ProcessWindowStyle are carried through as they are.
			TypeOfAction = (ActionTypes)s.ReadInt();
			int keysCount = s.ReadInt();			
			
			// A new array is always allocated at the stored length. A count of zero yields an
			// empty array, not null.
			this.PressedKeys = new int[keysCount];
			
			for (int i=0; i<keysCount; i++)
			{
				PressedKeys[i] = s.ReadInt();
			}

			WindowStyle = (ProcessWindowStyle)s.ReadInt();
			InstalledAppPath = s.ReadString();
			InstalledAppAppName = s.ReadString();
			DirectoryOrDiskPath = s.ReadString();
			AnyFilePath = s.ReadString();
			DateTimeWhenCreated = s.ReadDateTime();
			Description = s.ReadString();
		}
		#endregion
		
		#region Variables and Properties

		/// <summary>
		/// Enum what type of action we need to do with this Combinatiions of Keys 
		/// </summary>
		public enum ActionTypes:int
		{
			/// <summary>
			/// This is installed software on this computer
			/// </summary>
			InstalledApp=1,

			/// <summary>
			/// This is a disk or a folder on this computer
			/// </summary>
			DirectoryOrDisk=2,

			/// <summary>
			/// This is a file on this computer
			/// </summary>
			AnyFile=3,

			/// <summary>
			/// This is action involving system keys
			/// </summary>
			SystemKey=4
		};

		/// <summary>
		/// What window state must be in the moment of GUI application launching?
		/// </summary>
		public ProcessWindowStyle WindowStyle;

		/// <summary>
		/// Combinations of this Keys
		/// </summary>
		public int[] PressedKeys = new int[0];		
	
		/// <summary>
		/// Path to installed application
		/// </summary>
		public string InstalledAppPath = "";			

		/// <summary>
		/// The name of installed application
		/// </summary>
		public string InstalledAppAppName = "";
		
		/// <summary>
		/// Path to disk or folder
		/// </summary>
		public string DirectoryOrDiskPath = "";		

		/// <summary>
		/// Path to random file
		/// </summary>
		public string AnyFilePath = "";			

		/// <summary>
		/// This is date and time when this Hot Key combination has been created.
		/// </summary>
		public DateTime DateTimeWhenCreated;

		/// <summary>
		/// This is description, attached to Hot Key combination.
		/// </summary>
		public string Description = "";

		/// <summary>
		/// Type of action to this Hot Key combination.
		/// </summary>
		public ActionTypes TypeOfAction = ActionTypes.InstalledApp;

		/// <summary>
		/// MemberwiseClone shares the array reference, so PressedKeys is copied separately, which
		/// lets edits to the clone's keys leave the original untouched. Strings are immutable, so
		/// sharing them is harmless.
		/// </summary>
		public object Clone()
		{
			OneHotKeyInfo one = (OneHotKeyInfo)(this.MemberwiseClone());
			one.PressedKeys = (int[])(this.PressedKeys.Clone());
			return one;
		}

		/// <summary>
		/// This builds the readable summary lines. Only InstalledApp adds an application-name line,
		/// so the number of lines depends on the action type. Example: an InstalledApp binding
		/// gives 7 lines, and the other types give 6.
		/// </summary>
		public string[] ToLines()
		{
			ArrayList list = new ArrayList();

			string thisField = "Type of action: "+TypeOfAction.ToString();
			list.Add ( thisField );

			thisField = "Pressed keys: "+KeysRecognizer.RecognizeToString( KeysRecognizer.ToArrayList(PressedKeys));
			list.Add ( thisField );

			thisField = "Window Style: "+WindowStyle.ToString();
			list.Add ( thisField );

			string path = "";
			// Only the path field that belongs to the action type is shown. SystemKey and unknown
			// types show an empty path.
			switch (TypeOfAction)
			{
				case OneHotKeyInfo.ActionTypes.InstalledApp:
					thisField = "Application name: "+InstalledAppAppName;
					list.Add ( thisField );
					path = InstalledAppPath;
					break;
				case OneHotKeyInfo.ActionTypes.DirectoryOrDisk:
					path = DirectoryOrDiskPath;
					break;
				case OneHotKeyInfo.ActionTypes.AnyFile:
					path = AnyFilePath;
					break;
				default:
					break;
			}

			thisField = "Path to file: "+path;
			list.Add ( thisField );

			// Short date and time formats follow the current culture, so the text varies by
			// machine.
			thisField = "Date and Time: "+DateTimeWhenCreated.ToShortDateString()+" "+DateTimeWhenCreated.ToShortTimeString();
			list.Add ( thisField );

			thisField = "Description: "+Description;
			list.Add ( thisField );
			
			string[] result = new string [list.Count];
			for (int i=0; i<list.Count; i++)
			{
				result[i] = (string)list[i];
			}
			return result;
		}

		#endregion
	}
}
