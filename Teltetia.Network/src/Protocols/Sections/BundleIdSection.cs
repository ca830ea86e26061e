/*
 * Carries a 16-bit bundle number and a one-byte channel as a section. One constructor builds it
 * from values and the other decodes it from a buffer. ConvertSectionToBytes lays the fields out
 * exactly as the decoder reads them: the bundle big-endian at offset + 2, then the channel.
 */
using System;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

using Teltetia.Network;

using Teltetia.Network.Alarms;


namespace Teltetia.Network.Protocols.Sections
{
    public class BundleIdSection : BaseSection
    {
        /// <summary>
        /// This is half the section's byte size, rounded up: 2 header + 2 bundle + 1 channel = 5
        /// bytes, which fits in 6, giving 3.
        /// </summary>
        private const byte BUNDLE_ID_SECTION_LENGTH = 3;

        private UInt16 _bundle;
        private byte _channel;

        public BundleIdSection(ushort bundle, byte channel)
            : base(4, Convert.ToUInt16(BUNDLE_ID_SECTION_LENGTH))
        {
            Bundle = bundle;
            Channel = channel;
        }

        public BundleIdSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            Bundle = BigEndian.ExtractUInt16(bytes, offsetToSection + 2);
            // The channel follows the 2-byte bundle, so it sits at offset + 4. The encoder below
            // uses the same position.
            Channel = BigEndian.ExtractByte(bytes, offsetToSection + 2 + 2);
        }

        public byte Channel
        {
            get { return _channel; }
            private set { _channel = value; }
        }

        public ushort Bundle
        {
            get { return _bundle; }
            private set { _bundle = value; }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
			     
            BigEndian.InsertBytes(Bundle, bytes, offsetToSection + 2);
            BigEndian.InsertBytes(Channel, bytes, offsetToSection + 2 + 2);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Bundle Id Section: \r\n");
            sb.Append("\t Bundle: " + Bundle.ToString() + "\r\n");
            sb.Append("\t Channel: " + Channel.ToString() + "\r\n");
            return sb.ToString();
        }
    }
}
