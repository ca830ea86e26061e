namespace Teltetia.BinaryUtils
{
    /// <summary>
    /// CRC-32 checksums: polynomial 0x04C11DB7, starting value 0xFFFFFFFF. With reflected true
    /// this is the common reflected CRC-32 (as Ethernet and zip use it, result inverted); with
    /// reflected false the bytes go in most significant bit first and the result is not inverted
    /// (as 32-bit CRC hardware units compute it).
    /// </summary>
    public static class CRC32
    {
        private const uint Polynomial = 0x04C11DB7;
        private const uint ReflectedPolynomial = 0xEDB88320;

        private static readonly uint[] table = new uint[256];
        private static readonly uint[] reflectedTable = new uint[256];

        static CRC32()
        {
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i << 24;
                uint reflectedCrc = i;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 0x80000000) != 0 ? (crc << 1) ^ Polynomial : crc << 1;
                    reflectedCrc = (reflectedCrc & 1) != 0 ? (reflectedCrc >> 1) ^ ReflectedPolynomial : reflectedCrc >> 1;
                }
                table[i] = crc;
                reflectedTable[i] = reflectedCrc;
            }
        }

        public static uint ComputeCRC(byte[] data, bool reflected)
        {
            return ComputeCRC(data, 0, data.Length, reflected);
        }

        public static uint ComputeCRC(byte[] data, int length, bool reflected)
        {
            return ComputeCRC(data, 0, length, reflected);
        }

        public static uint ComputeCRC(byte[] data, int offset, int length, bool reflected)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = offset; i < offset + length; i++)
            {
                crc = Update(crc, data[i], reflected);
            }
            return reflected ? ~crc : crc;
        }

        /// <summary>
        /// Takes the data as 32-bit little-endian words, each fed most significant byte first, as
        /// a little-endian processor hands its memory to a CRC unit. The length must be a multiple
        /// of 4; callers pad the data with zeros.
        /// </summary>
        public static uint ComputeCRCInLittleEndian(byte[] data, bool reflected)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = 0; i + 3 < data.Length; i += 4)
            {
                for (int j = 3; j >= 0; j--)
                {
                    crc = Update(crc, data[i + j], reflected);
                }
            }
            return reflected ? ~crc : crc;
        }

        private static uint Update(uint crc, byte value, bool reflected)
        {
            if (reflected)
            {
                return (crc >> 8) ^ reflectedTable[(crc ^ value) & 0xff];
            }
            return (crc << 8) ^ table[((crc >> 24) ^ value) & 0xff];
        }
    }
}
