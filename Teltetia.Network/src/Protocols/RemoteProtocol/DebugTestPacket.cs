/*
 * Represents a debug test packet sent to the control multicast address. It carries a source
 * device, a sequence number and a regression section that holds a byte blob. The building
 * constructor creates all three sections, and the decoding constructor recovers them from received
 * bytes by runtime type. GetBytes checks that all three exist, sizes the buffer from their doubled
 * lengths plus an end mark, and writes the header, device, sequence and regression sections back
 * to back.
 */
using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.RemoteProtocol
{
    public class DebugTestPacket : BaseKermitPacket, ISourceDeviceSection
    {
        private SourceDeviceSection _deviceSection;
        private SequenceNumberSection _sequenceNumberSection;
        private RegressionSection _regressionSection;

        public DebugTestPacket(DeviceTypeId sourceDevice, uint sequenceNo, byte[] blob)
        {
            _deviceSection = new SourceDeviceSection(sourceDevice);
            // This SequenceNumberSection overload takes a bare number, unlike the time-and-index
            // form used by the ELD and remote packets.
            _sequenceNumberSection = new SequenceNumberSection(sequenceNo);
            // For debug tests the regression section's first argument is fixed at 0, and the
            // caller's blob goes in as its data.
            _regressionSection = new RegressionSection(0, blob);
            Destination = KermitMACAddress.ControlMulticastMACAddress;

            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.DebugTest);
        }

        public DebugTestPacket(byte[] packet) : base(packet)
        {
            _packet = packet;
            DecodePacket();

            // Sections are matched by runtime type, and a repeated type keeps the last occurrence.
            // A section that never appears leaves its field null, which GetBytes rejects when it
            // assembles the packet from sections.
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

        public static DebugTestPacket GenerateTestPacket()
        {
            // The test packet uses a default device id, sequence number 123456789 and a 50-byte
            // blob of zeros.
            var ret = new DebugTestPacket(new DeviceTypeId(), 123456789, new byte[50]);
            ret.GenerateTestMACHeader();
            return ret;
        }

        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
                return _packet;

            // All three sections must exist before a layout can be computed, so the exception is
            // thrown before any buffer is allocated or written.
            if (_deviceSection == null || _regressionSection == null || _sequenceNumberSection == null)
            {
                throw (new NullReferenceException(
                    "Badly constructed Debug Test packet. One of the sections is null.."));
            }

            var endMarkSection = new EndMarkSection();

            // Lengths are doubled because they count two-byte units. For example, sections of 4, 4
            // and 30 units plus an end mark of 1 give HEADER_LENGTH + 78 bytes.
            var length = HEADER_LENGTH + 2*(_deviceSection.SectionLength + _sequenceNumberSection.SectionLength +
                                 _regressionSection.SectionLength + endMarkSection.SectionLength);


            var packet = AllocateByteArrayForPacket(length);

            ConvertHeaderToBytes(packet);

            // Each write starts at the running index, which then moves past that section's doubled
            // length so the next section follows directly.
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

            _output.Append("Debug Test Packet: \r\n");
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
