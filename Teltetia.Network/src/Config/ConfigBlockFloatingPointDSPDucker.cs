/*
 * Serializes a ducker block whose settings are sent both as the user-facing depth, attack and
 * release and as three derived floating-point coefficients. The constructors set the user values
 * through the ducker base's clamping setters, and ConvertBlockToBytes recomputes the coefficients
 * from them each time it writes. LoadBytesToBlock reads the same 25-byte layout back in the same
 * order and takes the stored coefficients as they are. ContainsTheSameLiveContents compares blocks
 * by the enabled flag and the coefficients only.
 */
using System;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.NetworkInterface;

namespace Teltetia.Network.Config
{
    public class ConfigBlockFloatingPointDSPDucker : ConfigBlockDSPDuckerBase
    {
        /// <summary>
        /// Three floats, one byte and three more floats: 4*3 + 1 + 4*3 = 25 bytes after the base
        /// fields.
        /// </summary>
        private const UInt16 StaticSize = sizeof(Single) * 3 + sizeof(Byte) + sizeof(Single) * 3;

        protected float _duckDepth;
        protected float _duckAttack;
        protected float _duckRelease;

        public ConfigBlockFloatingPointDSPDucker(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockFloatingPointDSPDucker(float depth, float attack, float release, Boolean enabled, DeviceType deviceType, byte id, byte channel, Boolean generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_FLOAT_DUCKER, ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, id, channel), generatedByReleaseBuild)
        {
            this.Attack = attack;
            this.Release = release;
            this.Depth = depth;
            this.Enabled = enabled;
            this.ComputeCRC();
        }

        public ConfigBlockFloatingPointDSPDucker(DeviceTypeId device, Int32 channel, Boolean generatedByReleaseBuild)
            : this(-60F, 100F, 1000F, false, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild)
        {
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;

            offsetFromBlock += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Compute the physical alpha/gamma and beta values that we need.
            this._duckDepth = (float)Math.Pow(10, Depth / 20.0f);
            // The depth becomes a linear factor, 10^(-60/20) = 0.001 for -60 dB. Attack is chosen
            // so that (1 + value) raised to Attack/1000*48000 equals that factor: with the
            // defaults, 10^(-60/96000) - 1 ≈ -0.00144. Release uses the negated depth, giving
            // 10^(60/960000) - 1 ≈ 0.000144.
            this._duckAttack = (float)Math.Pow(10, Depth / ((Attack / 1000.0f) * 48000.0 * 20)) - 1;
            this._duckRelease = (float)Math.Pow(10, (-1.0f * Depth) / ((Release / 1000.0f) * 48000.0 * 20)) - 1;

            // Write order is Enabled as one byte, then the three derived values, then the raw
            // depth, attack and release; LoadBytesToBlock must read in exactly this order.
            offsetFromBlock += BigEndian.InsertBytes(Convert.ToByte(this.Enabled), bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(this._duckDepth, bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(this._duckAttack, bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(this._duckRelease, bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(this.Depth, bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(this.Attack, bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(this.Release, bytes, offsetToBlock + offsetFromBlock);

            return offsetFromBlock;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;

            offsetFromBlock += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Each field advances the offset by its fixed size, 1 for the flag and then 4 per
            // float, totalling 25 to match StaticSize.
            this.Enabled = Convert.ToBoolean(BigEndian.ExtractBool(bytes, offsetToBlock + offsetFromBlock));
            offsetFromBlock += 1;
            this._duckDepth = BigEndian.ExtractFloat(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 4;
            this._duckAttack = BigEndian.ExtractFloat(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 4;
            this._duckRelease = BigEndian.ExtractFloat(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 4;
            // The raw values go back through the base setters, so out-of-range bytes are clamped,
            // while the three derived values above are kept exactly as read.
            this.Depth = BigEndian.ExtractFloat(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 4;
            this.Attack = BigEndian.ExtractFloat(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 4;
            this.Release = BigEndian.ExtractFloat(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 4;

            return offsetFromBlock;
        }

        public override int GetByteLength()
        {
            int byteLength = StaticSize + base.GetByteLength();
            // Rounds an odd total up to the next even length: 25 plus an even base length gives an
            // odd sum, which gains one padding byte.
            byteLength += byteLength % 2;
            return byteLength;
        }

        public override Boolean ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockFloatingPointDSPDucker floatingPointDuckerBlock = liveControlBlock as ConfigBlockFloatingPointDSPDucker;
            if (floatingPointDuckerBlock != null)
            {
                // Raw depth, attack and release are not compared; two blocks match when their
                // derived coefficients and Enabled agree, and a block of any other type never
                // matches.
                if (floatingPointDuckerBlock.Enabled == this.Enabled &&
                    this._duckDepth == floatingPointDuckerBlock._duckDepth &&
                    this._duckAttack == floatingPointDuckerBlock._duckAttack &&
                    this._duckRelease == floatingPointDuckerBlock._duckRelease)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
