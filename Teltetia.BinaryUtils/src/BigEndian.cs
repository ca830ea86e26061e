/*
 * Packs values into a caller-supplied byte array, and reads them back, in big-endian order, with
 * the most significant byte at the lowest index. Every Insert method writes at the given offset
 * and returns the number of bytes written, so callers can chain calls by adding each return to a
 * running offset. Integers are split by shifting. Floating-point values and the multi-byte reads
 * go through BitConverter, whose host byte order is taken to be little-endian and is reversed. No
 * bounds are checked beyond array indexing, so a short array throws.
 */
using System.Net;
using System.Text;
using System;

namespace Teltetia.BinaryUtils
{
    public abstract class BigEndian : Endian
    {
        /// <summary>
        /// Example: 0x11223344 is written as 11 22 33 44 at offset through offset+3.
        /// </summary>
        public static int InsertBytes(uint data, byte[] bytes, int offset)
        {
            bytes[offset] = Convert.ToByte((data >> 24) & 0xff);
            bytes[offset + 1] = Convert.ToByte((data >> 16) & 0xff);
            bytes[offset + 2] = Convert.ToByte((data >> 8) & 0xff);
            bytes[offset + 3] = Convert.ToByte(data & 0xff);
            return 4;
        }

        public static int InsertBytes(int data, byte[] bytes, int offset)
        {
            bytes[offset] = Convert.ToByte((data >> 24) & 0xff);
            bytes[offset + 1] = Convert.ToByte((data >> 16) & 0xff);
            bytes[offset + 2] = Convert.ToByte((data >> 8) & 0xff);
            bytes[offset + 3] = Convert.ToByte(data & 0xff);
            return 4;
        }

        /// <summary>
        /// BitConverter gives the host's little-endian bytes, so copying them back to front puts
        /// the sign and exponent byte first.
        /// </summary>
        public static int InsertBytes(double data, byte[] bytes, int offset)
        {
            var dataBytes = BitConverter.GetBytes(data);
            BitConverter.ToDouble(dataBytes, 0);
            bytes[offset] = dataBytes[7];
            bytes[offset + 1] = dataBytes[6];
            bytes[offset + 2] = dataBytes[5];
            bytes[offset + 3] = dataBytes[4];
            bytes[offset + 4] = dataBytes[3];
            bytes[offset + 5] = dataBytes[2];
            bytes[offset + 6] = dataBytes[1];
            bytes[offset + 7] = dataBytes[0];
            return 8;
        }

        public static int InsertBytes(float data, byte[] bytes, int offset)
        {
            var dataBytes = BitConverter.GetBytes(data);
            bytes[offset] = dataBytes[3];
            bytes[offset + 1] = dataBytes[2];
            bytes[offset + 2] = dataBytes[1];
            bytes[offset + 3] = dataBytes[0];
            return 4;
        }

        public static int InsertBytes(short data, byte[] bytes, int offset)
        {
            bytes[offset] = Convert.ToByte((data >> 8) & 0xff);
            bytes[offset + 1] = Convert.ToByte(data & 0xff);
            return 2;
        }

        public static int InsertBytes(ushort data, byte[] bytes, int offset)
        {
            bytes[offset] = Convert.ToByte((data >> 8) & 0xff);
            bytes[offset + 1] = Convert.ToByte(data & 0xff);
            return 2;
        }

        /// <summary>
        /// Writes a two-byte big-endian length prefix and then exactly length ASCII characters,
        /// returning 2 + length. data must hold at least length characters or GetBytes throws. For
        /// null or empty data the prefix is still written, and the text region is counted but left
        /// as it was. Example: "AB" with length 2 gives 00 02 41 42 and returns 4.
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
        /// Swapping the two bytes into a new array lets the little-endian BitConverter read them as
        /// big-endian.
        /// </summary>
        public static short ExtractInt16(byte[] bytes, int offset)
        {
            return BitConverter.ToInt16(new[] { bytes[offset + 1], bytes[offset] }, 0);
        }

        public static int ExtractInt32(byte[] bytes, int offset)
        {
            return BitConverter.ToInt32(new[] { bytes[offset + 3], bytes[offset + 2], bytes[offset + 1], bytes[offset] }, 0);
        }

        public static double ExtractDouble(byte[] bytes, int offset)
        {
            return BitConverter.ToDouble(new[] { bytes[offset + 7], bytes[offset + 6], bytes[offset + 5], bytes[offset + 4],
                bytes[offset + 3], bytes[offset + 2], bytes[offset + 1], bytes[offset] }, 0);
        }

        public static float ExtractFloat(byte[] bytes, int offset)
        {
            return BitConverter.ToSingle(new[] { bytes[offset + 3], bytes[offset + 2], bytes[offset + 1], bytes[offset] }, 0);
        }

        /// <summary>
        /// Reads in host order and then swaps the bytes, with the same effect as the explicit
        /// reversal in ExtractInt16.
        /// </summary>
        public static ushort ExtractUInt16(byte[] bytes, int offset)
        {
            return ChangeEndian(BitConverter.ToUInt16(bytes, offset));
        }

        public static uint ExtractUInt32(byte[] bytes, int offset)
        {
            return ChangeEndian(BitConverter.ToUInt32(bytes, offset));
        }

        /// <summary>
        /// The four bytes are passed in array order, which IPAddress treats as network order, so
        /// the result matches LittleEndian.ExtractIPAddress.
        /// </summary>
        public static IPAddress ExtractIPAddress(byte[] bytes, int offset)
        {
            return new IPAddress(ExtractBytes(bytes, offset, 4));
        }

        public static int InsertBytes(bool data, byte[] bytes, int offset)
        {
            // true writes 1 and false writes 0.
            bytes[offset] = Convert.ToByte(data);
            return 1;
        }

        public static int InsertBytes(byte data, byte[] bytes, int offset)
        {
            bytes[offset] = data;
            return 1;
        }

        /// <summary>
        /// Copies all of data, and the return value equals data.Length.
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
        /// Both offsets advance together, and reading past data or writing past bytes throws.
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
        /// Fills a fixed-width, zero-padded field of exactly length bytes and returns length. Up to
        /// length characters are encoded, the bytes after the text are zeroed from the end
        /// backwards, and then the last byte is forced to 0. A string of length or more characters
        /// therefore loses its last kept character. Example: "HELLO" with 8 gives 48 45 4C 4C 4F 00
        /// 00 00, and "HELLO" with 4 gives 48 45 4C 00.
        /// </summary>
        public static int InsertBytes(string data, byte[] bytes, int offset, int length)
        {
            var bytesUsed = 0;
            if (!string.IsNullOrEmpty(data))
            {
                Encoding.ASCII.GetBytes(data, 0, Math.Min(length, data.Length), bytes, offset);
                bytesUsed = data.Length;
            }
            // When data is at least length characters long, this loop does not run.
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
        /// The count is clamped to the bytes remaining after offset, so an oversized length reads
        /// to the end of the array. Trimming removes only trailing characters that appear in
        /// WhiteSpaceCharacters.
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
        /// Returns a new array, so later changes to bytes do not affect the result.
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
