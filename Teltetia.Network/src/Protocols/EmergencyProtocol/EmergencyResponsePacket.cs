using System;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Alarms;
using System.Collections.Generic;
using System.Text;

namespace Teltetia.Network.Protocols.EmergencyProtocol
{
	/// <summary>
	/// EmergencyResponsePacket object contain a raw packet as constructed by the Ethernet Driver.
	/// The object creates a packet from the data part of the raw packet and presents
	/// the data to the calling program in a clear fashion.
	/// </summary>
	public class EmergencyResponsePacket : BaseKermitPacket, ISourceDeviceSection
	{
		#region Private Members

		/// <summary>
		/// Private variables to hold specific information about the packet.
		/// </summary>
		private SourceDeviceSection _sourceDeviceSection;
		private EmergencyResponseSection _emergencyResponseSection;
		private EmergencyAlarmsSection _emergencyAlarmsSection;
		private EmergencyAlarmsSection _audioOutputAlarmsSection;
		private EmergencyAlarmsSection _audioInputAlarmsSection;
		
		#endregion

		#region Constructors

        /// <summary>
		/// Constructs an empty EmergencyResponsePacket.
		/// </summary>
        public EmergencyResponsePacket(byte[] destination, DeviceTypeId sourceDevice, UInt32 restartSerial, UInt32 restartAcknowledged, List<SubAlarmSummary> emergencySubAlarmList, List<SubAlarmSummary> audioOutputSubAlarmList, List<SubAlarmSummary> audioInputSubAlarmList)
		{
            // Every alarm list is wrapped in its own section tagged with an alarm code, so parsing
            // can tell the three alarm sections apart by code alone, since they share one type.
            _emergencyResponseSection = new EmergencyResponseSection(restartSerial, restartAcknowledged);
            _emergencyAlarmsSection = new EmergencyAlarmsSection(AlarmCodes.TELTETIA_ALARM_EMERGENCY, emergencySubAlarmList);
            _audioOutputAlarmsSection = new EmergencyAlarmsSection(AlarmCodes.TELTETIA_ALARM_AUDIO_OUTPUT_PATH, audioOutputSubAlarmList);
            _audioInputAlarmsSection = new EmergencyAlarmsSection(AlarmCodes.TELTETIA_ALARM_AUDIO_INPUT_PATH, audioInputSubAlarmList);
            
            _sourceDeviceSection = new SourceDeviceSection(sourceDevice);

            // Only the first six bytes of the destination are copied, so a shorter array throws
            // and extra bytes are dropped.
            this.Destination = new byte[] { destination[0], destination[1], destination[2], destination[3], destination[4], destination[5] };
            // The subtype byte is what receivers use to pick this packet class when decoding.
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.EmergencyResponse);
		}

		/// <summary>
		/// Constructs the object using the raw packet provided. The constructor reads
		/// sequentially the raw packet and extracts the right elements from it.
		/// </summary>
		/// <param name="packet">
		/// Raw packet.
		/// </param>
        public EmergencyResponsePacket(byte[] packet)
            : base(packet)
        {
            // The raw bytes are kept so that GetBytes can return them unchanged for a packet read
            // off the wire.
            _packet = packet;
            this.DecodePacket();

            // Sections may arrive in any order; a later section of the same kind replaces an
            // earlier one, and sections of other types are ignored.
            foreach (BaseSection section in this._sections)
            {
                if (section is EmergencyResponseSection)
                {
                    _emergencyResponseSection = section as EmergencyResponseSection;
                }
                else if (section is EmergencyAlarmsSection)
                {
                    // The three alarm sections share one type, so the alarm code decides which
                    // field receives each one.
                    switch ((section as EmergencyAlarmsSection).AlarmCode)
                    {
                        case AlarmCodes.TELTETIA_ALARM_EMERGENCY:
                            _emergencyAlarmsSection = section as EmergencyAlarmsSection;
                            break;
                        case AlarmCodes.TELTETIA_ALARM_AUDIO_INPUT_PATH:
                            _audioInputAlarmsSection = section as EmergencyAlarmsSection;
                            break;
                        case AlarmCodes.TELTETIA_ALARM_AUDIO_OUTPUT_PATH:
                            _audioOutputAlarmsSection = section as EmergencyAlarmsSection;
                            break;
                        default:
                            // An alarm code outside the three known ones fails the whole parse
                            // instead of being skipped.
                            throw new KermitPacketParsingException("EmergencyResponsePacket::Constructor::Invalid alarm code: " + (section as EmergencyAlarmsSection).AlarmCode.ToString());
                    }
                }
                else if (section is SourceDeviceSection)
                {
                    _sourceDeviceSection = section as SourceDeviceSection;
                }
            }
        }

		#endregion

		#region Public Accessors

        /// <summary>
        /// Null when the parsed packet had no such section.
        /// </summary>
        public EmergencyResponseSection EmergencyReponsSect
        {
            get
            {
                return _emergencyResponseSection;
            }
        }

        public EmergencyAlarmsSection EmergencyAlarmsSect
        {
            get
            {
                return _emergencyAlarmsSection;
            }
        }

        public EmergencyAlarmsSection AudioInputAlarmsSection
        {
            get
            {
                return _audioInputAlarmsSection;
            }
        }

        public EmergencyAlarmsSection AudioOutputAlarmsSection
        {
            get
            {
                return _audioOutputAlarmsSection;
            }
        }

        /// <summary>
        /// Accesses the source device section in the message.
        /// </summary>
        public SourceDeviceSection DeviceSection
        {
            get
            {
                return _sourceDeviceSection;
            }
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

            // Verify that the sections are present.
            if (_emergencyResponseSection == null &&
                _emergencyAlarmsSection == null &&
                _audioOutputAlarmsSection == null &&
                _audioInputAlarmsSection == null &&
                _sourceDeviceSection == null)
            {
                // This check only throws when every section is null. A single missing section
                // passes it and then fails on the size sum below.
                throw new System.NullReferenceException("Badly constructed Emergency Response packet. One of the sections is null..");
            }

            // Allocate the End Mark section: the last section of every packet.
            EndMarkSection endMarkSection = new EndMarkSection();

            // Compute total packet size.
            int packetSize = HEADER_LENGTH + 2 * (_emergencyResponseSection.SectionLength +
                _sourceDeviceSection.SectionLength +
                _emergencyAlarmsSection.SectionLength +
                _audioInputAlarmsSection.SectionLength +
                _audioOutputAlarmsSection.SectionLength +
                endMarkSection.SectionLength);

            byte[] packet = AllocateByteArrayForPacket(packetSize);

            // Encode Header.
            ConvertHeaderToBytes(packet);

            // Sections are written in a fixed order: source device, response, emergency alarms,
            // audio output alarms, then audio input alarms.
            int packetOffset = HEADER_LENGTH;

            // Add Sections
            _sourceDeviceSection.ConvertSectionToBytes(packet, packetOffset);
            packetOffset += _sourceDeviceSection.SectionLength * 2;

            _emergencyResponseSection.ConvertSectionToBytes(packet, packetOffset);
            packetOffset += _emergencyResponseSection.SectionLength * 2;

            _emergencyAlarmsSection.ConvertSectionToBytes(packet, packetOffset);
            packetOffset += _emergencyAlarmsSection.SectionLength * 2;

            _audioOutputAlarmsSection.ConvertSectionToBytes(packet, packetOffset);
            packetOffset += _audioOutputAlarmsSection.SectionLength * 2;

            // The end mark is counted in the size but never written, so its bytes stay as
            // allocated.
            _audioInputAlarmsSection.ConvertSectionToBytes(packet, packetOffset);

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
            // Throws if the packet lacks any of the five sections, for example a parsed packet
            // missing one.
            StringBuilder sb = new StringBuilder();
            sb.Append("Emergency Response Packet: \r\n");
            sb.Append(_sourceDeviceSection.ToString() + "\r\n");
            sb.Append(_emergencyResponseSection.ToString() + "\r\n");
            sb.Append(_emergencyAlarmsSection.ToString() + "\r\n");
            sb.Append(_audioOutputAlarmsSection.ToString() + "\r\n");
            sb.Append(_audioInputAlarmsSection.ToString() + "\r\n");
            return sb.ToString();
        }

		#endregion
	}
}
