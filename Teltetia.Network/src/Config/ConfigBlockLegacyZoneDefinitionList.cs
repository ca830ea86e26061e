/*
 * Turns a list of legacy zone info entries into a config block and back. The block holds the base
 * content, then a 16-bit big-endian count, then each entry. The building constructor ties the
 * specific id to a device type and computes the CRC after storing the list. LoadBytesToBlock reads
 * the count and fills each entry in place, moving forward by the number of bytes each load
 * reports. GetByteLength adds up the same parts and pads the total to an even size.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
	/// Summary description for ConfigBlockLegacyZoneDefinitionList.
	/// </summary>
	public class ConfigBlockLegacyZoneDefinitionList : ConfigBlockBase
    {
        private const Int32 StaticSize = sizeof(UInt16);

        private List<ConfigStructureLegacyZoneInfo> _zones;

        #region Constructors

        public ConfigBlockLegacyZoneDefinitionList(
            Byte[] bytes,
            Int32 offsetToBlock)
            :
            base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockLegacyZoneDefinitionList(
            DeviceTypeId deviceTypeId,
            List<ConfigStructureLegacyZoneInfo> zones,
            Boolean generatedByReleaseBuild)
            :
            base(ConfigBlockTypes.BLOCK_ZONEDEF_LIST_DEPRECATED, ConfigBlockBase.CreateSpecificIdForDevice(deviceTypeId), generatedByReleaseBuild)
        {
            // The block type used is the deprecated zone-list type; the CRC is computed once the
            // list is set, and assigning Zones later does not recompute it.
            Zones = zones;
            ComputeCRC();
        }

        #endregion

        #region Properties

        public List<ConfigStructureLegacyZoneInfo> Zones
        {
            get { return _zones; }
            set { _zones = value; }
        }

        #endregion // End Properties

        #region Conversion Methods

        public override Int32 ConvertBlockToBytes(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 bytesWritten = 0;
            // The base content is written first, and the count and entries follow in the order
            // LoadBytesToBlock expects.
            bytesWritten += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Convert.ToUInt16 throws above 65535 zones, so the count field cannot wrap.
            bytesWritten += BigEndian.InsertBytes(Convert.ToUInt16(Zones.Count), bytes, offsetToBlock + bytesWritten);

            foreach (ConfigStructureLegacyZoneInfo zone in Zones)
            {
                bytesWritten += zone.ConvertBlockToBytes(bytes, offsetToBlock + bytesWritten);
            }

            return bytesWritten;
        }

        internal override Int32 LoadBytesToBlock(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 readBytes = 0;
            readBytes += base.LoadBytesToBlock(bytes, offsetToBlock);
            UInt16 zoneCount = BigEndian.ExtractUInt16(bytes, offsetToBlock + readBytes);          
            readBytes += sizeof(UInt16);

            // Any earlier list is discarded, so a count of 0 gives an empty list.
            Zones = new List<ConfigStructureLegacyZoneInfo>();
            for (Int32 c = 0 ; c < zoneCount ; c++)
            {
                // Each entry starts empty and is then filled from the buffer. This differs from
                // the emergency list, where the constructor itself reads the bytes.
                ConfigStructureLegacyZoneInfo zone = new ConfigStructureLegacyZoneInfo();
                // The offset advances by the size that the legacy zone reports from its own load.
                readBytes += zone.LoadBytesToBlock(bytes, offsetToBlock + readBytes);
                Zones.Add(zone);
            }

            // The result is the base bytes plus 2 plus the sum of the values each entry's load
            // returned.
            return readBytes;
        }

        public override Int32 GetByteLength()
        {
            Int32 zonesLength = 0;
            foreach (ConfigStructureLegacyZoneInfo zone in Zones)
                zonesLength += zone.GetByteLength();

            // With a base of 20 and three 5-byte zones, 2 + 15 + 20 = 37.
            Int32 byteLength = (StaticSize + zonesLength + base.GetByteLength());
            // An odd total gains one pad byte, so 9 becomes 10.
            return (byteLength + (byteLength % 2));
        }

        public override String ToString()
        {
            // This label matches the non-legacy list, so the log text alone does not tell the two
            // block types apart.
            StringBuilder retString = new StringBuilder("Config Block Zone Def List : \r\n");
            retString.Append(base.ToString());
            // A null Zones list makes this loop throw NullReferenceException.
            foreach (ConfigStructureLegacyZoneInfo zone in Zones)
            {
                retString.Append(zone.ToString());
            }
            return (retString.ToString());
        }

        #endregion // End Conversion Methods
    }
}
