using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Framework;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// A configuration block class that contains the 217/229 device dsp compressor/limiter definition 
    /// and live control parameters for the block.
    /// </summary>	
	public class ConfigBlockFixedPointDSPCompressorLimiter : ConfigBlockDSPCompressorLimiterBase
	{
        #region CONSTANTS

        /// <summary>
        /// Static size of the structure as defined in dsp networking library.
        /// </summary>
        private const ushort StaticSize = 34;

        #endregion

        #region DATA MEMBERS

        /// <summary>
        /// Ratio encoded as a 1.31 fraction of (1/Ratio - 1); a ratio of 2 gives -0.5, so the
        /// stored value is negative for every ratio above 1. Set only by ConvertBlockToBytes and
        /// LoadBytesToBlock.
        /// </summary>
        private int _dspRatio;

        /// <summary>
        /// The threshold parameter represented as the integer number
        /// that will be sent to the device with consideration of dsp factor
        /// and don't run over into the upper bits of the data Int32.
        /// It is only set upon calls to ConvertBlockToBytes and LoadBytesToBlock.
        /// </summary>
        private int _dspThreshold;

        /// <summary>
        /// Attack as a one-pole smoothing coefficient in 1.31 format, set only when converting or
        /// loading bytes.
        /// </summary>
        private int _dspAttack;

        /// <summary>
        /// Release as a one-pole smoothing coefficient in 1.31 format, set only when converting or
        /// loading bytes.
        /// </summary>
        private int _dspRelease;

        /// <summary>
        /// Added to Threshold before scaling, so the same user threshold maps to a different device
        /// value per device type.
        /// </summary>
        private int _dspThresholdOffset;

        #endregion

        #region CONSTRUCTION AND INITIALIZATION

        /// <summary>
        /// Construct by parsing from a byte array.
        /// </summary>
        /// <param name="bytes">Array to parse for structure contents.</param>
        /// <param name="offsetToBlock">Offset into array where the structure contents start.</param>
        public ConfigBlockFixedPointDSPCompressorLimiter(byte[] bytes, Int32 offsetToBlock)
            : base(bytes, offsetToBlock)
        {
            // The offset is derived from the parsed block id, so it must run after the base
            // constructor has loaded the bytes.
            this.CalculateDspThresholdOffset(this.GetDeviceTypeId().DeviceType);
        }

        /// <summary>
        /// Builds a block from user-facing values; the dsp fields stay zero until
        /// ConvertBlockToBytes runs.
        /// </summary>
        public ConfigBlockFixedPointDSPCompressorLimiter(bool softKnee, bool enabled,
            float ratio, float threshold, float attack, float release,
            DeviceType deviceType, byte id, byte channel, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_COMPLIM,
            ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, id, channel),
            generatedByReleaseBuild)
        {
            this.SoftKnee = softKnee;
            this.Enabled = enabled;
            this.Ratio = ratio;
            this.Threshold = threshold;
            this.Attack = attack;
            this.Release = release;

            // Must be set before the first ConvertBlockToBytes, or the threshold is encoded
            // without the device offset.
            this.CalculateDspThresholdOffset(deviceType);

            // CRC is computed last so it covers every field assigned above.
            this.ComputeCRC();
        }

        /// <summary>
        /// Construct default configuration for a specific id.
        /// </summary>
        /// <param name="device">The device the block represents.</param>
        /// <param name="channel">The channel the block represents.</param>
        public ConfigBlockFixedPointDSPCompressorLimiter(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(false, false, 2, 0, 10, 1000, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild)
        {
        }

        #endregion

        #region ABSTRACT CLASS OVERRIDE METHODS

        /// <summary>
        /// Inlined data of the block to the given byte array.
        /// </summary>
        /// <param name="bytes">Byte array that block is inlined to.</param>
        /// <param name="offsetToBlock">Offset into the array where block inlining starts.</param>
        /// <returns>Number of bytes worth of data inlined.</returns>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesConverted = 0;

            bytesConverted += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Ratio must be non-zero or 1/Ratio is infinite and Convert.ToInt32 throws
            // OverflowException.
            this._dspRatio = Convert.ToInt32((1f / this.Ratio - 1f) * Dsp.Frac1_31Factor);
            // Offset is applied in dB before scaling, e.g. threshold 0 on such an amplifier encodes as
            // -12 * Frac9_23Factor.
            this._dspThreshold = Convert.ToInt32((this.Threshold + this._dspThresholdOffset) * Dsp.Frac9_23Factor);
            // Attack is in ms; dividing by 1000 and multiplying by 3000 gives samples, so 10 ms
            // means 30 samples and a coefficient of 1 - e^(-1/30), about 0.0328. An attack of 0
            // divides by zero, gives 1.0, and overflows the 1.31 conversion.
            this._dspAttack = Convert.ToInt32((1 - Math.Exp(-1d / (this.Attack / 1000 * 3000d))) * Dsp.Frac1_31Factor);
            // Same as attack, so the default 1000 ms release spans 3000 samples.
            this._dspRelease = Convert.ToInt32((1 - Math.Exp(-1d / (this.Release / 1000 * 3000d))) * Dsp.Frac1_31Factor);

            // Field order here must match LoadBytesToBlock exactly: two bools, four device ints,
            // then the four floats.
            bytesConverted += BigEndian.InsertBytes(this.SoftKnee, bytes, (offsetToBlock + bytesConverted));
            bytesConverted += BigEndian.InsertBytes(this.Enabled, bytes, (offsetToBlock + bytesConverted));
            bytesConverted += BigEndian.InsertBytes(this._dspRatio, bytes, (offsetToBlock + bytesConverted));
            bytesConverted += BigEndian.InsertBytes(this._dspThreshold, bytes, (offsetToBlock + bytesConverted));
            bytesConverted += BigEndian.InsertBytes(this._dspAttack, bytes, (offsetToBlock + bytesConverted));
            bytesConverted += BigEndian.InsertBytes(this._dspRelease, bytes, (offsetToBlock + bytesConverted));

            // The float values are written after the device values so a read-back restores the
            // user settings without inverting the dsp formulas.
            bytesConverted += BigEndian.InsertBytes(this.Ratio, bytes, (offsetToBlock + bytesConverted));
            bytesConverted += BigEndian.InsertBytes(this.Threshold, bytes, (offsetToBlock + bytesConverted));
            bytesConverted += BigEndian.InsertBytes(this.Attack, bytes, (offsetToBlock + bytesConverted));
            bytesConverted += BigEndian.InsertBytes(this.Release, bytes, (offsetToBlock + bytesConverted));

            return bytesConverted;
        }

        /// <summary>
        /// Loads the block by parsing the given byte array for block data.
        /// </summary>
        /// <param name="bytes">The byte array where configuration is loaded from.</param>
        /// <param name="offsetToBlock">Specified offset into array where configuration starts.</param>
        /// <returns>Number of bytes extracted in loading the block from the byte array.</returns>
        internal override int LoadBytesToBlock(byte[] bytes, Int32 offsetToBlock)
        {
            int bytesExtracted = 0;

            bytesExtracted += base.LoadBytesToBlock(bytes, (offsetToBlock + bytesExtracted));

            this.SoftKnee = BigEndian.ExtractBool(bytes, (offsetToBlock + bytesExtracted));
            bytesExtracted += 1;

            this.Enabled = BigEndian.ExtractBool(bytes, (offsetToBlock + bytesExtracted));
            bytesExtracted += 1;

            // Device values are taken from the bytes, not recomputed, so a live comparison
            // reflects what was sent.
            this._dspRatio = BigEndian.ExtractInt32(bytes, (offsetToBlock + bytesExtracted));
            bytesExtracted += 4;
                
            this._dspThreshold = BigEndian.ExtractInt32(bytes, (offsetToBlock + bytesExtracted));
            bytesExtracted += 4;

            this._dspAttack = BigEndian.ExtractInt32(bytes, (offsetToBlock + bytesExtracted));
            bytesExtracted += 4;

            this._dspRelease = BigEndian.ExtractInt32(bytes, (offsetToBlock + bytesExtracted));
            bytesExtracted += 4;

            this.Ratio = BigEndian.ExtractFloat(bytes, (offsetToBlock + bytesExtracted));
            bytesExtracted += 4;

            this.Threshold = BigEndian.ExtractFloat(bytes, (offsetToBlock + bytesExtracted));
            bytesExtracted += 4;

            this.Attack = BigEndian.ExtractFloat(bytes, (offsetToBlock + bytesExtracted));
            bytesExtracted += 4;

            this.Release = BigEndian.ExtractFloat(bytes, (offsetToBlock + bytesExtracted));
            bytesExtracted += 4;

            return bytesExtracted;
        }

        /// <summary>
        /// Number of bytes inlined data would take up when appended to a byte array.
        /// </summary>
        /// <returns>Number of bytes.</returns>
        public override int GetByteLength()
        {
            // Adds length % 2 to round an odd total up to even; an odd sum gains 1, an even sum
            // gains nothing.
            var length = StaticSize + base.GetByteLength();
            var modulo = length % TWO_BYTE_COUNT;

            return (length + modulo);
        }

        /// <summary>
        /// Debug string for the class.
        /// </summary>
        /// <returns>Debug string.</returns>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder("Config Block Fixed Point DSP Compressor/Limiter : \r\n");

            stringBuilder.Append(base.ToString());

            stringBuilder.Append("\t Dsp Threshold (dB): " + this._dspThreshold + "\r\n");
            stringBuilder.Append("\t Dsp Threshold Offset (dB): " + this._dspThresholdOffset + "\r\n");

            return stringBuilder.ToString();
        }

        #endregion

        /// <summary>
        /// VA4030, VA2060, VA8150CV and VA4300CV amplifiers use a -12 dB threshold offset; every other device type uses 0.
        /// </summary>
        private void CalculateDspThresholdOffset(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.VA4030:
                case DeviceType.VA2060:
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    this._dspThresholdOffset = -12;
                    break;

                default:
                    this._dspThresholdOffset = 0;
                    break;
            }
        }

        /// <summary>
        /// Checks if the block contains the same live parameters as the configuration block passed in.
        /// </summary>
        /// <param name="liveControlBlock">Configuration block to compare to.</param>
        /// <returns>true, if all live control parameters are the same.</returns>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            // Any other block type, or null, never matches.
            ConfigBlockFixedPointDSPCompressorLimiter block = liveControlBlock as ConfigBlockFixedPointDSPCompressorLimiter;

            if (null != block)
            {
                // Only the encoded device values are compared, so float settings that round to the
                // same fixed-point values count as unchanged. Both blocks must have been converted
                // or loaded first.
                if (
                    (this.Enabled != block.Enabled)||
                    (this.SoftKnee != block.SoftKnee)||
                    (this._dspRatio != block._dspRatio)||
                    (this._dspThreshold != block._dspThreshold)||
                    (this._dspAttack != block._dspAttack)||
                    (this._dspRelease != block._dspRelease)
                    )
                {
                    return false;
                }

                return true;
            }

            return false;
        }
    }
}
