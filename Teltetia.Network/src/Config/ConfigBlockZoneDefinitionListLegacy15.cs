/*
 * Reads and writes an older zone definition list block: the ConfigBlockBase header, a big-endian
 * 16-bit zone count, then each ConfigStructureZoneInfoLegacyV15 in turn. Each zone serializes,
 * loads and measures itself. This class only writes the count, sums the byte counts and pads the
 * total to even. Zones are read by creating an empty structure and calling its LoadBytesToBlock,
 * whose returned byte count moves the offset to the next zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
    {
    #region Block Version 1.5

    public class ConfigBlockZoneDefinitionListLegacy15 : ConfigBlockBase
        {
        #region Attributes

        private List<ConfigStructureZoneInfoLegacyV15> _zones;
        /// <summary>
        /// Covers only the zone count; the zones are measured one by one in GetByteLength.
        /// </summary>
        private const int StaticSize = 2; // size of all attributes: 2 for the number of zones to follow

        #endregion Attributes

        #region Constructors

        public ConfigBlockZoneDefinitionListLegacy15( Byte[] bytes, Int32 offsetToBlock )
            : base( bytes, offsetToBlock )
            {
            }

        public ConfigBlockZoneDefinitionListLegacy15( DeviceTypeId deviceTypeId, List<ConfigStructureZoneInfoLegacyV15> zones, Boolean generatedByReleaseBuild )
            : base( ConfigBlockTypes.BLOCK_ZONEDEF_LIST_DEPRECATED15, CreateSpecificIdForDevice(deviceTypeId), generatedByReleaseBuild )
            {
            // Keeps the caller's list reference, so later changes to that list change what this
            // block writes.
            this.Zones = zones;
            this.ComputeCRC();
            }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The setter is public, so callers can replace the list; nothing in it calls ComputeCRC.
        /// </summary>
        public List<ConfigStructureZoneInfoLegacyV15> Zones
            {
            get { return _zones; }
            set { _zones = value; }
            }

        #endregion Properties

        #region ConfigBlockBase Implementation

        public override Int32 ConvertBlockToBytes( byte[] bytes, int offsetToBlock )
            {
            Int32 byteCount = 0;

            byteCount += base.ConvertBlockToBytes( bytes, offsetToBlock );
            // Convert.ToUInt16 throws OverflowException for more than 65535 zones.
            byteCount += BigEndian.InsertBytes( Convert.ToUInt16(this.Zones.Count), bytes, offsetToBlock + byteCount );
            foreach (ConfigStructureZoneInfoLegacyV15 structure in this.Zones)
                {
                byteCount += structure.ConvertBlockToBytes( bytes, offsetToBlock + byteCount );
                }
            return byteCount;
            }

        internal override int LoadBytesToBlock( Byte[] bytes, Int32 offsetToBlock )
            {
            Int32 byteCount = 0;
            Int32 zonesCount = 0;

            byteCount += base.LoadBytesToBlock( bytes, offsetToBlock );
            zonesCount = BigEndian.ExtractUInt16( bytes, offsetToBlock + byteCount );
            byteCount += 2;
            // A fresh list replaces any previous zones, so repeated loads do not accumulate
            // entries.
            this.Zones = new List<ConfigStructureZoneInfoLegacyV15>();
            for (int i = 0; i < zonesCount; i++)
                {
                ConfigStructureZoneInfoLegacyV15 structure = new ConfigStructureZoneInfoLegacyV15();
                // The zone reports how many bytes it consumed, which keeps the offset right even
                // when zones differ in size.
                byteCount += structure.LoadBytesToBlock( bytes, offsetToBlock + byteCount );
                this.Zones.Add( structure );
                }
            return byteCount;
            }

        public override Int32 GetByteLength()
            {
            Int32 attributesSize = 0;
            foreach (ConfigStructureZoneInfoLegacyV15 structure in this.Zones)
                {
                attributesSize += structure.GetByteLength();
                }
            int byteLength = StaticSize + attributesSize + base.GetByteLength();
            // Pads an odd total to even, so 33 is returned as 34.
            return byteLength + (byteLength % 2);
            }

        public override String ToString()
            {
            StringBuilder sb = new StringBuilder( "Config Block Zone Def List : \r\n" );
            sb.Append( base.ToString() );
            // Each zone's own text is appended after the base description, in list order.
            foreach (ConfigStructureZoneInfoLegacyV15 structure in this.Zones)
                {
                sb.Append( structure.ToString() );
                }

            return sb.ToString();
            }

        #endregion ConfigBlockBase Implementation
        }

    #endregion Block Version 1.5
    }
