using System.Collections.Generic;
using Teltetia.Devices;


namespace Teltetia.Core
{
    /// <summary>
    /// This class defines a POTS1 line.
    /// </summary>
    public class POTS1Line : TelcoLine
    {
        private bool callerIdEnable;
        private bool lineEchoCancellation;
        private bool agcEnable;
        private bool autoAnswer;
        /// <summary>
        /// DTMF timings start at 0 until set.
        /// </summary>
        private uint dtmfToneOffDuration;
        private uint dtmfToneOnDuration;
        /// <summary>
        /// The constructor always creates eight balance entries, each set to 0. The setter can
        /// replace the list with one of any length.
        /// </summary>
        private List<byte> hybridBalances;

        /// <summary>
        /// Constructor.
        /// </summary>
        public POTS1Line() : base()
        {
            hybridBalances = new List<byte>();
            for (int i = 0; i < 8; i++)
            {
                hybridBalances.Add(0);
            }

            // A POTS1 line always starts with its own live control type.
            LiveControl = new POTS1LineLiveControl();
        }

        /// <summary>
        /// Gets or sets a value indicating whether CallerId is enabled.
        /// </summary>
        public bool CallerIdEnable
        {
            get { return callerIdEnable; }
            set { callerIdEnable = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether line echo cancellation is enabled.
        /// </summary>
        public bool LineEchoCancellation
        {
            get { return lineEchoCancellation; }
            set { lineEchoCancellation = value; }
        }

        /// <summary>
        /// Get or sets a value indicting whether automatic gain control is enabled.
        /// </summary>
        public bool AGCEnable
        {
            get { return agcEnable; }
            set { agcEnable = value; }
        }

        /// <summary>
        /// Get or sets a value indicting whether auto answer is enabled.
        /// </summary>
        public bool AutoAnswer
        {
            get { return autoAnswer; }
            set {autoAnswer = value; } 
        }

        /// <summary>
        /// Gets or sets the DTMF tone off duration.
        /// </summary>
        public uint DTMFToneOffDuration
        {
            get { return dtmfToneOffDuration; }
            set { dtmfToneOffDuration = value; }
        }

        /// <summary>
        /// Gets or sets the DTMF tone on duration.
        /// </summary>
        public uint DTMFToneOnDuration
        {
            get { return dtmfToneOnDuration; }
            set { dtmfToneOnDuration = value; }
        }

        /// <summary>
        /// Gets or sets the hybrid balances.
        /// </summary>
        public List<byte> HybridBalances
        {
            get { return hybridBalances; }
            set { hybridBalances = value; }
        }
    }
}
