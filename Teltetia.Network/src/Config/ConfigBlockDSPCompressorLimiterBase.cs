/*
 * Holds the settings of a compressor/limiter DSP live-control block and keeps each numeric setting
 * within a fixed range. Derived classes assign values through the protected setters, which clamp
 * out-of-range input to the nearest limit instead of rejecting it, so for finite input the stored
 * fields always lie within those ranges. The channel is derived from the block identifier rather
 * than stored, and ToString appends these settings after the base block's own text.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.NetworkInterface;

namespace Teltetia.Network.Config
{
    public abstract class ConfigBlockDSPCompressorLimiterBase : ConfigBlockLiveControl
    {
        private Boolean _softKnee;
        private Boolean _enabled;
        private float _ratio;
        private float _threshold;
        private float _attack;
        private float _release;

        protected ConfigBlockDSPCompressorLimiterBase(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        protected ConfigBlockDSPCompressorLimiterBase(ConfigBlockTypes blockType, byte[] specificId, Boolean generatedByReleaseBuild) : base(blockType, specificId, generatedByReleaseBuild)
        {
        }

        /// <summary>
        /// Plain flag with no validation; the protected setter means only derived block types
        /// change it.
        /// </summary>
        public Boolean SoftKnee
        {
            get { return this._softKnee; }
            protected set { this._softKnee = value; }
        }

        /// <summary>
        /// This property sets or returns whether the compressor is enabled on the device.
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

        public float Ratio
        {
            get
            {
                return _ratio;
            }
            // Values are clamped, not rejected: 0.5 is stored as 1 and 250 as 100. A NaN fails
            // both comparisons and is stored as it is.
            protected set
            {
                if (value < 1)
                {
                    _ratio = 1; // don't allow a ratio of less than 1:1
                }
                else if (value > 100)
                {
                    _ratio = 100; // don't allow a ratio above 100:1
                }
                else
                {
                    _ratio = value;
                }
            }
        }

        public float Threshold
        {
            get
            {
                return _threshold;
            }
            // Clamped to -48…18 dB; for example -60 is stored as -48 and 24 as 18.
            protected set
            {
                if (value < -48)
                {
                    _threshold = -48; // don't allow a threshold lower than -48 dB
                }
                else if (value > 18)
                {
                    _threshold = 18; // don't allow a threshold higher than 18 dB
                }
                else
                {
                    _threshold = value;
                }
            }
        }

        public float Attack
        {
            get
            {
                return _attack;
            }
            // Attack is in milliseconds, clamped to 1…100; 0 becomes 1 and 150 becomes 100.
            protected set
            {
                if (value < 1)
                {
                    _attack = 1; // don't allow an attack time of less than 1ms
                }
                else if (value > 100)
                {
                    _attack = 100; // don't allow an attack time of greater than 100ms
                }
                else
                {
                    _attack = value;
                }
            }
        }

        public float Release
        {
            get
            {
                return _release;
            }
            // Release is in milliseconds with a wider range than attack, 10…10000; 5 is stored as
            // 10.
            protected set
            {
                if (value < 10)
                {
                    _release = 10; // don't allow a release time of less than 10 ms
                }
                else if (value > 10000)
                {
                    _release = 10000; // don't allow a release time of greater than 10000 ms
                }
                else
                {
                    _release = value;
                }
            }
        }
        
        public Byte Channel
        {
            get
            {
                // Recomputed from the GUID's specific id on each read, so it cannot drift from the
                // block's identity.
                return GetDeviceChannelFromSpecificId(this.GUID.BlockId.SpecificBlockId);
            } 
        }

        /// <summary>
        /// Prints the clamped, stored values, so a value that was set out of range shows up here as
        /// its limit.
        /// </summary>
        public override String ToString()
        {
            StringBuilder configString = new StringBuilder("Config Block DSP Compressor/Limiter : \r\n");
            configString.Append(base.ToString());
            configString.Append("\t Attack (ms): " + this.Attack + "\r\n");
            configString.Append("\t Release (ms): " + this.Release + "\r\n");
            configString.Append("\t Ratio (x:1): " + this.Ratio + "\r\n");
            configString.Append("\t Threshold (dB): " + this.Threshold + "\r\n");
            configString.Append("\t Soft Knee: " + this.SoftKnee.ToString() + "\r\n");
            configString.Append("\t Enabled: " + this.Enabled.ToString() + "\r\n");
            return configString.ToString();
        }
    }
}
