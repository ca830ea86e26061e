/*
 * Serializes and parses a compressor/limiter configuration block: after the base header come two
 * flags, four values derived from the user settings, and then the four user settings themselves,
 * all big-endian. ConvertBlockToBytes recomputes the derived values from Ratio, Threshold, Attack
 * and Release on every call. LoadBytesToBlock takes both the derived and the user values straight
 * from the buffer without recomputing them. Both methods use one field order, and StaticSize is
 * the byte count of that payload, which GetByteLength adds to the base length before padding to an
 * even total.
 */
using System;

namespace Teltetia.Network.Config
{
    public class ConfigBlockFloatingPointDSPCompressorLimiter : ConfigBlockDSPCompressorLimiterBase
    {
        #region Constants

        /// <summary>
        /// Payload after the header is two 1-byte flags plus eight 4-byte floats, 1 + 1 + 8 × 4 =
        /// 34; it must change with any field added to ConvertBlockToBytes and LoadBytesToBlock.
        /// </summary>
        private const ushort StaticSize = 34;

        #endregion

        /// <summary>
        /// Derived values sent alongside the user settings. In this class only ConvertBlockToBytes
        /// and LoadBytesToBlock set them, so until one of those runs they keep their default 0, and
        /// ContainsTheSameLiveContents and ToString use that 0.
        /// </summary>
        protected float _dspRatio;
        protected float _dspThreshold;
        protected float _dspAttack;
        protected float _dspRelease;

        #region Constructors

        /// <summary>
        /// Parses a ConfigBlock Object from a byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockFloatingPointDSPCompressorLimiter(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock) { }

        /// <summary>
        /// Every user setting is assigned before ComputeCRC, so that step runs on the final values;
        /// the type code and the id from CreateSpecificIdForDeviceChannel go to the base
        /// constructor.
        /// </summary>
        public ConfigBlockFloatingPointDSPCompressorLimiter(
            bool softKnee, bool enabled,
            float ratio, float threshold, float attack, float release,
            Teltetia.Devices.DeviceType deviceType, byte id, byte channel,
            bool generatedByReleaseBuild)
            : base(
                ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM, CreateSpecificIdForDeviceChannel(deviceType, id, channel),
                generatedByReleaseBuild)
        {
            SoftKnee = softKnee;
            Enabled = enabled;
            Ratio = ratio;
            Threshold = threshold;
            Attack = attack;
            Release = release;
            ComputeCRC();
        }

        /// <summary>
        /// Configure factory-default settings for a compressor block
        /// </summary>
        /// <param name="device"></param>
        /// <param name="channel"></param>
        /// <param name="generatedByReleaseBuild"></param>
        public ConfigBlockFloatingPointDSPCompressorLimiter(
            Teltetia.Devices.DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(false, false, 2.0f, 0, 10, 1000, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild) { }



        #endregion

        #region Methods

        /// <summary>
        /// Returns byteArray representation of the block header
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            // Insert the block header into the buffer
            int sizeOfData = 0;
            // The header is written first, and its returned length becomes the start offset of the
            // payload, so the payload follows the header directly.
            sizeOfData += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Ratio 2 gives -(2 - 1) / 2 = -0.5, ratio 4 gives -0.75 and ratio 1 gives 0; float
            // division means a Ratio of 0 yields +Infinity rather than an exception.
            _dspRatio = -1.0f * (Ratio-1) / Ratio;
            // Converts Threshold, lowered by 18, from dB to a linear factor: Threshold 0 gives
            // 10^(-0.9) ≈ 0.126, and Threshold 18 gives exactly 1.
            _dspThreshold = (float)Math.Pow(10, ((Threshold - 18.0) / 20.0));       // The 18 is the LUFS offset
            // Maps Attack to 1 − 0.1^(1 / (1 + 48 · Attack)): Attack 0 gives 0.9, the default 10
            // gives 1 − 0.1^(1/481) ≈ 0.00478, and larger values move toward 0.
            _dspAttack = 1.0f - (float)Math.Pow(0.1, 1.0 / (1.0 + ((double)Attack * (48000.0 / 1000.0))));
            // Same formula for Release; the default 1000 gives 1 − 0.1^(1/48001) ≈ 0.000048.
            _dspRelease = 1.0f - (float)Math.Pow(0.1, 1.0 / (1.0 + ((double)Release * (48000.0 / 1000.0))));

            // The order here must match LoadBytesToBlock exactly: the two flags, the four derived
            // values, then Ratio, Threshold, Attack and Release.
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(SoftKnee, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(Enabled, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(_dspRatio, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(_dspThreshold, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(_dspAttack, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(_dspRelease, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(Ratio, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(Threshold, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(Attack, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(Release, bytes, offsetToBlock + sizeOfData);
            // Returns the base count plus each InsertBytes count; the even-length rounding of
            // GetByteLength is not applied here.
            return sizeOfData;
        }

        /// <summary>
        /// Sets/Loads fields in the ConfigBlock from a byte array
        /// </summary>
        /// <param name="bytes"></param>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int sizeOfData = 0;
            // Reads from the offset the base reports, mirroring ConvertBlockToBytes, and advances
            // by fixed sizes (1 per flag, 4 per float) rather than by anything the extract calls
            // return.
            sizeOfData += base.LoadBytesToBlock(bytes, offsetToBlock);

            SoftKnee = Teltetia.BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 1;

            Enabled = Teltetia.BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 1;

            // Derived values are taken as stored, so they can differ from what the formulas would
            // give for the loaded Ratio, Threshold, Attack and Release.
            _dspRatio = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            _dspThreshold = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            _dspAttack = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            _dspRelease = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            Ratio = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            Threshold = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            Attack = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            Release = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            // Returns the base count plus 34.
            return sizeOfData;
        }

        /// <summary>
        /// Returns the length of the entire block with header and CRC
        /// </summary>
        public override int GetByteLength()
        {
            // Rounds an odd total up to the next even number: a base length of 11 gives 45,
            // returned as 46; an even sum comes back unchanged.
            var length = StaticSize + base.GetByteLength();
            return length + (length % 2);
        }

        /// <summary>
        /// Checks whether the fields in the block are equal to another block
        /// </summary>
        /// <param name="liveControlBlock">The block to check equality against</param>
        /// <returns>True if the blocks contain equal field values</returns>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            // A null block or one of another type ends in false.
            var other = liveControlBlock as ConfigBlockFloatingPointDSPCompressorLimiter;
            // Floats are compared with ==, so values must match exactly, and a NaN in any field
            // makes the blocks unequal. The derived fields take part, so two blocks with the same
            // user settings still differ when only one has had its derived values set.
            return other != null &&
                   this.Attack == other.Attack &&
                   this.Threshold == other.Threshold &&
                   this.Ratio == other.Ratio &&
                   this.Release == other.Release &&
                   this.Enabled == other.Enabled &&
                   this.SoftKnee == other.SoftKnee &&
                   this._dspRatio == other._dspRatio &&
                   this._dspThreshold == other._dspThreshold &&
                   this._dspAttack == other._dspAttack &&
                   this._dspRelease == other._dspRelease;
        }

        /// <summary>
        /// Returns a string representation of an object derived from its fields
        /// </summary>
        public override string ToString()
        {
            // Only the four derived values are appended after the base text.
            var sb = new System.Text.StringBuilder(base.ToString());
            sb.Append("\t DSP Attack: " + _dspAttack + "\r\n");
            sb.Append("\t DSP Release: " + _dspRelease + "\r\n");
            sb.Append("\t DSP Ratio: " + _dspRatio + "\r\n");
            sb.Append("\t DSP Threshold: " + _dspThreshold + "\r\n");
            return sb.ToString();
        }

        #endregion
    }
}
