/*
 * Describes the devices that belong to one world as a configuration block. The constructor uses
 * the world number as the block id, stores the device list and computes the CRC.
 * ConvertBlockToBytes writes the base header, the world byte, a 16-bit device count and then each
 * device, and LoadBytesToBlock reads the same sequence. GetByteLength sums the device lengths, so
 * it must agree with the lengths each device reports on load.
 */
using System;
using System.Collections.Generic;
using Teltetia.Network.Protocols;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Summary description for ConfigBlockWorldDeviceList.
    /// </summary>
    public class ConfigBlockWorldDeviceList : ConfigBlockBase, IConfigBlockContainingADeviceList
    {
        #region Static Members

        /// <summary>
        /// One byte of world id plus a two-byte device count.
        /// </summary>
        const int StaticSize = 3;

        #endregion

        #region Members

        /// <summary>
        /// Matches the block id when set by the constructor, but setting IdWorld later changes only
        /// this field.
        /// </summary>
        private byte _idWorld;
        /// <summary>
        /// Holds the caller's list reference as given.
        /// </summary>
        private List<ConfigStructureDevice> _devices;

        #endregion

        #region Construction/Destruction

        /// <summary>
        /// The world number doubles as the block id.
        /// </summary>
        public ConfigBlockWorldDeviceList(byte world, List<ConfigStructureDevice> devices, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_WORLD_DEVICE_LIST, Convert.ToUInt32(world), generatedByReleaseBuild)
        {
            IdWorld = world;
            Devices = devices;
            // Runs after the world and devices are set.
            ComputeCRC();
        }

        /// <summary>
        /// Fields stay unset here until LoadBytesToBlock fills them.
        /// </summary>
        public ConfigBlockWorldDeviceList(byte[] bytes, int offsetToBlock) : base (bytes, offsetToBlock)
        {
        }

        #endregion

        #region Properties

        public byte IdWorld
        {
            get
            {
                return _idWorld;
            }

            set
            {
                _idWorld = value;
            }
        }

        public List<ConfigStructureDevice> Devices
        {
            get
            {
                return _devices;
            }

            private set
            {
                _devices = value;
            }
        }

        #endregion

        #region ConfigBlock Overrides

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            // offsetFromBlock is still zero here, so the base writes at offsetToBlock.
            offsetFromBlock += base.ConvertBlockToBytes(bytes, offsetToBlock + offsetFromBlock);

            offsetFromBlock += BigEndian.InsertBytes(_idWorld, bytes, offsetToBlock + offsetFromBlock);
            // The count is written as UInt16, so Convert throws if there are more than 65535
            // devices.
            offsetFromBlock += BigEndian.InsertBytes(Convert.ToUInt16(Devices.Count), bytes, offsetToBlock + offsetFromBlock);

            // Devices are written back to back in list order, each at the running offset.
            foreach (ConfigStructureDevice configDevice in Devices)
            {
                offsetFromBlock += configDevice.ConvertBlockToBytes(bytes, offsetToBlock + offsetFromBlock);
            }

            return offsetFromBlock;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            offsetFromBlock += base.LoadBytesToBlock(bytes, offsetToBlock);

            _idWorld = BigEndian.ExtractByte(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += sizeof(Byte);

            // The count is read as UInt16 and used to presize the list.
            UInt16 devices = BigEndian.ExtractUInt16(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += sizeof(UInt16);
            Devices = new List<ConfigStructureDevice>((int)devices);

            // Each device advances the offset by its own reported length, so the devices must be
            // read in order.
            for (UInt16 i = 0; i < devices; i++)
            {
                ConfigStructureDevice newDevice = new ConfigStructureDevice(bytes, offsetToBlock + offsetFromBlock);
                offsetFromBlock += newDevice.GetByteLength();

                Devices.Add(newDevice);
            }

            return offsetFromBlock;
        }

        /// <summary>
        /// Sums the device lengths. For example, 3 plus two 8-byte devices plus a 10-byte base
        /// gives 29, which pads to 30.
        /// </summary>
        public override int GetByteLength()
        {
            int deviceByteLength = 0;
            foreach (ConfigStructureDevice device in Devices)
            {
                deviceByteLength += device.GetByteLength();
            }


            int byteLength = StaticSize + deviceByteLength + base.GetByteLength();
            // The total is padded to an even byte count.
            byteLength = byteLength + (byteLength % 2);
            return byteLength;
        }
        #endregion
    }
}
