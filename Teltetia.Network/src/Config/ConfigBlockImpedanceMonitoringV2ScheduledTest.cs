/*
 * Builds a scheduled impedance-test config block that adds a fourth tone to its base and keeps two
 * levels per tone: the level the user entered and the level actually sent. SetLevels turns the
 * entered levels, the stimulus source and the background effect into sent levels. The constructor
 * calls it before ComputeCRC, and ConvertBlockToBytes calls it again before writing.
 * Serialization, parsing and ToString pass four-element arrays of both level sets to base helpers
 * and copy them back into fields. ContainsTheSameLiveContents runs the base comparison, then
 * checks the fourth-tone levels and the schedule days.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockImpedanceMonitoringV2ScheduledTest : ConfigBlockImpedanceMonitoringScheduledTest
    {
        /// <summary>
        /// Fixed byte count that GetByteLength adds to the base length before rounding the total up
        /// to an even number.
        /// </summary>
        private int StaticSize = 73;
        /// <summary>
        /// Fourth-tone level that is sent, derived by SetLevels: it holds the entered level only
        /// when the stimulus is the tone generator, and -100 otherwise.
        /// </summary>
        private float scheduleTone4Level;
        /// <summary>
        /// Fourth-tone level as entered, kept apart from the sent level so SetLevels can run again
        /// without losing it.
        /// </summary>
        private float uiScheduleTone4Level;

        public ConfigBlockImpedanceMonitoringV2ScheduledTest(DeviceType deviceType, byte deviceId, byte channel,
            bool scheduleEnable, ImpedanceMonitoringOccurence scheduleOccurrence, bool[] scheduleDays, uint scheduleStartTime, uint scheduleFinishTime, byte scheduleRepeatHours, byte scheduleRepeatMinutes, float uiSchedulePinkNoiseLevel, float uiScheduleTone1Level, float uiScheduleTone2Level, float uiScheduleTone3Level, float uiScheduleTone4Level, ushort scheduleMinTestPeriod, ushort scheduleMaxTestPeriod, ImpedanceMonitoringStimulusSource stimulusSource, ImpedanceMonitoringBackgroundEffect backgroundEffect, bool suspendForHighPriorityAudio, bool programAudioFirst, ushort programAudioPeriod, bool generatedByReleaseBuild)
            : base(deviceType, deviceId, channel, scheduleEnable, scheduleOccurrence, scheduleDays, scheduleStartTime, scheduleFinishTime, scheduleRepeatHours, scheduleRepeatMinutes, uiSchedulePinkNoiseLevel, uiScheduleTone1Level, uiScheduleTone2Level, uiScheduleTone3Level, scheduleMinTestPeriod, scheduleMaxTestPeriod, stimulusSource, backgroundEffect, suspendForHighPriorityAudio, programAudioFirst, programAudioPeriod, generatedByReleaseBuild, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORINGV2_SCHEDULEDTEST)
        {
            this.uiScheduleTone4Level = uiScheduleTone4Level;
            // Runs only after the fourth entered level is stored, because the tone branch copies
            // it; ComputeCRC comes last so the checksum covers the settled levels.
            this.SetLevels(stimulusSource, backgroundEffect);
            this.ComputeCRC();
        }

        /// <summary>
        /// Rebuilds every sent level from scratch on each call, so switching stimulus leaves no
        /// level from an earlier source behind.
        /// </summary>
        protected override void SetLevels(ImpedanceMonitoringStimulusSource stimulus, ImpedanceMonitoringBackgroundEffect background)
        {
            // Every sent level starts at -100, so only the chosen stimulus and the background rule
            // lift any of them.
            this.schedulePinkNoiseLevel = -100.0f;
            this.scheduleTone1Level = -100.0f;
            this.scheduleTone2Level = -100.0f;
            this.scheduleTone3Level = -100.0f;
            this.scheduleTone4Level = -100.0f;
            this.scheduleProgrammAudioLevel = -100.0f;
            // The background effect sets the program-audio level: Duck gives -30, Mute -100 and
            // Mix 0; any other value keeps the -100 reset.
            switch (background)
            {
                case ImpedanceMonitoringBackgroundEffect.Duck:
                this.scheduleProgrammAudioLevel = -30.0f;
                    break;
                case ImpedanceMonitoringBackgroundEffect.Mute:
                this.scheduleProgrammAudioLevel = -100.0f;
                    break;

                case ImpedanceMonitoringBackgroundEffect.Mix:
                    this.scheduleProgrammAudioLevel = 0.0f;
                    break;
            }
            // Program audio as the stimulus overrides the background rule, so Duck with
            // ProgramAudio ends at 0, not -30.
            if( stimulus == ImpedanceMonitoringStimulusSource.ProgramAudio)
            {
                this.scheduleProgrammAudioLevel = 0;
            }

            if (stimulus == ImpedanceMonitoringStimulusSource.PinkNoiseGenerator)
            {
                this.schedulePinkNoiseLevel = this.uiSchedulePinkNoiseLevel;
            }

            // All four tones are copied together, so a tone stimulus sends each entered tone
            // level, including the fourth.
            if (stimulus == ImpedanceMonitoringStimulusSource.ToneGenerator)
            {
                this.scheduleTone1Level = this.uiScheduleTone1Level;
                this.scheduleTone2Level = this.uiScheduleTone2Level;
                this.scheduleTone3Level = this.uiScheduleTone3Level;
                this.scheduleTone4Level = this.uiScheduleTone4Level;
            }
        }

        /// <summary>
        /// Builds the block from serialized bytes through the base constructor; this class adds no
        /// steps of its own here.
        /// </summary>
        public ConfigBlockImpedanceMonitoringV2ScheduledTest(byte[] bytes, int offset)
            : base(bytes, offset)
        {
        }

        public float ScheduleTone4Level
        {
            get { return this.scheduleTone4Level; }
            set { this.scheduleTone4Level = value; }
        }

        public float UIScheduleTone4Level
        {
            get { return this.uiScheduleTone4Level; }
            set { this.uiScheduleTone4Level = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            // Sent levels and UI levels are both written, four tones each, through the base
            // helper. The levels are derived first, so the tone array carries fresh values.
            this.SetLevels(stimulusSource, backgroundEffect);
            return this.ConvertBlockToBytes(bytes, offsetToBlock, new float[] { this.scheduleTone1Level, this.scheduleTone2Level, this.scheduleTone3Level, this.scheduleTone4Level },
                new float[] { this.uiScheduleTone1Level, this.uiScheduleTone2Level, this.uiScheduleTone3Level, this.uiScheduleTone4Level });
        }

        /// <summary>
        /// The base helper fills both four-element arrays through ref and returns the size, which
        /// is passed on unchanged.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            float[] scheduleLevels = new float[4];
            float[] uischeduleLevels = new float[4];

            int size = this.LoadBytesToBlock(bytes, offsetToBlock, ref scheduleLevels, ref uischeduleLevels);
            // Index 0 to 3 maps to tones 1 to 4, the same order in which ConvertBlockToBytes
            // builds its arrays.
            this.scheduleTone1Level = scheduleLevels[0];
            this.scheduleTone2Level = scheduleLevels[1];
            this.scheduleTone3Level = scheduleLevels[2];
            this.scheduleTone4Level = scheduleLevels[3];

            this.uiScheduleTone1Level = uischeduleLevels[0];
            this.uiScheduleTone2Level = uischeduleLevels[1];
            this.uiScheduleTone3Level = uischeduleLevels[2];
            this.uiScheduleTone4Level = uischeduleLevels[3];

            return size;
        }

        public override int GetByteLength()
        {
            int len = this.StaticSize + this.GetBaseByteLength();
            // Pads to an even length: with a base length of 10 the sum is 83, and 83 % 2 adds 1,
            // giving 84.
            return len + len % 2;
        }

        /// <summary>
        /// Shows the sent and entered levels side by side, in the same tone order used for
        /// serialization.
        /// </summary>
        public override string ToString()
        {
            return this.ToString(new float[] { this.scheduleTone1Level, this.scheduleTone2Level, this.scheduleTone3Level, this.scheduleTone4Level },
                new float[] { this.uiScheduleTone1Level, this.uiScheduleTone2Level, this.uiScheduleTone3Level, this.uiScheduleTone4Level });
        }

        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            // The as cast yields null for any other block type, and such blocks fall through to
            // false.
            ConfigBlockImpedanceMonitoringV2ScheduledTest otherScheduledTest = liveControlBlock as ConfigBlockImpedanceMonitoringV2ScheduledTest;
            if (otherScheduledTest != null)
            {
                // start parent comparison
                if (!base.ContainsTheSameLiveContents(liveControlBlock))
                {
                    return false;
                }
                // end parent comparison
                if (otherScheduledTest.scheduleTone4Level == this.scheduleTone4Level &&
                    otherScheduledTest.uiScheduleTone4Level == this.uiScheduleTone4Level)
                {
                    // Tone-4 levels are compared with exact float equality; the loop then walks
                    // the other block's day flags and stops at the first that differs from this
                    // block's.
                    bool daysSet = true;
                    for (int i = 0; i < otherScheduledTest.scheduleDays.Length; i++)
                    {
                        if (otherScheduledTest.scheduleDays[i] != this.scheduleDays[i])
						{
                            daysSet = false;
                            break;
						}
                    }
                    return daysSet;
                }
            }
            // Reached for blocks of another type, or when the base comparison would pass but a
            // fourth-tone level differs.
            return false;
        }
    }
}
