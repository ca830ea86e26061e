using System.Collections.Generic;
using Teltetia.Gui.Config.Extraction;

namespace Teltetia.Gui.Config.Comparison
{
    /// <summary>
    /// Class WorldConfigComparisonStatus.
    /// </summary>
    public class WorldConfigComparisonStatus
    {
        /// <summary>
        /// The world
        /// </summary>
        private byte _world;
        /// <summary>
        /// The device comparisons
        /// </summary>
        private List<DeviceConfigComparisonStatus> _deviceComparisons;
        /// <summary>
        /// The schedule comparison status
        /// </summary>
        private MS1ConfigFileComparisonStatus _scheduleComparisonStatus;
        /// <summary>
        /// The TTS sequence list comparison status
        /// </summary>
        private MS1ConfigFileComparisonStatus _ttsSequenceListComparisonStatus;
        /// <summary>
        /// The nurse call configuration file list comparison status
        /// </summary>
        private MS1ConfigFileComparisonStatus _nurseCallConfigFileListComparisonStatus;
        /// <summary>
        /// The VTP audio file list comparison status
        /// </summary>
        private MS1ConfigFileComparisonStatus _vtpAudioFileListComparisonStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorldConfigComparisonStatus" /> class.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="deviceComparisons">The device comparisons.</param>
        /// <param name="ttsSequenceListComparison">The TTS sequence list comparison.</param>
        /// <param name="nurseCallConfigFileListComparison">The nurse call configuration file list comparison.</param>
        /// <param name="scheduleComparison">The schedule comparison.</param>
        /// <param name="vtpAudioListComparison">The VTP audio list comparison.</param>
        public WorldConfigComparisonStatus(byte world,
            List<DeviceConfigComparisonStatus> deviceComparisons,
            MS1ConfigFileComparisonStatus ttsSequenceListComparison,
            MS1ConfigFileComparisonStatus nurseCallConfigFileListComparison,
            MS1ConfigFileComparisonStatus scheduleComparison,
            MS1ConfigFileComparisonStatus vtpAudioListComparison)
        {
            World = world;
            // Stores the caller's list reference, not a copy. It may be null, since unlike the
            // other comparison classes there is no lazy creation here.
            DeviceComparisons = deviceComparisons;
            TTSSequenceListComparison = ttsSequenceListComparison;
            NurseCallConfigFileListComparison = nurseCallConfigFileListComparison;
            ScheduleComparison = scheduleComparison;
            VTPAudioFileListComparison = vtpAudioListComparison;
        }

        /// <summary>
        /// Gets or sets the device comparisons.
        /// </summary>
        /// <value>The device comparisons.</value>
        public List<DeviceConfigComparisonStatus> DeviceComparisons
        {
            get { return _deviceComparisons; }
            private set { _deviceComparisons = value; }
        }

        /// <summary>
        /// Gets or sets the world.
        /// </summary>
        /// <value>The world.</value>
        public byte World
        {
            get { return _world; }
            private set { _world = value; }
        }

        /// <summary>
        /// Gets or sets the schedule comparison.
        /// </summary>
        /// <value>The schedule comparison.</value>
        public MS1ConfigFileComparisonStatus ScheduleComparison
        {
            // The world, device list and file comparisons are fixed after construction, except the
            // nurse call comparison below.
            get { return _scheduleComparisonStatus; }
            private set { _scheduleComparisonStatus = value; }
        }

        /// <summary>
        /// Gets or sets the TTS sequence list comparison.
        /// </summary>
        /// <value>The TTS sequence list comparison.</value>
        public MS1ConfigFileComparisonStatus TTSSequenceListComparison
        {
            get { return _ttsSequenceListComparisonStatus; }
            private set { _ttsSequenceListComparisonStatus = value; }
        }

        /// <summary>
        /// Gets or sets the nurse call configuration file list comparison.
        /// </summary>
        /// <value>The nurse call configuration file list comparison.</value>
        public MS1ConfigFileComparisonStatus NurseCallConfigFileListComparison
        {
            get { return _nurseCallConfigFileListComparisonStatus; }
            // The only file comparison here with a public setter.
            set { _nurseCallConfigFileListComparisonStatus = value; }
        }

        /// <summary>
        /// Gets or sets the VTP audio file list comparison.
        /// </summary>
        /// <value>The VTP audio file list comparison.</value>
        public MS1ConfigFileComparisonStatus VTPAudioFileListComparison
        {
            get { return _vtpAudioFileListComparisonStatus; }
            private set { _vtpAudioFileListComparisonStatus = value; }
        }
    }
}
