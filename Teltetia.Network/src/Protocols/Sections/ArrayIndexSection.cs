/*
 * Carries one 16-bit array index as a section. The first constructor builds the section from a
 * value for sending. The second decodes it from a received buffer. ConvertSectionToBytes writes
 * the index back at the position the decoder reads it from: big-endian, straight after the two
 * header bytes that the base class handles.
 */
using System;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

using Teltetia.Network;

using Teltetia.Network.Alarms;


namespace Teltetia.Network.Protocols.Sections
{
    public class ArrayIndexSection : BaseSection
    {
        /// <summary>
        /// The length equals the section's byte size halved, header included: 2 header bytes + 2
        /// index bytes = 4 bytes, giving 2.
        /// </summary>
        private const byte ARRAY_INDEX_SECTION_LENGTH = 2;

        private UInt16 _index;

        public ArrayIndexSection(ushort index)
            : base(11, Convert.ToUInt16(ARRAY_INDEX_SECTION_LENGTH))
        {
            Index = index;
        }

        public ArrayIndexSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            Index = BigEndian.ExtractUInt16(bytes, offsetToSection + 2);
        }

        public ushort Index
        {
            get { return _index; }
            private set { _index = value; }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            BigEndian.InsertBytes(Index, bytes, offsetToSection + 2);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Array Index Section: \r\n");
            sb.Append("\t Index: " + Index.ToString() + "\r\n");
            return sb.ToString();
        }
    }
}
