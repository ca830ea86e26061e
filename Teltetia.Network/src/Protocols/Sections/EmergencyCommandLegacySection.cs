/*
 * The legacy emergency command section is parsed once, in the constructor, into read-only
 * properties. The constructor starts after the section overhead, reads three 4-byte fields and a
 * 1-byte zone count, then parses that many zones back to back. Each zone's own byte length moves
 * the cursor on to the next zone. ToString summarizes the fields and reports only the zone count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Network.Config;
using Teltetia.Network.Emergency;

namespace Teltetia.Network.Protocols.Sections
{
    /// <summary>
    /// The emergency command section of older firmware (tag LegacyEmergencyCommandSection): serial,
    /// status, acknowledge serial, then a zone count and the zones in their legacy 3-byte form.
    /// Only received.
    /// </summary>
    public class EmergencyCommandLegacySection : BaseSection
    {
        private UInt32 _serial;
        private EmergencyStatus _status;
        private UInt32 _acknowledgeSerial;
        private List<ConfigStructureLegacyEmergencyZoneInfo> _emergencyZoneStates;

        public EmergencyCommandLegacySection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // The reading position is absolute in the packet and begins just past the section's
            // overhead.
            int pos = offsetToSection + SECTION_OVERHEAD;
            _serial = BigEndian.ExtractUInt32(bytes, pos);
            // The status is read as a 4-byte number and cast to the enum, so a value with no named
            // member is kept as a bare number.
            _status = (EmergencyStatus)BigEndian.ExtractUInt32(bytes, pos + 4);
            _acknowledgeSerial = BigEndian.ExtractUInt32(bytes, pos + 8);
            pos += 12;
            // A single byte holds the zone count, which limits a section to 255 zones. With a
            // count of zero the list stays empty.
            byte zoneCount = BigEndian.ExtractByte(bytes, pos);
            pos += sizeof(Byte);
            _emergencyZoneStates = new List<ConfigStructureLegacyEmergencyZoneInfo>(zoneCount);
            for (int index = 0; index < zoneCount; index++)
            {
                ConfigStructureLegacyEmergencyZoneInfo zoneState = new ConfigStructureLegacyEmergencyZoneInfo(bytes, pos);
                _emergencyZoneStates.Add(zoneState);
                // Each zone reports its own length, so the next zone starts where this one ends.
                // If each zone is 3 bytes long, two zones start 13 and 16 bytes past the overhead.
                pos += zoneState.GetByteLength();
            }
        }

        public UInt32 EmergencyCommandSerial { get { return _serial; } }

        public EmergencyStatus EmergencyCommandStatus { get { return _status; } }

        public UInt32 EmergencyCommandAcknowledgeSerial { get { return _acknowledgeSerial; } }

        /// <summary>
        /// The property returns the section's own list, so a caller that edits it changes what this
        /// section holds.
        /// </summary>
        public List<ConfigStructureLegacyEmergencyZoneInfo> EmergencyZoneStates { get { return _emergencyZoneStates; } }

        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("Emergency Command Legacy Section: \r\n");
            sb.Append("\tSerial: 0x" + EmergencyCommandSerial.ToString("X8") + "\r\n");
            sb.Append("\tStatus: " + EmergencyCommandStatus.ToString() + "\r\n");
            sb.Append("\tAcknowledge: 0x" + EmergencyCommandAcknowledgeSerial.ToString("X8") + "\r\n");
            // The zones are counted here but not listed.
            sb.Append("\tEmergency Zones: " + EmergencyZoneStates.Count.ToString() + "\r\n");
            return sb.ToString();
        }
    }
}
