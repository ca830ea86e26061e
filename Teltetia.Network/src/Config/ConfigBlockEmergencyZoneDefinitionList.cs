/*
 * Turns a list of emergency zone definitions into one config block and back. The block holds the
 * base content, then a 16-bit big-endian count, then each definition in list order. The building
 * constructor stores the list and then calls ComputeCRC. The byte-array constructor passes the
 * buffer to the base class, and LoadBytesToBlock rebuilds a fresh list by reading the count and
 * building that many definitions back to back. GetByteLength adds up the same parts that
 * ConvertBlockToBytes writes and rounds the total up to an even number.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
 	/// <summary>
	/// Summary description for ConfigBlockEmergencyZoneDefinitionList.
	/// </summary>
	public class ConfigBlockEmergencyZoneDefinitionList : ConfigBlockBase
    {
        /// <summary>
        /// Only the 2-byte count has a fixed size; the rest of the length comes from the base block
        /// and the definitions.
        /// </summary>
        private const Int32 StaticSize = sizeof(UInt16);

        private List<ConfigStructureEmergencyZoneDefinition> _emergencyZones;

        #region Constructors

        public ConfigBlockEmergencyZoneDefinitionList(
            Byte[] bytes,
            Int32 offsetToBlock)
            :
            base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockEmergencyZoneDefinitionList(
            DeviceTypeId deviceTypeId,
            List<ConfigStructureEmergencyZoneDefinition> emergencyZones,
            Boolean generatedByReleaseBuild)
            :
            base(ConfigBlockTypes.BLOCK_EMERG_ZONEDEF_LIST, ConfigBlockBase.CreateSpecificIdForDevice(deviceTypeId), generatedByReleaseBuild)
        {
            // ComputeCRC runs after the list is assigned, so it sees the final contents; the
            // public EmergencyZones setter does not call it again. A null list is accepted here,
            // but the conversion methods then throw NullReferenceException.
            EmergencyZones = emergencyZones;
            ComputeCRC();
        }

        #endregion

        #region Properties

        public List<ConfigStructureEmergencyZoneDefinition> EmergencyZones
        {
            get { return _emergencyZones; }
            set { _emergencyZones = value; }
        }

        #endregion // End Properties

        #region Conversion Methods

        public override Int32 ConvertBlockToBytes(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 bytesWritten = 0;
            // The base content goes first so the count sits right after it, which is the order
            // LoadBytesToBlock reads back.
            bytesWritten += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Convert.ToUInt16 throws when the list holds more than 65535 entries.
            bytesWritten += BigEndian.InsertBytes(Convert.ToUInt16(EmergencyZones.Count), bytes, offsetToBlock + bytesWritten);

            foreach (ConfigStructureEmergencyZoneDefinition zone in EmergencyZones)
            {
                bytesWritten += zone.ConvertBlockToBytes(bytes, offsetToBlock + bytesWritten);
            }

            // With a base that writes 20 bytes and two definitions of 7 bytes each, this returns
            // 20 + 2 + 14 = 36.
            return bytesWritten;
        }

        internal override Int32 LoadBytesToBlock(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 readBytes = 0;
            readBytes += base.LoadBytesToBlock(bytes, offsetToBlock);
            UInt16 emergencyZoneCount = BigEndian.ExtractUInt16(bytes, offsetToBlock + readBytes);
            readBytes += sizeof(UInt16);

            // A new list replaces any existing one, so a stored count of 0 leaves an empty list,
            // not null.
            EmergencyZones = new List<ConfigStructureEmergencyZoneDefinition>();
            for (Int32 c = 0 ; c < emergencyZoneCount ; c++)
            {
                // Each definition is built from the buffer at the current offset, and its reported
                // length then moves the offset forward.
                ConfigStructureEmergencyZoneDefinition emergencyZone =
                    new ConfigStructureEmergencyZoneDefinition(bytes, offsetToBlock + readBytes);
                readBytes += emergencyZone.GetByteLength();
                EmergencyZones.Add(emergencyZone);
            }

            // The total is the base bytes plus 2 plus each definition's reported length, so a
            // caller can find where the block ends.
            return readBytes;
        }

        public override Int32 GetByteLength()
        {
            Int32 emergencyZonesLength = 0;
            foreach (ConfigStructureEmergencyZoneDefinition emergencyZone in EmergencyZones)
                emergencyZonesLength += emergencyZone.GetByteLength();

            // With a base of 20 and one 7-byte definition, 2 + 7 + 20 = 29, which is returned as
            // 30; with two such definitions, 36 stays 36.
            Int32 byteLength = (StaticSize + emergencyZonesLength + base.GetByteLength());
            // Rounded up to an even byte count; the pad byte is not written.
            return (byteLength + (byteLength % 2));
        }

        public override String ToString()
        {
            StringBuilder retString = new StringBuilder("Config Block Emergency Zone Def List : \r\n");
            retString.Append(base.ToString());
            // Each definition's text follows the base text in list order; a null list throws here
            // as well.
            foreach (ConfigStructureEmergencyZoneDefinition emergencyZone in EmergencyZones)
            {
                retString.Append(emergencyZone.ToString());
            }
            return (retString.ToString());
        }

        #endregion // End Conversion Methods
    }
}
