/*
 * Describes one input as a fixed 135-byte block: its kind, then either a zone and zone state or a
 * fault type, then a name and a description. The type byte written first decides the layout of the
 * next three bytes. Fault inputs carry the fault type and two zero bytes, and other inputs carry a
 * zone byte and a 16-bit state. The name and description follow in fixed 31-byte and 100-byte
 * fields. ConvertBlockToBytes and LoadBytesToBlock must apply the same type test, or the two
 * fields would shift.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigStructureLSIInputConfig : ConfigStructure
    {
        /// <summary>
        /// 135 bytes: type (1), a 3-byte type-specific part, name (31) and description (100).
        /// </summary>
        internal const int StaticSize = 135;
        /// <summary>
        /// Only the fields that match the type carry meaning: faultType for Fault inputs, and zone
        /// and state for all other inputs. The remaining fields keep whatever they held before.
        /// </summary>
        LSIInputs type;
        byte zone;
        EmergencyZoneStates state;
        EmergencyFaultTypes faultType;
        string name;
        string description;

        /// <summary>
        /// Type, Zone, State and FaultType have no setters, so they change only through a
        /// constructor or LoadBytesToBlock; Name and Description can be reassigned at any time.
        /// </summary>
        public LSIInputs Type
        {
            get { return type; }
        }

        public byte Zone
        {
            get { return zone; }
        }

        public EmergencyZoneStates State
        {
            get { return state; }
        }

        public EmergencyFaultTypes FaultType
        {
            get { return faultType; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value;}
        }

        /// <summary>
        /// This is the zone-input form, and faultType keeps its default value.
        /// </summary>
        public ConfigStructureLSIInputConfig(string name, string description, LSIInputs type, byte zone, EmergencyZoneStates state)
        {
            // Null name and description become empty strings so serializing them does not fail.
            this.name = name == null ? string.Empty : name;
            this.description = description == null ? string.Empty : description;
            this.type = type;
            this.zone = zone;
            this.state = state;
        }

        /// <summary>
        /// Fault-input form: zone and state keep their default values.
        /// </summary>
        public ConfigStructureLSIInputConfig(string name, string description, LSIInputs type, EmergencyFaultTypes faultType)
        {
            this.name = name == null ? string.Empty : name;
            this.description = description == null ? string.Empty : description;
            this.type = type;
            this.faultType = faultType;
        }

        /// <summary>
        /// No fields are set here; the buffer and offset are passed to the base class.
        /// </summary>
        public ConfigStructureLSIInputConfig(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }
         
        /// <summary>
        /// Returns the total number of bytes written from offsetToBlock; 1 + 3 + 31 + 100 gives
        /// 135, matching StaticSize, when each insertion writes its full width.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            offset += Teltetia.BinaryUtils.BigEndian.InsertBytes((byte)type, bytes, offsetToBlock + offset);

            // The 3 bytes after the type are shared. E500IN inputs store the fault type and two
            // zero bytes. Other inputs store the zone and a 2-byte state, so both layouts keep the
            // name at the same offset.
            if(type == LSIInputs.Fault)
            {
                offset += Teltetia.BinaryUtils.BigEndian.InsertBytes(new byte[] {(byte) faultType, (byte) 0, (byte) 0}, bytes, offsetToBlock + offset);
            }
            else
            {
                offset += Teltetia.BinaryUtils.BigEndian.InsertBytes(zone, bytes, offsetToBlock + offset);
                offset += Teltetia.BinaryUtils.BigEndian.InsertBytes((ushort)state, bytes, offsetToBlock + offset);
            }
            // 135 - 1 - 3 - 100 = 31 bytes for the name; the next field gets 135 - 1 - 3 - 31 =
            // 100.
            offset += Teltetia.BinaryUtils.BigEndian.InsertBytes(name, bytes, offsetToBlock + offset, (StaticSize - 1 - 3 - 100));
            offset += Teltetia.BinaryUtils.BigEndian.InsertBytes(description, bytes, offsetToBlock + offset, (StaticSize - 1 - 3 - 31));
            return offset;
        }

        /// <summary>
        /// The type byte is read first because it selects the layout of the next three bytes.
        /// Either way the reader moves forward 1 + 3 + 31 + 100 = 135 bytes.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            type = (LSIInputs)Teltetia.BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset++;
            // Only the branch that matches the type assigns its fields. After loading a fault
            // input, zone and state keep their earlier values; after loading any other input,
            // faultType keeps its earlier value.
            if(type == LSIInputs.Fault)
            {
                faultType = (EmergencyFaultTypes) Teltetia.BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + offset);
                // Skips the fault type and both padding bytes.
                offset += 3;
            }
            else
            {
                zone = Teltetia.BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + offset);
                offset++;
                state = (EmergencyZoneStates)Teltetia.BinaryUtils.BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
                offset += 2;
            }
            // The name starts at byte 4 of the block and the description at byte 35.
            name = Teltetia.BinaryUtils.BigEndian.ExtractString(bytes, offsetToBlock + offset, (StaticSize - 1 - 3 - 100), true);
            offset += (StaticSize - 1 - 3 - 100);
            description = Teltetia.BinaryUtils.BigEndian.ExtractString(bytes, offsetToBlock + offset, (StaticSize - 1 - 3 - 31), true);
            offset += (StaticSize - 1 - 3 - 31);

            return offset;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }

        /// <summary>
        /// Prints all five values whatever the type, so the fields that the type does not use show
        /// their default or earlier values.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1} {2} {3} {4}", name, faultType, type, zone, state);
        }
    }
}
