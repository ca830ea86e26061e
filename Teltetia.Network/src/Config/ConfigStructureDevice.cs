/*
 * Names one device by its DeviceType and a one-byte id, stored as a 2-byte block, and exposes the
 * pair as a DeviceTypeId. The write and load methods both use the order type byte, then id byte.
 */
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigStructureDevice : ConfigStructure
    {
        private const int StaticSize = 2;

        private byte _id;

        private DeviceType _deviceType;

        public ConfigStructureDevice(DeviceType deviceType, byte id)
        {
            _deviceType = deviceType;
            _id = id;
        }

        public ConfigStructureDevice(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock) { }

        public DeviceType DeviceType
        {
            get { return _deviceType; }
        }
        
        public byte Id
        {
            get { return _id; }
        }

        /// <summary>
        /// A new DeviceTypeId is built from the two fields on each read.
        /// </summary>
        public DeviceTypeId DeviceTypeId
        {
            get { return new DeviceTypeId(DeviceType, Id); }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // The enum is cast directly to a byte, so any bits above the low 8 of its value are
            // lost.
            bytes[offsetToBlock + bytesUsed] = (byte)DeviceType;
            bytesUsed++;
            bytes[offsetToBlock + bytesUsed] = Id;
            bytesUsed++;

            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // A byte with no matching DeviceType member still loads as that number, because the
            // cast does no check.
            this._deviceType = (DeviceType)bytes[offsetToBlock + bytesUsed];
            bytesUsed++;

            this._id = bytes[offsetToBlock + bytesUsed];
            bytesUsed++;

            return bytesUsed;
        }

        public override int GetByteLength()
        {
            // The literal 2 equals StaticSize: one type byte plus one id byte.
            return 2;
        }
    }
}
