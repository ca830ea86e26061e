using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Block that is used to turn DSP Features on or off. Valid features are Expander, Noise Gate, Echo Canceller,
    /// and Off Hook Ringer Gate.
    /// </summary>
    public class ConfigBlockDSPFeatureEnable : ConfigBlockLiveControl
    {
        /// <summary>
        /// Payload after the base header is one byte for Enabled and one byte for Feature.
        /// </summary>
        private const ushort StaticSize = 2;

        private bool _enabled;
        private dsp_feature_t _feature;

        /// <summary>
        /// Constructor that will initialize the block from the byte array.
        /// </summary>
        public ConfigBlockDSPFeatureEnable(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        { }

        /// <summary>
        /// Primary constructor which will initialize all fields of the Block.
        /// </summary>
        public ConfigBlockDSPFeatureEnable(bool enabled, dsp_feature_t feature, DeviceType deviceType, byte id, byte channel,
                                          bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_FEATUREENABLE,
            ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType,
                id, channel), generatedByReleaseBuild)
        {
            // Fields are set before ComputeCRC so the checksum covers the final payload values.
            Enabled = enabled;
            Feature = feature;
            // Any later change to Enabled or Feature would need the CRC recomputed, which is why
            // the setters are private.
            ComputeCRC();
        }

        /// <summary>
        /// Overloaded constructor which takes a <see cref="DeviceTypeId"/> instead of a device type and device Id
        /// </summary>
        public ConfigBlockDSPFeatureEnable(DeviceTypeId device, int channel, dsp_feature_t featureType, bool generatedByReleaseBuild)
            : this(false, featureType, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild)
        { }

        /// <summary>
        /// Indicator of whether feature is enabled or disabled.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            private set { _enabled = value; }
        }

        /// <summary>
        /// Indicator of which DSP feature this block is controling
        /// </summary>
        public dsp_feature_t Feature
        {
            get { return _feature; }
            private set { _feature = value; }
        }

        /// <summary>
        /// Input channel this block applies to.  This value is loaded from the GUID.SpecificBlockId.
        /// </summary>
        public byte Channel
        {
            // The channel is not stored in the payload; it is read back out of the specific block
            // id built in the constructor.
            get { return ConfigBlockBase.GetDeviceChannelFromSpecificId(GUID.BlockId.SpecificBlockId); }
        }

        /// <summary>
        /// Called to store the member data to a linear byte array.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int written = 0;
            written += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // The write order here, Enabled then Feature, must match the read order in
            // LoadBytesToBlock.
            written += BigEndian.InsertBytes(Enabled, bytes, offsetToBlock + written);
            // The enum is cast to a byte on the wire, so feature values above 255 would be
            // truncated.
            written += BigEndian.InsertBytes((byte)Feature, bytes, offsetToBlock + written);
            return written;
        }

        [Obsolete("This method should only be called from ConfigBlockBase")]
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int read = 0;
            read += base.LoadBytesToBlock(bytes, offsetToBlock);
            // Reads mirror ConvertBlockToBytes, one byte each, advancing read by hand after each
            // field.
            Enabled = BigEndian.ExtractBool(bytes, offsetToBlock + read);
            read++;
            Feature = (dsp_feature_t)BigEndian.ExtractByte(bytes, offsetToBlock + read);
            read++;
            return read;
        }

        /// <summary>
        /// Indicates the size of the Block in number of bytes.
        /// </summary>
        public override int GetByteLength()
        {
            int len = StaticSize + base.GetByteLength();
            // The length is padded up to an even byte count; an odd total such as 13 becomes 14.
            return (len + (len % 2));
        }

        /// <summary>
        /// Indicates whether the contents of the ConfigBlockLiveControl are the same as this block.
        /// </summary>
        /// <param name="liveControlBlock"></param>
        /// <returns></returns>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            // A block of another type, or null, never matches and returns false.
            ConfigBlockDSPFeatureEnable block = liveControlBlock as ConfigBlockDSPFeatureEnable;
            if (block != null)
            {
                if (Enabled == block.Enabled && Feature == block.Feature)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Display all data members
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Config Block Feature Enable : \r\n");
            builder.Append(base.ToString());
            builder.Append("\t Enabled: " + Enabled.ToString() + "\r\n");
            builder.Append("\t Feature: " + Feature + "\r\n");
            return builder.ToString();
        }
    }
}
