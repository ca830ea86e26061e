/*
 * Stores one timeout value keyed by a timeout type, either globally or for a specific device. The
 * global constructor uses the timeout type itself as the block id. The device constructor builds
 * the id from the device type, device id and timeout type, and DeviceTypeId decodes it again.
 * After the base header, the body is one byte for the type and two bytes for the value.
 */
using System;
using System.Linq;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockTimeOut : ConfigBlockBase
    {
        /// <summary>
        /// Odd totals are padded in GetByteLength.
        /// </summary>
        public const int StaticSize = 3; //byte TimeoutId, UInt16 Timeout

        private UInt16 _timeout;
        private TimeoutTypes _timeoutId;

        //Create new block
        public ConfigBlockTimeOut(TimeoutTypes timeoutId, int timeout, bool generatedByReleaseBuild) :
            base(ConfigBlockTypes.BLOCK_TIMEOUT, (UInt32)timeoutId, generatedByReleaseBuild)
        {
            _timeoutId = timeoutId;
            // Convert.ToUInt16 throws OverflowException for values below 0 or above 65535, so the
            // timeout must fit in 16 bits.
            _timeout = Convert.ToUInt16(timeout);
            ComputeCRC();
        }
        //Create new block, for specific device items
        public ConfigBlockTimeOut(DeviceTypeId deviceTypeId, TimeoutTypes timeoutId, int timeout, bool generatedByReleaseBuild) :
            base(ConfigBlockTypes.BLOCK_TIMEOUT, CreateSpecificIdForDeviceItem(deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte)timeoutId), generatedByReleaseBuild)
        {
            _timeoutId = timeoutId;
            _timeout = Convert.ToUInt16(timeout);
            ComputeCRC();
        }
        //Load from in-memory byte array
        public ConfigBlockTimeOut(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock) { }

        public TimeoutTypes TimeoutId
        {
            get { return _timeoutId; }
        }
        public UInt16 Timeout
        {
            get { return _timeout; }
        }
        public DeviceTypeId DeviceTypeId
        { 
            // Decodes the device from the block's specific id rather than from a stored field.
            get { return GetDeviceFromSpecificId(this.GUID.BlockId.SpecificBlockId); }
        }
        #region Base Methods
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // The timeout type is written as a single byte, so only values up to 255 survive a
            // round trip.
            bytes[offsetToBlock + offset] = (byte)TimeoutId;
            offset += 1;
            offset += BigEndian.InsertBytes(Timeout, bytes, offsetToBlock + offset);
            return offset;
        }
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.LoadBytesToBlock(bytes, offsetToBlock);
            _timeoutId = (TimeoutTypes)bytes[offsetToBlock + offset];
            offset += 1;
            // The value follows the type byte and takes two bytes, advancing the offset by 2.
            _timeout = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            return offset;
        }
        public override int GetByteLength()
        {
            // For example, a 10-byte base gives 13, which is padded to 14.
            int tempSize = ConfigBlockTimeOut.StaticSize +
                base.GetByteLength();
            // Make sure it's padded thus divisible by 2!
            return tempSize + (tempSize % 2);
        }
        #endregion
    }
}
