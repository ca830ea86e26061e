/*
 * Holds one ANC monitoring definition for a single device channel and converts it to and from a
 * big-endian byte layout placed after the base block's own bytes. The first constructor sets every
 * field and then computes the CRC, while the byte constructor hands the buffer to the base class.
 * ConvertBlockToBytes and LoadBytesToBlock must keep the same field order, and GetByteLength
 * reports the size padded to an even count. The block also exposes its monitored device through
 * the device-list interface.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;
using System;
using System.Collections.Generic;

namespace Teltetia.Network.Config
{
    public class ConfigBlockANCMonitoringDefinition : ConfigBlockBase, IConfigBlockContainingADeviceList
    {
        #region Constructors

        /// <summary>
        /// The specific id combines the monitored device's type and id with the device channel, so
        /// it depends on device and channel but not on bundle, channel or the gain limits.
        /// </summary>
        public ConfigBlockANCMonitoringDefinition(DeviceTypeId monitoredDevice, byte deviceChannel, UInt16 bundle,
                                                  byte channel, float minANCGainAdjustment, float maxANCGainAdjustment,
                                                  bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_ANC_MONITORING_DEFN,
                   CreateSpecificIdForDeviceChannel(monitoredDevice.DeviceType, monitoredDevice.DeviceId, deviceChannel),
                   generatedByReleaseBuild)
        {
            MonitoredDevice = monitoredDevice;
            DeviceChannel = deviceChannel;
            Bundle = bundle;
            Channel = channel;
            MinANCGainAdjustment = minANCGainAdjustment;
            MaxANCGainAdjustment = maxANCGainAdjustment;

            // Called last so that anything it reads from the block sees the assigned values rather
            // than defaults.
            ComputeCRC();
        }

        public ConfigBlockANCMonitoringDefinition(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        #endregion

        #region Properties

        public DeviceTypeId MonitoredDevice
        {
            get { return _monitoredDevice; }
            private set { _monitoredDevice = value; }
        }

        public byte DeviceChannel
        {
            get { return _deviceChannel; }
            private set { _deviceChannel = value; }
        }

        public byte Channel
        {
            get { return _channel; }
            private set { _channel = value; }
        }
        public UInt16 Bundle
        {
            get { return _bundle; }
            private set { _bundle = value; }
        }
        public float MaxANCGainAdjustment
        {
            get { return _maxANCGainAdjustment; }
            private set { _maxANCGainAdjustment = value; }
        }
        public float MinANCGainAdjustment
        {
            get { return _minANCGainAdjustment; }
            private set { _minANCGainAdjustment = value; }
        }

        private DeviceTypeId _monitoredDevice;
        private byte _deviceChannel;
        private UInt16 _bundle;
        private byte _channel;
        private float _minANCGainAdjustment;
        private float _maxANCGainAdjustment;

        #endregion

        #region Methods
        /// <summary>
        /// Writes the base part first, then type, id, device channel, bundle, channel, min gain and
        /// max gain, each at the running offset; the return is the count written with no pad byte,
        /// so it can be one less than GetByteLength.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            localOffset += BigEndian.InsertBytes((byte)MonitoredDevice.DeviceType, bytes,
                                                 offsetToBlock + localOffset);
            localOffset += BigEndian.InsertBytes(MonitoredDevice.DeviceId, bytes,
                                                 offsetToBlock + localOffset);
            localOffset += BigEndian.InsertBytes(DeviceChannel, bytes, offsetToBlock + localOffset);
            localOffset += BigEndian.InsertBytes(Bundle, bytes, offsetToBlock + localOffset);
            localOffset += BigEndian.InsertBytes(Channel, bytes, offsetToBlock + localOffset);
            localOffset += BigEndian.InsertBytes(MinANCGainAdjustment, bytes, offsetToBlock + localOffset);
            localOffset += BigEndian.InsertBytes(MaxANCGainAdjustment, bytes, offsetToBlock + localOffset);

            return localOffset;
        }

        /// <summary>
        /// Mirrors ConvertBlockToBytes field for field. After the base part the relative offsets
        /// are type 0, id 1, device channel 2, bundle 3-4, channel 5, min gain 6-9 and max gain
        /// 10-13, giving 14 bytes, the same as StaticSize.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.LoadBytesToBlock(bytes, offsetToBlock);
            // Type and id are each read as a single raw byte, which is why the offset then moves
            // by 2.
            MonitoredDevice = new DeviceTypeId((DeviceType)bytes[offsetToBlock + localOffset], bytes[offsetToBlock + localOffset + 1]);
            localOffset += 2;
            DeviceChannel = bytes[offsetToBlock + localOffset];
            localOffset += 1;
            Bundle = BigEndian.ExtractUInt16(bytes, offsetToBlock + localOffset);
            localOffset += 2;
            Channel = bytes[offsetToBlock + localOffset];
            localOffset += 1;
            MinANCGainAdjustment = BigEndian.ExtractFloat(bytes, offsetToBlock + localOffset);
            localOffset += 4;
            MaxANCGainAdjustment = BigEndian.ExtractFloat(bytes, offsetToBlock + localOffset);
            localOffset += 4;

            return localOffset;
        }
        public override int GetByteLength()
        {
            // Adds one pad byte when the sum is odd: a sum of 27 becomes 28, while 28 stays 28.
            var length = StaticSize + base.GetByteLength();
            return length + length % 2; //pad to 16 bit boundry
        }
        /// <summary>
        /// Builds a fresh one-element list on every read, so changes to the returned list do not
        /// reach the block.
        /// </summary>
        public List<ConfigStructureDevice> Devices { get { return new List<ConfigStructureDevice>() { new ConfigStructureDevice(MonitoredDevice.DeviceType, MonitoredDevice.DeviceId) }; } }

        #endregion

        private const int StaticSize = 14; //Monitored Device DeviceType(byte) + DeviceId(byte) + DeviceChannel(byte) + Bundle(UInt16) + Channel(byte) + Min/Max ANC(float)
    }
}
