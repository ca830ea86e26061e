/*
 * Builds, parses and serialises the reply to an IP configuration request. The building constructor
 * turns the caller's addresses, device ids, request time and ack flag into five sections, sets the
 * multicast destination and the response subtype, and GetBytes later writes those sections after
 * the header. The parsing constructor keeps the received bytes, decodes them and picks the
 * sections out by type, so GetBytes just returns what arrived. ToString and the getters read the
 * same five fields, which after parsing may be null.
 */
using System;
using System.Text;
using Teltetia.Network.Utilities;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.IPConfigProtocol
{

    /// <summary>
    /// Reply to an IP configuration request, sent to the control multicast address. Unlike the
    /// request, it carries both address pairs supplied by the caller.
    /// </summary>
    public class ConfigIPResponsePacket : BaseKermitPacket, ISourceDeviceSection
    {

        /// <summary>
        /// These five fields are set only by the constructors and have no setters. The building
        /// constructor fills all of them, while parsing fills only the ones it finds.
        /// </summary>
        SourceDeviceSection _sourceDeviceSection;
        DeviceListSection _deviceListSection;
        IPAddressSection _ipAddressSection;
        SequenceNumberSection _sequenceSection;
        AcknowledgeSection _acknowledgeSection;

        /// <summary>
        /// The seven address arrays go straight to IPAddressSection in the order control pair, VoIP
        /// pair, gateway, DNS1, DNS2. They share the type byte[], so swapped arguments still
        /// compile, and their lengths are not checked here.
        /// </summary>
        public ConfigIPResponsePacket(DateTime timeOfRequest, DeviceTypeId sourceDevice, DeviceTypeId destinationDevice, byte[] controlIPAddress, byte[] controlSubnetMask, byte[] voipIPAddress, byte[] voipSubnetMask, byte[] gateway,
                                        byte[] DNS1, byte[] DNS2, bool ack)
        {
            _sourceDeviceSection = new SourceDeviceSection(sourceDevice);
            _deviceListSection = new DeviceListSection(destinationDevice);
            _ipAddressSection = new IPAddressSection(controlIPAddress, controlSubnetMask, voipIPAddress, voipSubnetMask, gateway, DNS1, DNS2);
            // The sequence section reuses the request's time with index 0. Passing the time the
            // request was made ties the reply to that request.
            _sequenceSection = new SequenceNumberSection(timeOfRequest, 0);
            // The flag is stored as given. ControlHandleSetPacket instead inverts its invincible
            // argument.
            _acknowledgeSection = new AcknowledgeSection(ack);

            // Convert.ToByte throws OverflowException if the subtype value is outside 0 to 255.
            Destination = KermitMACAddress.ControlMulticastMACAddress;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ConfigIPResponse);
        }

        /// <summary>
        /// Parsing constructor. Sections are matched by runtime type, and a later duplicate
        /// replaces an earlier one. Any section that is absent stays null.
        /// </summary>
        public ConfigIPResponsePacket(byte[] packet)
            : base(packet)
        {
            // _packet must be kept because GetBytes returns it unchanged for parsed packets. The
            // loop below uses _sections as DecodePacket leaves it, so the call has to come first.
            _packet = packet;
            DecodePacket();

            foreach (BaseSection nextSection in _sections)
            {
                // A section whose type matches none of these five is skipped without error.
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
        /// The test packet has seven 4-byte zero arrays, ack true and the current time.
        /// GenerateTestMACHeader then fills the header fields.
        /// </summary>
        public static ConfigIPResponsePacket GenerateTestPacket()
        {
            ConfigIPResponsePacket testPacket = new ConfigIPResponsePacket(                       
                                                DateTime.Now, new DeviceTypeId(DeviceType.MS1, 1), new DeviceTypeId(DeviceType.VI6, 1), new byte[4],new byte[4],new byte[4], new byte[4], new byte[4], new byte[4], new byte[4], true);
            testPacket.GenerateTestMACHeader();
            return testPacket;
        }

        /// <summary>
        /// Stored bytes are returned for parsed packets. A built packet serialises its five
        /// sections in a fixed order starting at offset 18.
        /// </summary>
        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
            {
                return _packet;
            }

            // A missing section is reported as a NullReferenceException, not an ArgumentException,
            // so callers catching it should expect that type.
            if (_sourceDeviceSection == null || _deviceListSection == null || _ipAddressSection == null || _sequenceSection == null || _acknowledgeSection == null)
            {
                throw new NullReferenceException("Badly constructed Config Ip Response packet. One of the sections is null..");
            }

            EndMarkSection endMarkSection = new EndMarkSection();
            // Lengths are doubled into bytes after the 18-byte header. The end mark is included in
            // the size but is never written.
            int totalPacketLength = HEADER_LENGTH + (_sourceDeviceSection.SectionLength + _deviceListSection.SectionLength + _ipAddressSection.SectionLength + _sequenceSection.SectionLength + _acknowledgeSection.SectionLength + endMarkSection.SectionLength) * 2;
            // The header is written into the same array before any section, so the sections start
            // after it.
            byte[] packetContents = AllocateByteArrayForPacket(totalPacketLength);
            ConvertHeaderToBytes(packetContents);

            // Each section starts where the previous one ended, at its length times 2. With
            // lengths 3, 2, 20, 4 and 1, the sections start at 18, 24, 28, 68 and 76. The
            // acknowledge section ends at 78, and the unwritten end mark fills bytes 78 and 79 of
            // the 80.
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

        /// <summary>
        /// Null-safe for every section, unlike the control handle packets' ToString.
        /// </summary>
        public override String ToString()
        {
            // Every line ends in "\r\n", including the last, so the result always ends with a line
            // break.
            StringBuilder packetString = new StringBuilder();
            packetString.Append("Config PrimaryIP Address Response Packet: \r\n");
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
                packetString.Append("PrimaryIP Address section is null " + "\r\n");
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

        /// <summary>
        /// This getter returns null for a parsed packet that had no device list.
        /// </summary>
        public DeviceListSection DeviceListSection
        {
            get { return _deviceListSection; }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return _sourceDeviceSection; }
        }

        /// <summary>
        /// The getter is spelled IpAddressSection here, while ConfigIPAddressPacket uses
        /// IPAddressSection. Code handling both packets must use the two names.
        /// </summary>
        public IPAddressSection IpAddressSection
        {
            get { return _ipAddressSection; }
        }

        public AcknowledgeSection AcknowledgeSection
        {
            get { return _acknowledgeSection; }
        }

        /// <summary>
        /// The Time in this section is the request time passed to the constructor, not the moment
        /// the reply was built.
        /// </summary>
        public SequenceNumberSection SequenceNumberSection
        {
            get { return _sequenceSection; }
        }

    }
}
