/*
 * Implements the version-2 binary layout over a caller-supplied stream, writing each value byte by
 * byte, least significant byte first. Signed values are shifted by their type's MaxValue into the
 * unsigned type and stored through the unsigned writers. Strings, memory streams and dates are
 * built on these, with a length or a -1 marker written first. Readers must be called in the same
 * order as the writers, and Seek and Position act directly on the shared stream.
 */
using System;
using System.IO;

namespace MelneZa.Universal.Classes.Private{
	/// <summary>
	/// Summary description for StreamWork2.
	/// </summary>
	public class StreamWork2 : StreamWork{
		/// <summary>
		/// Shared by every reader and writer and never disposed here, so the caller keeps ownership
		/// of it.
		/// </summary>
		private Stream stream;

		public StreamWork2(Stream stream){
			this.stream = stream;
		}

		public override void WriteUint(uint value){
				//Little-endian
			this.stream.WriteByte((byte)((value & 0x000000FF)));
			this.stream.WriteByte((byte)((value & 0x0000FF00)>>8));
			this.stream.WriteByte((byte)((value & 0x00FF0000)>>16));
			this.stream.WriteByte((byte)((value & 0xFF000000)>>24));
		}

		public override uint ReadUint(){
			byte[] buff = new byte[4];

			this.ReadFull(buff);

			return (uint)((((uint)buff[0]))
							 | (((uint)buff[1])<<8)
							 | (((uint)buff[2])<<16)
							 | (((uint)buff[3])<<24)
						   );
		}

		/// <summary>
		/// Fills buff from the current position until it is full or the stream ends, as a stream
		/// may hand over fewer bytes than asked in one Read. Bytes past the end stay zero.
		/// </summary>
		private void ReadFull(byte[] buff){
			// n starts at 1 only so that the first pass runs; a Read that returns 0 ends the loop
			// early.
			for(int read = 0, n = 1; read < buff.Length && n > 0; read += n){
				n = this.stream.Read(buff, read, buff.Length - read);
			}
		}

		public override void WriteInt(int value){
			// Adds int.MaxValue with wrap-around, so 0 is stored as 2147483647 and -1 as
			// 2147483646; ReadInt subtracts the same amount, so each int comes back unchanged.
			this.WriteUint((uint)(value+int.MaxValue));
		}
		public override int ReadInt(){
			return (int)this.ReadUint()-int.MaxValue;
		}

		public override void WriteLong(long value){
			this.WriteUlong((ulong)(value+long.MaxValue));
		}
		public override long ReadLong(){
			return (long)this.ReadUlong()-long.MaxValue;
		}

		public override void WriteUlong(ulong value){
			this.stream.WriteByte((byte)((value & 0x00000000000000FF)));
			this.stream.WriteByte((byte)((value & 0x000000000000FF00)>>8));
			this.stream.WriteByte((byte)((value & 0x0000000000FF0000)>>16));
			this.stream.WriteByte((byte)((value & 0x00000000FF000000)>>24));
			this.stream.WriteByte((byte)((value & 0x000000FF00000000)>>32));
			this.stream.WriteByte((byte)((value & 0x0000FF0000000000)>>40));
			this.stream.WriteByte((byte)((value & 0x00FF000000000000)>>48));
			this.stream.WriteByte((byte)((value & 0xFF00000000000000)>>56));
		}

		public override ulong ReadUlong(){
			byte[] buff = new byte[8];

			this.ReadFull(buff);

			return (ulong)((((ulong)buff[0]))
								| (((ulong)buff[1])<<8)
								| (((ulong)buff[2])<<16)
								| (((ulong)buff[3])<<24)
								| (((ulong)buff[4])<<32)
								| (((ulong)buff[5])<<40)
								| (((ulong)buff[6])<<48)
								| (((ulong)buff[7])<<56)
				);
		}

		public override void WriteString(string value){
			if(value == null){
				this.WriteInt(-1);
				return;
			}
			WriteInt(value.Length);
			foreach(char s in value){
				// Each char goes through the short shift as two bytes, so a string of length n
				// takes 4 + 2n bytes, and a null string takes only the 4-byte length -1.
				this.WriteShort((short)s);
			}
		}

		public override string ReadString(){
			string result = "";
			int count = this.ReadInt();
			if(count == -1){
				return null;
			}
			result = "";
			// Appends one char per pass; a count of 0 gives an empty string, not null.
			while(count>0){
				short s = this.ReadShort();
				result += (char)s;
				count --;
			}

			return result;
		}

		public override void WriteShort(short value){
			this.WriteUshort((ushort)(value+short.MaxValue));
		}
		public override short ReadShort(){
			return (short)(this.ReadUshort()-short.MaxValue);
		}

		public override void WriteUshort(ushort value){
			this.stream.WriteByte((byte)((value & 0x00FF)));
			this.stream.WriteByte((byte)((value & 0xFF00)>>8));
		}

		public override ushort ReadUshort(){
			byte[] buff = new byte[2];

			this.ReadFull(buff);

			return (ushort)((((int)buff[0]))
								| (((int)buff[1])<<8)
							);
		}

		public override void WriteMemoryStream(MemoryStream value){
			if(value != null){
				// Writes the whole source from offset 0 whatever its current position, then
				// restores that position so the caller's stream is left where it was.
				long readPos = value.Position;
				this.WriteLong(value.Length);
				value.Seek(0,SeekOrigin.Begin);
				byte b = 0;
				while(value.Position < value.Length){
					b = (byte)value.ReadByte();
					this.stream.WriteByte(b);
				}
				value.Position = readPos;
				return;
			}

			this.WriteLong(-1);
		}

		public override MemoryStream ReadMemoryStream(){
			MemoryStream result = new MemoryStream();
			long length = this.ReadLong();
			if(length == -1){
				return null;
			}
			// The returned stream's Position is left at its end, so a caller must seek to 0 before
			// reading from it.
			for(long i=0; i<length; i++){
				result.WriteByte((byte)this.stream.ReadByte());
			}
		
			return result;
		}


		public override void WriteBool(bool value){
			byte b;
			if(value){
				b = 1;
			}else{
				b = 0;
			}
			this.stream.WriteByte(b);
		}

		public override bool ReadBool(){
			byte b = (byte)this.stream.ReadByte();
			// Any byte other than 1 reads as false.
			if(b == 1){
				return true;
			}else{
				return false;
			}
		}

		/// <summary>
		/// seekTo is an absolute offset from the start of the stream.
		/// </summary>
		public override void Seek(long seekTo){
			this.stream.Seek(seekTo, SeekOrigin.Begin);
		}

		public override long Position{
			get{return this.stream.Position;}
		}

		public override void WriteDateTime(DateTime value){
			// ToFileTime stores UTC ticks counted from 1601, and FromFileTime converts them back
			// to local time, so the value read has Kind Local.
			this.WriteLong(value.ToFileTime());
		}

		public override DateTime ReadDateTime(){
			return DateTime.FromFileTime(this.ReadLong());
		}
	}
}
