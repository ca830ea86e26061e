/*
 * Holds the shared state of a live-control config block for an ALS DSP stage: an enabled flag that
 * only derived classes can set, plus a channel number read back out of the block's identifier.
 * Derived block types supply the byte layout, and this base adds only the flag and its line in the
 * text dump on top of ConfigBlockLiveControl.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.NetworkInterface;

namespace Teltetia.Network.Config
{
    public abstract class ConfigBlockDSPALSBase : ConfigBlockLiveControl
    {
        private Boolean _enabled;

        protected ConfigBlockDSPALSBase(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        protected ConfigBlockDSPALSBase(ConfigBlockTypes blockType, byte[] specificId, Boolean generatedByReleaseBuild) : base(blockType, specificId, generatedByReleaseBuild)
        {
        }

        /// <summary>
        /// This property sets or returns whether the ALS is enabled on the device.
        /// </summary>
        public Boolean Enabled
        {
            get
            {
                return _enabled;
            }
            protected set
            {
                _enabled = value;
            }
        }

        public Byte Channel
        {
            get
            {
                // The channel isn't stored separately; it is recomputed on every read from the
                // specific id inside GUID, so it always matches the id the block was built with.
                return GetDeviceChannelFromSpecificId(this.GUID.BlockId.SpecificBlockId);
            }
        }

        public override String ToString()
        {
            StringBuilder configString = new StringBuilder("Config Block DSP ALS : \r\n");
            configString.Append(base.ToString());
            configString.Append("\t Enabled: " + this.Enabled.ToString() + "\r\n");
            return configString.ToString();
        }
    }
}
