/*
 * Carries a zone's number, availability flag and emergency state as a fixed 4-byte block. The
 * block holds the zone byte, one byte for the boolean, then the state enum as a 2-byte value. The
 * value constructor sets these through the private setters. LoadBytesToBlock refills them from a
 * buffer in the same order ConvertBlockToBytes writes them.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureEmergencyZoneInfo : ConfigStructure
    {
        public const int StaticSize = 4;
        private byte _zone;
        private bool _isAvailable;
        private EmergencyZoneStates _emergencyZoneState;

        public ConfigStructureEmergencyZoneInfo(byte zone, bool isAvailable, EmergencyZoneStates emergencyZoneState)
        {
            Zone = zone;
            IsAvailable = isAvailable;
            EmergencyZoneState = emergencyZoneState;
        }

        public ConfigStructureEmergencyZoneInfo(byte[] bytes, int offsetToBlock)
            : base(bytes,offsetToBlock)
        {
        }

        public byte Zone
        {
            get { return _zone; }
            private set { _zone = value; }
        }

        public bool IsAvailable
        {
            get { return _isAvailable; }
            private set { _isAvailable = value; }
        }

        public EmergencyZoneStates EmergencyZoneState
        {
            get { return _emergencyZoneState; }
            private set { _emergencyZoneState = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            offset += BigEndian.InsertBytes(Zone, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(IsAvailable, bytes, offsetToBlock + offset);
            // The state is narrowed to ushort, so only values that fit in 16 bits survive the
            // round trip. LoadBytesToBlock casts back from the same two bytes.
            offset += BigEndian.InsertBytes((ushort) EmergencyZoneState, bytes, offsetToBlock + offset);

            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            Zone = BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset++;
            // The availability flag occupies one byte, matching the single-byte advance that
            // follows.
            IsAvailable = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset++;
            EmergencyZoneState = (EmergencyZoneStates)BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            
            return offset;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }
    }
}
