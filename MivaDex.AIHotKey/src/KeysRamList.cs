using System;
using System.Collections;
using MelneZa.Universal.Classes;
using System.Windows.Forms;
using System.IO;
namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Summary description for KeysRamList.
	/// </summary>
	class KeysRamList:IEnumerable, IStorableInStream
	{
		/// <summary>
		/// This list holds all objects of OneHotKeyInfo
		/// </summary>
		ArrayList list = new ArrayList();
		
		/// <summary>
		/// Constructor without parameters - do nothing
		/// </summary>
		public KeysRamList()
		{
		}

		#region Implementation of IStorableInStream

		/// <summary>
		/// Load information about object from stream
		/// </summary>
		/// <param name="stream">Stream, from what object must load information about itself</param>
		/// <remarks>Please, don't close and don't dispose this stream</remarks>
		public void ReadFromStream(Stream stream)
		{
			// The list is cleared before reading, so loading replaces the bindings rather than
			// merging them. A stored count of zero yields an empty list.
			list.Clear();
			StreamWork s = StreamWork.Create(StreamWork.Versions.MRU,stream);
			int count = s.ReadInt();
			for (int i=0; i<count; i++)
			{
				OneHotKeyInfo thisOne = new OneHotKeyInfo();
				// Each OneHotKeyInfo reads a variable-length record (its key count comes first),
				// so records can only be read in sequence from the shared stream.
				thisOne.ReadFromStream(stream);
				list.Add (thisOne);
			}
		}

		/// <summary>
		///Save information about object to stream
		/// </summary>
		/// <param name="stream">Stream, to what object must save information about itself</param>
		/// <remarks>Please, don't close and don't dispose this stream</remarks>
		public void WriteToStream(Stream stream)
		{
			// The format is an int count followed by the records. This must stay in step with
			// ReadFromStream.
			StreamWork s = StreamWork.Create(StreamWork.Versions.MRU,stream);
			s.WriteInt (Count);
			foreach (OneHotKeyInfo one in this)
			{
				one.WriteToStream(stream);
			}
		}
		#endregion

		#region Overload of [] operator

		public OneHotKeyInfo this[int index]
		{
			get
			{
				// The "as" cast returns null for a non-OneHotKeyInfo entry instead of throwing.
				return list[index] as OneHotKeyInfo;
			}
			set
			{
				list[index] = value;
			}
		}

		#endregion

		/// <summary>
		/// Returns how many OneHotKeyInfo objects does this class has?
		/// </summary>
		public int Count
		{
			get
			{
				return list.Count;
			}
		}
		#region Methods

		/// <summary>
		/// Add one item to this list.
		/// </summary>
		/// <param name="value"></param>
		public void Add (OneHotKeyInfo value)
		{
			list.Add (value);
		}

		/// <summary>
		/// Delete one item from this list.
		/// </summary>
		/// <param name="index"></param>
		public void Delete (int index)
		{
			// Later items shift down one index, so indexes held elsewhere, such as ListView item
			// positions, need to be refreshed after a delete.
			list.RemoveAt(index);
		}

		#region IEnumerable Members

		/// <summary>
		/// Returns enumerator.
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			// Enumeration goes through the indexer with a live Count check, so removing items
			// while looping skips elements.
			return new MyEnumerator(this);
		}

		/// <summary>
		/// This class is used in enumerating KeysRamList items.
		/// </summary>
		public class MyEnumerator : IEnumerator
		{
			private int current;
			private KeysRamList	list;

			public MyEnumerator (KeysRamList list)
			{
				// The position is set to -1 so that the first MoveNext moves to index 0.
				this.Reset();
				this.list = list;			
			}

			public object Current
			{
				get
				{
					return list[current];
				}
			}

			public bool MoveNext()
			{
				if (current + 1 < list.Count)
				{
					current++;
					return true;
				}
				return false;
			}

			public void Reset()
			{
				current = -1;
			}
		}
		#endregion
		#endregion
		
	}
}
