/*
 * Wraps one 32-bit CRC value in a section. It is built either from a value or by decoding a
 * buffer. ConvertSectionToBytes writes the value big-endian after the base header, at the offset
 * the decoder reads from.
 */
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

using Teltetia.Network;

using Teltetia.Network.Alarms;


namespace Teltetia.Network.Protocols.Sections
{
    public class CRC32Section : BaseSection
    {
        /// <summary>
        /// 2 header bytes + 4 CRC bytes = 6 bytes, halved gives 3.
        /// </summary>
        private const byte CRC32_SECTION_LENGTH = 3;

        private uint crc32;

        public CRC32Section(uint crc32)
            : base(42, CRC32_SECTION_LENGTH)
        {
            this.crc32 = crc32;
        }

        public CRC32Section(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            crc32 = BigEndian.ExtractUInt32(bytes, offsetToSection + 2);
        }

        public uint CRC32 { get { return crc32; } }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            BigEndian.InsertBytes(CRC32, bytes, offsetToSection + 2);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("CRC32 Section: \r\n");
            sb.Append("\t CRC32: " + CRC32.ToString() + "\r\n");
            return sb.ToString();
        }
    }
}
