/*
 * Describes one paging activity output event for a device channel. It holds the source device and
 * source channel, priority, zone and emergency zone. These six single bytes are written after the
 * base header and read back in the same order. The building constructor derives the specific id
 * from device type, id and channel number, assigns the fields by name and then calls ComputeCRC.
 * GetByteLength pads the fixed six-byte payload plus the base length to an even size.
 */
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockPagingActivityOutputEvent : ConfigBlockBase
    {
        /// <summary>
        /// The six bytes are source type, source id, source channel, priority, zone and emergency
        /// zone.
        /// </summary>
        private const int staticSize = 6; // 16 bit source type/id, 8 bit channel, priority, zone and emergency zone

        // zone and connection
        private DeviceTypeId sourceDeviceTypeId;
        private byte sourceChannelNumber;
        private byte priority;
        private byte zoneId;
        private byte emergencyZoneId;

        public ConfigBlockPagingActivityOutputEvent(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// The parameters take zone before priority, while the byte layout puts priority before
        /// zone. The assignments below are by name, so the order difference has no effect here.
        /// </summary>
        public ConfigBlockPagingActivityOutputEvent(DeviceType deviceType, byte deviceId,
                                                    byte channelNumber,
                                                    byte zoneId, byte priority, byte emergencyZoneId,
                                                    DeviceTypeId sourceDeviceTypeId, byte sourceChannelNumber,
                                                    bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_PAGING_ACTIVITY_OUTPUT_EVENT,
                   CreateSpecificIdForDeviceChannel(deviceType, deviceId,
                                                    channelNumber), generatedByReleaseBuild)
        {
            this.sourceDeviceTypeId = sourceDeviceTypeId;
            this.sourceChannelNumber = sourceChannelNumber;
            this.zoneId = zoneId;
            this.priority = priority;
            this.emergencyZoneId = emergencyZoneId;
            ComputeCRC();
        }

        public DeviceTypeId SourceDeviceTypeId
        {
            get { return sourceDeviceTypeId; }
        }

        public byte SourceChannelNumber
        {
            get { return sourceChannelNumber; }
        }

        public byte ZoneId
        {
            get { return zoneId; }
        }

        public byte EmergencyZoneId
        {
            get { return emergencyZoneId; }
        }

        public byte Priority
        {
            get { return priority; }
        }

        #region implemented abstract members of ConfigBlockBase

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var length = 0;
            length += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // The source device goes out as two raw bytes, type then id. LoadBytesToBlock rebuilds
            // the DeviceTypeId from them in the same order.
            bytes[offsetToBlock + length] = (byte)sourceDeviceTypeId.DeviceType;
            length++;

            bytes[offsetToBlock + length] = sourceDeviceTypeId.DeviceId;
            length++;

            length += BinaryUtils.BigEndian.InsertBytes(sourceChannelNumber, bytes, offsetToBlock + length); // 8bit

            // Priority is written before the zone id. LoadBytesToBlock reads priority first as
            // well, and the two methods must stay in step.
            length += BinaryUtils.BigEndian.InsertBytes(priority, bytes, offsetToBlock + length); //8bit

            length += BinaryUtils.BigEndian.InsertBytes(zoneId, bytes, offsetToBlock + length); //8bit

            length += BinaryUtils.BigEndian.InsertBytes(emergencyZoneId, bytes, offsetToBlock + length); //8bit
            return length;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var length = 0;
            length += base.LoadBytesToBlock(bytes, offsetToBlock);

            var deviceType = bytes[offsetToBlock + length];
            length++;

            var deviceId = bytes[offsetToBlock + length];
            length++;

            // The type byte is cast straight to DeviceType, with no range check on the value.
            sourceDeviceTypeId = new DeviceTypeId((DeviceType)deviceType, deviceId);

            sourceChannelNumber = BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + length);
            length++;

            priority = BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + length);
            length++;

            zoneId = BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + length);
            length++;

            emergencyZoneId = BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + length);
            length++;
            return length;
        }

        public override int GetByteLength()
        {
            // Example: 6 bytes plus an odd base length gives an odd sum, which gets one pad byte.
            // An even base length needs no pad.
            var length = staticSize + base.GetByteLength();
            return length + length % 2; // align 16 bit
        }

        #endregion
    }
}
