/*
 * Wraps one 16-bit page code in a section. It is built from a value or decoded from a buffer.
 * ConvertSectionToBytes writes the code big-endian after the two base header bytes, where the
 * decoder reads it.
 */
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

using Teltetia.Network;

using Teltetia.Network.Alarms;


namespace Teltetia.Network.Protocols.Sections
{
    public class PageCodeSection : BaseSection
    {
        /// <summary>
        /// 2 header bytes + 2 page code bytes = 4 bytes, halved gives 2.
        /// </summary>
        private const byte PAGE_CODE_SECTION_LENGTH = 2;

        private ushort pageCode;

        public PageCodeSection(ushort pageCode)
            : base(19, PAGE_CODE_SECTION_LENGTH)
        {
            this.pageCode = pageCode;
        }

        public PageCodeSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            pageCode = BigEndian.ExtractUInt16(bytes, offsetToSection + 2);
        }

        public ushort PageCode { get { return pageCode; } }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            BigEndian.InsertBytes(pageCode, bytes, offsetToSection + 2);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Page Code Section: \r\n");
            sb.Append("\t Page Code: " + PageCode.ToString() + "\r\n");
            return sb.ToString();
        }
    }
}
