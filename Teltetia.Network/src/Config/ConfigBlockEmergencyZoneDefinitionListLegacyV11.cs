/*
 * Holds a list of emergency zone definition structures for one device and converts it to and from
 * bytes after the base header. The byte layout is a big-endian 16-bit count followed by each
 * definition's own bytes. Loading reads the count, builds each definition from the running offset,
 * and advances by the length that definition reports. GetByteLength sums the definitions, the
 * two-byte count and the header, then rounds up to even.
 */
using System;
using System.Collections.Generic;

using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockEmergencyZoneDefinitionListLegacyV11 : ConfigBlockBase
    {
        #region Private Constants and Statics
            private const Int32 StaticSize = sizeof(UInt16);
        #endregion
        #region Private Fields
            private List<ConfigStructureEmergencyZoneDefinitionLegacyV11>               _emergencyZones;
        #endregion
        #region Public Constructors
            public ConfigBlockEmergencyZoneDefinitionListLegacyV11(Byte[] bytes, Int32 offsetToBlock)
                : base(bytes, offsetToBlock)
            {
            }
            public ConfigBlockEmergencyZoneDefinitionListLegacyV11(DeviceTypeId deviceTypeId, List<ConfigStructureEmergencyZoneDefinitionLegacyV11> emergencyZones, bool generatedByReleaseBuild)
                : base(ConfigBlockTypes.BLOCK_DEPRECATED_EMERG_ZONEDEF_LIST, ConfigBlockBase.CreateSpecificIdForDevice(deviceTypeId), generatedByReleaseBuild)
            {
                this.EmergencyZones = emergencyZones;
                // ComputeCRC runs only after the list is assigned. Assigning EmergencyZones later
                // through the public setter does not call it again.
                this.ComputeCRC();
            }
        #endregion

        #region Public Methods
            public List<ConfigStructureEmergencyZoneDefinitionLegacyV11> EmergencyZones
            {
                get { return _emergencyZones; }
                set { _emergencyZones = value; }
            }

            public override Int32 ConvertBlockToBytes(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
                // Convert.ToUInt16 throws OverflowException above 65535 definitions.
                offset += BigEndian.InsertBytes(Convert.ToUInt16(this.EmergencyZones.Count), bytes, offsetToBlock + offset);

                foreach (ConfigStructureEmergencyZoneDefinitionLegacyV11 emergencyZone in this.EmergencyZones)
                {
                    offset += emergencyZone.ConvertBlockToBytes(bytes, offsetToBlock + offset);
                }

                return offset;
            }

            internal override Int32 LoadBytesToBlock(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                offset += base.LoadBytesToBlock(bytes, offsetToBlock); // Get Id..
                UInt16 numberOfDefs = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);  offset += sizeof(UInt16);

                // A fresh list replaces any earlier one, so loading never appends to previous
                // contents.
                this.EmergencyZones = new List<ConfigStructureEmergencyZoneDefinitionLegacyV11>();
                
                for (int defCount = 0; defCount < numberOfDefs; defCount++)
                {
                    ConfigStructureEmergencyZoneDefinitionLegacyV11 emergencyZone = new ConfigStructureEmergencyZoneDefinitionLegacyV11(bytes, offsetToBlock + offset);

                    // Advancing by the reported length is the only thing that locates the next
                    // definition, so each definition's GetByteLength must equal the bytes it
                    // consumed.
                    offset += emergencyZone.GetByteLength();

                    this.EmergencyZones.Add(emergencyZone);
                }

                return offset;
            }

            public override Int32 GetByteLength()
            {
                Int32 bytes = 0;
                foreach (ConfigStructureEmergencyZoneDefinitionLegacyV11 emergencyZone in this.EmergencyZones)
                {
                    bytes += emergencyZone.GetByteLength();
                }

                Int32 totalBytes = StaticSize + bytes + base.GetByteLength();

                // An odd total is rounded up by one. For example, two 7-byte definitions, the
                // 2-byte count and a 21-byte header give 37, which becomes 38.
                return totalBytes + (totalBytes % 2);
            }
        #endregion
    }
}
