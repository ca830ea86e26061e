/*
 * Builds an emergency command packet from values or parses one from received bytes. The value
 * constructor creates a command section and a source device section and sets the emergency command
 * subtype. The byte constructor decodes the sections and keeps references to the command, legacy
 * command and source device sections it finds. GetBytes returns the stored bytes unchanged when
 * _createdEmptyPacket is false; otherwise it writes the header, then the source device section,
 * then the command section, into a buffer sized for those plus an end mark.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Emergency;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.EmergencyProtocol
{
    public class EmergencyCommandPacket : BaseKermitPacket, ISourceDeviceSection
    {
        /// <summary>
        /// Set by the value constructor or, when parsing, from the decoded sections; any of them
        /// may stay null if its section is absent.
        /// </summary>
        SourceDeviceSection _sourceDeviceSection;
        EmergencyCommandSection _emergencyCommandSection;
        /// <summary>
        /// Filled only when parsing; the value constructor never creates a legacy section.
        /// </summary>
        EmergencyCommandLegacySection _emergencyCommandLegacySection;

        public EmergencyCommandPacket(DeviceTypeId sourceDevice, uint serial, 
            EmergencyStatus status, uint acknowledgeSerial, List<EmergencyZoneInformation> emergencyZoneInformation)
        {
            _emergencyCommandSection = new EmergencyCommandSection(serial, status, acknowledgeSerial, emergencyZoneInformation);
            _sourceDeviceSection = new SourceDeviceSection(sourceDevice);
            // Addressed to the control multicast MAC address rather than to a single destination
            // device.
            Destination = KermitMACAddress.ControlMulticastMACAddress;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.EmergencyCommand);
        }

        /// <summary>
        /// DecodePacket fills _sections, then the loop keeps references to the known section types;
        /// if a type repeats, the last one wins, and other section types are ignored.
        /// </summary>
        public EmergencyCommandPacket(byte[] packet) : base(packet)
        {
            _packet = packet;
            DecodePacket();

            // Locate all useful inforation sections and set references where possible.
            foreach (BaseSection section in _sections)
            {
                if (section is EmergencyCommandSection)
                {
                    _emergencyCommandSection = section as EmergencyCommandSection;
                }
                else if (section is EmergencyCommandLegacySection)
                {
                    _emergencyCommandLegacySection = section as EmergencyCommandLegacySection;
                }
                else if (section is SourceDeviceSection)
                {
                    _sourceDeviceSection = section as SourceDeviceSection;
                }
            }
        }

        public EmergencyCommandSection EmergencyCommandSection
        {
            get { return _emergencyCommandSection; }
        }

        public EmergencyCommandLegacySection EmergencyCommandLegacySection
        {
            get { return _emergencyCommandLegacySection; }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return _sourceDeviceSection; }
        }

        protected override byte[] GetBytes()
        {
            // Do not re-translate packet if it's already been translated to bytes.
            if (_createdEmptyPacket == false)
                return _packet;

            // Sections of parsed packet are empty.
            if (_emergencyCommandSection == null && _sourceDeviceSection == null)
                throw new NullReferenceException("Badly constructed Emergency Command packet. One of the sections is null..");

            // Only the end mark's length is used here; its bytes are not copied into the buffer.
            EndMarkSection emsection = new EndMarkSection();

            // Numbers of fields * SizeOfEachField (Length + Data) + SizeOfStaticSize
            int frameLength = HEADER_LENGTH + 2 * (_emergencyCommandSection.SectionLength + _sourceDeviceSection.SectionLength +
                emsection.SectionLength);
            // For example, source 3 words, command 12 and end mark 1 give HEADER_LENGTH + 32
            // bytes.
            byte[] txbuffer = AllocateByteArrayForPacket(frameLength);

            // Convert and copy header to the beginning of the TX packet/buffer.
            ConvertHeaderToBytes(txbuffer);

            int currentArrayIndex = HEADER_LENGTH;

            // Copy Source Device Section
            _sourceDeviceSection.ConvertSectionToBytes(txbuffer, currentArrayIndex);
            // SectionLength counts two-byte words, so the offset advances by twice it; a 3-word
            // source section moves it 6 bytes.
            currentArrayIndex += _sourceDeviceSection.SectionLength * 2;

            // Copy Emergency Command Section
            _emergencyCommandSection.ConvertSectionToBytes(txbuffer, currentArrayIndex);
            
            return txbuffer;
        }

        /// <summary>
        /// Converts the packet to a string. At this time, includs all sections.
        /// </summary>
        /// <returns>String describing the packet.</returns>
        public override String ToString()
        {
            StringBuilder percentageString = new StringBuilder();
            percentageString.Append("Emergency Command Packet: \r\n");
            percentageString.Append(_sourceDeviceSection.ToString() + "\r\n");
            
            // The current command section takes precedence; the legacy one is printed only when no
            // current section was decoded.
            if (_emergencyCommandSection != null)
            {
                percentageString.Append(_emergencyCommandSection.ToString() + "\r\n");
            }
            else if (_emergencyCommandLegacySection != null)
            {
                percentageString.Append(_emergencyCommandLegacySection.ToString() + "\r\n");
            }
            
            return percentageString.ToString();
        }

    }
}
