using System;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.ControlHandleProtocol
{
	/// <summary>
	/// ControlHandleReplyPacket object contain a raw packet as constructed by the Ethernet Driver.
	/// The object creates a packet from the data part of the raw packet and presents
	/// the data to the calling program in a clear fashion.
	/// </summary>
	public class ControlHandleReplyPacket : BaseKermitPacket
	{
		#region Private Members

        /// <summary>
		/// Private variables to hold specific information about the packet.
		/// </summary>
        private ControlHandleSection _controlHandleSection;
        private AcknowledgeSection _acknowledgeSection;
		#endregion

		#region Constructors

        /// <summary>
        /// The flag is stored as given in the acknowledge section; no source device section is sent
        /// in this packet.
        /// </summary>
        public ControlHandleReplyPacket(UInt32 controlHandle, UInt32 controlHandleState, UInt32 sequenceNumber, bool isInvincible)
        {
            _controlHandleSection = new ControlHandleSection(controlHandle, controlHandleState, sequenceNumber);
            _acknowledgeSection = new AcknowledgeSection(isInvincible);
            this.Destination = KermitMACAddress.ControlMulticastMACAddress;
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ControlHandleReply);
		}

		/// <summary>
		/// Constructs the object using the raw packet provided. The constructor reads
		/// sequentially the raw packet and extracts the right elements from it.
		/// </summary>
		/// <param name="packet">
		/// Raw packet.
		/// </param>
        public ControlHandleReplyPacket(byte[] packet)
            : base(packet)
		{
			_packet = packet;
			this.DecodePacket();

			// Sections of other types are parsed but dropped, so a reply without either known
			// section leaves fields null.
			foreach (BaseSection section in this._sections)
            {
                if (section is ControlHandleSection)
                {
                    _controlHandleSection = section as ControlHandleSection;
                }
                else if (section is AcknowledgeSection)
                {
                    _acknowledgeSection = section as AcknowledgeSection;
                }
                else
                {
                    // ignore other sections
                }
			}
		}

		#endregion

		#region Public Accessors

        public ControlHandleSection ControlHandleSection
        {
            get
            {
                return _controlHandleSection;
            }
        }

        public AcknowledgeSection AcknowledgeSection
        {
            get
            {
                return _acknowledgeSection;
            }
        }

        public static ControlHandleReplyPacket GenerateTestPacket()
        {
            ControlHandleReplyPacket packet = new ControlHandleReplyPacket(25, 27, 29, false);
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
			if (_controlHandleSection == null || _acknowledgeSection == null)
			{
                throw new System.NullReferenceException("Badly constructed ControlHandleReplyPacket packet. One of the sections is null..");
			}

            // Allocate the End Mark section: the last section of every packet
            EndMarkSection endMarkSection = new EndMarkSection();

            // Compute total packet size
            int packetSize = HEADER_LENGTH + 2 * (
				_controlHandleSection.SectionLength +
				_acknowledgeSection.SectionLength + 
				endMarkSection.SectionLength);

            byte [] packet = AllocateByteArrayForPacket(packetSize);
			
            // Encode Header
            ConvertHeaderToBytes(packet);
            
            // Encode Control Handle Section
            int offset = HEADER_LENGTH;
            // The control handle section is written first and the acknowledge section second. The
            // end mark bytes are sized but left as allocated.
            _controlHandleSection.ConvertSectionToBytes(packet, offset);
            offset += _controlHandleSection.SectionLength * 2;

			// Encode Acknowledge Section
            _acknowledgeSection.ConvertSectionToBytes(packet, offset);
            offset += _acknowledgeSection.SectionLength * 2;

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
            sb.Append("Control Handle Reply Packet: \r\n");
            // Throws on a parsed reply that was missing either section.
            sb.Append(_controlHandleSection.ToString() + "\r\n");
            sb.Append(_acknowledgeSection.ToString() + "\r\n");
            return sb.ToString();
        }

		#endregion
	}
}
