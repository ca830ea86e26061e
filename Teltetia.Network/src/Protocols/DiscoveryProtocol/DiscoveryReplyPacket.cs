using System;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Firmware;

namespace Teltetia.Network.Protocols.DiscoveryProtocol
{
	/// <summary>
	/// DiscoveryReplyPacket object contain a raw packet as constructed by the Ethernet Driver.
	/// The object creates a packet from the data part of the raw packet and presents
	/// the data to the calling program in a clear fashion.
	/// </summary>
	public class DiscoveryReplyPacket : BaseKermitPacket, ISourceDeviceSection
	{
		#region Private Members

        /// <summary>
        /// These map onto the Device Section Elements
        /// </summary>
        private SourceDeviceSection _deviceSection;
        private ConfigIdSection _configIdSection;
        private StringSection _stringSection;
        private SequenceNumberSection _sequenceNumberSection;
        private FlagSection _opModeSection;
        private CobraNetCRCsSection _cobraNetCRCsSection;
		private FirmwareVersion _firmwareVersion;
		
		#endregion

        #region Constructors

        /// <summary>
        /// Constructs an empty DiscoveryReplyPacket
        /// </summary>
        public DiscoveryReplyPacket(byte[] destination, byte world, DeviceTypeId device, ConfigId configId, string firmwareVersionString, FlashBank flashBank, OperatingModes opMode)
		{
            _deviceSection = new SourceDeviceSection(device);

            // in case the configId is null, create a default id.
            if (configId == null)
            {
                // A missing config id is replaced by a default one, so a built packet always has a
                // config section.
                _configIdSection = new ConfigIdSection(world, new ConfigId());
            }
            else
            {
                _configIdSection = new ConfigIdSection(world, configId);
            }

            _stringSection = new StringSection(firmwareVersionString);
            // The sequence section carries the current time, and its index field holds the flash
            // bank. Parsing reads the flash bank back from that same index.
            _sequenceNumberSection = new SequenceNumberSection(DateTime.Now, Convert.ToUInt16(flashBank));
            _opModeSection = new FlagSection(Convert.ToUInt32(opMode));

            // If no destination defined, set to broadcast.
            if (destination == null)
            {
                // With no destination, the reply goes to the control multicast address.
                this.Destination = KermitMACAddress.ControlMulticastMACAddress;
            }
            else
            {
                this.Destination = destination;
            }

            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.DiscoveryReply);
        }


        /// <summary>
        /// Constructs a packet with the CRCs.
        /// </summary>
        public DiscoveryReplyPacket(byte[] destination, byte world, DeviceTypeId device, ConfigId configId, string firmwareVersionString, FlashBank flashBank, OperatingModes opMode,
                                    bool haveCRCs, UInt32 bootloader, UInt32 dspA, UInt32 dspB)
            : this (destination, world, device, configId, firmwareVersionString, flashBank, opMode)                        
        {
            // The CRC section is optional, and only this constructor adds it.
            _cobraNetCRCsSection = new CobraNetCRCsSection(haveCRCs, bootloader, dspA, dspB);        
        }

        /// <summary>
		/// Constructs the object using the raw packet provided. The constructor reads
		/// sequentially the raw packet and extracts the right elements from it.
		/// </summary>
		/// <param name="packet">
		/// Raw packet.
		/// </param>
        public DiscoveryReplyPacket(byte[] packet) : base(packet)
		{
			_packet = packet;
			this.DecodePacket();

			// Each section kind keeps the last one seen; sections of unknown types are ignored.
			foreach (BaseSection section in this._sections)
            {
                if (section is SourceDeviceSection)
                {
                    _deviceSection = section as SourceDeviceSection;
                }
                else if (section is ConfigIdSection)
                {
                    _configIdSection = section as ConfigIdSection;
                }
                else if (section is StringSection)
                {
                    _stringSection = section as StringSection;
                }
                else if (section is SequenceNumberSection)
                {
                    _sequenceNumberSection = section as SequenceNumberSection;
                }
                else if (section is FlagSection)
                {
                    _opModeSection = section as FlagSection;
                }
                else if (section is CobraNetCRCsSection)
                {
                    _cobraNetCRCsSection = section as CobraNetCRCsSection;
                }
            }

            // Firmware version is only worked out when both the sequence and string sections are
            // present; otherwise FirmwareVersion stays null.
            if ((this.SequenceNumberSection != null) && (this.StringSection != null))
            {
                _firmwareVersion = new FirmwareVersion();
                _firmwareVersion.FlashBank = (FlashBank)SequenceNumberSection.Index;
                FirmwareVersion.ExtractFirmwareVersionInformation(this.StringSection, this.CobraNetCRCsSection, _firmwareVersion);

                // If it is a PC-based device, the device string must be updated with the fully qualified version
				if (FirmwareVersion.GetFirmwareFileTypeForDevice(this.DeviceSection.DeviceTypeId) == FirmwareFileTypes.PCBasedDevice)
                {
					// For PC-based devices, the version is rebuilt from the Firmware value alone,
					// replacing the flash bank and CRC details set above.
					_firmwareVersion = new FirmwareVersion(_firmwareVersion.Firmware);
				}
			}
		}

		#endregion

		#region Public Accessors

        /// <summary>
        /// Accesses the source device section in the message.
        /// </summary>
        public SourceDeviceSection DeviceSection
        {
            get
            {
                return _deviceSection;
            }
        }

        public ConfigIdSection ConfigIdSection
        {
            get
            {
                return _configIdSection;
            }
        }

        public StringSection StringSection
        {
            get
            {
                return _stringSection;
            }
        }

        public CobraNetCRCsSection CobraNetCRCsSection
        {
            get
            {
                return _cobraNetCRCsSection;
            }
        }

        public SequenceNumberSection SequenceNumberSection
        {
            get
            {
                return _sequenceNumberSection;
            }
        }

		public FirmwareVersion FirmwareVersion
		{
			get
			{
				return _firmwareVersion;
			}
		}

        public FlagSection OpModeSection
        {
            get
            {
                return _opModeSection;
            }
        }

        /// <summary>
        /// Returns the ConfigId in this packet. (null if not present)
        /// </summary>
        public ConfigId ConfigId
        {
            // Parsed packets may lack the config section, so null is passed through rather than
            // thrown.
            get { if (_configIdSection == null) return null; else return _configIdSection.ConfigId; }
        }

        public OperatingModes OpMode
        {
            // Throws when a parsed packet had no flag section.
            get { return (OperatingModes)(int)_opModeSection.Flag; }
        }

        public static DiscoveryReplyPacket GenerateTestPacket()
        {
            // The all-zero destination array is used as given, since it is not null and so is not
            // replaced by multicast.
            DiscoveryReplyPacket packet = new DiscoveryReplyPacket(new byte[6], (byte)1, new DeviceTypeId(DeviceType.DS10, 1), new ConfigId(0x12345678, DateTime.Now, DateTime.Now, true, 0), "Firmware Version", FlashBank.CodeBank1, OperatingModes.Operational);
            packet.GenerateTestMACHeader();
            return packet;
        }
		#endregion

		#region Overridden methods

		/// <summary>
		/// Generates a byte array ready to be sent on the wire. The Header and Sections are the
		/// pieces of data that are given to the constructor.
		/// </summary>
		/// <returns>
		/// A raw packet
		/// </returns>
		protected override byte[] GetBytes()
		{
            // Force unchanged (read off the wire) packet to be returned.
            // This is used for debugging purposes.
            if (_createdEmptyPacket == false)
            {
                return _packet;
            }
            
			// Verify that the device section is present.
            if (_deviceSection == null)
            {
                // Only the device section is checked. The config, string, sequence and mode
                // sections are used below without checks, which holds for built packets but not
                // necessarily for parsed ones.
                throw new System.NullReferenceException("Badly constructed Discovery Reply protocol packet. One of the sections is null..");
            }

            // Allocate the End Mark section: the last section of every packet
            EndMarkSection endMarkSection = new EndMarkSection();
			
            // Compute total packet size
            int packetSize = 
				HEADER_LENGTH + // Header options
				(2 * (
					_deviceSection.SectionLength +
					_configIdSection.SectionLength +
					_stringSection.SectionLength +
					_sequenceNumberSection.SectionLength +
					_opModeSection.SectionLength + 
					endMarkSection.SectionLength)); // endmark section


            // The optional CRC section adds to the size only when it is present.
            if (_cobraNetCRCsSection != null)
            {
                packetSize += 2 * _cobraNetCRCsSection.SectionLength;
            }

            byte [] packet = AllocateByteArrayForPacket(packetSize);
            
            // Encode Header
            ConvertHeaderToBytes(packet);

            // Encode Device Section
            int offset = HEADER_LENGTH;
            // Field order on the wire: device, config id, string, sequence number, operating mode,
            // then the CRCs if present.
            _deviceSection.ConvertSectionToBytes(packet, offset);
            offset += _deviceSection.SectionLength * 2;

            // Encode ConfigId section
            _configIdSection.ConvertSectionToBytes(packet, offset);
            offset += _configIdSection.SectionLength * 2;

            // Encode String Section
            _stringSection.ConvertSectionToBytes(packet, offset);
            offset += _stringSection.SectionLength * 2;

            // Encode Sequence Number Section
            _sequenceNumberSection.ConvertSectionToBytes(packet, offset);
            offset += _sequenceNumberSection.SectionLength * 2;


            // Encode Operation Mode
            _opModeSection.ConvertSectionToBytes(packet, offset);
            offset += _opModeSection.SectionLength * 2;


            // Encode CRC's
            if (_cobraNetCRCsSection != null)
            {
                _cobraNetCRCsSection.ConvertSectionToBytes(packet, offset);
                offset += _cobraNetCRCsSection.SectionLength * 2;
            }

			return packet;
		}

        /// <summary>
        /// Generates a representation of the packet suitable to print and review its contents.
        /// </summary>
        /// <returns>
        /// String representation of entire packet.
        /// </returns>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Discovery Reply Packet: \r\n");

            if (_deviceSection == null)
            {
                sb.Append("Device Section is null \r\n");
            }
            else
            {
                sb.Append(_deviceSection.ToString() + "\r\n"); }

            if (_configIdSection == null)
            {
                sb.Append("Config World Section is null \r\n");
            }
            else
            {
                sb.Append(_configIdSection.ToString() + "\r\n");
            }

            if (_stringSection == null)
            {
                sb.Append("String Section is null \r\n");
            }
            else
            {
                sb.Append(_stringSection.ToString() + "\r\n");
            }

            // Unlike GetBytes, this checks every section for null, so it is safe to call on partly
            // parsed packets.
            if (_cobraNetCRCsSection == null)
            {
                sb.Append("CobraNet CRCs Section is null \r\n");
            }
            else
            {
                sb.Append(_cobraNetCRCsSection.ToString() + "\r\n");
            }

            if (_sequenceNumberSection == null)
            {
                sb.Append("Sequence Number Section is null \r\n");
            }
            else
            {
                sb.Append(_sequenceNumberSection.ToString() + "\r\n");
            }

            if (_opModeSection != null)
            {
                sb.Append(_opModeSection.ToString() + "\r\n");
            }
            else
            {
                sb.Append("Flag Section is null \r\n");
            }

            return sb.ToString();
        }


		#endregion
	}
}
