/*
 * Reads and writes values as raw bytes in little-endian order, with matching MemoryStream and
 * Stream overloads that produce the same bytes. Integers go out lowest byte first. Strings are a
 * uint character count followed by each UTF-16 code unit as two bytes, and nested streams are a
 * ulong byte count followed by the raw bytes. Compound readers and writers call the primitive
 * ones, so values must be read in exactly the order they were written. No method checks for end of
 * stream: ReadByte returns -1 there, and the byte casts turn it into 0xFF.
 */
using System;
using System.Collections.Specialized;
using System.IO;

namespace MelneZa.Universal.Classes.Private
{
    /// <summary>
    /// A ref parameter needs the exact variable type. So a MemoryStream variable can only go
    /// through the MemoryStream overloads, and a Stream variable only through the Stream ones.
    /// </summary>
    public class StreamWork1
    {
        /// <summary>
        /// Writes four bytes, least significant first, so 0x12345678 goes out as 78 56 34 12.
        /// </summary>
        public static void Write_uint(uint LVal, ref System.IO.MemoryStream RVal)
        {
            uint u = LVal;

            RVal.WriteByte((byte)(u & 0x000000ff));
            RVal.WriteByte((byte)((u & 0x0000ff00) >> 8));
            RVal.WriteByte((byte)((u & 0x00ff0000) >> 16));
            RVal.WriteByte((byte)((u & 0xff000000) >> 24));
        }

        public static uint Read_uint(ref System.IO.MemoryStream RVal)
        {
            byte c0 = (byte)RVal.ReadByte();
            byte c1 = (byte)RVal.ReadByte();
            byte c2 = (byte)RVal.ReadByte();
            byte c3 = (byte)RVal.ReadByte();

            // The shifted bytes never overlap, so XOR works like OR here. For example, bytes 78 56
            // 34 12 give back 0x12345678.
            return (uint)c0 ^ ((uint)c1 << 8) ^ ((uint)c2 << 16) ^ ((uint)c3 << 24); 
        }

        public static void Write_uint(uint LVal, ref System.IO.Stream RVal)
        {
            uint u = LVal;

            RVal.WriteByte((byte)(u & 0x000000ff));
            RVal.WriteByte((byte)((u & 0x0000ff00) >> 8));
            RVal.WriteByte((byte)((u & 0x00ff0000) >> 16));
            RVal.WriteByte((byte)((u & 0xff000000) >> 24));
        }

        public static uint Read_uint(ref System.IO.Stream RVal)
        {
            byte c0 = (byte)RVal.ReadByte();
            byte c1 = (byte)RVal.ReadByte();
            byte c2 = (byte)RVal.ReadByte();
            byte c3 = (byte)RVal.ReadByte();

            return (uint)c0 ^ ((uint)c1 << 8) ^ ((uint)c2 << 16) ^ ((uint)c3 << 24);
        }

        /// <summary>
        /// Byte and bool values take a single byte with no prefix.
        /// </summary>
        public static void Write_byte(byte LVal, ref System.IO.MemoryStream RVal)
        {
            RVal.WriteByte(LVal);
        }

        public static byte Read_byte(ref System.IO.MemoryStream RVal)
        {
            return (byte)RVal.ReadByte();
        }

        public static void Write_byte(byte LVal, ref System.IO.Stream RVal)
        {
            RVal.WriteByte(LVal);
        }

        public static byte Read_byte(ref System.IO.Stream RVal)
        {
            return (byte)RVal.ReadByte();
        }

        /// <summary>
        /// Uses the same layout as Write_uint over eight bytes, so 1 becomes 01 followed by seven
        /// zero bytes.
        /// </summary>
        public static void Write_ulong(ulong LVal, ref System.IO.MemoryStream RVal)
        {
            ulong u = LVal;

            RVal.WriteByte((byte)(u & 0x00000000000000ff));
            RVal.WriteByte((byte)((u & 0x000000000000ff00) >> 8));
            RVal.WriteByte((byte)((u & 0x0000000000ff0000) >> 16));
            RVal.WriteByte((byte)((u & 0x00000000ff000000) >> 24));
            RVal.WriteByte((byte)((u & 0x000000ff00000000) >> 32));
            RVal.WriteByte((byte)((u & 0x0000ff0000000000) >> 40));
            RVal.WriteByte((byte)((u & 0x00ff000000000000) >> 48));
            RVal.WriteByte((byte)((u & 0xff00000000000000) >> 56));
        }

        /// <summary>
        /// Reassembles eight bytes lowest first, so 01 followed by seven zeros gives 1. Reading
        /// past the end makes every missing byte 0xFF.
        /// </summary>
        public static ulong Read_ulong(ref System.IO.MemoryStream RVal)
        {
            byte c0 = (byte)RVal.ReadByte();
            byte c1 = (byte)RVal.ReadByte();
            byte c2 = (byte)RVal.ReadByte();
            byte c3 = (byte)RVal.ReadByte();
            byte c4 = (byte)RVal.ReadByte();
            byte c5 = (byte)RVal.ReadByte();
            byte c6 = (byte)RVal.ReadByte();
            byte c7 = (byte)RVal.ReadByte();

            return (ulong)c0 ^ ((ulong)c1 << 8) ^ ((ulong)c2 << 16) ^ ((ulong)c3 << 24) ^ ((ulong)c4 << 32) ^ ((ulong)c5 << 40) ^ ((ulong)c6 << 48) ^ ((ulong)c7 << 56);
        }

        public static void Write_ulong(ulong LVal, ref System.IO.Stream RVal)
        {
            ulong u = LVal;

            RVal.WriteByte((byte)(u & 0x00000000000000ff));
            RVal.WriteByte((byte)((u & 0x000000000000ff00) >> 8));
            RVal.WriteByte((byte)((u & 0x0000000000ff0000) >> 16));
            RVal.WriteByte((byte)((u & 0x00000000ff000000) >> 24));
            RVal.WriteByte((byte)((u & 0x000000ff00000000) >> 32));
            RVal.WriteByte((byte)((u & 0x0000ff0000000000) >> 40));
            RVal.WriteByte((byte)((u & 0x00ff000000000000) >> 48));
            RVal.WriteByte((byte)((u & 0xff00000000000000) >> 56));
        }

        public static ulong Read_ulong(ref System.IO.Stream RVal)
        {
            byte c0 = (byte)RVal.ReadByte();
            byte c1 = (byte)RVal.ReadByte();
            byte c2 = (byte)RVal.ReadByte();
            byte c3 = (byte)RVal.ReadByte();
            byte c4 = (byte)RVal.ReadByte();
            byte c5 = (byte)RVal.ReadByte();
            byte c6 = (byte)RVal.ReadByte();
            byte c7 = (byte)RVal.ReadByte();

            return (ulong)c0 ^ ((ulong)c1 << 8) ^ ((ulong)c2 << 16) ^ ((ulong)c3 << 24) ^ ((ulong)c4 << 32) ^ ((ulong)c5 << 40) ^ ((ulong)c6 << 48) ^ ((ulong)c7 << 56);
        }

        public static void Write_string(string LVal, ref System.IO.MemoryStream RVal)
        {
            // Null is stored as length 0 and reads back as an empty string, never as null.
            if (LVal == null)
                LVal = "";

            // The prefix counts UTF-16 code units, not bytes. For example, "Hi" becomes 02 00 00
            // 00 48 00 69 00.
            StreamWork1.Write_uint((uint)LVal.Length, ref RVal);
            foreach(char ch in LVal)
            {
                StreamWork1.Write_short((short)ch, ref RVal);
            }
        }

        /// <summary>
        /// Reads the uint count and then that many two-byte characters. A count of 0 returns an
        /// empty string without reading further.
        /// </summary>
        public static string Read_string(ref System.IO.MemoryStream RVal)
        {
            uint lenString;
            String retString = "";
        
            lenString = StreamWork1.Read_uint(ref RVal);

            retString = "";
            for (; lenString > 0; lenString--)
            {
                short val = StreamWork1.Read_short(ref RVal);
                retString += (char)val;

            }
            return retString;
        }

        public static void Write_string(string LVal, ref System.IO.Stream RVal)
        {
            // Produces the same bytes as the MemoryStream overload: null is stored as length 0 and
            // reads back as an empty string.
            if (LVal == null)
            {
                Write_uint(0, ref RVal);
                return;
            }

            StreamWork1.Write_uint((uint)LVal.Length, ref RVal);
            foreach (char ch in LVal)
            {
                StreamWork1.Write_short((short)ch, ref RVal);
            }
        }

        public static string Read_string(ref System.IO.Stream RVal)
        {
            uint lenString;
            String retString = "";

            lenString = StreamWork1.Read_uint(ref RVal);

            retString = "";
            for (; lenString > 0; lenString--)
            {
                short val = StreamWork1.Read_short(ref RVal);
                retString += (char)val;

            }
            return retString;
        }

        /// <summary>
        /// Writes the low byte first. A char of 0xFFFE is passed in as the short -2 and written as
        /// FE FF.
        /// </summary>
        public static void Write_short(short LVal, ref System.IO.MemoryStream RVal)
        {
            RVal.WriteByte((byte)((LVal & 0x00FF) >> 0));
            RVal.WriteByte((byte)((LVal & 0xFF00) >> 8));
        }

        public static short Read_short(ref System.IO.MemoryStream RVal)
        {
            byte c0 = (byte)RVal.ReadByte();
            byte c1 = (byte)RVal.ReadByte();

            // The int result is cast back to short, so FE FF gives -2, and the string reader's
            // char cast restores 0xFFFE.
            return (short)(c0 ^ (c1 << 8));
        }

        public static void Write_short(short LVal, ref System.IO.Stream RVal)
        {
            RVal.WriteByte((byte)((LVal & 0x00FF) >> 0));
            RVal.WriteByte((byte)((LVal & 0xFF00) >> 8));
        }

        public static short Read_short(ref System.IO.Stream RVal)
        {
            byte c0 = (byte)RVal.ReadByte();
            byte c1 = (byte)RVal.ReadByte();

            return (short)(c0 ^ (c1 << 8));
        }

        /// <summary>
        /// Writes an eight-byte length and then every byte of LVal from its start, leaving LVal
        /// positioned at its end. Null is written as length 0.
        /// </summary>
        public static void Write_MemoryStream(MemoryStream LVal, ref MemoryStream RVal)
        {
            if (LVal != null)
            {
                Write_ulong((ulong)LVal.Length, ref RVal);
                LVal.Seek(0, System.IO.SeekOrigin.Begin);
                while (LVal.Position < LVal.Length)
                {
                    RVal.WriteByte((byte)LVal.ReadByte());
                }
            }
            else
                Write_ulong((ulong)0, ref RVal);
        }

        /// <summary>
        /// Uses the same format as the MemoryStream overload, but writes to any Stream.
        /// </summary>
        public static void Write_MemoryStream(ref MemoryStream LVal, ref Stream RVal)
        {
            if (LVal != null)
            {
                Write_ulong((ulong)LVal.Length, ref RVal);
                LVal.Seek(0, System.IO.SeekOrigin.Begin);
                while (LVal.Position < LVal.Length)
                {
                    RVal.WriteByte((byte)LVal.ReadByte());
                }
            }
            else
                Write_ulong((ulong)0, ref RVal);
        }

        /// <summary>
        /// The returned stream holds count bytes but is positioned at its end, so callers must seek
        /// to 0 before reading it. A stored null comes back as an empty stream.
        /// </summary>
        public static MemoryStream Read_MemoryStream(ref MemoryStream RVal)
        {
            MemoryStream result = new MemoryStream();
            ulong count = Read_ulong(ref RVal);

            for (ulong i = 0; i < count; i++)
            {
                result.WriteByte((byte)RVal.ReadByte());
            }

            return result;
        }

        public static MemoryStream Read_MemoryStream(ref Stream RVal)
        {
            MemoryStream result = new MemoryStream();
            ulong count = Read_ulong(ref RVal);

            for (ulong i = 0; i < count; i++)
            {
                result.WriteByte((byte)RVal.ReadByte());
            }

            return result;
        }

        /// <summary>
        /// Uses one byte: 1 for true and 0 for false.
        /// </summary>
        public static void Write_bool(bool LVal, ref Stream RVal)
        {
            byte inpVal = 0;
            if (LVal == true)
                inpVal = (byte)1;
            else
                inpVal = (byte)0;

            Write_byte(inpVal, ref RVal);
        }

        public static bool Read_bool(ref Stream RVal)
        {
            byte vv = Read_byte(ref RVal);

            // Only a byte of exactly 1 reads as true. Any other byte, including the 0xFF produced
            // at end of stream, reads as false.
            if (vv == 1)
                return true;
            else
                return false;
        }

        public static void Write_bool(bool LVal, ref MemoryStream RVal)
        {
            byte inpVal = 0;
            if (LVal == true)
                inpVal = (byte)1;
            else
                inpVal = (byte)0;

            Write_byte(inpVal, ref RVal);
        }

        public static bool Read_bool(ref MemoryStream RVal)
        {
            byte vv = Read_byte(ref RVal);

            if (vv == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Copies IsToWriteCount bytes from IsToWriteoffset in the source over the target, starting
        /// at PositionToWhereBeWrited. Both streams are left just past the copied range.
        /// </summary>
        public static void Write_Stream(ref Stream StreamIsToWrite, uint IsToWriteoffset, uint IsToWriteCount, ref Stream StreamInToThisWrite, uint PositionToWhereBeWrited)
        {
            StreamIsToWrite.Seek(IsToWriteoffset, SeekOrigin.Begin);
            StreamInToThisWrite.Seek(PositionToWhereBeWrited, SeekOrigin.Begin);
            byte kk = 0;

            // Only the count ends this loop. Past the source's end, each ReadByte gives -1, which
            // is written as 0xFF.
            for (; IsToWriteCount > 0; IsToWriteCount--)
            {
                kk = (byte)StreamIsToWrite.ReadByte();
                StreamInToThisWrite.WriteByte(kk);
            }
        }

        public static void Write_Stream(ref MemoryStream StreamIsToWrite, uint IsToWriteoffset, uint IsToWriteCount, ref MemoryStream StreamInToThisWrite, uint PositionToWhereBeWrited)
        {
            StreamIsToWrite.Seek(IsToWriteoffset, SeekOrigin.Begin);
            StreamInToThisWrite.Seek(PositionToWhereBeWrited, SeekOrigin.Begin);
            byte kk = 0;

            for (; IsToWriteCount > 0; IsToWriteCount--)
            {
                kk = (byte)StreamIsToWrite.ReadByte();
                StreamInToThisWrite.WriteByte(kk);
            }
        }

        /// <summary>
        /// Writes a uint item count and then each string, so a null item reads back as an empty
        /// string.
        /// </summary>
        public static void Write_StringCollection(StringCollection data, ref Stream stream)
        {
            StreamWork1.Write_uint((uint)data.Count, ref stream);
            foreach (string str in data)
                StreamWork1.Write_string(str, ref stream);
        }

        /// <summary>
        /// Reads the count first and then that many strings, in their written order.
        /// </summary>
        public static StringCollection Read_StringCollection(ref Stream stream)
        {
            StringCollection result = new StringCollection();
            uint count = StreamWork1.Read_uint(ref stream);
            for (int i = 0; i < count; i++)
            {
                result.Add(StreamWork1.Read_string(ref stream));
            }
            return result;
        }
    }
}
