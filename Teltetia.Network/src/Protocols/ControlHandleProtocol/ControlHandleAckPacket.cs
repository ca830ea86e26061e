using System;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.ControlHandleProtocol
{
	/// <summary>
	/// ControlHandleAckPacket object contain a raw packet as constructed by the Ethernet Driver.
	/// The object creates a packet from the data part of the raw packet and presents
	/// the data to the calling program in a clear fashion.
	/// </summary>
	public class ControlHandleAckPacket : BaseKermitPacket, ISourceDeviceSection
	{
		#region Private Members

        /// <summary>
		/// Private variables to hold specific information about the packet.
		/// </summary>
        private SourceDeviceSection _deviceSection;
        private SequenceNumberSection _sequenceSection;
        private ControlHandleSection _controlHandleSection;
		#endregion

		#region Constructors

        /// <summary>
        /// This builds an acknowledgement that includes the control handle state. The shorter
        /// overload leaves that section out.
        /// </summary>
        public ControlHandleAckPacket(DeviceTypeId sourceDevice, DateTime time, UInt16 index, UInt32 controlHandle, UInt32 controlHandleState, UInt32 sequenceNumber)
        {
            _deviceSection = new SourceDeviceSection(sourceDevice);
            _sequenceSection = new SequenceNumberSection(time, index);
            _controlHandleSection = new ControlHandleSection(controlHandle, controlHandleState, sequenceNumber);

            this.Destination = KermitMACAddress.ControlMulticastMACAddress;
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ControlHandleAck);
		}

        /// <summary>
        /// Without a control handle section, the packet carries only the device and sequence
        /// sections.
        /// </summary>
        public ControlHandleAckPacket(DeviceTypeId sourceDevice, DateTime time, UInt16 index)
        {
            _deviceSection = new SourceDeviceSection(sourceDevice);
            _sequenceSection = new SequenceNumberSection(time, index);

            this.Destination = KermitMACAddress.ControlMulticastMACAddress;
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ControlHandleAck);
        }

		/// <summary>
		/// Constructs the object using the raw packet provided. The constructor reads
		/// sequentially the raw packet and extracts the right elements from it.
		/// </summary>
		/// <param name="packet">
		/// Raw packet.
		/// </param>
        public ControlHandleAckPacket(byte[] packet) : base(packet)
		{
			_packet = packet;
			this.DecodePacket();

			// The control handle section is optional, so after parsing it may stay null.
			foreach (BaseSection section in this._sections)
            {
                if (section is SourceDeviceSection)
                {
                    _deviceSection = section as SourceDeviceSection;
                }
                else if (section is SequenceNumberSection)
                {
                    _sequenceSection = section as SequenceNumberSection;
                }
                else if (section is ControlHandleSection)
                {
                    _controlHandleSection = section as ControlHandleSection;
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
        
        public SequenceNumberSection SequenceNumberSection
        {
            get
            {
                return _sequenceSection;
            }
        }

        public ControlHandleSection ControlHandleSection
        {
            get
            {
                return _controlHandleSection;
            }
        }

        public static ControlHandleAckPacket GenerateTestPacket()
        {
            ControlHandleAckPacket packet;
            packet = new ControlHandleAckPacket(new DeviceTypeId(DeviceType.GPIO1, 5), DateTime.Now, 23, 25, 27, 29);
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
			if (_deviceSection == null || _sequenceSection == null)
			{
				throw new System.NullReferenceException("Badly constructed ControlHandleAckPacket packet. One of the sections is null..");
			}

            // Allocate the End Mark section: the last section of every packet
            EndMarkSection endMarkSection = new EndMarkSection();

            // Section lengths are in 16-bit words. For example, 3 + 4 + 1 words gives 16 bytes
            // after the header.
            int packetSize = HEADER_LENGTH + (2 * (_sequenceSection.SectionLength + 
                                                      _deviceSection.SectionLength + 
                                                      endMarkSection.SectionLength));

            if (_controlHandleSection != null)
            {
                packetSize += 2 * _controlHandleSection.SectionLength;
            }

            byte [] packet = AllocateByteArrayForPacket(packetSize);

            // Encode Header
            ConvertHeaderToBytes(packet);

            // Encode Source device
            int offset = HEADER_LENGTH;
            // Field order on the wire: device, sequence, then the control handle if present.
            _deviceSection.ConvertSectionToBytes(packet, offset);
            offset += _deviceSection.SectionLength * 2;

			// Encode time
            _sequenceSection.ConvertSectionToBytes(packet, offset);
            offset += _sequenceSection.SectionLength * 2;

            // Only if control handle, encode control handle
            if (_controlHandleSection != null)
            {
                _controlHandleSection.ConvertSectionToBytes(packet, offset);
                offset += _controlHandleSection.SectionLength * 2;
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
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("Control Handle Ack Packet: \r\n");
            sb.Append(_deviceSection.ToString() + "\r\n");
            sb.Append(_sequenceSection.ToString() + "\r\n");
            // Matches GetBytes by skipping the optional control handle section.
            if (_controlHandleSection != null)
            {
                sb.Append(_controlHandleSection.ToString() + "\r\n");
            }
            return sb.ToString();
        }

		#endregion
	}
}
