using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using MelneZa.Universal.Classes;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// This class holds a list of ColumnInfo objects.
	/// </summary>
	public class ColumnInfosList : IEnumerable, IStorableInStream
	{
		/*
		 * THIS CLASS IS EQUIVALENT OF ARRAY.
		 */

		/// <summary>
		/// Array of all ColumnInfo objects.
		/// </summary>
		ArrayList list = new ArrayList();

		/// <summary>
		/// Constuctor without parameters.
		/// </summary>
		public ColumnInfosList()
		{
		}
		/// <summary>
		/// Nulls and duplicates are accepted as given.
		/// </summary>
		public void Add ( ColumnInfo info )
		{
			list.Add (info);
		}
		/// <summary>
		/// Constructor with parameter.
		/// </summary>
		/// <param name="newList"></param>
		public ColumnInfosList ( ColumnInfo[] newList)
		{
			// Entries are added in array order, and that order is the column order shown in the
			// ListView.
			foreach (ColumnInfo info in newList)
			{
				list.Add (info);
			}
		}

		/// <summary>
		/// Gets or sets list item by index.
		/// </summary>
		public ColumnInfo this[int index]
		{
			get
			{
				return (ColumnInfo)list[index];
			}
			set
			{
				list[index]= value;
			}
		}
		
		/// <summary>
		/// Returns count of objects.
		/// </summary>
		public int Count
		{
			get
			{
				return list.Count;
			}
		}

		/// <summary>
		/// Method to get enumerator.
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			// A new enumerator is made on each call and reads through the indexer, so changing the
			// list while enumerating it can skip or repeat items.
			return new MyEnumerator(this);
		}

		/// <summary>
		/// Method to write to stream.
		/// </summary>
		/// <param name="stream"></param>
		public void WriteToStream(System.IO.Stream stream)
		{
			// The format is a count, then each ColumnInfo written back-to-back into the same
			// stream. ReadFromStream depends on this prefix.
			StreamWork s = StreamWork.Create(StreamWork.Versions.MRU, stream);
			s.WriteInt(Count);
			foreach (ColumnInfo info in this)
			{
				info.WriteToStream (stream);
			}
		}

		/// <summary>
		/// Method to read from stream.
		/// </summary>
		/// <param name="stream"></param>
		public void ReadFromStream(System.IO.Stream stream)
		{
			// Clearing first means a read replaces the contents rather than appending to them. A
			// count of zero leaves the list empty.
			list.Clear();
			
			StreamWork s = StreamWork.Create(StreamWork.Versions.MRU, stream);
			int count = s.ReadInt();
			for (int i=0; i<count; i++)
			{
				ColumnInfo info = new ColumnInfo();
				// Each item reads its own fields from the shared stream position, so items must be
				// read in the order they were written.
				info.ReadFromStream(stream);
				list.Add (info);
			}
		}

		/// <summary>
		/// This class is used in enumerating ColumnInfosList items.
		/// </summary>
		public class MyEnumerator : IEnumerator
		{
			private int current;
			private ColumnInfosList	list;

			public MyEnumerator (ColumnInfosList list)
			{
				// Reset sets the position to -1 so that the first MoveNext lands on index 0.
				// Current is not valid until MoveNext has returned true.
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
				// The count is checked on every step rather than captured once, so items added
				// during enumeration are picked up.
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
	}
}
