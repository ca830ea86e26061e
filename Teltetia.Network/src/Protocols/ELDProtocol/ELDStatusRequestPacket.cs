/*
 * Represents the ELD status request packet, whose only body section is a sequence number built
 * from a time and index chosen by the caller. Received bytes are decoded and the sequence section
 * is taken from the decoded list. A packet built for sending is serialized by GetBytes as the
 * header followed by that section, with the length also reserving room for an end mark.
 */
using System;
using System.Text;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.ELDProtocol
{
    public class ELDStatusRequestPacket : BaseKermitPacket
    {
        private SequenceNumberSection sequenceNumberSection;


        public ELDStatusRequestPacket(byte[] macAddress, DateTime time, ushort index)
        {
            sequenceNumberSection = new SequenceNumberSection(time, index);
            Destination = macAddress;

            KermitProtocolSubType = (byte) KermitProtocolSubtypeNumbers.ELDStatusRequest;
        }

        public ELDStatusRequestPacket(byte[] packet) : base(packet)
        {
            _packet = packet;
            // Only a SequenceNumberSection is kept from the decoded list. Other section types are
            // ignored, and a repeated one overwrites the earlier one.
            DecodePacket();

            foreach (var section in _sections)
            {
                if (section is SequenceNumberSection)
                    sequenceNumberSection = section as SequenceNumberSection;
            }
        }

        public SequenceNumberSection SequenceNumberSection
        {
            get { return sequenceNumberSection; }
        }

        public static ELDStatusRequestPacket GenerateTestPacket()
        {
            var ret = new ELDStatusRequestPacket(new byte[] {1, 2, 3, 4, 5, 6}, DateTime.Now, 0);

            ret.GenerateTestMACHeader();
            return ret;
        }

        protected override byte[] GetBytes()
        {
            // Unless _createdEmptyPacket is set, the stored bytes are returned unchanged.
            if (!_createdEmptyPacket)
                return _packet;

            var endMarkSection = new EndMarkSection();

            // Lengths are in two-byte units. If the sequence section were 4 units and the end mark
            // 1, this would be HEADER_LENGTH + 10 bytes.
            var length = HEADER_LENGTH + 2*(sequenceNumberSection.SectionLength + endMarkSection.SectionLength);

            var packet = AllocateByteArrayForPacket(length);

            ConvertHeaderToBytes(packet);

            var index = HEADER_LENGTH;

            sequenceNumberSection.ConvertSectionToBytes(packet, index);
            index += sequenceNumberSection.SectionLength*2;

            return packet;
        }

        public override string ToString()
        {
            var _output = new StringBuilder();

            _output.Append("Eld Request Packet: \r\n");
            _output.Append(sequenceNumberSection.ToString() + "\r\n");
            return _output.ToString();
        }
    }
}
