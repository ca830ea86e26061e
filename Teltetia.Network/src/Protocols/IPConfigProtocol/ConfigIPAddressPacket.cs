/*
 * Builds and parses the packet that sends a primary IP address, subnet mask, gateway and two DNS
 * servers to one destination device. The value constructor wraps the addresses in an address
 * section and names the target in a device list section. It also stamps a sequence section with
 * the current time and index 0, stores the update flag as the acknowledge section, and addresses
 * the packet to the control multicast MAC address. The byte constructor decodes received data and
 * sorts the five section types into fields. GetBytes writes all five in a fixed order, and
 * ToString reports each section or notes that it is missing.
 */
using System;
using System.Text;
using Teltetia.Network.Utilities;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.IPConfigProtocol
{

    public class ConfigIPAddressPacket : BaseKermitPacket, ISourceDeviceSection
    {

        SourceDeviceSection _sourceDeviceSection;
        DeviceListSection _deviceListSection;
        IPAddressSection _ipAddressSection;
        SequenceNumberSection _sequenceSection;
        AcknowledgeSection _acknowledgeSection;

        /// <summary>
        /// The address arrays are passed on to the address section as given; their lengths are not
        /// checked here.
        /// </summary>
        public ConfigIPAddressPacket(DeviceTypeId sourceDevice, DeviceTypeId destinationDevice, byte[] primaryIPAddress, byte[] primarySubnetMask, byte[] gateway, 
                                        byte[] DNS1, byte[] DNS2, bool update)
        {
            _sourceDeviceSection = new SourceDeviceSection(sourceDevice);
            _deviceListSection = new DeviceListSection(destinationDevice);
            // The third and fourth address arguments are new zero-filled six-byte arrays, and this
            // constructor gives the caller no way to set them.
            _ipAddressSection = new IPAddressSection(primaryIPAddress, primarySubnetMask, new byte[6], new byte[6], gateway, DNS1, DNS2);
            // The sequence section takes the time at construction and index 0.
            _sequenceSection = new SequenceNumberSection(DateTime.Now, 0);
            // The update flag is stored as the acknowledge flag directly, not inverted as in the
            // control handle set packet.
            _acknowledgeSection = new AcknowledgeSection(update);

            Destination = KermitMACAddress.ControlMulticastMACAddress;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ConfigIPAddress);
        }

        public ConfigIPAddressPacket(byte[] packet): base(packet)
        {
            _packet = packet;
            DecodePacket();

            // Sections of other types are skipped, and a repeated type replaces the earlier one.
            // Any of the five fields stays null if its section is absent.
            foreach (BaseSection nextSection in _sections)
            {
                if (nextSection is IPAddressSection)
                {
                    _ipAddressSection = nextSection as IPAddressSection;
                }
                else if (nextSection is SourceDeviceSection)
                {
                    _sourceDeviceSection = nextSection as SourceDeviceSection;
                }
                else if (nextSection is SequenceNumberSection)
                {
                    _sequenceSection = nextSection as SequenceNumberSection;
                }
                else if (nextSection is AcknowledgeSection)
                {
                    _acknowledgeSection = nextSection as AcknowledgeSection;
                }
                else if (nextSection is DeviceListSection)
                {
                    _deviceListSection = nextSection as DeviceListSection;
                }

            }

        }

        /// <summary>
        /// The Device List Section which indicates the device that the packet is destined for.  
        /// The firmware will check this to make sure the packet is destined for it.
        /// </summary>
        public DeviceListSection DeviceListSection
        {
            get { return _deviceListSection; }
        }

        /// <summary>
        /// The Source Device Section which indicates the source of this packet.  Has to be 13 DT_Network.
        /// </summary>
        public SourceDeviceSection DeviceSection
        {
            get { return _sourceDeviceSection; }
        }

        /// <summary>
        /// The PrimaryIP Address section with the IP, Subnet, Gateway, and DNS servers.
        /// </summary>
        public IPAddressSection IPAddressSection
        {
            get { return _ipAddressSection; }
        }

        public AcknowledgeSection AcknowledgeSection
        {
            get { return _acknowledgeSection; }
        }

        /// <summary>
        /// Sequence number section just used for checking to make sure the packet isn't something that has already come through and it is trying to avoid loops
        /// We don't know how many other packets with this will get out there..so we want to ensure that;
        /// </summary>
        public SequenceNumberSection SequenceNumberSection
        {
            get { return _sequenceSection; }
        }

        public static ConfigIPAddressPacket GenerateTestPacket()
        {
            ConfigIPAddressPacket testPacket = new ConfigIPAddressPacket(                       
                                                new DeviceTypeId(DeviceType.MS1, 1), new DeviceTypeId(DeviceType.VI6, 1), new byte[4], new byte[4], new byte[4], new byte[4], new byte[4], false);
            testPacket.GenerateTestMACHeader();
            return testPacket;
        }

        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
            {
                // Returns the stored bytes unchanged; the section fields are not re-encoded.
                return _packet;
            }

            // All five sections are required here, whereas ToString tolerates missing ones.
            if (_sourceDeviceSection == null || _deviceListSection == null || _ipAddressSection == null || _sequenceSection == null || _acknowledgeSection == null)
            {
                throw new NullReferenceException("Badly constructed Config Ip packet. One of the sections is null..");
            }

            EndMarkSection endMarkSection = new EndMarkSection();
            // Every section contributes twice its SectionLength, and room for an end mark is
            // added. For example, lengths 2, 2, 10, 4, 1 and 1 give HEADER_LENGTH + 40 bytes.
            int totalPacketLength = HEADER_LENGTH + (_sourceDeviceSection.SectionLength + _deviceListSection.SectionLength + _ipAddressSection.SectionLength + _sequenceSection.SectionLength + _acknowledgeSection.SectionLength + endMarkSection.SectionLength) * 2;
            byte[] packetContents = AllocateByteArrayForPacket(totalPacketLength);
            ConvertHeaderToBytes(packetContents);

            // Sections are written in this order: source device, device list, address, sequence
            // number, acknowledge. Each step moves the index on by the section's byte size.
            int currentPacketContentIndex = HEADER_LENGTH;
            _sourceDeviceSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
            currentPacketContentIndex += _sourceDeviceSection.SectionLength * 2;
            _deviceListSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
            currentPacketContentIndex += _deviceListSection.SectionLength * 2;
            _ipAddressSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
            currentPacketContentIndex += _ipAddressSection.SectionLength * 2;
            _sequenceSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
            currentPacketContentIndex += _sequenceSection.SectionLength * 2;
            _acknowledgeSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
            currentPacketContentIndex += _acknowledgeSection.SectionLength * 2;

            return packetContents;
        }

        public override String ToString()
        {
            StringBuilder packetString = new StringBuilder();
            packetString.Append("Config PrimaryIP Address Packet: \r\n");
            // Each section is checked for null, so a partly decoded packet can still be printed.
            if (_sourceDeviceSection != null)
            {
                packetString.Append(_sourceDeviceSection.ToString() + "\r\n");
            }
            else
            {
                packetString.Append("Source device section is null " + "\r\n");
            }

            if (_deviceListSection != null)
            {
                packetString.Append(_deviceListSection.ToString() + "\r\n");
            }
            else
            {
                packetString.Append("Device list section is null " + "\r\n");
            }

            if (_ipAddressSection != null)
            {
                packetString.Append(_ipAddressSection.ToString() + "\r\n");
            }
            else
            {
                packetString.Append("IP Address section is null " + "\r\n");
            }

            if (_sequenceSection != null)
            {
                packetString.Append(_sequenceSection.ToString() + "\r\n");
            }
            else
            {
                packetString.Append("Sequence section is null " + "\r\n");
            }

            if (_acknowledgeSection != null)
            {
                packetString.Append(_acknowledgeSection.ToString() + "\r\n");
            }
            else
            {
                packetString.Append("Acknowledge section is null " + "\r\n");
            }
            return packetString.ToString();
        }

    }
}
