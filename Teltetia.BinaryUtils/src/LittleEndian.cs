/*
 * Mirrors the big-endian helpers, but writes and reads values least significant byte first in a
 * caller-supplied byte array. Insert methods return the number of bytes written, so callers can
 * advance a running offset. Integers are split by shifts. Floating-point writes and all multi-byte
 * reads use BitConverter directly, relying on a little-endian host instead of reversing bytes. No
 * bounds are checked beyond array indexing.
 */
using System;
using System.Net;
using System.Text;

namespace Teltetia.BinaryUtils
{
    public abstract class LittleEndian : Endian
    {
        /// <summary>
        /// Example: 0x11223344 is written as 44 33 22 11 at offset through offset+3.
        /// </summary>
        public static int InsertBytes(uint data, byte[] bytes, int offset)
        {
            bytes[offset + 3] = Convert.ToByte((data >> 24) & 0xff);
            bytes[offset + 2] = Convert.ToByte((data >> 16) & 0xff);
            bytes[offset + 1] = Convert.ToByte((data >> 8) & 0xff);
            bytes[offset] = Convert.ToByte(data & 0xff);
            return 4;
        }

        /// <summary>
        /// For negative values the arithmetic shift fills with sign bits, but each &amp; 0xff keeps
        /// only the wanted byte, so -2 is written as FE FF FF FF.
        /// </summary>
        public static int InsertBytes(int data, byte[] bytes, int offset)
        {
            bytes[offset + 3] = Convert.ToByte((data >> 24) & 0xff);
            bytes[offset + 2] = Convert.ToByte((data >> 16) & 0xff);
            bytes[offset + 1] = Convert.ToByte((data >> 8) & 0xff);
            bytes[offset] = Convert.ToByte(data & 0xff);
            return 4;
        }

        /// <summary>
        /// The host bytes are copied index for index, with no reordering.
        /// </summary>
        public static int InsertBytes(double data, byte[] bytes, int offset)
        {
            var dataBytes = BitConverter.GetBytes(data);
            bytes[offset + 7] = dataBytes[7];
            bytes[offset + 6] = dataBytes[6];
            bytes[offset + 5] = dataBytes[5];
            bytes[offset + 4] = dataBytes[4];
            bytes[offset + 3] = dataBytes[3];
            bytes[offset + 2] = dataBytes[2];
            bytes[offset + 1] = dataBytes[1];
            bytes[offset] = dataBytes[0];
            return 8;
        }

        public static int InsertBytes(float data, byte[] bytes, int offset)
        {
            var dataBytes = BitConverter.GetBytes(data);
            bytes[offset + 3] = dataBytes[3];
            bytes[offset + 2] = dataBytes[2];
            bytes[offset + 1] = dataBytes[1];
            bytes[offset] = dataBytes[0];
            return 4;
        }

        public static int InsertBytes(short data, byte[] bytes, int offset)
        {
            bytes[offset + 1] = Convert.ToByte((data >> 8) & 0xff);
            bytes[offset] = Convert.ToByte(data & 0xff);
            return 2;
        }

        public static int InsertBytes(ushort data, byte[] bytes, int offset)
        {
            bytes[offset + 1] = Convert.ToByte((data >> 8) & 0xff);
            bytes[offset] = Convert.ToByte(data & 0xff);
            return 2;
        }

        /// <summary>
        /// The two-byte length prefix is little-endian here, so "AB" with length 2 gives 02 00 41
        /// 42 and returns 4. data needs at least length characters or GetBytes throws. Null or
        /// empty data leaves the text region untouched, but it is still counted.
        /// </summary>
        public static int InsertBytesWithLength(string data, byte[] bytes, int offset, ushort length)
        {
            var bytesUsed = InsertBytes(length, bytes, offset);
            if (!string.IsNullOrEmpty(data))
            {
                Encoding.ASCII.GetBytes(data, 0, length, bytes, offset + bytesUsed);
            }
            bytesUsed += length;
            return bytesUsed;
        }

        /// <summary>
        /// BitConverter reads in host order, assumed to be little-endian, so no swap is done.
        /// </summary>
        public static short ExtractInt16(byte[] bytes, int offset)
        {
            return BitConverter.ToInt16(bytes, offset);
        }

        public static int ExtractInt32(byte[] bytes, int offset)
        {
            return BitConverter.ToInt32(bytes, offset);
        }

        public static double ExtractDouble(byte[] bytes, int offset)
        {
            return BitConverter.ToDouble(bytes, offset);
        }

        public static float ExtractFloat(byte[] bytes, int offset)
        {
            return BitConverter.ToSingle(bytes, offset);
        }

        public static ushort ExtractUInt16(byte[] bytes, int offset)
        {
            return BitConverter.ToUInt16(bytes, offset);
        }

        public static uint ExtractUInt32(byte[] bytes, int offset)
        {
            return BitConverter.ToUInt32(bytes, offset);
        }

        /// <summary>
        /// Same as the big-endian version: IPAddress takes the four bytes as network order,
        /// whichever class reads them.
        /// </summary>
        public static IPAddress ExtractIPAddress(byte[] bytes, int offset)
        {
            return new IPAddress(ExtractBytes(bytes, offset, 4));
        }

        public static int InsertBytes(bool data, byte[] bytes, int offset)
        {
            bytes[offset] = Convert.ToByte(data);
            return 1;
        }

        public static int InsertBytes(byte data, byte[] bytes, int offset)
        {
            bytes[offset] = data;
            return 1;
        }

        /// <summary>
        /// Copies all of data and returns its length.
        /// </summary>
        public static int InsertBytes(byte[] data, byte[] bytes, int offset)
        {
            var currentOffset = offset;
            foreach (var b in data)
            {
                bytes[currentOffset++] = b;
            }
            return data.Length;
        }

        public static int InsertBytes(byte[] data, int lengthToCopy, byte[] bytes, int offset)
        {
            return InsertBytes(data, 0, lengthToCopy, bytes, offset);
        }

        /// <summary>
        /// The caller supplies both ranges, and nothing is checked beyond array indexing.
        /// </summary>
        public static int InsertBytes(byte[] data, int offsetToData, int lengthToCopy, byte[] bytes, int offset)
        {
            for (var i = 0; i < lengthToCopy; i++)
            {
                bytes[offset++] = data[offsetToData++];
            }
            return lengthToCopy;
        }

        /// <summary>
        /// Fills a fixed-width ASCII field of exactly length bytes. Up to length characters are
        /// copied, the rest is zero-filled from the end, and the final byte is always set to 0,
        /// which truncates a string that fills the field. Example: "AB" with 4 gives 41 42 00 00.
        /// </summary>
        public static int InsertBytes(string data, byte[] bytes, int offset, int length)
        {
            var bytesUsed = 0;
            if (!string.IsNullOrEmpty(data))
            {
                Encoding.ASCII.GetBytes(data, 0, Math.Min(length, data.Length), bytes, offset);
                bytesUsed = data.Length;
            }
            // Starts at the last byte and stops at the end of the text. A string of length or more
            // characters skips the loop entirely.
            for (var i = length; i > bytesUsed; i--)
            {
                bytes[offset + i - 1] = 0;
            }
            bytes[offset + length - 1] = 0; // null terminator
            return length;
        }

        public static bool ExtractBool(byte[] bytes, int offset)
        {
            return bytes[offset] != 0;
        }

        public static byte ExtractByte(byte[] bytes, int offset)
        {
            return bytes[offset];
        }

        /// <summary>
        /// Length is clamped to the bytes after offset. When removeWhitespace is set, only trailing
        /// \r, \n and \0 are removed, so padding written by InsertBytes(string) disappears.
        /// </summary>
        public static string ExtractString(byte[] bytes, int offset, int length, bool removeWhitespace)
        {
            var str = Encoding.ASCII.GetString(bytes, offset, Math.Min(length, bytes.Length - offset));
            if (removeWhitespace)
            {
                str = str.TrimEnd(WhiteSpaceCharacters);
            }
            return str;
        }

        /// <summary>
        /// Returns a fresh copy of length bytes starting at offset.
        /// </summary>
        public static byte[] ExtractBytes(byte[] bytes, int offset, int length)
        {
            var data = new byte[length];
            for (var i = 0; i < length; i++)
            {
                data[i] = bytes[offset + i];
            }
            return data;
        }
    }
}
