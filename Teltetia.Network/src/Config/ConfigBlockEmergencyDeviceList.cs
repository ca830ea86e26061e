/*
 * Holds the list of devices allowed to trigger emergency functions and moves it to and from a
 * big-endian byte buffer. After the base header, the layout is a 16-bit device count followed by
 * each device record in order. LoadBytesToBlock reads the count and then advances by each record's
 * own byte length, so ConvertBlockToBytes, LoadBytesToBlock and GetByteLength must agree on that
 * layout. The block id is built from the device type and id, with channel 0.
 */
using System.Collections.Generic;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{

    /// <summary>
    /// List of devices capable to trigger emergencies functions
    /// </summary>
    public class ConfigBlockEmergencyDeviceList : ConfigBlockBase, IConfigBlockContainingADeviceList
    {
        /// <summary>
        /// Two bytes for the device count written after the header.
        /// </summary>
        private const int StaticSize = 2;
        private List<ConfigStructureDevice> _devices;

        public ConfigBlockEmergencyDeviceList(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {

        }

        /// <summary>
        /// The caller's list reference is stored rather than copied, so later changes to that list
        /// also change this block after its CRC has been computed.
        /// </summary>
        public ConfigBlockEmergencyDeviceList(DeviceType deviceType, byte deviceId, List<ConfigStructureDevice> devices, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_EMERG_DEVICE_LIST, CreateSpecificIdForDeviceChannel(deviceType, deviceId, 0), generatedByReleaseBuild)
        {
            Devices = devices;

            ComputeCRC();
        }

        public List<ConfigStructureDevice> Devices
        {
            get { return _devices; }
            private set { _devices = value; }
        }

        #region - Access -

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Convert.ToUInt16 throws OverflowException for more than 65535 devices instead of
            // truncating the count.
            offset += BigEndian.InsertBytes(System.Convert.ToUInt16(Devices.Count), bytes, offsetToBlock + offset);

            foreach (var device in Devices)
            {
                offset += device.ConvertBlockToBytes(bytes, offsetToBlock + offset);
            }

            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.LoadBytesToBlock(bytes, offsetToBlock);

            int deviceCount = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;

            // A fresh list replaces any earlier one, so loading again does not duplicate devices;
            // the stored count sets its initial capacity.
            Devices = new List<ConfigStructureDevice>(deviceCount);
            for (int index = 0; index < deviceCount; index++)
            {
                var device = new ConfigStructureDevice(bytes, offsetToBlock + offset);
                offset += device.GetByteLength();
                Devices.Add(device);
            }

            return offset;
        }

        public override int GetByteLength()
        {
            int size = 0;
            foreach (var device in Devices)
            {
                size += device.GetByteLength();
            }

            size += StaticSize + base.GetByteLength();

            // Odd totals are rounded up to even, so 11 becomes 12 while 12 stays 12.
            return size + (size % 2);
        }

        #endregion

        #region - ToString -

        public override string ToString()
        {
            StringBuilder serializer = new StringBuilder("Config Block Emergency Device List : \r\n");
            serializer.Append(base.ToString());


            foreach (var device in Devices)
            {
                serializer.Append(device.ToString());
            }

            return serializer.ToString();
        }

        #endregion
    }
}
