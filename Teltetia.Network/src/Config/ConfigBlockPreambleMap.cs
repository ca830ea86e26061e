/*
 * Records how preambles are assigned to one device or device item: a preamble mode, a flag for
 * custom preambles in the world, and a list of preamble structures. The two value constructors
 * differ only in the specific id. One builds it from a DeviceTypeId, the other from a device type,
 * id and item; both store the three values and compute the CRC. After the base header the bytes
 * hold the mode, the flag, a two-byte big-endian count, then each preamble in order. Loading reads
 * the same sequence, sizes the list from the count, and steps past each preamble by its own
 * GetByteLength.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    /// <summary>
	/// Summary description for ConfigBlockPreambleMap.
	/// </summary>
	public class ConfigBlockPreambleMap : ConfigBlockBase
    {
        /// <summary>
        /// Four bytes in all, since sizeof(Boolean) is 1 in C#: one for the mode, one for the flag
        /// and two for the count.
        /// </summary>
        private const Int32 StaticSize = sizeof(Byte) + // preamble mode
                                         sizeof(Boolean) + // custom preambles
                                         sizeof(UInt16);  // preambles

        private PreambleMode preambleMode;
        private Boolean worldUsesCustomPreambles;
        private List<ConfigStructurePreamble> preambles;

        #region Constructors

        public ConfigBlockPreambleMap(
            Byte[] bytes,
            Int32 offsetToBlock)
            :
            base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockPreambleMap(
            DeviceTypeId deviceTypeId,
            PreambleMode preambleMode,
            Boolean worldUsesCustomPreambles,
            List<ConfigStructurePreamble> preambles,
            Boolean generatedByReleaseBuild
            )
            :
            base(ConfigBlockTypes.BLOCK_PREAMBLE_MAP, ConfigBlockBase.CreateSpecificIdForDevice(deviceTypeId), generatedByReleaseBuild)
        {
            this.preambleMode = preambleMode;
            this.worldUsesCustomPreambles = worldUsesCustomPreambles;
            // The caller's list is assigned directly, so later edits to it change this block's
            // contents and length.
            this.preambles = preambles;
            ComputeCRC();
        }

        public ConfigBlockPreambleMap(
            DeviceType deviceType,
            Byte deviceId,
            Byte deviceItem,
            PreambleMode preambleMode,
            Boolean worldUsesCustomPreambles,
            List<ConfigStructurePreamble> preambles,
            Boolean generatedByReleaseBuild
            )
            :
            base(ConfigBlockTypes.BLOCK_PREAMBLE_MAP, ConfigBlockBase.CreateSpecificIdForDeviceItem(deviceType, deviceId, deviceItem), generatedByReleaseBuild)
        {
            this.preambleMode = preambleMode;
            this.worldUsesCustomPreambles = worldUsesCustomPreambles;
            this.preambles = preambles;
            // The CRC is computed last, after the mode, flag and list are in place.
            ComputeCRC();
        }

        #endregion

        #region Properties

        public PreambleMode PreambleMode { get { return preambleMode; } }
        public Boolean WorldUsesCustomPreambles { get { return worldUsesCustomPreambles; } }
        public List<ConfigStructurePreamble> Preambles { get { return preambles; } }

        #endregion // End Properties

        #region Conversion Methods

        public override Int32 ConvertBlockToBytes(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 bytesWritten = 0;
            bytesWritten += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // The mode, flag and count go out in the order LoadBytesToBlock reads them.
            bytesWritten += BigEndian.InsertBytes((Byte)preambleMode, bytes, offsetToBlock + bytesWritten);
            bytesWritten += BigEndian.InsertBytes(worldUsesCustomPreambles, bytes, offsetToBlock + bytesWritten);
            // The count is written as a UInt16; Convert.ToUInt16 throws OverflowException above
            // 65535 preambles.
            bytesWritten += BigEndian.InsertBytes(Convert.ToUInt16(preambles.Count), bytes, offsetToBlock + bytesWritten);

            foreach (ConfigStructurePreamble preamble in preambles)
            {
                bytesWritten += preamble.ConvertBlockToBytes(bytes, offsetToBlock + bytesWritten);
            }

            return (bytesWritten);
        }

        internal override Int32 LoadBytesToBlock(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            UInt16 numStructures;

            Int32 readBytes = 0;
            readBytes += base.LoadBytesToBlock(bytes, offsetToBlock);
            preambleMode = (PreambleMode)BigEndian.ExtractByte(bytes, offsetToBlock + readBytes);
            readBytes++;
            worldUsesCustomPreambles = BigEndian.ExtractBool(bytes, offsetToBlock + readBytes);
            readBytes++;            
            numStructures = BigEndian.ExtractUInt16(bytes, offsetToBlock + readBytes);
            // A new list sized to the read count replaces any previous one; a count of 0 leaves it
            // empty and reads no further bytes.
            preambles = new List<ConfigStructurePreamble>(numStructures);
            readBytes+=2;
            for (Int32 c = 0 ; c < numStructures ; c++)
            {
                ConfigStructurePreamble p = new ConfigStructurePreamble(bytes, offsetToBlock + readBytes);
                preambles.Add(p);
                // Each preamble reports its own length, which moves the offset to where the next
                // one starts.
                readBytes += p.GetByteLength();
            }

            return (readBytes);
        }

        public override Int32 GetByteLength()
        {
            Int32 preambleStructureLength = 0;
            foreach (ConfigStructurePreamble preamble in preambles)
            {
                preambleStructureLength += preamble.GetByteLength();
            }

            // The sum is narrowed to UInt16 before padding, and an odd result such as 41 becomes
            // 42.
            UInt16 byteLength = (UInt16)(StaticSize + preambleStructureLength + base.GetByteLength());
            return (byteLength + (byteLength % 2));
        }

        public override String ToString()
        {
            StringBuilder retString =
                new StringBuilder("Config Block Preamble Map : \r\n");

            retString.Append(base.ToString());

            // Prints the base header and each preamble's own text, but not the mode or the
            // custom-preamble flag.
            foreach (ConfigStructurePreamble preamble in preambles)
            {
                retString.Append(preamble.ToString());
            }

            return (retString.ToString());
        }

        #endregion
    }
}
