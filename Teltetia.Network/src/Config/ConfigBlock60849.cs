/*
 * Serializes a config block that extends ConfigBlock60849Legacy16 with two single-byte fields, an
 * LSI id and a minimum emergency zone id, which are written after whatever the base writes. The
 * create constructor sets both fields first and then computes the CRC, so the CRC covers their
 * final values. The byte-array constructor passes the buffer straight to the base.
 * ConvertBlockToBytes and LoadBytesToBlock must keep the same order: base bytes, then the LSI id,
 * then the minimum zone id.
 */
using System.Linq;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlock60849 : ConfigBlock60849Legacy16
    {
        private const int StaticSize = 2; // 1 for lsiid, 1 for minZoneID
        private byte _lsiId;
        private byte _minEmergenzyZoneId;
        
        //Create new
        public ConfigBlock60849(bool emergencyDevice, DeviceType deviceType, byte id, byte lsiId, byte maxZoneId, bool generatedByReleaseBuild) :
            base(emergencyDevice, deviceType, id, generatedByReleaseBuild, ConfigBlockTypes.BLOCK_60849)
        {
            _lsiId = lsiId;
            // The stored value is one above the given maximum, so maxZoneId 9 gives 10. A maximum
            // of 255 wraps to 0 under C#'s default unchecked conversion.
            _minEmergenzyZoneId = (byte)(maxZoneId + 1);
            ComputeCRC();
        }
        //Load from in-memory byte array
        public ConfigBlock60849(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock, ConfigBlockTypes.BLOCK_60849) { }
        public byte LSIId
        {
            get { return _lsiId; }
        }
        public byte MinEmergenzyZoneId { get { return _minEmergenzyZoneId; } }
        #region Base Methods
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            offset += BigEndian.InsertBytes(_lsiId, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(_minEmergenzyZoneId, bytes, offsetToBlock + offset);
            return offset;
        }
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.LoadBytesToBlock(bytes, offsetToBlock);
            // Each field is one byte, so the offset advances by 1 after each read, matching the
            // two single-byte writes in ConvertBlockToBytes.
            _lsiId = BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset += 1;
            _minEmergenzyZoneId = BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset += 1;
            return offset;
        }
        public override int GetByteLength()
        {
            // Adds the two own bytes to the base length and rounds up to even, so a base of 7
            // gives 9, padded to 10. ConvertBlockToBytes does not write the pad byte, so its
            // return value can be one less than this.
            int tempSize = ConfigBlock60849.StaticSize +
                base.GetByteLength();
            // Make sure it's padded thus divisible by 2!
            return tempSize + (tempSize % 2);
        }
        #endregion
    }
}
