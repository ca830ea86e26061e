/*
 * Reads and writes an older preamble map block: the ConfigBlockBase header, a big-endian 16-bit
 * count, then each ConfigStructurePreambleLegacyV15 serialized by itself. All per-entry work is
 * delegated to the structure. ConvertBlockToBytes sums what each entry writes, and
 * LoadBytesToBlock builds each entry from the buffer and advances by its GetByteLength.
 * GetByteLength and ToString iterate the same list. The value constructor stores the given list
 * directly before calling ComputeCRC.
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

    public class ConfigBlockPreambleMapLegacyV15 : ConfigBlockBase
    {
        /// <summary>
        /// Set only by the value constructor or by LoadBytesToBlock; Preambles returns this same
        /// list, so callers can change its entries.
        /// </summary>
        private List<ConfigStructurePreambleLegacyV15> _preambles;
        private const int StaticSize = 2; // size of all attributes: 2 for the number of preambles to follow

        public ConfigBlockPreambleMapLegacyV15( Byte[] bytes, Int32 offsetToBlock ) : base( bytes, offsetToBlock )
            {
            }

        public ConfigBlockPreambleMapLegacyV15(DeviceTypeId deviceTypeId, List<ConfigStructurePreambleLegacyV15> preambles, Boolean generatedByReleaseBuild )
            : base( ConfigBlockTypes.BLOCK_PREAMBLE_MAP_DEPRECATED15, CreateSpecificIdForDevice(deviceTypeId), generatedByReleaseBuild )
            {
            this._preambles = preambles;
            this.ComputeCRC();
            }

        public List<ConfigStructurePreambleLegacyV15> Preambles
            {
            get { return _preambles; }
            }

        #region ConfigBlockBase Implementation
        public override Int32 ConvertBlockToBytes( byte[] bytes, int offsetToBlock )
        {
            Int32 byteCount = 0;

            byteCount += base.ConvertBlockToBytes( bytes, offsetToBlock );
            // Convert.ToUInt16 throws OverflowException if the list holds more than 65535
            // preambles.
            byteCount += BigEndian.InsertBytes( Convert.ToUInt16(this._preambles.Count), bytes, offsetToBlock + byteCount);
            foreach (ConfigStructurePreambleLegacyV15 preamble in this._preambles)
                {
                byteCount += preamble.ConvertBlockToBytes( bytes, offsetToBlock + byteCount );
                }
            return byteCount;
        }

        internal override int LoadBytesToBlock( Byte[] bytes, Int32 offsetToBlock )
            {
            UInt16 preambleCount;
            Int32 byteCount = 0;

            byteCount += base.LoadBytesToBlock( bytes, offsetToBlock );
            preambleCount = BigEndian.ExtractUInt16( bytes, offsetToBlock + byteCount );
            // Replaces any earlier list, with its capacity set up front to the count read from the
            // buffer.
            this._preambles = new List<ConfigStructurePreambleLegacyV15>( preambleCount );
            byteCount += 2;
            for (int i = 0; i < preambleCount; i++)
                {
                ConfigStructurePreambleLegacyV15 preamble = new ConfigStructurePreambleLegacyV15( bytes, offsetToBlock + byteCount );
                this._preambles.Add( preamble );
                // Each preamble's own reported length moves the offset to the next one, so entries
                // may differ in size.
                byteCount += preamble.GetByteLength();
                }
            return byteCount;
            }

        public override Int32 GetByteLength()
            {
            int attributesSize = 0;
            foreach (ConfigStructurePreambleLegacyV15 structure in this._preambles)
                {
                attributesSize += structure.GetByteLength();
                }
            UInt16 byteLength = (UInt16)(StaticSize + attributesSize + base.GetByteLength());
            // Pads an odd total to even, so 71 becomes 72 and an even total is returned unchanged.
            return byteLength + (UInt16)(byteLength % 2);
            }

        public override String ToString()
            {
            StringBuilder sb = new StringBuilder( "Config Block Preamble Map : \r\n" );
            sb.Append( base.ToString() );
            // Each preamble's own text is appended after the base description, with no separator
            // added here.
            foreach (ConfigStructurePreambleLegacyV15 structure in this._preambles)
                {
                sb.Append( structure.ToString() );
                }
            return sb.ToString();
            }
         #endregion ConfigBlockBase Implementation
    }
    #endregion Block Version 1.5
    }
