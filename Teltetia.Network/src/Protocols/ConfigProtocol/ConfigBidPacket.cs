using System;
using System.Linq;
using System.Text;
using Teltetia.Network.Config;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;
using Teltetia.Network.Utilities;

namespace Teltetia.Network.Protocols.ConfigProtocol
{
    /// <summary>
    /// This packet is sent from a Device or Controller to next-tier Device(s) to request
    /// a list of Configuration Blocks that the recipient contains.
    /// </summary>
    public class ConfigBidPacket : BaseKermitPacket, ISourceDeviceSection
    {
        /// <summary>
        /// Only one of the two ways in fills these sections: the field-by-field constructor builds
        /// them, while the byte-array constructor finds them among the decoded sections. Either can
        /// stay null if the received bytes lack that section.
        /// </summary>
        private SourceDeviceSection _deviceSection = null;
        private ConfigIdSection _configIdSection = null;

        /// <summary>
        /// Initializes a new ConfigBid Packet instance.
        /// </summary>
        /// <param name="world">Designates the Config World that this data is referring to.</param>
        /// <param name="device">This is the device type and Id of the device that originated this Packet.</param>
        /// <param name="configId">Configuration ID information section.</param>
        public ConfigBidPacket(byte world, DeviceTypeId device, Config.ConfigId configId)
        {
            _deviceSection = new SourceDeviceSection(device);
            _configIdSection = new ConfigIdSection(world, configId);

            // Set the packet subtype.
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ConfigBid);
        }

        /// <summary>
        /// Initialize a ConfigBid Packet instance from a preformed packet.
        /// </summary>
        /// <param name="packet">Preformed packet as a byte array.</param>
        public ConfigBidPacket(Byte[] packet)
            :base(packet)
        {
            // The raw bytes are kept so that GetBytes can return them unchanged for a packet that
            // was received rather than built.
            this._packet = packet;

            // Populate various packet fields.
            this.DecodePacket();

            // All Packet are Base Packets.
            // But to gain access to the interior data of this packet, we need to
            // break it down and find all the data sections.
            foreach (Sections.BaseSection section in _sections)
            {
                // Found the "Source Device" section.
                if (section is Sections.SourceDeviceSection)
                {
                    // If a section type appears more than once in the received bytes, the last one
                    // found wins.
                    _deviceSection = section as Sections.SourceDeviceSection;
                }
                // Found the ConfigId section.
                else if (section is Sections.ConfigIdSection)
                {
                    _configIdSection = section as Sections.ConfigIdSection;
                }
            }
        }

        /// <summary>
        /// SourceDeviceSection of the packet that contains Device Type information.
        /// </summary>
        public SourceDeviceSection DeviceSection
        {
            get
            {
                return _deviceSection;
            }
        }

        /// <summary>
        /// ConfigId section of the packet that contains information about the Configuration World the packet belongs to.
        /// </summary>
        public ConfigIdSection ConfigIdSection
        {
            get
            {
                return _configIdSection;
            }
        }

        /// <summary>
        /// Generate a test packet.
        /// </summary>
        /// <returns>A generated test packet.</returns>
        public static ConfigBidPacket GenerateTestPacket()
        {
            byte world = 0x01;

            DeviceTypeId device;
            device.DeviceType = (DeviceType)0x01;
            device.DeviceId = 0x0C;

            ConfigId configId = new ConfigId(0x12345678, DateTime.Now, DateTime.Now, false, 0);

            ConfigBidPacket packet = new ConfigBidPacket(world, device, configId);

            packet.GenerateTestMACHeader();

            return packet;
        }

        /// <summary>
        /// Converts the components of the packet into a byte array.
        /// </summary>
        /// <returns>A network-ready packet in the form of a byte[] array.</returns>
        protected override byte[] GetBytes()
        {
            // If we did not create this packet as an "empty" packet then we should just return back the packet as is.
            if (!this._createdEmptyPacket)
            {
                return _packet;
            }

            // The device section is always present.
            if (_deviceSection == null || _configIdSection == null)
            {
                throw new NullReferenceException("Badly constructed Config Bid packet. One of the sections is null..");
            }

            // Calculate the expected total packet size.
            EndMarkSection endMark = new EndMarkSection();
            // Section lengths are doubled everywhere in this method, so SectionLength counts
            // two-byte units, not bytes. The end mark is counted in the size but is not written
            // here, so it is left to the base allocation or header step.
            int totalPacketSize = Sections.MACHeaderSection.SectionLength + 
                (KermitHeaderSection.SectionLengthEnter + KermitHeaderSection.SectionLengthExit) +
                2 * (_deviceSection.SectionLength + _configIdSection.SectionLength + endMark.SectionLength);

            // Get our packet data.
            byte[] packetData = this.AllocateByteArrayForPacket(totalPacketSize);

            // Set the packet data pointhere to the point after the MAC Header and Base Kermit Header.
            ConvertHeaderToBytes(packetData);

            // Sections are written straight after the MAC header and both parts of the Kermit
            // header. The pointer has to move by the same doubled length that was added to the
            // size, or the next section overwrites or leaves a gap.
            int packetDataPointer = Sections.MACHeaderSection.SectionLength +
                                    KermitHeaderSection.SectionLengthEnter + KermitHeaderSection.SectionLengthExit;

            _deviceSection.ConvertSectionToBytes(packetData, packetDataPointer);
            packetDataPointer += _deviceSection.SectionLength * 2;

            // The config id follows the device section; a receiver that reads fields by position
            // relies on this order.
            _configIdSection.ConvertSectionToBytes(packetData, packetDataPointer);
            packetDataPointer += _configIdSection.SectionLength * 2;

            // Return the packet data.
            return packetData;
        }

        /// <summary>
        /// Default Packet String generator for the ConfigBid packet class.
        /// </summary>
        /// <returns>A string form of the packet.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Config Bid Packet: \r\n");
            // Throws if either section was missing from received bytes.
            builder.Append(_deviceSection.ToString() + "\r\n");
            builder.Append(_configIdSection.ToString() + "\r\n");

            return builder.ToString();
        }
    }
}
