using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Asks for the impedance monitoring stimulus to be started in the given way.
    /// </summary>
    public class StartStimulusEventArgs : EventArgs
    {
        /// <summary>
        /// A manual start (the impedance check run from the live control page) or a quick start of
        /// the channel's scheduled test.
        /// </summary>
        public enum Mode
        {
            PerformStimulus,
            ScheduledQuickStart,
            ManualQuickStart = PerformStimulus
        }

        private readonly Mode manualTestMode;

        public StartStimulusEventArgs(Mode manualTestMode)
        {
            this.manualTestMode = manualTestMode;
        }

        public Mode ManualTestMode
        {
            get { return manualTestMode; }
        }
    }

    /// <summary>
    /// The stimulus an impedance test plays on a channel and the settings it runs with.
    /// </summary>
    public class StimulusSourceEventArgs : EventArgs
    {
        private readonly ImpedanceMonitoringStimulusSource stimulusSource;
        private readonly ImpedanceMonitoringBackgroundEffect backgroundEffect;
        private readonly List<ImpedanceMonitoringBandData> bands;
        private readonly float pinkNoiseLevel;
        private readonly List<float> toneGeneratorLevels;
        private readonly bool enableAlarm;
        private readonly ImpedanceMonitoringAveragingLength averagingLength;
        private readonly bool tryAudioFirst;

        public StimulusSourceEventArgs(ImpedanceMonitoringStimulusSource stimulusSource,
            ImpedanceMonitoringBackgroundEffect backgroundEffect, List<ImpedanceMonitoringBandData> bands,
            float pinkNoiseLevel, List<float> toneGeneratorLevels, bool enableAlarm,
            ImpedanceMonitoringAveragingLength averagingLength, bool tryAudioFirst)
        {
            this.stimulusSource = stimulusSource;
            this.backgroundEffect = backgroundEffect;
            this.bands = bands;
            this.pinkNoiseLevel = pinkNoiseLevel;
            this.toneGeneratorLevels = toneGeneratorLevels;
            this.enableAlarm = enableAlarm;
            this.averagingLength = averagingLength;
            this.tryAudioFirst = tryAudioFirst;
        }

        public ImpedanceMonitoringStimulusSource StimulusSource
        {
            get { return stimulusSource; }
        }

        public ImpedanceMonitoringBackgroundEffect BackgroundEffect
        {
            get { return backgroundEffect; }
        }

        public List<ImpedanceMonitoringBandData> Bands
        {
            get { return bands; }
        }

        public float PinkNoiselevel
        {
            get { return pinkNoiseLevel; }
        }

        public List<float> ToneGeneratorlevels
        {
            get { return toneGeneratorLevels; }
        }

        public bool EnableAlarm
        {
            get { return enableAlarm; }
        }

        public ImpedanceMonitoringAveragingLength AveragingLength
        {
            get { return averagingLength; }
        }

        /// <summary>
        /// Program audio is tried as the stimulus before the generator.
        /// </summary>
        public bool TryAudioFirst
        {
            get { return tryAudioFirst; }
        }
    }

    /// <summary>
    /// A new stimulus level chosen while an impedance measurement is running.
    /// </summary>
    public class LevelEventArgs : EventArgs
    {
        private readonly ImpedanceMonitoringStimulusSource stimulus;
        private readonly ImpedanceMonitoringBackgroundEffect backgroundEffect;
        private readonly float level;

        public LevelEventArgs(ImpedanceMonitoringStimulusSource stimulus, ImpedanceMonitoringBackgroundEffect backgroundEffect, float level)
        {
            this.stimulus = stimulus;
            this.backgroundEffect = backgroundEffect;
            this.level = level;
        }

        public ImpedanceMonitoringStimulusSource Stimulus
        {
            get { return stimulus; }
        }

        public ImpedanceMonitoringBackgroundEffect BackgroundEffect
        {
            get { return backgroundEffect; }
        }

        public float Level
        {
            get { return level; }
        }
    }
}
