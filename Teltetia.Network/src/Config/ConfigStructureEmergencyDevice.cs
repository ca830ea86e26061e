/*
 * Describes a device by its type, a one-byte id and two unsigned 32-bit counts, held in a fixed
 * 10-byte block. Type and id take one byte each and are followed by the big-endian AudioInputs and
 * AudioOutputs values. The write and load methods use this same order, and GetByteLength reports
 * the same 10 bytes. The fields are read-only after construction or load.
 */
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigStructureEmergencyDevice : ConfigStructure
    {
        private const int StaticSize = 10;

        private byte _id;

        private DeviceType _deviceType;

        private uint _audioInputs;

        private uint _audioOutputs;

        public ConfigStructureEmergencyDevice(DeviceType deviceType, byte id, uint audioInputs, uint audioOutputs)
        {
            _deviceType = deviceType;
            _id = id;
            _audioInputs = audioInputs;
            _audioOutputs = audioOutputs;
        }

        public ConfigStructureEmergencyDevice(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock) { }

        public DeviceType DeviceType
        {
            get { return _deviceType; }
        }

        public byte Id
        {
            get { return _id; }
        }

        public uint AudioInputs
        {
            get { return _audioInputs; }
        }

        public uint AudioOutputs
        {
            get { return _audioOutputs; }
        }

        /// <summary>
        /// A new DeviceTypeId is built from DeviceType and Id on each read, the same pairing the
        /// 2-byte device structure uses.
        /// </summary>
        public DeviceTypeId DeviceTypeId
        {
            get { return new DeviceTypeId(DeviceType, Id); }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // The enum is cast directly to a byte, so only the low 8 bits of its value reach the
            // block.
            bytes[offsetToBlock + bytesUsed] = (byte)DeviceType;
            bytesUsed++;
            bytes[offsetToBlock + bytesUsed] = Id;
            bytesUsed++;
            // AudioInputs then AudioOutputs, each 4 big-endian bytes, at offsets 2 and 6 of the
            // block.
            bytesUsed += BigEndian.InsertBytes(AudioInputs, bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(AudioOutputs, bytes, offsetToBlock + bytesUsed);
            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // The type byte is cast without checking that it names a defined DeviceType.
            this._deviceType = (DeviceType)bytes[offsetToBlock + bytesUsed];
            bytesUsed++;
            this._id = bytes[offsetToBlock + bytesUsed];
            bytesUsed++;

            // Example: bytes 00 00 00 02 00 00 00 04 at offset 2 give 2 inputs and 4 outputs.
            this._audioInputs = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 4;
            this._audioOutputs = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 4;
            return bytesUsed;
        }

        public override int GetByteLength()
        {
            // 1 type byte + 1 id byte + 4 + 4 = 10.
            return StaticSize;
        }
    }
}
