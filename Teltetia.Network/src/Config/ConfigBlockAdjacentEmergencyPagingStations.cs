/*
 * Holds a list of device type/id pairs and writes or reads them after the base block header, as a
 * big-endian 16-bit count followed by one type byte and one id byte per device. The building
 * constructor fixes the specific id to 0, stores the list and then calls ComputeCRC.
 * ConvertBlockToBytes and LoadBytesToBlock walk the same layout in the same order. GetByteLength
 * sizes that layout and pads it to an even length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockAdjacentEmergencyPagingStations : ConfigBlockBase
    {
        private const int StaticSize = 2; // 16 bit for count of devices
        private List<DeviceTypeId> _devices;

        public ConfigBlockAdjacentEmergencyPagingStations(List<DeviceTypeId> devices, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_ADJACENT_EPS, 0, generatedByReleaseBuild)
        {
            Devices = devices;
            ComputeCRC();
        }

        public ConfigBlockAdjacentEmergencyPagingStations(byte[] bytes, int offset)
            : base(bytes, offset)
        {
        }

        public List<DeviceTypeId> Devices
        {
            get { return _devices; }
            private set { _devices = value; }
        }

        public byte Zone
        {
            get { return GetSingleByteFromSpecificId(GUID.BlockId.SpecificBlockId); }
        }
        
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var offset = 0;
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Convert.ToUInt16 throws OverflowException for more than 65535 devices instead of
            // wrapping. A null list fails here with a NullReferenceException.
            offset += BinaryUtils.BigEndian.InsertBytes(Convert.ToUInt16(Devices.Count), bytes, offsetToBlock + offset);
            // 16Bit

            foreach (var device in Devices)
            {
                // The device type is cast to a single byte, so each device takes exactly two
                // bytes. This matches the two-byte stride LoadBytesToBlock uses when reading
                // entries back.
                offset += BinaryUtils.BigEndian.InsertBytes((byte)device.DeviceType, bytes, offsetToBlock + offset);
                // 8bit
                offset += BinaryUtils.BigEndian.InsertBytes(device.DeviceId, bytes, offsetToBlock + offset); // 8bit
            }

            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var offset = 0;
            offset += base.LoadBytesToBlock(bytes, offsetToBlock);

            var sourceListDeviceCount = BinaryUtils.BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;

            Devices = new List<DeviceTypeId>(sourceListDeviceCount);
            for (int c = 0; c < sourceListDeviceCount; c++)
            {
                Devices.Add(new DeviceTypeId((DeviceType) bytes[offsetToBlock + offset],
                                             bytes[offsetToBlock + offset + 1]));
                offset += 2;
            }

            return offset;
        }

        public override int GetByteLength()
        {
            // Example: 3 devices give 2 + 3*2 = 8 bytes before the base length is added. If the
            // sum is odd, one pad byte makes it even.
            var sugnificantLength = StaticSize + Devices.Count*2; // x devices * (8 bit devType + 8 bit devID)
            var length = sugnificantLength + base.GetByteLength();
            return length + length%2; // align 16 bit
        }
    }
}
