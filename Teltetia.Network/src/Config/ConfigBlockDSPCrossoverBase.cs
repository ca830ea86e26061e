/*
 * Represents a crossover DSP live-control block holding one low-pass and one high-pass
 * CrossoverEq, each with its cutoff frequency forced into 20…20000 Hz when assigned. Derived
 * classes assign the filters through the protected setters, and outside code either reads them
 * directly or takes independent copies through the GetCopyOf methods. The channel comes from the
 * block identifier, and ToString lists both filters after the base block text.
 */
using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;
using Teltetia.Network.NetworkInterface;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// This abstract class represents the Crossover Eqs. There are two variants,
    /// 1. Putting a crossover in on an input channel
    /// 2. Putting a corssover in on an output chanel (Room EQs)
    /// </summary>
    public abstract class ConfigBlockDSPCrossoverBase : ConfigBlockLiveControl
    {
        /// <summary>
        /// The Low Pass Filter
        /// </summary>
        private CrossoverEq _lpf;

        /// <summary>
        /// The High Pass Filter
        /// </summary>
        private CrossoverEq _hpf;

        protected ConfigBlockDSPCrossoverBase(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        protected ConfigBlockDSPCrossoverBase(ConfigBlockTypes blockType, byte[] specificId, Boolean generatedByReleaseBuild) : base(blockType, specificId, generatedByReleaseBuild)
        {
        }

        public CrossoverEq LPF
        {
            get { return _lpf; }
            protected set
            {
                // The reference is stored before clamping, so the clamp changes the caller's
                // object itself: an Eq passed in with Frequency 10 comes back with 20.
                _lpf = value;
                if (_lpf.Frequency < 20)
                {
                    _lpf.Frequency = 20;
                }
                else if (_lpf.Frequency > 20000)
                {
                    _lpf.Frequency = 20000;
                }
            }
        }

        public CrossoverEq HPF
        {
            get { return _hpf; }
            protected set
            {
                // Same as LPF: the stored object is the one passed in, and its Frequency is moved
                // into 20…20000 Hz in place.
                _hpf = value;
                if (_hpf.Frequency < 20)
                {
                    _hpf.Frequency = 20;
                }
                else if (_hpf.Frequency > 20000)
                {
                    _hpf.Frequency = 20000;
                }
            }
        }

        /// <summary>
        /// This property returns the channel number.
        /// </summary>
        public Byte Channel
        {
            get
            {
                return ConfigBlockBase.GetDeviceChannelFromSpecificId(this.GUID.BlockId.SpecificBlockId);
            }
        }

        public CrossoverEq GetCopyOfLPF()
        {
            // Returns null when no low-pass filter is set; otherwise it returns a new CrossoverEq
            // filled by Copy, so changes to the result don't reach the block's own filter.
            CrossoverEq copyEQ = null;
            if (this.LPF != null)
            {
                copyEQ = new CrossoverEq();
                copyEQ.Copy(this.LPF);
            }

            return copyEQ;
        }

        public CrossoverEq GetCopyOfHPF()
        {
            // Mirrors GetCopyOfLPF for the high-pass filter: null when unset, otherwise a separate
            // object.
            CrossoverEq copyEQ = null;
            if (this.HPF != null)
            {
                copyEQ = new CrossoverEq();
                copyEQ.Copy(this.HPF);
            }

            return copyEQ;
        }

        public override String ToString()
        {
            StringBuilder configString = new StringBuilder("Config Block DSP Crossover : \r\n");
            configString.Append(base.ToString());
            String lpfString = String.Format("\t LPF: {0} Fc:{1} Phase:{2} Enabled:{3}\r\n", LPF.Type, LPF.Frequency, LPF.Phase180, LPF.IsActive);
            String hpfString = String.Format("\t HPF: {0} Fc:{1} Phase:{2} Enabled:{3}\r\n", HPF.Type, HPF.Frequency, HPF.Phase180, HPF.IsActive);
            configString.Append(lpfString);
            configString.Append(hpfString);
            return configString.ToString();
        }
    }
}
