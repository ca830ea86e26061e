/*
 * Wraps one 16-bit count in a section. It is built from a value or decoded from a buffer.
 * ConvertSectionToBytes writes the count big-endian right after the two base header bytes, where
 * the decoder reads it.
 */
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

using Teltetia.Network;

using Teltetia.Network.Alarms;


namespace Teltetia.Network.Protocols.Sections
{
    public class CountSection : BaseSection
    {
        /// <summary>
        /// 2 header bytes + 2 count bytes = 4 bytes, halved gives 2.
        /// </summary>
        private const byte COUNT_SECTION_LENGTH = 2;

        private ushort count;

        public CountSection(ushort count)
            : base(38, COUNT_SECTION_LENGTH)
        {
            this.count = count;
        }

        public CountSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            count = BigEndian.ExtractUInt16(bytes, offsetToSection + 2);
        }

        public ushort Count { get { return count; } }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            BigEndian.InsertBytes(Count, bytes, offsetToSection + 2);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Count Section: \r\n");
            sb.Append("\t Count: " + Count.ToString() + "\r\n");
            return sb.ToString();
        }
    }
}
