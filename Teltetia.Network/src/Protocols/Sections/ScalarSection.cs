/*
 * Carries one unsigned 32-bit value, stored big-endian right after the section header.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using System.Text;
    using Teltetia.BinaryUtils;

    // required length of packet
    public class ScalarSection : BaseSection
    {
        /// <summary>
        /// Three words: one for the header and two for the 32-bit scalar, so 2 + 4 = 6 bytes.
        /// </summary>
        private const byte SCALAR_SECTION_LENGTH = 3;
        private uint _scalar;

        public ScalarSection(uint scalar)
            : base(Convert.ToByte(KermitSectionTags.ScalarSection), SCALAR_SECTION_LENGTH)
        {
            this._scalar = scalar;
        }

        public ScalarSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            _scalar = BigEndian.ExtractUInt32(bytes, offsetToSection + 2);
        }

        /// <summary>
        /// Value of the scalar
        /// </summary>
        public uint Scalar { get { return _scalar; } }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            // Written at offset 2, the same place the byte constructor reads it from.
            BigEndian.InsertBytes(Scalar, bytes, offsetToSection + 2);
        }

        public override string ToString()
        {
            // This type's text form is titled "ControlParam Section".
            StringBuilder builder = new StringBuilder("ControlParam Section: \r\n");
            builder.Append("\t Scalar: " + _scalar.ToString());
            return builder.ToString();
        }

    }

}
