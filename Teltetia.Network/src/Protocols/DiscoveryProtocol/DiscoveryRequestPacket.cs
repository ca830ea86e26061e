using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.DiscoveryProtocol
{
	/// <summary>
	/// DiscoveryRequestPacket object contain a raw packet as constructed by the Ethernet Driver.
	/// The object creates a packet from the data part of the raw packet and presents
	/// the data to the calling program in a clear fashion.
	/// </summary>
	public class DiscoveryRequestPacket : BaseKermitPacket, ISourceDeviceSection, IDeviceListSection
	{
		#region Private Members
        
		/// <summary>
		/// Private variables to hold specific information about the packet.
		/// </summary>
		private SourceDeviceSection _deviceSection;
		private DeviceListSection _deviceListSection;
		
		#endregion

		#region Constructors

        public DiscoveryRequestPacket(DeviceTypeId source, List<DeviceTypeId> devices)
		{
            // The list of device ids to query is copied into a section of variable length.
            _deviceSection = new SourceDeviceSection(source);
            _deviceListSection = new DeviceListSection(devices);
            // Discovery requests always go to the control multicast address.
            this.Destination = KermitMACAddress.ControlMulticastMACAddress;
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.DiscoveryRequest);
		}

		/// <summary>
		/// Constructs the object using the raw packet provided. The constructor reads
		/// sequentially the raw packet and extracts the right elements from it.
		/// </summary>
		/// <param name="packet">
		/// Raw packet.
		/// </param>
        public DiscoveryRequestPacket(byte[] packet) : base(packet)
		{
			_packet = packet;
			this.DecodePacket();

			// Later duplicate sections replace earlier ones, and other section types are ignored.
			foreach (BaseSection section in this._sections)
            {
                if (section is SourceDeviceSection)
                {
                    _deviceSection = section as SourceDeviceSection;
                }
                else if (section is DeviceListSection)
                {
                    _deviceListSection = section as DeviceListSection;
                }
			}
		}

		#endregion

		#region Public Accessors

        public SourceDeviceSection DeviceSection
        {
            get
            {
                return _deviceSection;
            }
        }

        public DeviceListSection DeviceListSection
        {
            get
            {
                return _deviceListSection;
            }
        }

        public static DiscoveryRequestPacket GenerateTestPacket()
        {
            // DeviceTypeId is assigned field by field here, which compiles only because it is a
            // struct with both fields set before use.
            DeviceTypeId d1;
            List <DeviceTypeId> deviceList = new List<DeviceTypeId> ();

            d1.DeviceType = DeviceType.VO4;
            d1.DeviceId = 1;
            deviceList.Add (d1);
            DiscoveryRequestPacket packet = new DiscoveryRequestPacket(new DeviceTypeId(DeviceType.DS10, 1), deviceList);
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

			// Verify that all sections are present.
			if (_deviceSection == null ||  _deviceListSection == null)
			{
                throw new System.NullReferenceException("Badly constructed Discovery Request protocol packet. One of the sections is null..");
			}

            // Allocate the End Mark section: the last section of every packet
            EndMarkSection endMarkSection = new EndMarkSection();

            // Compute total packet size
            // Note: node list length is variable

            int packetSize = HEADER_LENGTH + 2* (
				_deviceSection.SectionLength +
				_deviceListSection.SectionLength +
				endMarkSection.SectionLength);

			// Unlike the other packets, this allocates directly and pads up to
			// MinimumPacketLength, so a short device list still gives a frame of at least that
			// size.
			byte [] packet = new byte[Math.Max(MinimumPacketLength, packetSize)];

            // Encode Header
            ConvertHeaderToBytes(packet);

            // Encode Source Device Section
            int offset = HEADER_LENGTH;
            _deviceSection.ConvertSectionToBytes(packet, offset);
            offset += _deviceSection.SectionLength * 2;

			// Encode Device List Section
            _deviceListSection.ConvertSectionToBytes(packet, offset);
            // The end mark is counted in the size but never written; those bytes stay zero.
            offset += _deviceListSection.SectionLength * 2;

			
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
            sb.Append("Discovery Request Packet: \r\n");
            // Throws if a parsed request lacked either section.
            sb.Append(_deviceSection.ToString() + "\r\n");
            sb.Append(_deviceListSection.ToString() + "\r\n");
            return sb.ToString();
        }

		#endregion
	}
}
