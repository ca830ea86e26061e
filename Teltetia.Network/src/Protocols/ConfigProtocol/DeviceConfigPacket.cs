using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Network.Config;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Utilities;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.ConfigProtocol
{
    /// <summary>
    /// This packet is sent from Controller to next-tier Device(s) to download a
    /// configuration block that the device requires.
    /// </summary>
    public class DeviceConfigPacket : BaseKermitPacket, ISourceDeviceSection
    {
        /// <summary>
        /// Which optional sections are filled depends on the constructor used: large header, large
        /// block, or whole config block. The CRC32 section is present only for a root block.
        /// </summary>
        private SourceDeviceSection _deviceSection = null;
        private LargeHeaderSection _largeHeaderSection = null;
        private LargeBlockSection _largeBlockSection = null;
        private ConfigIdSection _configIdSection = null;
        private DeviceListSection _deviceListSection = null;
        private ConfigBlockSection _configBlockSection = null;
        private CRC32Section _crc32Section = null;

        /// <summary>
        /// Initializes a new instance of the DeviceConfig packet class.
        /// This constructor creates a Config Large Header packet.
        /// </summary>
        /// <param name="world">Designates the Config World that this data is referring to.</param>
        /// <param name="sourceDevice">Source device Type and Id.</param>
        /// <param name="tag">Major Tag of Network Entity. (Unique device Id or Configuration Group Tag).</param>
        /// <param name="headerLength">The size in bytes of the Configuration Block</param>
        /// <param name="headerHandle">The parameters required to build a tag and length fields.</param>
        /// <param name="configId">Configuration ID and/or Upgrade Id.</param>
        /// <param name="destinationDevice">Requested Device Type and Id.</param>
        /// <param name="configBlock">Requested Configuration Block.</param>
        public DeviceConfigPacket(
            byte world,
            DeviceTypeId sourceDevice,
            UInt16 tag,
            UInt32 headerLength,
            UInt16 headerHandle,
            ConfigId configId,
            DeviceTypeId destinationDevice,
            ConfigBlockBase configBlock)
        {
            // Create the device section.
            _deviceSection = new SourceDeviceSection(sourceDevice);

            // Create the large header.
            _largeHeaderSection = new LargeHeaderSection(tag, headerLength, headerHandle);

            // Create the Config Id section.
            _configIdSection = new ConfigIdSection(world, configId);

            // Create the Destination Devices section.
            _deviceListSection = new DeviceListSection(destinationDevice);

            // Add the ConfigBlock
            _configBlockSection = new ConfigBlockSection(configBlock.ConfigBlockHeader);
            // Only a root configuration block carries a CRC32 section. Other block types leave it
            // null, so it is neither sized nor written.
            if (configBlock is ConfigBlockRoot)
            {
                ConfigBlockRoot configBlockRoot = configBlock as ConfigBlockRoot;
                // The large-header form builds its block section from the block header only, while
                // the third constructor passes the whole block.
                _crc32Section = new CRC32Section(configBlockRoot.RCBGUIDCRC32);
            }

            // Set the packet subtype.
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.DeviceConfig);
        }

        /// <summary>
        /// Initializes a new instance of the DeviceConfig packet class.
        /// This constructor creates a normal Config packet.
        /// </summary>
        public DeviceConfigPacket(
            byte world,
            DeviceTypeId sourceDevice,
            UInt16 handle,
            UInt16 sequence,
            UInt16 length,
            byte[] binaryData,
            UInt32 offsetToBinaryData,
            ConfigId configId,
            DeviceTypeId destinationDevice)
        {
            // Create the device section.
            _deviceSection = new SourceDeviceSection(sourceDevice);

            // Create the Large Block section.
            _largeBlockSection = new LargeBlockSection(handle, sequence, length, binaryData, offsetToBinaryData);

            // Create the Config Id section.
            _configIdSection = new ConfigIdSection(world, configId);

            // Create the Destination Devices section.
            List<DeviceTypeId> deviceList = new List<DeviceTypeId>();
            // Builds a list holding one destination, where the other constructors pass the device
            // directly.
            deviceList.Add(destinationDevice);
            _deviceListSection = new DeviceListSection(deviceList);

            // Set the packet subtype.
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.DeviceConfig);
        }

        /// <summary>
        /// Initializes a new instance of the DeviceConfig packet class.
        /// This constructor creates a normal Config packet.
        /// </summary>
        public DeviceConfigPacket(
            byte world,
            DeviceTypeId sourceDevice,
            ConfigId configId,
            DeviceTypeId destinationDevice,
            ConfigBlockBase configBlock)
        {
            // Create the device section that specifies the type and Id of the source device.
            _deviceSection = new SourceDeviceSection(sourceDevice);

            // Create the Config Id section.
            _configIdSection = new ConfigIdSection(world, configId);

            // Create the Destination Devices section.
            _deviceListSection = new DeviceListSection(destinationDevice);

            // Add the ConfigBlock
            _configBlockSection = new ConfigBlockSection(configBlock);

            if (configBlock is ConfigBlockRoot)
            {
                ConfigBlockRoot configBlockRoot = configBlock as ConfigBlockRoot;
                _crc32Section = new CRC32Section(configBlockRoot.RCBGUIDCRC32);

                // Logs the CRC for each root block sent, keyed by destination device, as eight hex
                // digits.
                NetworkServiceConsole.LogToConsole(this, "CRC for " + destinationDevice.ToString() + " is: 0x" + _crc32Section.CRC32.ToString("X8"));
            }

            // Set the packet subtype.
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.DeviceConfig);
        }

        /// <summary>
        /// Initialize a DeviceConfig Packet instance from a preformed packet.
        /// </summary>
        /// <param name="packet">Preformed packet as a byte array.</param>
        public DeviceConfigPacket(Byte[] packet)
            : base(packet)
        {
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
                    _deviceSection = section as Sections.SourceDeviceSection;
                }
                // Found the configuration header section.
                else if (section is Sections.LargeHeaderSection)
                {
                    this._largeHeaderSection = section as Sections.LargeHeaderSection;
                }
                // Found the large block section
                else if (section is Sections.LargeBlockSection)
                {
                    this._largeBlockSection = section as Sections.LargeBlockSection;
                }
                // Found the ConfigID section.
                else if (section is Sections.ConfigIdSection)
                {
                    _configIdSection = section as Sections.ConfigIdSection;
                }
                // Device List section
                else if (section is Sections.DeviceListSection)
                {
                    this._deviceListSection = section as Sections.DeviceListSection;
                }
                // Found the Config Block Section
                else if (section is Sections.ConfigBlockSection)
                {
                    _configBlockSection = section as Sections.ConfigBlockSection;
                }
                // Found the CRC32 section
                else if (section is Sections.CRC32Section)
                {
                    _crc32Section = section as Sections.CRC32Section;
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
                return this._deviceSection;
            }
        }

        /// <summary>
        /// The LargeHeaderSection section of this packet. This section is an optional section that
        /// is only added to a Device Config packet when the size of the packet is
        /// larger than we can fit in a single standard packet and it needs to be 
        /// broken up into multiple smaller packets.
        /// </summary>
        public LargeHeaderSection LargeHeaderSection
        {
            get
            {
                return this._largeHeaderSection;
            }
        }

                /// <summary>
        /// The LargeBlockSection section of this packet. This section is an optional section that
        /// is only added to a Device Config packet when the size of the packet is
        /// larger than we can fit in a single standard packet and it needs to be 
        /// broken up into multiple smaller packets.
        /// </summary>
        public LargeBlockSection LargeBlockSection
        {
            get
            {
                return this._largeBlockSection;
            }
        }

        /// <summary>
        /// Configuration ID (and/or Upgrade ID) section of the packet that contains information
        /// about the Configuration World the packet belongs to and the Expected Configuration ID
        /// and Upgrade Record of the packet original request.
        /// </summary>
        public ConfigIdSection ConfigIdSection
        {
            get
            {
                return this._configIdSection;
            }
        }

        /// <summary>
        /// DeviceListSection section of the packet.
        /// </summary>
        public DeviceListSection DeviceListSection
        {
            get
            {
                return this._deviceListSection;
            }
        }

        /// <summary>
        /// ConfigBlockSection section of the packet. This section is an optional section that
        /// is only added to some Device Config packets when a downstream
        /// device has requested information from an upstream device.
        /// </summary>
        public ConfigBlockSection ConfigBlockSection
        {
            get
            {
                return this._configBlockSection;
            }
        }

        /// <summary>
        /// CRC32 section of the packet. This section is an optional section that is only added when
        /// a Device Config packet contains the Root Configuration Block.
        /// </summary>
        public CRC32Section CRC32Section
        {
            get
            {
                return this._crc32Section;
            }
        }

        /// <summary>
        /// Generate a test Device Config packet.
        /// </summary>
        /// <returns>A generated Device Config packet.</returns>
        public static DeviceConfigPacket GenerateTestPacket()
        {
            byte world = 0x01;

            DeviceTypeId device;
            device.DeviceType = (DeviceType)0x01;
            device.DeviceId = 12;

            ConfigId configId = new ConfigId(24, DateTime.Now, DateTime.Now, false, 0);

            DeviceTypeId destDevice;
            destDevice.DeviceType = (DeviceType)0x08;
            destDevice.DeviceId = 12;

            ConfigBlockBase configBlock = new ConfigBlock60849(true, (DeviceType)0x08, 1, 1, 1, false);

            DeviceConfigPacket packet = new DeviceConfigPacket(world, device, configId, destDevice, configBlock);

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
            if (_deviceSection == null || _configIdSection == null || _deviceListSection == null)
            {
                // Source device, config id and device list are required in every form. Large
                // block, large header, config block and CRC32 are each optional.
                throw new NullReferenceException("Badly constructed Device Config packet. One of the sections is null..");
            }

            // Calculate the expected total packet size.
            EndMarkSection endMark = new EndMarkSection();
            // Each optional section is added below only when non-null, and each one is written
            // under the same condition, so size and content stay equal.
            int totalPacketSize = Sections.MACHeaderSection.SectionLength +
                (KermitHeaderSection.SectionLengthEnter + KermitHeaderSection.SectionLengthExit) +
                2 * (_deviceSection.SectionLength + _configIdSection.SectionLength + _deviceListSection.SectionLength + endMark.SectionLength);

            // Instead of naively adding all the section lengths together, we need to check to see if we have
            //  valid sections for inclusion.
            if (this._largeBlockSection != null)
            {
                totalPacketSize += _largeBlockSection.SectionLength * 2;
            }
            if (this._largeHeaderSection != null)
            {
                totalPacketSize += _largeHeaderSection.SectionLength * 2;
            }
            if (this._configBlockSection != null)
            {
                totalPacketSize += _configBlockSection.SectionLength * 2;
            }
            // Add CRC32 section, which only exists for diagnostics today.
            if (this._crc32Section != null)
            {
                totalPacketSize += _crc32Section.SectionLength * 2;
            }

            // Create the packet byte array.
            byte[] packetData = this.AllocateByteArrayForPacket(totalPacketSize);

            // Set the packet data pointhere to the point after the MAC Header and Base Kermit Header.
            ConvertHeaderToBytes(packetData);

            int packetDataPointer = Sections.MACHeaderSection.SectionLength +
                                    KermitHeaderSection.SectionLengthEnter + KermitHeaderSection.SectionLengthExit;

            // The write order is device, large block, large header, CRC32, config id, device list,
            // config block. A decoder reading by position depends on this order, so it must not
            // change on one side alone.
            _deviceSection.ConvertSectionToBytes(packetData, packetDataPointer);
            packetDataPointer += _deviceSection.SectionLength * 2;

            if (_largeBlockSection != null)
            {
                _largeBlockSection.ConvertSectionToBytes(packetData, packetDataPointer);
                packetDataPointer += _largeBlockSection.SectionLength * 2;
            }

            if (_largeHeaderSection != null)
            {
                _largeHeaderSection.ConvertSectionToBytes(packetData, packetDataPointer);
                packetDataPointer += _largeHeaderSection.SectionLength * 2;
            }

            // Add CRC32 section, which only exists for diagnostics today.
            if (this._crc32Section != null)
            {
                _crc32Section.ConvertSectionToBytes(packetData, packetDataPointer);
                packetDataPointer += _crc32Section.SectionLength * 2;
            }

            _configIdSection.ConvertSectionToBytes(packetData, packetDataPointer);
            packetDataPointer += _configIdSection.SectionLength * 2;

            _deviceListSection.ConvertSectionToBytes(packetData, packetDataPointer);
            packetDataPointer += _deviceListSection.SectionLength * 2;

            if (_configBlockSection != null)
            {
                _configBlockSection.ConvertSectionToBytes(packetData, packetDataPointer);
                packetDataPointer += _configBlockSection.SectionLength * 2;
            }

            // Return the packet data.
            return packetData;
        }

        /// <summary>
        /// Default Packet String generator for the DeviceConfig packet class.
        /// </summary>
        /// <returns>A string form of the packet.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Device Config Packet: \r\n");
            builder.Append(_deviceSection.ToString() + "\r\n");

            if (this._largeHeaderSection != null)
            {
                builder.Append(_largeHeaderSection.ToString() + "\r\n");
            }

            if (this._largeBlockSection != null)
            {
                builder.Append(_largeBlockSection.ToString() + "\r\n");
            }

            // Add CRC32 section, which only exists for diagnostics today.
            if (this._crc32Section != null)
            {
                builder.Append(_crc32Section.ToString() + "\r\n");
            }

            // These two sections are required by GetBytes but not by decoding, so ToString throws
            // if received bytes lacked them.
            builder.Append(_configIdSection.ToString() + "\r\n");
            builder.Append(_deviceListSection.ToString() + "\r\n");

            if (this._configBlockSection != null)
            {
                builder.Append(_configBlockSection.ToString() + "\r\n");
            }

            return builder.ToString();
        }
    }
}
