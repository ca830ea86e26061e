/*
 * Stores the zone list for one control input channel and writes it after the base header as a
 * one-byte count followed by one byte per zone. Loading reads the same layout back into a new
 * array. The specific id comes from device type, id and channel number. ComputeCRC runs once the
 * zones are stored.
 */
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockControlInputZones : ConfigBlockBase
    {
        private const int staticSize = 1; // 8 bit zone count

        private byte[] zones;

        public ConfigBlockControlInputZones(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockControlInputZones(DeviceType deviceType, byte deviceId,
                                            byte channelNumber, byte[] zones, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_CONTROL_INPUT_ZONES, CreateSpecificIdForDeviceChannel(deviceType, deviceId,
                                                                                          channelNumber),
                   generatedByReleaseBuild)
        {
            this.zones = zones;
            ComputeCRC();
        }

        public byte[] Zones
        {
            get { return zones; }
        }

        #region implemented abstract members of ConfigBlockBase

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var length = 0;
            length += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // The zone count is cast to a byte, so it is held in 8 bits. A null zones array throws
            // a NullReferenceException here.
            length += BinaryUtils.BigEndian.InsertBytes((byte)zones.Length, bytes, offsetToBlock + length);
            //8bit

            foreach (var zoneId in zones)
            {
                length += BinaryUtils.BigEndian.InsertBytes(zoneId, bytes, offsetToBlock + length); //8bit
            }
            return length;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var length = 0;
            length += base.LoadBytesToBlock(bytes, offsetToBlock);

            // A count of 0 gives an empty array, and no zone bytes are read.
            var zoneCount = BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + length);
            length++;
            zones = new byte[zoneCount];
            for (int c = 0; c < zoneCount; c++)
            {
                zones[c] = BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + length);
                length++;
            }
            return length;
        }

        public override int GetByteLength()
        {
            // Example: 5 zones give 1 + 5 = 6 bytes plus the base length. An odd sum is rounded up
            // by one byte.
            var length = staticSize + Zones.Length + base.GetByteLength();
            return length + length % 2; // align 16 bit
        }

        #endregion
    }
}
