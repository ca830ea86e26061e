/*
 * Describes an emergency zone by number, name, phased evacuation delay and description, packed
 * into a fixed 136-byte block. The layout on both write and read is the zone (1 byte), the delay
 * (4-byte uint), the name (31 bytes) and the description (100 bytes). Both text widths are derived
 * from StaticSize, so changing it shifts both fields. The delay comes before the name on the wire,
 * although the properties list the name first.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureEmergencyZoneDefinition : ConfigStructure
    {
        const int StaticSize = 136;
        byte zone;
        string name;
        uint phasedEvacuationDelay;
        string description;

        public byte Zone
        {
            get { return zone; }
        }

        public string Name
        {
            get { return name; }
        }
        public uint PhasedEvacuationDelay
        {
            get { return phasedEvacuationDelay; }
        }

        public string Description
        {
            get { return description; }
        }

        public ConfigStructureEmergencyZoneDefinition(byte zone, string name, uint phasedEvacuationDelay, string description)
        {
            this.zone = zone;
            this.name = name;
            this.phasedEvacuationDelay = phasedEvacuationDelay;
            this.description = description;
        }

        public ConfigStructureEmergencyZoneDefinition(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }
         
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            offset += BigEndian.InsertBytes(zone, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(phasedEvacuationDelay, bytes, offsetToBlock + offset);
            // Name width is 136 - 1 - 4 - 100 = 31 bytes, which leaves 100 for the description.
            offset += BigEndian.InsertBytes(name, bytes, offsetToBlock + offset, (StaticSize - 1 - 4 - 100));
            // Description width is 136 - 1 - 4 - 31 = 100, so the four fields add up to exactly
            // 136.
            offset += BigEndian.InsertBytes(description, bytes, offsetToBlock + offset, (StaticSize - 1 - 4 - 31));
            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            // Reads follow the write order exactly: zone, then delay, then name, then description.
            zone = BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset++;
            phasedEvacuationDelay = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;
            name = BigEndian.ExtractString(bytes, offsetToBlock + offset, (StaticSize - 1 - 4 - 100), true);
            offset += (StaticSize - 1 - 4 - 100);
            description = BigEndian.ExtractString(bytes, offsetToBlock + offset, (StaticSize - 1 - 4 - 31), true);
            offset += (StaticSize - 1 - 4 - 31);

            return offset;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }
    }
}
