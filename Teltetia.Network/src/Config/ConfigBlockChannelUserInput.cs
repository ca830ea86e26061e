/*
 * Carries the settings of one user input channel: source device, input channel, duration,
 * priority, background mode, signage flag and code, and a zone list. These are serialised after
 * the base header. ConvertBlockToBytes and LoadBytesToBlock must keep the same field order: source
 * type, source id, channel, a 32-bit duration, priority, background mode, a signage flag byte, a
 * 32-bit signage code, then a one-byte zone count and one byte per zone. The building constructor
 * derives the specific id from device type, id and channel number, stores every field and then
 * calls ComputeCRC.
 */
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockChannelUserInput : ConfigBlockBase
    {
        /// <summary>
        /// The fixed fields sum to 1+1+1+4+1+1+1+4 = 14 bytes. The zone count byte is not part of
        /// this and is counted separately in GetByteLength.
        /// </summary>
        private const int staticSize = 14; // source type/id, input channel, duration, priority, background mode, signage flag, signage code

        // zone and connection
        private DeviceTypeId inputSourceDeviceTypeId;
        private byte inputChannelId;
        private int duration;
        private byte priority;
        private BackGroundMode backgroundMode;
        private int signageCode;
        private bool signageEnabled;

        private byte[] zones;

        public ConfigBlockChannelUserInput(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockChannelUserInput(DeviceType deviceType, byte deviceId,
                                           ushort channelNumber,
                                           byte inputChannelId, byte priority,
                                           byte[] zones, DeviceTypeId inputSourceDeviceId, int duration,
                                           BackGroundMode backgroundMode, int signageCode, bool signageEnabled,
                                           bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_INCHAN_USER,
                   CreateSpecificIdForDeviceItem(deviceType, deviceId,
                                                 channelNumber), generatedByReleaseBuild)
        {
            inputSourceDeviceTypeId = inputSourceDeviceId;
            this.inputChannelId = inputChannelId;
            this.signageEnabled = signageEnabled;
            this.priority = priority;
            this.zones = zones;
            this.signageCode = signageCode;
            this.duration = duration;
            this.backgroundMode = backgroundMode;
            // Called last, after every field is assigned, so it runs against the finished field
            // values.
            ComputeCRC();
        }

        public byte InputChannelId
        {
            get { return inputChannelId; }
        }

        public DeviceTypeId InputSourceDeviceTypeId
        {
            get { return inputSourceDeviceTypeId; }
        }

        public BackGroundMode BackgroundMode
        {
            get { return backgroundMode; }
        }

        public bool SignageEnabled
        {
            get { return signageEnabled; }
        }

        public int SignageCode
        {
            get { return signageCode; }
        }

        public int Duration
        {
            get { return duration; }
        }


        public byte Priority
        {
            get { return priority; }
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

            // The source device goes out as two raw bytes, type then id. LoadBytesToBlock rebuilds
            // the DeviceTypeId from the same two bytes in this order.
            bytes[offsetToBlock + length] = (byte)inputSourceDeviceTypeId.DeviceType;
            length++;

            bytes[offsetToBlock + length] = inputSourceDeviceTypeId.DeviceId;
            length++;

            bytes[offsetToBlock + length] = InputChannelId;
            length++;

            // Duration and signage code are each written as four big-endian bytes. That is why the
            // load side reads them with ExtractInt32 and advances by 4.
            length += BinaryUtils.BigEndian.InsertBytes(duration, bytes, offsetToBlock + length); //32bit

            bytes[offsetToBlock + length] = priority;
            length++;

            bytes[offsetToBlock + length] = (byte)backgroundMode;
            length++;

            // The flag occupies one byte, matching the single-byte advance after ExtractBool on
            // load.
            length += BinaryUtils.BigEndian.InsertBytes(signageEnabled, bytes, offsetToBlock + length); //8bit
            length += BinaryUtils.BigEndian.InsertBytes(signageCode, bytes, offsetToBlock + length); //32bit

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

            var inputSourceDeviceType = bytes[offsetToBlock + length];
            length++;

            var inputSourceDeviceId = bytes[offsetToBlock + length];
            length++;

            inputSourceDeviceTypeId = new DeviceTypeId((DeviceType)inputSourceDeviceType, inputSourceDeviceId);

            inputChannelId = bytes[offsetToBlock + length];
            length++;

            duration = BinaryUtils.BigEndian.ExtractInt32(bytes, offsetToBlock + length);
            length += 4;

            priority = bytes[offsetToBlock + length];
            length++;

            backgroundMode = (BackGroundMode)bytes[offsetToBlock + length];
            length++;

            signageEnabled = BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + length);
            length++;

            signageCode = BinaryUtils.BigEndian.ExtractInt32(bytes, offsetToBlock + length);
            length += 4;

            // A stored count of 0 yields an empty array, and the loop is skipped.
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
            // Counts one byte for the zone count plus one per zone. For 3 zones that is 4, giving
            // 14 + 4 + the base length.
            var variabelLength = 0;
            variabelLength++; // zone count
            foreach (var zone in zones)
            {
                variabelLength++; // each zone Id
            }
            var length = staticSize + variabelLength + base.GetByteLength();
            // The pad byte is counted here only. ConvertBlockToBytes neither writes it nor
            // includes it in the length it returns.
            return length + length % 2; // align 16 bit
        }

        #endregion
    }
}
