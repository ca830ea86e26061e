using System;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Fixed-point ducker block. The raw UInt32 coefficients and the float user values are both
    /// serialized, and equality is judged on the coefficients only.
    /// </summary>
    public class ConfigBlockFixedPointDSPDucker : ConfigBlockDSPDuckerBase
    {
        /// <summary>
        /// Must stay in step with the write order in ConvertBlockToBytes and the read order in
        /// LoadBytesToBlock.
        /// </summary>
        private const UInt16 StaticSize = sizeof(Boolean) +  // _enabled
                                          sizeof(UInt32) +   // _duckDepth
                                          sizeof(UInt32) +   // _duckAttack
                                          sizeof(UInt32) +   // _duckRelease
                                          sizeof(float) +   // _depth
                                          sizeof(float) +   // _attack
                                          sizeof(float);    // _release

        /* Ducker settings.  The user inputs depth in dB and attack and release in milliseconds.  For fixed point, we need
         * the linear value for depth, and the rate for attack and release.  These are computed in ConvertBlockToBytes.
         */
        protected UInt32 _duckDepth;
        protected UInt32 _duckAttack;
        protected UInt32 _duckRelease;
 
        /// <summary>
        /// The base constructor is expected to load fields from the given bytes.
        /// </summary>
        public ConfigBlockFixedPointDSPDucker(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Create a config block from the floating point depth, attack and release settings.
        /// </summary>
        public ConfigBlockFixedPointDSPDucker(float depth, float attack, float release, bool enabled, DeviceType deviceType, byte id, byte channel, Boolean generatedByReleaseBuild) :
            base(ConfigBlockTypes.BLOCK_DSP_DUCKER, CreateSpecificIdForDeviceChannel(deviceType, id, channel), generatedByReleaseBuild)
        {
            Attack = attack;
            Release = release;
            Depth = depth;
            Enabled = enabled;
            ComputeCRC();
        }

        /// <summary>
        /// Defaults are a depth of -60 dB, 100 ms attack and 1000 ms release, disabled.
        /// </summary>
        public ConfigBlockFixedPointDSPDucker(Devices.DeviceTypeId device, int channel, Boolean generatedByReleaseBuild) : this(-60f, 100f, 1000f, false, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild)
        {
        }

        /// <summary>
        /// The fixed-point coefficients are recomputed from Depth, Attack and Release on every
        /// call, so they always reflect the current float values when written.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            Int32 byteCount = 0;

            byteCount += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Depth is straight forward, linear value.
            _duckDepth = Convert.ToUInt32(Math.Pow(10, Depth / 20) * Teltetia.Devices.Dsp.Frac1_31Factor);

            // Compute attack and release rates.  We do this as time for depth to go from 0dB to parameter time in msecs.
            // 16 * _Depth / 48000 = attack/release rate

            // 48000 is used as that is the wordclock we run the host at.
            double depthRateConstant = Convert.ToDouble(16 * Depth) / 48000;

            // Attack and release rates are supplied in milliseconds.  Generate rate based off time in milliseconds to achieve the depth rate constant, or how fast it should be from 0dB to depth dB.
            double fDuckAttackRate = (depthRateConstant / (Attack / 1000.0));
            // Depth is normally negative dB, which makes the attack rate negative and the release
            // rate positive after the sign flip. For a depth of -60 and a release of 1000 ms, the
            // constant is -0.02, the release rate is 0.02 dB, and the factor is about 1.0023
            // before scaling. A zero attack or release time divides by zero and gives infinity,
            // and Convert.ToUInt32 then throws.
            double fDuckReleaseRate = -(depthRateConstant / (Release / 1000.0));

            // Convert.ToUInt32 rounds to nearest and throws OverflowException for values outside
            // the UInt32 range.
            _duckAttack = Convert.ToUInt32(Math.Pow(10.0, fDuckAttackRate / 20) * Teltetia.Devices.Dsp.Frac3_29Factor);
            _duckRelease = Convert.ToUInt32(Math.Pow(10.0, fDuckReleaseRate / 20) * Teltetia.Devices.Dsp.Frac3_29Factor);

            byteCount += BinaryUtils.BigEndian.InsertBytes(Enabled, bytes, offsetToBlock + byteCount);
            byteCount += BinaryUtils.BigEndian.InsertBytes(_duckDepth, bytes, offsetToBlock + byteCount);
            byteCount += BinaryUtils.BigEndian.InsertBytes(_duckAttack, bytes, offsetToBlock + byteCount);
            byteCount += BinaryUtils.BigEndian.InsertBytes(_duckRelease, bytes, offsetToBlock + byteCount);
            byteCount += BinaryUtils.BigEndian.InsertBytes(Depth, bytes, offsetToBlock + byteCount);
            byteCount += BinaryUtils.BigEndian.InsertBytes(Attack, bytes, offsetToBlock + byteCount);
            byteCount += BinaryUtils.BigEndian.InsertBytes(Release, bytes, offsetToBlock + byteCount);

            return byteCount;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            Int32 byteCount = 0;

            byteCount += base.LoadBytesToBlock(bytes, offsetToBlock);

            // The float fields are read back as stored, so a loaded block keeps the coefficients
            // from the bytes rather than recomputing them.
            Enabled = Convert.ToBoolean(BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + byteCount));
            byteCount += sizeof(Boolean);
            _duckDepth = BinaryUtils.BigEndian.ExtractUInt32(bytes, offsetToBlock + byteCount);
            byteCount += sizeof(UInt32);
            _duckAttack = BinaryUtils.BigEndian.ExtractUInt32(bytes, offsetToBlock + byteCount);
            byteCount += sizeof(UInt32);
            _duckRelease = BinaryUtils.BigEndian.ExtractUInt32(bytes, offsetToBlock + byteCount);
            byteCount += sizeof(UInt32);
            Depth = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + byteCount);
            byteCount += sizeof(float);
            Attack = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + byteCount);
            byteCount += sizeof(float);
            Release = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + byteCount);
            byteCount += sizeof(float);

            return byteCount;
        }

        public override Int32 GetByteLength()
        {
            int byteCount = StaticSize + base.GetByteLength();
            // An odd total is padded to the next even length.
            return byteCount + (byteCount % 2);
        }

        /// <summary>
        /// Only the enabled flag and the fixed-point coefficients are compared. These are set only
        /// by serializing or loading, so freshly built blocks compare on stale values.
        /// </summary>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            var block = liveControlBlock as ConfigBlockFixedPointDSPDucker;

            if (block != null)
            {
                if (block.Enabled == Enabled &&
                   _duckDepth == block._duckDepth &&
                   _duckAttack == block._duckAttack &&
                   _duckRelease == block._duckRelease)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
