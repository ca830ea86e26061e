/*
 * Builds and parses the acknowledgement packet, which carries a source device and a config
 * identifier tagged with a world number. One constructor builds the two sections from values. The
 * other passes received bytes to the base class to decode, then picks the two sections out of the
 * decoded list. GetBytes either returns the stored bytes or lays out the header, the device
 * section and the config id section, in that order, in a newly allocated buffer.
 */
using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Config;

namespace Teltetia.Network.Protocols.ConfigProtocol
{

    /// <summary>
    /// This packet is sent back to config "managers" (applications actually) after they 
    /// have uploaded a piece of config.  It will be received by config "browsers".
    /// </summary>
    public class ConfigAckPacket : BaseKermitPacket
    {

        /// <summary>
        /// Set by either constructor; stays null if a received packet had no section of this type.
        /// </summary>
        SourceDeviceSection _deviceSection;
        ConfigIdSection _configIdSection;

        /// <summary>
        /// The world number goes into the config id section, not the device section.
        /// </summary>
        public ConfigAckPacket(byte world, DeviceTypeId device, ConfigId configId)
        {
            _deviceSection = new SourceDeviceSection(device);
            _configIdSection = new ConfigIdSection(world, configId);
            // Convert.ToByte throws an OverflowException if the subtype value is above 255.
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ConfigAck);
        }

        public ConfigAckPacket(byte[] packet): base(packet)
        {
            _packet = packet;
            DecodePacket();

            // A section type that occurs more than once keeps the last occurrence. Other section
            // types are ignored.
            foreach (BaseSection nextSection in _sections)
            {
                if (nextSection is SourceDeviceSection)
                {
                    _deviceSection = nextSection as SourceDeviceSection;
                }
                else if (nextSection is ConfigIdSection)
                {
                    _configIdSection = nextSection as ConfigIdSection;
                }
            }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return _deviceSection; }
        }

        public ConfigIdSection ConfigIdSection
        {
            get { return _configIdSection; }
        }

        public static ConfigAckPacket GenerateTestPacket()
        {
            ConfigAckPacket testPacket = new ConfigAckPacket(1, new DeviceTypeId(DeviceType.VI6, 12), 
                            new ConfigId(0x12345678, DateTime.Now, DateTime.Now, false, 0));                       
            testPacket.GenerateTestMACHeader();
            return testPacket;
        }

        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
            {
                // The stored bytes are returned as they are and no section is re-encoded, so
                // changes to the section objects would not show up in the output.
                return _packet;
            }

            // Both sections are needed to size and fill the buffer.
            if (_deviceSection == null || _configIdSection == null)
            {
                throw new NullReferenceException("Badly constructed Config Ack packet. One of the sections is null..");
            }

            EndMarkSection endMarkSection = new EndMarkSection();
            // Each section takes twice its SectionLength in bytes, and room for an end mark is
            // counted after the last one. For example, section lengths 3, 5 and 1 give
            // HEADER_LENGTH + 18 bytes.
            int totalPacketLength = HEADER_LENGTH + (_deviceSection.SectionLength + _configIdSection.SectionLength + endMarkSection.SectionLength) * 2;
            byte[] packetContents = AllocateByteArrayForPacket(totalPacketLength);

            ConvertHeaderToBytes(packetContents);

            int currentPacketContentIndex = HEADER_LENGTH;
            _deviceSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
            // Advancing the index by each section's byte size keeps the sections back to back, and
            // the order of these calls fixes their order in the packet.
            currentPacketContentIndex += _deviceSection.SectionLength * 2;
            _configIdSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
            currentPacketContentIndex += _configIdSection.SectionLength * 2;

            return packetContents;

        }

        public override String ToString()
        {
            StringBuilder packetString = new StringBuilder();
            packetString.Append("Config Ack Packet: \r\n");
            // Both sections are dereferenced here, so both must be present before calling this.
            packetString.Append(_deviceSection.ToString() + "\r\n");
            packetString.Append(_configIdSection.ToString() + "\r\n");
            return packetString.ToString();
        }
    }
}
