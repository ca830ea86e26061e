/*
 * Wraps one 32-bit flag value in a section. It is built from a value or decoded from a buffer.
 * ConvertSectionToBytes writes it big-endian after the two base header bytes, at the offset the
 * decoder reads from.
 */
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

using Teltetia.Network;

using Teltetia.Network.Alarms;



namespace Teltetia.Network.Protocols.Sections
{
    public class FlagSection : BaseSection
    {
        /// <summary>
        /// 2 header bytes + 4 flag bytes = 6 bytes, halved gives 3.
        /// </summary>
        private const byte FLAG_SECTION_LENGTH = 3;

        private uint _flag;

        public FlagSection(uint flag)
            : base(39, FLAG_SECTION_LENGTH)
        {
            Flag = flag;
        }

        public FlagSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            Flag = BigEndian.ExtractUInt32(bytes, offsetToSection + 2);
        }

        public uint Flag
        {
            get { return _flag; }
            private set { _flag = value; }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            BigEndian.InsertBytes(Flag, bytes, offsetToSection + 2);            
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Flag Section: \r\n");
            sb.Append("\t Flag: " + Flag.ToString() + "\r\n");
            return sb.ToString();
        }
    }
}
