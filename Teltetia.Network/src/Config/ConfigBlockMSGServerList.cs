/*
 * Turns a list of device structures into a config block and back, and exposes that list through
 * Devices. The block holds the base content, a 16-bit big-endian device count and then each
 * device's encoding. Devices has a private setter, so only a constructor or a load can replace the
 * list. LoadBytesToBlock reads the count, reserves that much list capacity and builds each device
 * from the buffer. It moves forward by each device's GetByteLength. GetByteLength adds up the same
 * parts plus an even-length pad.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Summary description for ConfigBlockMSGServerList.
    /// </summary>
    public class ConfigBlockMSGServerList : ConfigBlockBase, IConfigBlockContainingADeviceList
    {
        /// <summary>
        /// This public constant gives the block type without an instance; the building constructor
        /// passes the same enum value to the base class.
        /// </summary>
        public const ConfigBlockTypes ConfigBlockType = ConfigBlockTypes.BLOCK_MSGSERVER_LIST;

        private const Int32 StaticSize = sizeof(UInt16);

        private List<ConfigStructureDevice> _devices;

        #region Constructors

        public ConfigBlockMSGServerList(
            Byte[] bytes,
            Int32 offsetToBlock)
            :
            base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// The specific id is fixed at 0 instead of being taken from a device, so every block of
        /// this kind built here has the same specific id.
        /// </summary>
        public ConfigBlockMSGServerList(List<ConfigStructureDevice> devices, Boolean generatedByReleaseBuild)
            :
            base(ConfigBlockTypes.BLOCK_MSGSERVER_LIST, 0, generatedByReleaseBuild)
        {
            Devices = devices;
            ComputeCRC();
        }

        #endregion

        #region Properties

        public List<ConfigStructureDevice> Devices
        {
            get { return _devices; }
            // Outside code can still change the returned list's contents, but it cannot swap the
            // list itself.
            private set { _devices = value; }
        }

        #endregion


        #region Conversion Methods

        public override Int32 ConvertBlockToBytes(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 bytesWritten = 0;
            // The base content comes first, then the count and the devices, matching the read
            // order in LoadBytesToBlock.
            bytesWritten += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Convert.ToUInt16 throws OverflowException above 65535 devices instead of silently
            // wrapping the count.
            bytesWritten += BigEndian.InsertBytes(Convert.ToUInt16(Devices.Count), bytes, offsetToBlock + bytesWritten);

            foreach (ConfigStructureDevice device in Devices)
            {
                bytesWritten += device.ConvertBlockToBytes(bytes, offsetToBlock + bytesWritten);
            }

            return (bytesWritten);
        }

        internal override Int32 LoadBytesToBlock(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 readBytes = 0;
            readBytes += base.LoadBytesToBlock(bytes, offsetToBlock);

            // The count read here must match the number of structures that follow, since each
            // device's own length advances the offset.
            Int32 deviceCount = BigEndian.ExtractUInt16(bytes, offsetToBlock + readBytes);
            readBytes += sizeof(UInt16);
            // The capacity comes from the 16-bit count, so it is at most 65535; a count of 0 gives
            // an empty list.
            Devices = new List<ConfigStructureDevice>(deviceCount);
            for (Int32 c = 0 ; c < deviceCount ; c++)
            {
                ConfigStructureDevice device = new ConfigStructureDevice(bytes, offsetToBlock + readBytes);
                // Each device's reported length, not a fixed size, sets where the next device
                // begins.
                readBytes += device.GetByteLength();
                Devices.Add(device);
            }

            return (readBytes);
        }

        public override Int32 GetByteLength()
        {
            Int32 deviceLength = 0;
            foreach (ConfigStructureDevice device in Devices)
                deviceLength += device.GetByteLength();

            // With a base of 20 and two 6-byte devices, 2 + 12 + 20 = 34, which is already even.
            Int32 byteLength = (StaticSize + deviceLength + base.GetByteLength());
            // Total length is padded up to an even number of bytes, so 7 becomes 8; the written
            // byte count does not include this pad byte.
            return (byteLength + (byteLength % 2));
        }

        public override String ToString()
        {
            StringBuilder retString =
                new StringBuilder("Config Block Log Server List : \r\n");

            retString.Append(base.ToString());
            // The header line is followed by the base text and then each device's text; a null
            // Devices list throws here.
            foreach (ConfigStructureDevice device in Devices)
            {
                retString.Append(device.ToString());
            }

            return retString.ToString();
        }

        #endregion
    }
}
