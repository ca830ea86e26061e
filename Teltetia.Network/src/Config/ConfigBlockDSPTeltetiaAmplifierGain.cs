using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Block that is used to change the AM600 gain knob.
    /// redundant to ConfigBlockDSPLevelTrim; needed to keep AM600 behavior unchanged
    /// </summary>
    public class ConfigBlockDSPTeltetiaAmplifierGain : ConfigBlockLiveControl
    {
        /// <summary>
        /// The payload is a single big-endian ushort holding the scaled gain.
        /// </summary>
        private const ushort StaticSize = 2;

        private ushort _dspGain;
        private double _gain;

        /// <summary>
        /// The GUI as well as the AmController.cs contain a gain range offset that is not present on the hardware
        /// This comes from weirdness among other products that use this controller such as the A200a Amplifier that
        /// has an Impedance feature. I imagine on the AM600 this is either a non-existent leftover or it is for future use.
        /// </summary>
        private const double GainOffsetDifferenceBetweenGUIAndHardware = 12;

        /// <summary>
        /// Constructor that will initialize the block from the byte array.
        /// </summary>
        public ConfigBlockDSPTeltetiaAmplifierGain(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        { }

        /// <summary>
        /// Primary constructor which will initialize all fields of the Block.
        /// </summary>
        public ConfigBlockDSPTeltetiaAmplifierGain(double gain, DeviceType deviceType, byte id, byte channel,
                                                bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_VA_GAIN,
            ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType,
                id, channel), generatedByReleaseBuild)
        {
            // Gain is set before ComputeCRC so the checksum covers it.
            Gain = gain;
            ComputeCRC();
        }

        /// <summary>
        /// Construtor that substitutes the DeviceType and ID with a DeviceTypeId reference
        /// </summary>
        public ConfigBlockDSPTeltetiaAmplifierGain(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(0, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild)
        { }


        /// <summary>
        /// Value of the dsp gain between -100 and +32dB
        /// </summary>
        public double Gain
        {
            get { return _gain; }
            private set { _gain = value; }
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
            // Adding the 12 dB offset before scaling maps the GUI gain onto the hardware range.
            // For example, a gain of 0 is encoded as (12 - DSPLevelMinDBLoc) * DSPDBConversionLoc.
            // A result below zero makes Convert.ToUInt16 throw.
            _dspGain = Convert.ToUInt16((Gain + GainOffsetDifferenceBetweenGUIAndHardware - DynamicContants.DSPLevelMinDBLoc) * DynamicContants.DSPDBConversionLoc);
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
            // Decoding must remove the same 12 dB offset that encoding added, or values drift by
            // 12 dB on each round trip.
            Gain = Convert.ToDouble((_dspGain / DynamicContants.DSPDBConversionLoc) - GainOffsetDifferenceBetweenGUIAndHardware + DynamicContants.DSPLevelMinDBLoc);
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
            ConfigBlockDSPTeltetiaAmplifierGain block = liveControlBlock as ConfigBlockDSPTeltetiaAmplifierGain;
            if (block != null)
            {
                // The comparison uses the scaled wire value, which is only set by
                // ConvertBlockToBytes or LoadBytesToBlock.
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
            StringBuilder builder = new StringBuilder("Config Block DSP AM600 Gain : \r\n");
            builder.Append(base.ToString());
            builder.Append("\t Gain (dB): " + Gain + "\r\n");
            return builder.ToString();
        }
    }
}
