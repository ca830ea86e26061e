/*
 * Represents a logging packet that carries only a source device section and a sequence section,
 * sent to the logging and alarms multicast address. One constructor builds it from a device and an
 * index and stamps the current time into the sequence section. The other constructor decodes a
 * received byte array and picks those two sections out of the decoded list. GetBytes either hands
 * back the received bytes or lays out the header followed by the device and sequence sections.
 */
using System;
using System.Linq;

using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.LoggingProtocol
{
    public class LogEmptyPacket : BaseKermitPacket, ISourceDeviceSection
    {
        private SourceDeviceSection _deviceSection;
        private SequenceNumberSection _sequenceSection;

        public LogEmptyPacket( DeviceTypeId device, ushort index )
        {
            _deviceSection = new SourceDeviceSection(device);
            // The sequence section takes the local clock reading at construction time, not at send
            // time, together with the caller's index.
            _sequenceSection = new SequenceNumberSection(DateTime.Now, index);

            Destination = KermitMACAddress.LoggingAndAlarmsMulticastMACAddress;

            // Set the protocol type.
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LogEmpty);
        }


        public LogEmptyPacket(byte[] packet) : base(packet)
        {
            _packet = packet;
            // DecodePacket fills _sections, which the loop below reads, so it must run first.
            DecodePacket();

            // Other section types are ignored, and a repeated type replaces the earlier one. A
            // missing type leaves its field null, which makes ToString throw.
            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                {
                    _deviceSection = section as SourceDeviceSection;
                }
                else if (section is SequenceNumberSection)
                {
                    _sequenceSection = section as SequenceNumberSection;
                }
            }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return _deviceSection; }
        }

        public SequenceNumberSection SequenceNumberSection
        {
            get { return _sequenceSection; }
        }

        public static LogEmptyPacket GenerateTestPacket()
        {
            LogEmptyPacket logPckt = new LogEmptyPacket(new DeviceTypeId(DeviceType.VI6, 18), 10);
            logPckt.GenerateTestMACHeader();
            return logPckt;
        }

        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
            {
                return _packet;
            }

            if (_deviceSection == null || _sequenceSection == null)
            {
                throw new NullReferenceException("Badly constructed Logging protocol packet. One of the sections is null..");
            }

            // End mark section..
            EndMarkSection endSection = new EndMarkSection();

            // Each SectionLength is doubled because the write index advances by twice each length,
            // so lengths count two-byte units. For example, sections of 3, 4 and 2 units give
            // HEADER_LENGTH + 18 bytes.
            int packetSize = HEADER_LENGTH + 2 * (_deviceSection.SectionLength + _sequenceSection.SectionLength + endSection.SectionLength); // 18 is header length + 4 for the Kermit Protocol section.
            byte[] newPacket = AllocateByteArrayForPacket(packetSize);

            // Add header
            ConvertHeaderToBytes(newPacket);

            int index = HEADER_LENGTH; // header length..

            // Writing starts right after the fixed header, and each section begins where the
            // previous one ended.
            _deviceSection.ConvertSectionToBytes(newPacket, index);
            index += _deviceSection.SectionLength * 2;

            _sequenceSection.ConvertSectionToBytes(newPacket, index);
            index += _sequenceSection.SectionLength * 2;


            return newPacket;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("New Log Entry Packet: \r\n");

            sb.Append(_deviceSection.ToString() + "\r\n");

            sb.Append(_sequenceSection.ToString() + "\r\n");


            return sb.ToString();
        }
    }
}
