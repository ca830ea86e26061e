/*
 * Maps a device id to a group id in a fixed 3-byte block. The device id is stored as one raw byte,
 * followed by the group id as a 2-byte ushort written through BigEndian.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureGroupMap : ConfigStructure
    {
        public const int StaticSize = 3;
        private byte deviceId;
        private ushort groupId;

        public ConfigStructureGroupMap(DeviceTypeId device, ushort groupId)
        {
            // Only the DeviceId byte of the passed DeviceTypeId is kept. Nothing else from it
            // reaches the block.
            this.deviceId = device.DeviceId;
            this.groupId = groupId;
        }

        public ConfigStructureGroupMap(byte[] bytes, int offsetToBlock)
            : base(bytes,offsetToBlock)
        {
        }

        public byte DeviceId
        {
            get { return deviceId; }
            private set { deviceId = value; }
        }

        public ushort GroupId
        {
            get { return groupId; }
            private set { groupId = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;

            // A single byte has no byte order, so it is copied straight into the buffer instead of
            // going through BigEndian.
            bytes[offsetToBlock + offset] = DeviceId;
            offset++;
            offset += BigEndian.InsertBytes(GroupId, bytes, offsetToBlock + offset);
            
            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;

            DeviceId = bytes[offsetToBlock + offset];
            offset++;
            GroupId = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;

            return offset;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }
    }
}
