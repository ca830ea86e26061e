/*
 * Represents a remote acknowledgement packet addressed to a device chosen by the caller. It
 * carries the sending device, a sequence number derived from the send time, and a remote section
 * that pairs a remote id with a value. Received bytes are decoded and their sections sorted into
 * fields by type. A packet built for sending is serialized by GetBytes as the header, device,
 * sequence and remote sections, with room reserved for an end mark.
 */
using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.RemoteProtocol
{
    public class RemoteAckPacket : BaseKermitPacket, ISourceDeviceSection
    {
        private SourceDeviceSection _deviceSection;
        private SequenceNumberSection _sequenceNumberSection;
        private RemoteSection _remoteSection;

        public RemoteAckPacket(byte[] destinationDevice, DeviceTypeId sourceDevice, DateTime time, uint remoteId,
            uint value)
        {
            _deviceSection = new SourceDeviceSection(sourceDevice);
            // The sequence index is the millisecond part of the time. It is always 0 to 999, so
            // the conversion to ushort cannot overflow; for example, 10:15:30.482 yields index
            // 482.
            _sequenceNumberSection =
                new SequenceNumberSection(time,
                    Convert.ToUInt16(time.Millisecond));
            _remoteSection = new RemoteSection(remoteId, value);
            // The caller's byte array becomes the destination address directly.
            Destination = destinationDevice;

            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.RemoteAck);
        }

        public RemoteAckPacket(byte[] packet) : base(packet)
        {
            _packet = packet;
            DecodePacket();

            // Section types other than the three listed are skipped, and a repeated type keeps the
            // last occurrence.
            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                    _deviceSection = section as SourceDeviceSection;
                else if (section is SequenceNumberSection)
                    _sequenceNumberSection = section as SequenceNumberSection;
                else if (section is RemoteSection)
                    _remoteSection = section as RemoteSection;
            }
        }

        public static RemoteAckPacket GenerateTestPacket()
        {
            // The test packet goes to a new six-byte address from WS10 device 12, with remote id
            // 22136 and value 36882.
            var ret = new RemoteAckPacket(new byte[6], new DeviceTypeId(DeviceType.WS10, 12), DateTime.Now,
                22136, 36882);
            ret.GenerateTestMACHeader();
            return ret;
        }

        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
                return _packet;

            // Serialization needs all three sections, so a missing one fails here before any
            // buffer is allocated.
            if (_deviceSection == null || _remoteSection == null || _sequenceNumberSection == null)
            {
                throw (new NullReferenceException(
                    "Badly constructed Remote protocol packet. One of the sections is null.."));
            }

            var endMarkSection = new EndMarkSection();

            // Lengths count two-byte units. For example, sections of 4, 4 and 5 units plus an end
            // mark of 1 give HEADER_LENGTH + 28 bytes.
            var length = HEADER_LENGTH + 2*(_deviceSection.SectionLength + _sequenceNumberSection.SectionLength +
                                 _remoteSection.SectionLength + endMarkSection.SectionLength);


            var packet = AllocateByteArrayForPacket(length);

            ConvertHeaderToBytes(packet);

            // The sections are written in the order device, sequence, remote, and each advances
            // the index by its doubled length.
            var index = HEADER_LENGTH;
            _deviceSection.ConvertSectionToBytes(packet, index);
            index += _deviceSection.SectionLength*2;

            _sequenceNumberSection.ConvertSectionToBytes(packet, index);
            index += _sequenceNumberSection.SectionLength*2;

            _remoteSection.ConvertSectionToBytes(packet, index);
            index += _remoteSection.SectionLength*2;

            return packet;
        }

        public override string ToString()
        {
            var _output = new StringBuilder();

            _output.Append("Remote Ack Packet: \r\n");
            _output.Append(_deviceSection.ToString() + "\r\n");
            _output.Append(_sequenceNumberSection.ToString() + "\r\n");
            _output.Append(_remoteSection.ToString() + "\r\n");
            return _output.ToString();
        }

        public SourceDeviceSection DeviceSection
        {
            get { return _deviceSection; }
        }

        public SequenceNumberSection SequenceNumberSection
        {
            get { return _sequenceNumberSection; }
        }

        public RemoteSection RemoteSection
        {
            get { return _remoteSection; }
        }
    }
}
