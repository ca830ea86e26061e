/*
 * Turns a list of zone info entries into a config block and back, with the type set to the current
 * zone-list type. The block holds the base content, a 16-bit big-endian count and then each zone
 * in list order. The building constructor derives the specific id from a device type and computes
 * the CRC after storing the list. LoadBytesToBlock reads the count and fills each zone in place.
 * GetByteLength adds up the base length, the count and the zones, then rounds to an even total.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
 	/// <summary>
	/// Summary description for ConfigBlockZoneDefinitionList.
	/// </summary>
	public class ConfigBlockZoneDefinitionList : ConfigBlockBase
    {
        private const Int32 StaticSize = sizeof(UInt16);

        private List<ConfigStructureZoneInfo> _zones;

        #region Constructors

        public ConfigBlockZoneDefinitionList(
            Byte[] bytes,
            Int32 offsetToBlock)
            :
            base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockZoneDefinitionList(
            DeviceTypeId deviceTypeId,
            List<ConfigStructureZoneInfo> zones,
            Boolean generatedByReleaseBuild)
            :
            base(ConfigBlockTypes.BLOCK_ZONEDEF_LIST, ConfigBlockBase.CreateSpecificIdForDevice(deviceTypeId), generatedByReleaseBuild)
        {
            // ComputeCRC must come after Zones is set so that it covers the list; the public
            // setter does not call it, and a null list makes later conversions throw.
            Zones = zones;
            ComputeCRC();
        }

        #endregion

        #region Properties

        public List<ConfigStructureZoneInfo> Zones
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
            // Writing the base first puts the count at the same offset that LoadBytesToBlock reads
            // it from.
            bytesWritten += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Convert.ToUInt16 throws rather than truncating when there are more than 65535 zones.
            bytesWritten += BigEndian.InsertBytes(Convert.ToUInt16(Zones.Count), bytes, offsetToBlock + bytesWritten);

            foreach (ConfigStructureZoneInfo zone in Zones)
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

            // A fresh list replaces the old one on every load, so a count of 0 leaves it empty.
            Zones = new List<ConfigStructureZoneInfo>();
            for (Int32 c = 0 ; c < zoneCount ; c++)
            {
                ConfigStructureZoneInfo zone = new ConfigStructureZoneInfo();
                // Each zone reports how many bytes it consumed, and that value moves the offset to
                // the next zone.
                readBytes += zone.LoadBytesToBlock(bytes, offsetToBlock + readBytes);
                Zones.Add(zone);
            }

            // This returns the base bytes plus 2 plus each zone's consumed length.
            return readBytes;
        }

        public override Int32 GetByteLength()
        {
            Int32 zonesLength = 0;
            foreach (ConfigStructureZoneInfo zone in Zones)
                zonesLength += zone.GetByteLength();

            // For example, a base of 20 and one 9-byte zone give 2 + 9 + 20 = 31, which is
            // returned as 32.
            Int32 byteLength = (StaticSize + zonesLength + base.GetByteLength());
            // Padding to an even length, for example 11 to 12, is counted here but never written
            // by ConvertBlockToBytes.
            return (byteLength + (byteLength % 2));
        }

        public override String ToString()
        {
            StringBuilder retString = new StringBuilder("Config Block Zone Def List : \r\n");
            retString.Append(base.ToString());
            // Each zone's text is appended after the base text in list order.
            foreach (ConfigStructureZoneInfo zone in Zones)
            {
                retString.Append(zone.ToString());
            }
            return (retString.ToString());
        }

        #endregion // End Conversion Methods
    }
}
