using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Block that is used to change the CallSignInputGain of the DSP. Gains range from
    /// -100dB to +32dB.
    /// </summary>
    public class ConfigBlockDSPPromptTrim : ConfigBlockLiveControl
    {
        /// <summary>
        /// The payload is a single big-endian ushort holding the scaled trim.
        /// </summary>
        private const ushort StaticSize = 2;

        /// <summary>
        /// This field is protected, so subclasses share the wire value used for comparison.
        /// </summary>
        protected ushort _dspGain;
        private double _trim;

        /// <summary>
        /// Constructor that will initialize the block from the byte array.
        /// </summary>
        public ConfigBlockDSPPromptTrim(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        { }

        /// <summary>
        /// Primary constructor which will initialize all fields of the Block.
        /// </summary>
        public ConfigBlockDSPPromptTrim(double trim, DeviceType deviceType, byte id, byte channel,
                                          bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_PROMPTTRIM,
            ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType,
                id, channel), generatedByReleaseBuild)
        {
            // Trim is set before ComputeCRC so the checksum covers it.
            Trim = trim;
            ComputeCRC();
        }

        /// <summary>
        /// Construtor that substitutes the DeviceType and ID with a DeviceTypeId reference
        /// </summary>
        public ConfigBlockDSPPromptTrim(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(0, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild)
        { }

        /// <summary>
        /// Value of the dsp gain between -100 and +32dB
        /// </summary>
        public double Trim
        {
            get { return _trim; }
            private set { _trim = value; }
        }

        /// <summary>
        /// Output channel this block applies to.  This value is loaded from the GUID.SpecificBlockId.
        /// </summary>
        public byte Channel
        {
            get { return ConfigBlockBase.GetDeviceChannelFromSpecificId(GUID.BlockId.SpecificBlockId); }
        }

        /// <summary>
        /// Called to store the member data to a linear byte array.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int written = 0;
            written += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // The same shift-and-scale encoding as the level trim is used. A trim below the
            // minimum dB makes Convert.ToUInt16 throw.
            _dspGain = Convert.ToUInt16((Trim - DynamicContants.DSPLevelMinDBLoc) * DynamicContants.DSPDBConversionLoc);
            written += BigEndian.InsertBytes(_dspGain, bytes, offsetToBlock + written);
            return written;
        }

        [Obsolete("This method should only be called from ConfigBlockBase")]
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int read = 0;
            read += base.LoadBytesToBlock(bytes, offsetToBlock);
            _dspGain = BigEndian.ExtractUInt16(bytes, offsetToBlock + read);
            read += 2;
            // The raw value is converted to double before dividing, keeping fractional dB steps.
            Trim = Convert.ToDouble(_dspGain) / DynamicContants.DSPDBConversionLoc + DynamicContants.DSPLevelMinDBLoc;
            return read;
        }

        /// <summary>
        /// Indicates the size of the Block in number of bytes.
        /// </summary>
        public override int GetByteLength()
        {
            int len = StaticSize + base.GetByteLength();
            // The length is padded up to an even byte count.
            return (len + (len % 2));
        }

        /// <summary>
        /// Indicates whether the contents of the ConfigBlockLiveControl are the same as this block.
        /// </summary>
        /// <param name="liveControlBlock"></param>
        /// <returns></returns>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockDSPPromptTrim block = liveControlBlock as ConfigBlockDSPPromptTrim;
            if (block != null)
            {
                // The comparison uses the scaled wire value, which is only set by serialising or
                // loading.
                if (_dspGain == block._dspGain)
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
            StringBuilder builder = new StringBuilder("Config Block DSP Prompt Trim : \r\n");
            builder.Append(base.ToString());
            builder.Append("\t Trim (dB): " + Trim + "\r\n");
            return builder.ToString();
        }
    }
}
