using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;
using System.Text;

namespace Teltetia.Network.Protocols
{
    /// <summary>
    /// This is the base of all Kermit packets.
    /// </summary>
    public abstract class BaseKermitPacket : RawNetworkPacket
    {
        /// <summary>
        /// Ethernet header plus the four Kermit header bytes; sections start here.
        /// </summary>
        protected const int HEADER_LENGTH = 18;

        /// <summary>
        /// Shortest Ethernet frame (without its CRC); shorter packets are padded to it.
        /// </summary>
        protected const int MinimumPacketLength = 60;

        /// <summary>
        /// Protocol number field of the kermit packet.
        /// </summary>
        private byte _kermitProtocolNumber;

        /// <summary>
        /// Protocol subtype field of the kermit packet.
        /// </summary>
        private byte _kermitProtocolSubType;

        /// <summary>
        /// Protocol version field of the kermit packet.
        /// </summary>
        private byte _kermitProtocolVersion;

        /// <summary>
        /// A place to park the packet type for a costly calculation.
        /// </summary>
        private byte _packetType;

        /// <summary>
        /// I will need this to figure out what the MAC addresses is.
        /// </summary>
        private DeviceTypeId _destinationDevice;

        /// <summary>
        /// This tags if we will need a MAC Address
        /// </summary>
        private bool _needsMACAddress;

        private bool _unicast;

        /// <summary>
        /// Contains a list of sections allowed in the packet
        /// </summary>
        protected List<BaseSection> _sections = new List<BaseSection>();

        /// <summary>
        /// Default constructor, sets all of the flags and identifiers.
        /// </summary>
        protected BaseKermitPacket()
        {
            _protocolIdentifier = KermitProtocols.COBRANET_PROTOCOL_NUMBER;
            _packetType = KermitProtocols.KERMIT_COBRANET_PACKET_TYPE;
            _kermitProtocolNumber = KermitProtocols.KERMIT_PROTOCOL_NUMBER;
            _kermitProtocolVersion = KermitProtocols.KERMIT_PROTOCOL_VERSION;

            _createdEmptyPacket = true;
        }

        /// <summary>
        /// Decodes a byte array into networking Kermit packet
        /// </summary>
        /// <param name="packet"></param>
        protected BaseKermitPacket(byte[] packet)
        {
            _packet = packet;
        }

        /// <summary>
        /// Decodes some of the fields in the packet
        /// </summary>
        private void ExtractPacketType()
        {
            _packetType = _packet[14];
        }

        /// <summary>
        /// Decodes some of the fields in the packet
        /// </summary>
        private void ExtractKermitProtocolNumber()
        {
            _kermitProtocolNumber = _packet[15];
        }

        /// <summary>
        /// Decodes some of the fields in the packet
        /// </summary>
        private void ExtractKermitProtocolVersion()
        {
            _kermitProtocolVersion = _packet[16];
        }

        /// <summary>
        /// Decodes some of the fields in the packet
        /// </summary>
        private void ExtractKermitProtocolSubType()
        {
            _kermitProtocolSubType = _packet[17];
        }

        /// <summary>
        /// Destination MAC Address field of this packet.  
        /// </summary>
        /// <remarks>
        /// Setting it marks the packet as no longer needing a MAC address.
        /// </remarks>
        public override byte[] Destination
        {
            get => base.Destination;
            set
            {
                _needsMACAddress = false;
                base.Destination = value;
            }
        }

        /// <summary>
        /// There is a lot that can be in a Kermit packet.  By and large we don't
        /// know what most of it does, but some of it is identified and may be useful.
        /// </summary>
        internal byte PacketType
        {
            get
            {
                if (!_createdEmptyPacket)
                {
                    CheckForNullPacket();
                    ExtractPacketType();
                }

                return _packetType;
            }
            set => _packetType = value;
        }

        /// <value>Mystical Kermit packet protocol number</value>
        internal byte KermitProtocolNumber
        {
            get => _kermitProtocolNumber;
            set => _kermitProtocolNumber = value;
        }

        /// <value>Mystical Kermit packet protocol version number</value>
        internal byte KermitProtocolVersion
        {
            get => _kermitProtocolVersion;
            set => _kermitProtocolVersion = value;
        }

        /// <value>Mystical Kermit packet protocol subtype</value>
        internal byte KermitProtocolSubType
        {
            get => _kermitProtocolSubType;
            set => _kermitProtocolSubType = value;
        }

        /// <value>Mystical Kermit packet protocol subtype</value>
        internal byte ProtocolSubType
        {
            get => _kermitProtocolSubType;
            set => _kermitProtocolSubType = value;
        }

        /// <value>Key when sending a packet for building the physical destination layer, very helpful in packets that start on the A.476 level.</value>
        internal DeviceTypeId DestinationDevice
        {
            get => _destinationDevice;

            set
            {
                _destinationDevice = value;
                _needsMACAddress = true;
            }
        }

        /// <value>Quite simply a flag that says whether we have figured out where the destination MAC address is or not.</value>
        internal bool NeedsMACAddress => _needsMACAddress;

        public bool WasUnicast { get => _unicast; set => _unicast = value; }

        /// <summary>
        /// Odd, maybe only works for some kinds of packets but decodes a byte array that is supposed to represent our network Kermit packet
        /// 
        /// Currently this method assumes that the packet is completely formed to be a basic NetworkKermit packet but doesn't do any checking
        /// on any of the packets TLV fields.  
        /// </summary>
        public override void DecodePacket()
        {
            if (_packet.Length >= HEADER_LENGTH)
            {
                base.DecodePacket();
                ExtractPacketType();
                ExtractKermitProtocolNumber();
                ExtractKermitProtocolVersion();
                ExtractKermitProtocolSubType();

                int Index = HEADER_LENGTH;
                while (Index < _packet.Length)
                {
                    var tag = (KermitSectionTags) BaseSection.ExtractSectionTag(_packet, Index);
                    var sectionLength = BaseSection.ExtractSectionLength(_packet, Index);
                    if (tag != KermitSectionTags.EndMarkSection &&
                        (sectionLength <= 0 || 2 * sectionLength > _packet.Length - Index))
                    {
                        throw new KermitPacketParsingException("Found a section with an invalid length: " + tag.ToString());
                    }

                    switch (tag)
                    {
                        case KermitSectionTags.EndMarkSection:
                            _sections.Add(new EndMarkSection());
                            return; // Leave the function

                        case KermitSectionTags.ConfigIdSection:
                            _sections.Add(new ConfigIdSection(_packet, Index));
                            break;

                        case KermitSectionTags.DeviceListSection:
                            _sections.Add(new DeviceListSection(_packet, Index));
                            break;

                        case KermitSectionTags.SystemPasswordSection:
                            _sections.Add(new SystemPasswordSection(_packet, Index));
                            break;

                        case KermitSectionTags.BundleIDSection:
                            _sections.Add(new BundleIdSection(_packet, Index));
                            break;

                        case KermitSectionTags.TimeStampSection:
                            _sections.Add(new TimeStampSection(_packet, Index));
                            break;

                        case KermitSectionTags.LogEventSection:
                            _sections.Add(new LogEntrySection(_packet, Index));
                            break;

                        case KermitSectionTags.RemoteSection:
                            _sections.Add(new RemoteSection(_packet, Index));
                            break;

                        case KermitSectionTags.LiveControlSection:
                            _sections.Add(new LiveControlSection(_packet, Index));
                            break;

                        case KermitSectionTags.ArrayIndexSection:
                            _sections.Add(new ArrayIndexSection(_packet, Index));
                            break;

                        case KermitSectionTags.LargeHeaderSection:
                            _sections.Add(new LargeHeaderSection(_packet, Index));
                            break;

                        case KermitSectionTags.LargeBlockSection:
                            _sections.Add(new LargeBlockSection(_packet, Index));
                            break;

                        case KermitSectionTags.ZoneListSection:
                            _sections.Add(new ZoneListSection(_packet, Index));
                            break;

                        case KermitSectionTags.MuteModeSection:
                            _sections.Add(new MutemodeSection(_packet, Index));
                            break;

                        case KermitSectionTags.LevelSection:
                            _sections.Add(new LevelSection(_packet, Index));
                            break;

                        case KermitSectionTags.SequenceNumberSection:
                            _sections.Add(new SequenceNumberSection(_packet, Index));
                            break;

                        case KermitSectionTags.ConfigBlockSection:
                            _sections.Add(new ConfigBlockSection(_packet, Index));
                            break;

                        case KermitSectionTags.ProtocolSubtypeSection:
                            _sections.Add(new ProtocolSubtypeSection(_packet, Index));
                            break;

                        case KermitSectionTags.SourceDeviceSection:
                            _sections.Add(new SourceDeviceSection(_packet, Index));
                            break;

                        case KermitSectionTags.PageOwner:
                            _sections.Add(new PageOwnerSection(_packet, Index));
                            break;

                        case KermitSectionTags.TimesyncSection:
                            _sections.Add(new TimesyncSection(_packet, Index));
                            break;

                        case KermitSectionTags.AlarmSection:
                            _sections.Add(new AlarmSection(_packet, Index));
                            break;

                        case KermitSectionTags.ScalarSection:
                            _sections.Add(new ScalarSection(_packet, Index));
                            break;

                        case KermitSectionTags.AcknowledgeSection:
                            _sections.Add(new AcknowledgeSection(_packet, Index));
                            break;

                        case KermitSectionTags.StringSection:
                            _sections.Add(new StringSection(_packet, Index));
                            break;

                        case KermitSectionTags.SemaphoreSection:
                            _sections.Add(new SemaphoreSection(_packet, Index));
                            break;

                        case KermitSectionTags.IpAddressSection:
                            _sections.Add(new IPAddressSection(_packet, Index));
                            break;

                        case KermitSectionTags.ControlHandleSection:
                            _sections.Add(new ControlHandleSection(_packet, Index));
                            break;

                        case KermitSectionTags.MeteringSection:
                            _sections.Add(new MeteringSection(_packet, Index));
                            break;

                        case KermitSectionTags.EldSection:
                            _sections.Add(new ELDStatusSection(_packet, Index));
                            break;

                        case KermitSectionTags.EmergencyCommandSection:
                            _sections.Add(new EmergencyCommandSection(_packet, Index));
                            break;

                        case KermitSectionTags.LegacyEmergencyCommandSection:
                            _sections.Add(new EmergencyCommandLegacySection(_packet, Index));
                            break;

                        case KermitSectionTags.EmergencyResponseSection:
                            _sections.Add(new EmergencyResponseSection(_packet, Index));
                            break;

                        case KermitSectionTags.EmergencyAlarmsSection:
                            _sections.Add(new EmergencyAlarmsSection(_packet, Index));
                            break;

                        case KermitSectionTags.FlagSection:
                            _sections.Add(new FlagSection(_packet, Index));
                            break;

                        case KermitSectionTags.RegressionSection:
                            _sections.Add(new RegressionSection(_packet, Index));
                            break;

                        case KermitSectionTags.EventHandleSection:
                            _sections.Add(new EventHandleSection(_packet, Index));
                            break;

                        case KermitSectionTags.PageCodeSection:
                            _sections.Add(new PageCodeSection(_packet, Index));
                            break;

                        case KermitSectionTags.CRC32Section:
                            _sections.Add(new CRC32Section(_packet, Index));
                            break;

                        case KermitSectionTags.CobraNetCRCsSection:
                            _sections.Add(new CobraNetCRCsSection(_packet, Index));
                            break;

                        case KermitSectionTags.ImpedanceMonitoringSection:
                            _sections.Add(new ImpedanceMonitoringMeteringSection(_packet, Index));
                            break;

                        case KermitSectionTags.ImpedanceMonitoringSectionV2:
                            _sections.Add(new ImpedanceMonitoringMeteringSectionV2(_packet, Index));
                            break;

                        case KermitSectionTags.ImpedanceMonitoringPartialSectionV2:
                            _sections.Add(new ImpedanceMonitoringPartialMeteringSectionV2(_packet, Index));
                            break;

                        case KermitSectionTags.CountSection:
                            _sections.Add(new CountSection(_packet, Index));
                            break;

                        case KermitSectionTags.PLDMeteringSection:
                        case KermitSectionTags.QuantumPLDMeteringSection:
                            _sections.Add(new PLDMeteringSection(_packet, Index));
                            break;

                        case KermitSectionTags.DiagnosticSection:
                            _sections.Add(new DiagnosticSection(_packet, Index));
                            break;

                        case KermitSectionTags.EmergencySlaveLSICommandSection:
                            _sections.Add(new EmergencySlaveLSICommandSection(_packet, Index));
                            break;

                        default:
                            throw new KermitPacketParsingException("Found a section tag that I don't understand: " + tag.ToString());
                    }

                    // This is 2 times sectionLength because length computations seems to be based upon 2 byte (16 bit) values.
                    // I don't know why it should be that way, but that is the way it is.
                    Index += (2 * sectionLength);
                }
            }
        }

        /// <summary>
        /// Given a packet allocated correctly, this function will take the packet and write all of the various fields. 
        /// </summary>
        /// <param name="bytes">Array of bytes that will form the packet.</param>
        protected void ConvertHeaderToBytes(byte[] bytes)
        {
            // Copy over the 12 bytes
            for (var index = 0; index < 6; index++)
            {
                bytes[index] = _dest[index];
                bytes[index + 6] = _src[index];
            }

            bytes[12] = Convert.ToByte(ProtocolIdentifier >> 8);
            bytes[13] = Convert.ToByte(ProtocolIdentifier & 0xFF);
            bytes[14] = PacketType;
            bytes[15] = KermitProtocolNumber;
            bytes[16] = KermitProtocolVersion;
            bytes[17] = KermitProtocolSubType;

            // Now zero out the last two bytes
            bytes[bytes.Length - 1] = 0;
            bytes[bytes.Length - 2] = 0;
        }

        /// <summary>
        /// Make up a MAC header so someone can run this through an external decoder such as WireShark
        /// </summary>
        protected void GenerateTestMACHeader()
        {
            Destination = new byte[] { 0x00, 0x60, 0x2b, 0x02, 0x20, 0xd4 };
            Source = new byte[] { 0x00, 0x60, 0x2b, 0x02, 0x20, 0xdc };
        }

        /// <summary>
        /// Formats a MAC address as colon separated hex bytes
        /// </summary>
        /// <param name="mac"></param>
        /// <returns></returns>
        private string GenerateMACString(byte[] mac)
        {
            if (mac != null && mac.Length == 6)
            {
                return $"{mac[0]:X2}:{mac[1]:X2}:{mac[2]:X2}:{mac[3]:X2}:{mac[4]:X2}:{mac[5]:X2}";
            }
            return "Bad MAC";
        }

        /// <summary>
        /// This is probably not the most efficient way to print out the packet, but it works.
        /// </summary>
        /// <returns></returns>
        public string ToDebugString()
        {
            StringBuilder data = new StringBuilder($"From {GenerateMACString(Source)} to {GenerateMACString((Destination))}");
            if ((byte)DestinationDevice.DeviceType != 0)
            {
                data.Append($" {DestinationDevice.ToString()}");
            }
            data.Append("\r\n");

            // Now write out the packet
            foreach (byte b in Bytes)
            {
                data.Append($"{b:X2} ");
            }
            data.Append("\r\n");

            return data.ToString();
        }

        protected byte[] AllocateByteArrayForPacket(int length)
        {
            return new byte[Math.Max(MinimumPacketLength, length)];
        }

        public static KermitProtocolSubtypeNumbers GetKermitProtocolSubType(byte[] packet)
        {
            return (KermitProtocolSubtypeNumbers)packet[17];
        }

        public static KermitProtocolNumbers GetKermitProtocolType(byte subType)
        {
            KermitProtocolNumbers type = KermitProtocolNumbers.FIRST_PROTOCOL_NUMBER;
            switch ((KermitProtocolSubtypeNumbers)subType)
            {
                case KermitProtocolSubtypeNumbers.LivePageActivity:
                case KermitProtocolSubtypeNumbers.LivePageEnd:
                    type = KermitProtocolNumbers.Paging;
                    break;

                case KermitProtocolSubtypeNumbers.ZoneRequest:
                    type = KermitProtocolNumbers.Zone;
                    break;

                case KermitProtocolSubtypeNumbers.DiscoveryRequest:
                case KermitProtocolSubtypeNumbers.DiscoveryReply:
                    type = KermitProtocolNumbers.Discovery;
                    break;

                case KermitProtocolSubtypeNumbers.TimeSyncTimestamp:
                case KermitProtocolSubtypeNumbers.SystemPasswordRequest:
                case KermitProtocolSubtypeNumbers.SystemPasswordReply:
                    type = KermitProtocolNumbers.Timesync;
                    break;

                case KermitProtocolSubtypeNumbers.DeviceConfigRequest:
                case KermitProtocolSubtypeNumbers.DeviceConfig:
                case KermitProtocolSubtypeNumbers.ConfigBid:
                case KermitProtocolSubtypeNumbers.ConfigAck:
                case KermitProtocolSubtypeNumbers.ConfigUpdate:
                    type = KermitProtocolNumbers.DeviceConfig;
                    break;

                case KermitProtocolSubtypeNumbers.DeviceInterrogationRequest:
                case KermitProtocolSubtypeNumbers.DeviceInterrogationResponse:
                    type = KermitProtocolNumbers.DeviceInterrogation;
                    break;

                case KermitProtocolSubtypeNumbers.RemoteSet:
                case KermitProtocolSubtypeNumbers.RemoteAck:
                case KermitProtocolSubtypeNumbers.RemoteDataReply:
                case KermitProtocolSubtypeNumbers.DebugTest:
                    type = KermitProtocolNumbers.Remote;
                    break;


                case KermitProtocolSubtypeNumbers.LiveControlRequest:
                case KermitProtocolSubtypeNumbers.LiveControlValues:
                case KermitProtocolSubtypeNumbers.LiveControlAck:
                    type = KermitProtocolNumbers.LiveControl;
                    break;

                case KermitProtocolSubtypeNumbers.LoggedEvent:
                case KermitProtocolSubtypeNumbers.LogRetrieve:
                case KermitProtocolSubtypeNumbers.LogNewEntry:
                    type = KermitProtocolNumbers.Logging;
                    break;

                case KermitProtocolSubtypeNumbers.AlarmQueryReply:
                case KermitProtocolSubtypeNumbers.AlarmUpdate:
                case KermitProtocolSubtypeNumbers.AlarmQuery:
                    type = KermitProtocolNumbers.Alarm;
                    break;

                case KermitProtocolSubtypeNumbers.CodeUpdateQuery:
                case KermitProtocolSubtypeNumbers.CodeUpdateRequest:
                case KermitProtocolSubtypeNumbers.CodeUpdateData:
                case KermitProtocolSubtypeNumbers.CodeUpdateReply:
                case KermitProtocolSubtypeNumbers.CodeUpdateDone:
                    type = KermitProtocolNumbers.CodeUpdate;
                    break;

                case KermitProtocolSubtypeNumbers.LogEmpty:
                    type = KermitProtocolNumbers.Logging;
                    break;

                case KermitProtocolSubtypeNumbers.EmergencyCommand:
                case KermitProtocolSubtypeNumbers.EmergencyResponse:
                    type = KermitProtocolNumbers.Emergency;
                    break;

                case KermitProtocolSubtypeNumbers.ANCLevelSet:
                    type = KermitProtocolNumbers.ANC;
                    break;

                case KermitProtocolSubtypeNumbers.NetSemaphoreRequest:
                    type = KermitProtocolNumbers.NetworkSemaphore;
                    break;

                case KermitProtocolSubtypeNumbers.ControlHandleSet:
                case KermitProtocolSubtypeNumbers.ControlHandleRequest:
                case KermitProtocolSubtypeNumbers.ControlHandleAck:
                case KermitProtocolSubtypeNumbers.ControlHandleReply:
                    type = KermitProtocolNumbers.ControlHandle;
                    break;

                case KermitProtocolSubtypeNumbers.MeteringRequest:
                case KermitProtocolSubtypeNumbers.MeteringData:
                case KermitProtocolSubtypeNumbers.MeteringEnd:
                    type = KermitProtocolNumbers.Metering;
                    break;

                case KermitProtocolSubtypeNumbers.RegressionRead:
                case KermitProtocolSubtypeNumbers.RegressionWrite:
                case KermitProtocolSubtypeNumbers.RegressionValue:
                    type = KermitProtocolNumbers.Regression;
                    break;

                case KermitProtocolSubtypeNumbers.IWorldPageReq:
                case KermitProtocolSubtypeNumbers.IWorldPageAck:
                case KermitProtocolSubtypeNumbers.IWorldPageData:
                case KermitProtocolSubtypeNumbers.IWorldPageDAck:
                    type = KermitProtocolNumbers.IWorldPage;
                    break;

                case KermitProtocolSubtypeNumbers.UserInputDevReq:
                case KermitProtocolSubtypeNumbers.UserInputDevAck:
                case KermitProtocolSubtypeNumbers.UserInputETAPData:
                case KermitProtocolSubtypeNumbers.UserInputETAPReply:
                    type = KermitProtocolNumbers.UserInput;
                    break;

                case KermitProtocolSubtypeNumbers.ConfigIPResponse:
                case KermitProtocolSubtypeNumbers.ConfigIPAddress:
                    type = KermitProtocolNumbers.IPConfig;
                    break;

                case KermitProtocolSubtypeNumbers.ELDStatusRequest:
                case KermitProtocolSubtypeNumbers.ELDStatusReply:
                    type = KermitProtocolNumbers.ELD;
                    break;
            }

            return type;
        }

        public static bool IsKermitPacket(byte[] packet)
        {
            if (packet.Length > 14 && ((packet[12] << 8) + packet[13]) == KermitProtocols.COBRANET_PROTOCOL_NUMBER && packet[14] == KermitProtocols.KERMIT_COBRANET_PACKET_TYPE)
            {
                return true;
            }
            return false;
        }
    }
}
