/*
 * Represents a remote data reply packet sent to a device chosen by the caller. Like the
 * acknowledgement it carries the sending device and a sequence number taken from the send time,
 * but its payload is a regression section pairing a remote id with a byte blob. Received bytes are
 * decoded and their sections sorted into fields by type. A packet built for sending is serialized
 * by GetBytes as the header, device, sequence and regression sections, with room for an end mark.
 */
using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.RemoteProtocol
{
    public class RemoteDataReplyPacket : BaseKermitPacket, ISourceDeviceSection
    {
        private SourceDeviceSection _deviceSection;
        private SequenceNumberSection _sequenceNumberSection;
        private RegressionSection _regressionSection;

        public RemoteDataReplyPacket(byte[] destinationDevice, DeviceTypeId sourceDevice, DateTime time, uint remoteId,
            byte[] blob)
        {
            _deviceSection = new SourceDeviceSection(sourceDevice);
            // The index is the time's millisecond part, 0 to 999, which always fits a ushort; for
            // example, 08:00:01.007 gives index 7.
            _sequenceNumberSection =
                new SequenceNumberSection(time,
                    Convert.ToUInt16(time.Millisecond));
            // The remote id goes into the regression section's first argument, where
            // DebugTestPacket puts a fixed 0.
            _regressionSection = new RegressionSection(remoteId, blob);
            Destination = destinationDevice;

            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.RemoteDataReply);
        }

        public RemoteDataReplyPacket(byte[] packet) : base(packet)
        {
            _packet = packet;
            DecodePacket();

            // Sections are picked out by runtime type. An absent type leaves its field null, and a
            // repeated one keeps the last occurrence.
            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                    _deviceSection = section as SourceDeviceSection;
                else if (section is SequenceNumberSection)
                    _sequenceNumberSection = section as SequenceNumberSection;
                else if (section is RegressionSection)
                    _regressionSection = section as RegressionSection;
            }
        }

        public static RemoteDataReplyPacket GenerateTestPacket()
        {
            // The test packet goes to a new six-byte address from WS10 device 12, with remote id
            // 123456789 and a 50-byte zero blob.
            var ret = new RemoteDataReplyPacket(new byte[6], new DeviceTypeId(DeviceType.WS10, 12), DateTime.Now,
                123456789, new byte[50]);
            ret.GenerateTestMACHeader();
            return ret;
        }

        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
                return _packet;

            // All three sections are required before the layout is computed, so a missing one
            // fails before any allocation.
            if (_deviceSection == null || _regressionSection == null || _sequenceNumberSection == null)
            {
                throw (new NullReferenceException(
                    "Badly constructed Control protocol packet. One of the sections is null.."));
            }

            var endMarkSection = new EndMarkSection();

            // Lengths are in two-byte units. For example, sections of 4, 4 and 30 units plus an
            // end mark of 1 give HEADER_LENGTH + 78 bytes.
            var length = HEADER_LENGTH + 2*(_deviceSection.SectionLength + _sequenceNumberSection.SectionLength +
                                 _regressionSection.SectionLength + endMarkSection.SectionLength);


            var packet = AllocateByteArrayForPacket(length);

            ConvertHeaderToBytes(packet);

            // The sections are written in the order device, sequence, regression, each starting
            // where the previous one's doubled length ends.
            var index = HEADER_LENGTH;
            _deviceSection.ConvertSectionToBytes(packet, index);
            index += _deviceSection.SectionLength*2;

            _sequenceNumberSection.ConvertSectionToBytes(packet, index);
            index += _sequenceNumberSection.SectionLength*2;

            _regressionSection.ConvertSectionToBytes(packet, index);
            index += _regressionSection.SectionLength*2;

            return packet;
        }

        public override string ToString()
        {
            var _output = new StringBuilder();

            _output.Append("Remote Ack Packet: \r\n");
            _output.Append(_deviceSection.ToString() + "\r\n");
            _output.Append(_sequenceNumberSection.ToString() + "\r\n");
            _output.Append(_regressionSection.ToString() + "\r\n");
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

        public RegressionSection RegressionSection
        {
            get { return _regressionSection; }
        }
    }
}
