/*
 * Holds the settings of a ducker DSP live-control block: an enabled flag, a depth in dB, and
 * attack and release times in milliseconds. The protected setters clamp each number to a fixed
 * range, so derived classes, which set these values when building or loading a block, end up with
 * in-range fields for finite input. The channel is taken from the block identifier, and ToString
 * prints the stored values after the base text.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.NetworkInterface;

namespace Teltetia.Network.Config
{
    public abstract class ConfigBlockDSPDuckerBase : ConfigBlockLiveControl
    {
        private Boolean _enabled;
        private float _depth;
        private float _attack;
        private float _release;

        protected ConfigBlockDSPDuckerBase(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        protected ConfigBlockDSPDuckerBase(ConfigBlockTypes blockType, byte[] specificId, Boolean generatedByReleaseBuild)
            : base(blockType, specificId, generatedByReleaseBuild)
        {
        }

        public float Attack
        {
            get
            {
                return _attack;
            }
            protected set
            {
                // Attack in ms is clamped to 1…1000, a wider range than the compressor's 1…100;
                // 0.2 is stored as 1.
                if (value < 1.0)
                {
                    _attack = 1; // don't allow an attack time of less than 1ms
                }
                else if (value > 1000)
                {
                    _attack = 1000; // don't allow an attack time greater than 1000ms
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
            protected set
            {
                // Release in ms is clamped to 100…10000; 50 becomes 100 and 20000 becomes 10000.
                if (value < 100)
                {
                    _release = 100; // don't allow a release time of less than 100ms
                }
                else if (value > 10000)
                {
                    _release = 10000; // don't allow a release time greater than 10000ms
                }
                else
                {
                    _release = value;
                }
            }
        }

        public float Depth
        {
            get
            {
                return _depth;
            }
            protected set
            {
                // Depth is kept strictly negative, between -100 and -3 dB: a value of 0 is stored
                // as -3, and -120 as -100.
                if (value < -100)
                {
                    _depth = -100; // don't allow a depth lower than -100.0 dB
                }
                else if (value > -3)
                {
                    _depth = -3; // don't allow a depth greater than -3.0 dB
                }
                else
                {
                    _depth = value;
                }
            }
        }

        public Boolean Enabled
        {
            // Unvalidated flag; its setter is protected like the numeric ones.
            get { return _enabled; }
            protected set { _enabled = value; }
        }

        public Byte Channel
        {
            get
            {
                // Read from the GUID's specific id each time rather than stored.
                return GetDeviceChannelFromSpecificId(this.GUID.BlockId.SpecificBlockId);
            }
        }

        public override String ToString()
        {
            StringBuilder configString = new StringBuilder("Config Block DSP Ducker : \r\n");
            configString.Append(base.ToString());
            configString.Append("\t Attack (ms): " + this.Attack + "\r\n");
            configString.Append("\t Release (ms): " + this.Release + "\r\n");
            configString.Append("\t Depth (dB): " + this.Depth + "\r\n");
            configString.Append("\t Enabled : " + this.Enabled.ToString() + "\r\n");
            return configString.ToString();
        }
    }
}
