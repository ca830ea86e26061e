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
    /// This packet is sent from Controller to next-tier Device(s) to request
    /// the top block of a Configuration Block group that they contain.
    /// </summary>
    public class ConfigRequestPacket : BaseKermitPacket, ISourceDeviceSection
    {
        /// <summary>
        /// The config block section stays null when no specific block GUID is requested, so
        /// GetBytes and ToString check it before use.
        /// </summary>
        private SourceDeviceSection _deviceSection = null;
        private ConfigBlockSection _configBlockSection = null;

        /// <summary>
        /// Creates a new instance of the Config Request Packet.
        /// </summary>
        /// <param name="device">Destination and source device Ids.</param>
        /// <param name="guid">GUID of config block the packet uses to request the outer configuration block.</param>
        /// <param name="broadcastRequest">If this is true, the packet will be mulitcast instead of sent directly to a device.</param>
        public ConfigRequestPacket(
            DeviceTypeId device, 
            ConfigBlockGUIDStructure guid, 
            bool broadcastRequest)
        {
            this._deviceSection = new SourceDeviceSection(device);
            this._configBlockSection = new ConfigBlockSection(guid);

            if (broadcastRequest)
            {
                // A broadcast request is sent to the control multicast address instead of to one
                // device.
                this.Destination = KermitMACAddress.ControlMulticastMACAddress;
            }
            else
            {
                // For a direct request, the same device id serves as both the source section and
                // the destination.
                this.DestinationDevice = device;
            }

            // Set the packet subtype.
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.DeviceConfigRequest);
        }

        /// <summary>
        /// Creates a new instance of the Config Request Packet.
        /// In this case we do not provide a specific Configuration Block GUID
        /// to request.
        /// </summary>
        /// <param name="device">Destination and source device Ids.</param>
        /// <param name="broadcastRequest">If this is true, the packet will be mulitcast instead of sent directly to a device.</param>
        public ConfigRequestPacket(
            DeviceTypeId device,
            bool broadcastRequest)
        {
            // No config block section is created here, so the packet carries only the device
            // section.
            this._deviceSection = new SourceDeviceSection(device);

            if (broadcastRequest)
            {
                this.Destination = KermitMACAddress.ControlMulticastMACAddress;
            }
            else
            {
                this.DestinationDevice = device;
            }

            // Set the packet subtype.
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.DeviceConfigRequest);
        }

        /// <summary>
        /// Initialize a Config Request Packet instance from a preformed packet.
        /// </summary>
        /// <param name="packet">Preformed packet as a byte array.</param>
        public ConfigRequestPacket(Byte[] packet)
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
                if (section is Sections.SourceDeviceSection)
                {
                    _deviceSection = section as Sections.SourceDeviceSection;
                }
                else if (section is Sections.ConfigBlockSection)
                {
                    // The config block section may be absent in received bytes; callers of
                    // ConfigBlockSection must allow for null.
                    _configBlockSection = section as Sections.ConfigBlockSection;
                }
            }
        }

        /// <summary>
        /// Generate a test Config Request Packet.
        /// </summary>
        /// <returns>A test Config Request Packet.</returns>
        public static ConfigRequestPacket GenerateTestPacket()
        {
            DeviceTypeId device;
            device.DeviceType = (DeviceType)0x01;
            device.DeviceId = 12;

            ConfigBlockGUIDStructure guidStruct = new ConfigBlockGUIDStructure(ConfigBlockTypes.BLOCK_ROOTCONFIG, 0, false);

            ConfigRequestPacket packet = new ConfigRequestPacket(device, guidStruct, true);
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

            // Only the device section is required, because the config block section is optional
            // for this packet type.
            if (_deviceSection == null)
            {
                throw new NullReferenceException("Badly constructed Config Ack packet. One of the sections is null..");
            }

            // Calculate the expected total packet size.
            EndMarkSection endMark = new EndMarkSection();
            int totalPacketSize = Sections.MACHeaderSection.SectionLength +
                (KermitHeaderSection.SectionLengthEnter + KermitHeaderSection.SectionLengthExit) +
                2 * (_deviceSection.SectionLength + endMark.SectionLength);

            // Instead of naively adding all the section lengths together, we need to check to see if we have
            //  a valid section to account for.
            // That means: are we providing a specific Configuration Block to request?
            if (this._configBlockSection != null)
            {
                // The optional block section is added to the size only when present, so the buffer
                // matches exactly what is written below.
                totalPacketSize += 2 * this._configBlockSection.SectionLength;
            }
            
            // Create the packet byte array.
            byte[] packetData = this.AllocateByteArrayForPacket(totalPacketSize);

            // Set the packet data pointhere to the point after the MAC Header and Base Kermit Header.
            ConvertHeaderToBytes(packetData);

            int packetDataPointer = Sections.MACHeaderSection.SectionLength +
                                    KermitHeaderSection.SectionLengthEnter + KermitHeaderSection.SectionLengthExit;

            _deviceSection.ConvertSectionToBytes(packetData, packetDataPointer);
            packetDataPointer += _deviceSection.SectionLength * 2;

            // Same condition as the size step, so the bytes written never go past the allocated
            // buffer.
            if (this._configBlockSection != null)
            {
                _configBlockSection.ConvertSectionToBytes(packetData, packetDataPointer);
                packetDataPointer += _configBlockSection.SectionLength * 2;
            }

            // Return the packet data.
            return packetData;
        }

        /// <summary>
        /// Default Packet String generator for the ConfigRequest packet class.
        /// </summary>
        /// <returns>A string form of the packet.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // Unlike the other packet types, no title line is written before the sections.
            builder.Append(_deviceSection.ToString() + "\r\n");

            if (this._configBlockSection != null)
            {
                builder.Append(_configBlockSection.ToString() + "\r\n");
            }

            return builder.ToString();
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
        /// The configuration block section of this packet. This specifies the
        /// configuration block to request sub-configuration packets from.
        /// </summary>
        public ConfigBlockSection ConfigBlockSection
        {
            get
            {
                return this._configBlockSection;
            }
        }
    }
}
