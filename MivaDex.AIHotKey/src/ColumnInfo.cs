using System.Windows.Forms;
using System.IO;
using MelneZa.Universal.Classes;
namespace MivaDex.AIHotKey
{
	/// <summary>
	/// This class holds an information about column in our custom ListView.
	/// </summary>
	public class ColumnInfo : IStorableInStream
	{
		// width of column
		public int Width;
		// type of this column
		public ColumnTypeEnum ColumnType = default(ColumnTypeEnum);

		// enums about columns
		public enum ColumnTypeEnum
		{
			/// <summary>
			/// These numbers are written to the stream as ints, so changing them breaks reading
			/// column layouts that are already saved.
			/// </summary>
			DisplayName=1,
			HotKey=2,
			LaunchPath=3,
			Description=4,
			WindowState=5,
			TimeCreated=6,
		};

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ColumnInfo()
		{			
		}

		/// <summary>
		/// Constructor with headers.
		/// </summary>
		/// <param name="header"></param>
		public ColumnInfo(ColumnHeader header)
		{			

			// Each header text is compared against every localized caption in turn. If two
			// captions were equal, the last match wins. A header that matches none keeps the
			// default enum value, 0, which is not one of the listed members.
			if ( header.Text == Main.loc.Gets(Main.loc.z5) )
				ColumnType = ColumnTypeEnum.Description;

			if ( header.Text == Main.loc.Gets(Main.loc.z4) )
				ColumnType =ColumnTypeEnum.DisplayName;

			if ( header.Text == Main.loc.Gets(Main.loc.z6) )
				ColumnType =ColumnTypeEnum.HotKey;

			if ( header.Text == Main.loc.Gets(Main.loc.z7) )
				ColumnType =ColumnTypeEnum.LaunchPath;

			if ( header.Text == Main.loc.Gets(Main.loc.z8) )
				ColumnType =ColumnTypeEnum.TimeCreated;

			if ( header.Text == Main.loc.Gets(Main.loc.z9) )
				ColumnType =ColumnTypeEnum.WindowState;

			// Width is taken as-is from the header, whichever type was matched.
			Width = header.Width;
		}

		/// <summary>
		/// Constructor with 2 parameters.
		/// </summary>
		/// <param name="ColumnType"></param>
		/// <param name="Width"></param>
		public ColumnInfo (ColumnTypeEnum ColumnType, int Width)
		{
			this.Width = Width;
			this.ColumnType = ColumnType;
		}

		/// <summary>
		/// This is the reverse of the header constructor: it maps the type back to its localized
		/// caption. Types with no caption, including 0, get the undefined-field text.
		/// </summary>
		public string Text
		{
			get
			{
						
				switch (ColumnType)
				{
					case ColumnTypeEnum.Description:
						return Main.loc.Gets(Main.loc.z5);

					case ColumnTypeEnum.DisplayName:
						return Main.loc.Gets(Main.loc.z4);

					case ColumnTypeEnum.HotKey:
						return Main.loc.Gets(Main.loc.z6);

					case ColumnTypeEnum.LaunchPath:
						return Main.loc.Gets(Main.loc.z7);

					case ColumnTypeEnum.TimeCreated:
						return Main.loc.Gets(Main.loc.z8);

					case ColumnTypeEnum.WindowState:
						return Main.loc.Gets(Main.loc.z9);

					default:
						return Main.loc.Gets(Main.loc.z10);
				}
			}
		}

		/// <summary>
		/// Method to write to stream.
		/// </summary>
		/// <param name="stream"></param>
		public void WriteToStream(System.IO.Stream stream)
		{

			// The field order written here (width, then type) must match ReadFromStream exactly.
			StreamWork s = StreamWork.Create(StreamWork.Versions.MRU, stream);
			s.WriteInt(Width);
			s.WriteInt ((int)ColumnType);
		}

		/// <summary>
		/// Method to read from stream.
		/// </summary>
		/// <param name="stream"></param>
		public void ReadFromStream(System.IO.Stream stream)
		{
			StreamWork s = StreamWork.Create(StreamWork.Versions.MRU, stream);
			Width = s.ReadInt();
			// The int is cast without checking, so an unknown value read from the stream becomes a
			// ColumnType that Text sends to the default branch.
			ColumnType = (ColumnTypeEnum)s.ReadInt();
		}
	}
}
