using System;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;
using Teltetia.Network.NetworkInterface;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Base for live DSP blocks, which pick out their device and item from bytes of the specific
    /// block id.
    /// </summary>
    public abstract class ConfigBlockLiveControl : ConfigBlockBase
    {
        protected ConfigBlockLiveControl(ConfigBlockTypes blockType, byte[] specificId, Boolean generatedByReleaseBuild)
            : base(blockType, specificId, generatedByReleaseBuild)
        {
        }

        protected ConfigBlockLiveControl(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// This method returns the channel for the Live Control Block. This method is provided
        /// to maintain backwards compatibility from when the Live Gain Table point was represented
        /// as a Dictionary, with the Key containing the channel number for the block.
        /// </summary>
        public Byte GetChannelNumber()
        {
            // Reads the same byte as GetDeviceItem.
            return this.GUID.BlockId.SpecificBlockId[1];
        }

        /// <summary>
        /// This method returns the device item (channel or bus/group) for the Live Control Block.
        /// </summary>
        public Byte GetDeviceItem()
        {
            // Byte 1 of the specific id holds the channel or bus/group.
            return this.GUID.BlockId.SpecificBlockId[1];
        }

        /// <summary>
        /// This method returns the TypeId for the device the Live Control Block applies to.
        /// </summary>
        public DeviceTypeId GetDeviceTypeId()
        {
            // Byte 3 holds the device type and byte 2 the device id.
            return new DeviceTypeId((DeviceType)this.GUID.BlockId.SpecificBlockId[3], this.GUID.BlockId.SpecificBlockId[2]);
        }

        /// <summary>
        /// This method validates whether the block contains the same configuration, but
        /// does not compare the IDs of the blocks.
        /// </summary>
        public abstract Boolean ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock);
    }
}
