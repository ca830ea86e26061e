/*
 * Represents the ELD status reply packet, whose body is an ELD status section followed by a
 * sequence number section. One constructor builds a reply for sending from a device id, a channel
 * and the known and fault flags. The other takes received bytes, decodes them and picks out the
 * two sections by type. GetBytes either hands back stored bytes or lays out the header, status and
 * sequence sections in that order.
 */
using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.ELDProtocol
{
    public class ELDStatusReplyPacket : BaseKermitPacket
    {
        private ELDStatusSection eldStatusSection;
        private SequenceNumberSection sequenceNumberSection;


        public ELDStatusReplyPacket(byte[] macAddress, DeviceTypeId device, byte channel, bool known, bool fault)
        {
            eldStatusSection = new ELDStatusSection(device, channel, known, fault);
            // Every reply built here stamps its sequence section with the current local time and
            // index 0.
            sequenceNumberSection = new SequenceNumberSection(DateTime.Now, 0);
            Destination = macAddress;

            KermitProtocolSubType = (byte) KermitProtocolSubtypeNumbers.ELDStatusReply;
        }

        public ELDStatusReplyPacket(byte[] packet) : base(packet)
        {
            _packet = packet;
            // DecodePacket fills _sections. A section type that never appears leaves its field
            // null, and when a type appears twice the later one wins.
            DecodePacket();

            foreach (var section in _sections)
            {
                if (section is ELDStatusSection)
                    eldStatusSection = section as ELDStatusSection;
                else if (section is SequenceNumberSection)
                    sequenceNumberSection = section as SequenceNumberSection;
            }
        }

        public ELDStatusSection EldStatusSection
        {
            get { return eldStatusSection; }
        }

        public SequenceNumberSection SequenceNumberSection
        {
            get { return sequenceNumberSection; }
        }

        public static ELDStatusReplyPacket GenerateTestPacket()
        {
            var ret = new ELDStatusReplyPacket(new byte[] {1, 2, 3, 4, 5, 6}, new DeviceTypeId(), 1, false, false);
            ret.GenerateTestMACHeader();
            return ret;
        }

        protected override byte[] GetBytes()
        {
            // Stored bytes in _packet are returned as they are unless _createdEmptyPacket is set;
            // only then is the packet assembled from the section fields.
            if (!_createdEmptyPacket)
                return _packet;

            if (eldStatusSection == null)
            {
                throw (new NullReferenceException(
                    "Badly constructed eld reply data packet. Data request section is null."));
            }

            var endMarkSection = new EndMarkSection();

            // SectionLength is doubled wherever it becomes a byte count or offset, so it is
            // measured in two-byte units, and the total also reserves room for an EndMarkSection.
            // For example, sections of 4, 3 and 1 units give HEADER_LENGTH + 16 bytes.
            var length = HEADER_LENGTH + 2*(eldStatusSection.SectionLength + sequenceNumberSection.SectionLength +
                                 endMarkSection.SectionLength);

            var packet = AllocateByteArrayForPacket(length);

            ConvertHeaderToBytes(packet);

            var index = HEADER_LENGTH;
            // Each section is written at the running index, which then advances by that section's
            // doubled length.
            eldStatusSection.ConvertSectionToBytes(packet, index);
            index += eldStatusSection.SectionLength*2;

            sequenceNumberSection.ConvertSectionToBytes(packet, index);
            index += sequenceNumberSection.SectionLength*2;

            return packet;
        }

        public override string ToString()
        {
            var _output = new StringBuilder();

            _output.Append("Eld Reply Packet: \r\n");
            _output.Append(eldStatusSection.ToString() + "\r\n");
            _output.Append(sequenceNumberSection.ToString() + "\r\n");

            return _output.ToString();
        }
    }
}
