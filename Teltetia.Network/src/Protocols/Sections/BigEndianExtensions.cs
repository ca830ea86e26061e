/*
 * These extension methods let section code call bytes.ExtractX(offset). Each one passes the array
 * and offset to the BigEndian method of the same name and returns its result unchanged.
 */
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Protocols.Sections
{
    /// <summary>
    /// The metering sections read their fields as bytes.ExtractX(offset); these hand on to BigEndian.
    /// </summary>
    internal static class BigEndianExtensions
    {
        /// <summary>
        /// The offset is an absolute index into the whole array, not into a section. Byte order and
        /// bounds handling come from BigEndian.
        /// </summary>
        public static byte ExtractByte(this byte[] bytes, int offset) { return BigEndian.ExtractByte(bytes, offset); }
        public static bool ExtractBool(this byte[] bytes, int offset) { return BigEndian.ExtractBool(bytes, offset); }
        public static short ExtractInt16(this byte[] bytes, int offset) { return BigEndian.ExtractInt16(bytes, offset); }
        public static ushort ExtractUInt16(this byte[] bytes, int offset) { return BigEndian.ExtractUInt16(bytes, offset); }
        public static uint ExtractUInt32(this byte[] bytes, int offset) { return BigEndian.ExtractUInt32(bytes, offset); }
        public static float ExtractFloat(this byte[] bytes, int offset) { return BigEndian.ExtractFloat(bytes, offset); }
    }
}
