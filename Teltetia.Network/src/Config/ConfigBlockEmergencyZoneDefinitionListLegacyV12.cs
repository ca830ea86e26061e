/*
 * Holds a list of V12 emergency zone definition structures for one device under its own block
 * type, serialised after the base header. The layout is a big-endian 16-bit count followed by each
 * definition's bytes. Loading rebuilds the list from that count, advancing by each definition's
 * reported length. GetByteLength sums the same parts and rounds up to even. ToString prints the
 * header text followed by each definition's text.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockEmergencyZoneDefinitionListLegacyV12 : ConfigBlockBase
    {
        #region Private Constants and Statics
            private const Int32 StaticSize = sizeof(UInt16);
        #endregion
        #region Private Fields
            private List<ConfigStructureEmergencyZoneDefinitionLegacyV12>               _emergencyZones;
        #endregion
        #region Public Constructors
            public ConfigBlockEmergencyZoneDefinitionListLegacyV12(Byte[] bytes, Int32 offsetToBlock)
                : base(bytes, offsetToBlock)
            {
            }
            public ConfigBlockEmergencyZoneDefinitionListLegacyV12(DeviceTypeId deviceTypeId, List<ConfigStructureEmergencyZoneDefinitionLegacyV12> emergencyZones, bool generatedByReleaseBuild)
                : base(ConfigBlockTypes.BLOCK_DEPRECATED_V12_EMERG_ZONEDEF_LIST, ConfigBlockBase.CreateSpecificIdForDevice(deviceTypeId), generatedByReleaseBuild)
            {
                this.EmergencyZones = emergencyZones;
                // The CRC is computed once, after the list is set. Later changes through the
                // public EmergencyZones setter, or to the list's contents, do not trigger another
                // call here.
                this.ComputeCRC();
            }
        #endregion

        #region Public Methods
            public List<ConfigStructureEmergencyZoneDefinitionLegacyV12> EmergencyZones
            {
                get { return _emergencyZones; }
                set { _emergencyZones = value; }
            }

            public override Int32 ConvertBlockToBytes(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
                // The count is two bytes, and Convert.ToUInt16 throws OverflowException past
                // 65535.
                offset += BigEndian.InsertBytes(Convert.ToUInt16(this.EmergencyZones.Count), bytes, offsetToBlock + offset);

                foreach (ConfigStructureEmergencyZoneDefinitionLegacyV12 emergencyZone in this.EmergencyZones)
                {
                    offset += emergencyZone.ConvertBlockToBytes(bytes, offsetToBlock + offset);
                }

                return offset;
            }

            internal override Int32 LoadBytesToBlock(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                offset += base.LoadBytesToBlock(bytes, offsetToBlock); // Get Id..
                // The count must be read before the loop because it alone says how many
                // definitions follow. Nothing else marks the end of the list.
                UInt16 numberOfDefs = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);  offset += sizeof(UInt16);

                // This replaces any previous list, so reloading does not append.
                this.EmergencyZones = new List<ConfigStructureEmergencyZoneDefinitionLegacyV12>();
                
                for (int defCount = 0; defCount < numberOfDefs; defCount++)
                {
                    ConfigStructureEmergencyZoneDefinitionLegacyV12 emergencyZone = new ConfigStructureEmergencyZoneDefinitionLegacyV12(bytes, offsetToBlock + offset);

                    // Each definition starts where the previous one's reported length ends.
                    offset += emergencyZone.GetByteLength();

                    this.EmergencyZones.Add(emergencyZone);
                }

                return offset;
            }

            public override Int32 GetByteLength()
            {
                Int32 bytes = 0;
                foreach (ConfigStructureEmergencyZoneDefinitionLegacyV12 emergencyZone in this.EmergencyZones)
                {
                    bytes += emergencyZone.GetByteLength();
                }

                Int32 totalBytes = StaticSize + bytes + base.GetByteLength();

                // The total is padded to an even byte count: 37 becomes 38, while 36 is left
                // unchanged.
                return totalBytes + (totalBytes % 2);
            }

            public override String ToString()
            {
                StringBuilder builder = new StringBuilder("Config Block Emergency Zone Def List : \r\n");

                builder.Append(base.ToString());
                // Definitions print in list order, which is also their order in the bytes.
                foreach (ConfigStructureEmergencyZoneDefinitionLegacyV12 emergencyZone in this.EmergencyZones)
                {
                    builder.Append(emergencyZone.ToString());
                }

                return builder.ToString();
            }
        #endregion
    }
}
