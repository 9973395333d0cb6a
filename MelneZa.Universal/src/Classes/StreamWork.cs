/*
 * Defines an abstract reader and writer of primitive values over a stream, together with a factory
 * that picks the implementation from a format version. Callers get an instance from Create, then
 * pair each Write call with the matching Read in the same order. Only one layout exists, so every
 * version name maps to it.
 */
using System;
using System.IO;
using MelneZa.Universal.Classes.Private;

namespace MelneZa.Universal.Classes{
	/// <summary>
	/// Summary description for StreamWork.
	/// </summary>
	public abstract class StreamWork{
		public enum Versions : int{
			v002 = 2,
			// Further names of the same layout, used by the stored classes and FormMain's test tab.
			MRU = v002,
			V20 = v002,
		};

		public abstract void WriteUint(uint value);
		public abstract uint ReadUint();

		public abstract void WriteInt(int value);
		public abstract int ReadInt();

		public abstract void WriteLong(long value);
		public abstract long ReadLong();

		public abstract void WriteUlong(ulong value);
		public abstract ulong ReadUlong();

		public abstract void WriteString(string value);
		public abstract string ReadString();

		public abstract void WriteShort(short value);
		public abstract short ReadShort();

		public abstract void WriteUshort(ushort value);
		public abstract ushort ReadUshort();

		public abstract void WriteMemoryStream(MemoryStream value);
		public abstract MemoryStream ReadMemoryStream();

		public abstract void WriteBool(bool value);
		public abstract bool ReadBool();

		public abstract void Seek(long seekTo);
		public abstract long Position{ get; }

		public abstract void WriteDateTime(DateTime value);
		public abstract DateTime ReadDateTime();

		/// <summary>
		/// The default label shares the v002 case, so any version, even a number not named in the
		/// enum, yields a StreamWork2.
		/// </summary>
		public static StreamWork Create(Versions version, Stream stream){
			switch(version){
				default:
				case Versions.v002:	return new StreamWork2(stream);
			}
		}
	}
}
