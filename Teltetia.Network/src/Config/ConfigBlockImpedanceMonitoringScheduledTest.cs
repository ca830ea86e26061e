/*
 * Holds the schedule and stimulus settings of an impedance test for one device channel as a
 * configuration block with a 65-byte big-endian payload after the base header. The caller supplies
 * UI-facing levels, a stimulus source and a background effect, and SetLevels turns these into the
 * level fields that are written, leaving unused sources at -100. ConvertBlockToBytes reruns
 * SetLevels before writing, so the written levels follow the current stimulus, background and UI
 * levels. LoadBytesToBlock reads both level sets back as stored. Protected overloads of the write,
 * read and text methods take the tone levels as arrays, so a derived class can supply its own.
 */
using System;
using System.Text;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockImpedanceMonitoringScheduledTest : ConfigBlockLiveControl
    {
        #region Constructor
        /// <summary>
        /// With the default configBlockType, this constructor finishes the block by deriving levels
        /// and computing the CRC. A caller passing any other type gets only the stored values, and
        /// neither step runs.
        /// </summary>
        public ConfigBlockImpedanceMonitoringScheduledTest(
            DeviceType deviceType, byte deviceId, byte channel,
            bool scheduleEnable,
            ImpedanceMonitoringOccurence scheduleOccurrence, bool[] scheduleDays,
            uint scheduleStartTime, uint scheduleFinishTime, byte scheduleRepeatHours,
            byte scheduleRepeatMinutes,
            float uiSchedulePinkNoiseLevel, float uiScheduleTone1Level,
            float uiScheduleTone2Level, float uiScheduleTone3Level,
            ushort scheduleMinTestPeriod, ushort scheduleMaxTestPeriod,
            ImpedanceMonitoringStimulusSource stimulusSource,
            ImpedanceMonitoringBackgroundEffect backgroundEffect,
            bool suspendForHighPriorityAudio, bool programAudioFirst, ushort programAudioPeriod,
            bool generatedByReleaseBuild,
            ConfigBlockTypes configBlockType
            = ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_SCHEDULEDTEST)
            : base(configBlockType,
            ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, deviceId, channel),
            generatedByReleaseBuild)
        {
            this.scheduleOccurrence = scheduleOccurrence;
            // Days are copied element by element, and only when the argument has as many entries
            // as the field's seven; otherwise all seven days stay enabled. A null array throws on
            // the Length access.
            if (this.scheduleDays.Length == scheduleDays.Length)
            {
                for (int i = 0; i < scheduleDays.Length; i++)
                {
                    this.scheduleDays[i] = scheduleDays[i];
                }
            }

            this.scheduleStartTime = scheduleStartTime;
            this.scheduleFinishTime = scheduleFinishTime;
            this.scheduleRepeatHours = scheduleRepeatHours;
            this.scheduleRepeatMinutes = scheduleRepeatMinutes;

            this.uiSchedulePinkNoiseLevel = uiSchedulePinkNoiseLevel;
            this.uiScheduleTone1Level = uiScheduleTone1Level;
            this.uiScheduleTone2Level = uiScheduleTone2Level;
            this.uiScheduleTone3Level = uiScheduleTone3Level;
            this.scheduleMinTestPeriod = scheduleMinTestPeriod;
            this.scheduleMaxTestPeriod = scheduleMaxTestPeriod;
            this.stimulusSource = stimulusSource;
            this.backgroundEffect = backgroundEffect;

            this.scheduleEnable = scheduleEnable;

            this.suspendForHighPriorityAudio = suspendForHighPriorityAudio;
            this.programAudioFirst = programAudioFirst;
            this.programAudioPeriod = programAudioPeriod;
            // SetLevels is virtual, and a virtual call from this constructor would reach a derived
            // override before the derived constructor body runs; passing another block type skips
            // both that call and ComputeCRC.
            if (configBlockType == ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_SCHEDULEDTEST)
            {
                SetLevels(stimulusSource, backgroundEffect);
                ComputeCRC();
            }
        }

        /// <summary>
        /// This function sets the Levels that are going to get uploaded to device based on stimulus and background
        /// </summary>
        protected virtual void SetLevels(
            ImpedanceMonitoringStimulusSource stimulus,
            ImpedanceMonitoringBackgroundEffect background)
        {
            // Every level starts at -100, so any source that the stimulus and background below
            // leave untouched keeps that value. A background effect other than Duck, Mute or Mix
            // leaves the program audio level at -100 as well.
            this.schedulePinkNoiseLevel = -100f;
            this.scheduleTone1Level = -100f;
            this.scheduleTone2Level = -100f;
            this.scheduleTone3Level = -100f;
            this.scheduleProgrammAudioLevel = -100f;
            switch (background)
            {
                case ImpedanceMonitoringBackgroundEffect.Duck:
                    scheduleProgrammAudioLevel = -30f;
                    break;
                case ImpedanceMonitoringBackgroundEffect.Mute:
                    scheduleProgrammAudioLevel = -100f;
                    break;
                case ImpedanceMonitoringBackgroundEffect.Mix:
                    scheduleProgrammAudioLevel = 0f;
                    break;
            }
            //if stimulus equals programmeAudio
            if (stimulus == ImpedanceMonitoringStimulusSource.ProgramAudio)
            {
                // A ProgramAudio stimulus overrides whatever the background chose, so the program
                // audio level is forced to 0 even with Mute or Duck.
                scheduleProgrammAudioLevel = 0f;
            }
            //if Stimulus equals Pink Noise setup UI Related Pink noise to schedulePinkNoice
            if (stimulus == ImpedanceMonitoringStimulusSource.PinkNoiseGenerator)
            {
                schedulePinkNoiseLevel = uiSchedulePinkNoiseLevel;
            }
            //if Stimulus equals Tones (means Sine) setup UI Related Sine Tones to ScheduleTones
            if (stimulus == ImpedanceMonitoringStimulusSource.ToneGenerator)
            {
                // Example: ToneGenerator with Duck and UI tones of -12, -15 and -18 gives program
                // audio -30, pink noise -100 and tones -12, -15 and -18.
                scheduleTone1Level = uiScheduleTone1Level;
                scheduleTone2Level = uiScheduleTone2Level;
                scheduleTone3Level = uiScheduleTone3Level;
            }
        }


        /// <summary>
        /// Creates a block from serialized bytes; the body is empty, so neither SetLevels nor
        /// ComputeCRC runs here.
        /// </summary>
        public ConfigBlockImpedanceMonitoringScheduledTest(byte[] bytes, int offset)
            : base(bytes, offset) { }
        #endregion

        #region Public Members
        public ImpedanceMonitoringOccurence ScheduleOccurrence
        {
            get { return scheduleOccurrence; }
            set { scheduleOccurrence = value; }
        }

        /// <summary>
        /// Returns the field's own array rather than a copy, so callers can change single days in
        /// place; there is no setter.
        /// </summary>
        public bool[] ScheduleDays
        {
            get { return scheduleDays; }
        }

        public uint ScheduleStartTime
        {
            get { return scheduleStartTime; }
            set { scheduleStartTime = value; }
        }

        public uint ScheduleFinishTime
        {
            get { return scheduleFinishTime; }
            set { scheduleFinishTime = value; }
        }

        public byte ScheduleRepeatHours
        {
            get { return scheduleRepeatHours; }
            set { scheduleRepeatHours = value; }
        }

        public byte ScheduleRepeatMinutes
        {
            get { return scheduleRepeatMinutes; }
            set { scheduleRepeatMinutes = value; }
        }

        /// <summary>
        /// With SetLevels as defined here, values set through the pink-noise and tone level setters
        /// do not survive serialization, because ConvertBlockToBytes calls SetLevels and overwrites
        /// them from the UI levels and the stimulus. None of the setters in this class calls
        /// SetLevels or ComputeCRC.
        /// </summary>
        public float SchedulePinkNoiseLevel
        {
            get { return schedulePinkNoiseLevel; }
            set { schedulePinkNoiseLevel = value; }
        }

        public float ScheduleTone1Level
        {
            get { return scheduleTone1Level; }
            set { scheduleTone1Level = value; }
        }

        public float ScheduleTone2Level
        {
            get { return scheduleTone2Level; }
            set { scheduleTone2Level = value; }
        }

        public float ScheduleTone3Level
        {
            get { return scheduleTone3Level; }
            set { scheduleTone3Level = value; }
        }

        /// <summary>
        /// The UI levels are what SetLevels copies into the pink-noise and tone levels when the
        /// matching stimulus is selected. They are also written unchanged at the end of the
        /// payload.
        /// </summary>
        public float UISchedulePinkNoiseLevel
        {
            get { return uiSchedulePinkNoiseLevel; }
            set { uiSchedulePinkNoiseLevel = value; }
        }

        public float UIScheduleTone1Level
        {
            get { return uiScheduleTone1Level; }
            set { uiScheduleTone1Level = value; }
        }

        public float UIScheduleTone2Level
        {
            get { return uiScheduleTone2Level; }
            set { uiScheduleTone2Level = value; }
        }

        public float UIScheduleTone3Level
        {
            get { return uiScheduleTone3Level; }
            set { uiScheduleTone3Level = value; }
        }

        public ushort ScheduleMinTestPeriod
        {
            get { return scheduleMinTestPeriod; }
            set { scheduleMinTestPeriod = value; }
        }

        public ushort ScheduleMaxTestPeriod
        {
            get { return scheduleMaxTestPeriod; }
            set { scheduleMaxTestPeriod = value; }
        }

        public ImpedanceMonitoringStimulusSource StimulusSource
        {
            get { return stimulusSource; }
            set { stimulusSource = value; }
        }

        public ImpedanceMonitoringBackgroundEffect BackgroundEffect
        {
            get { return backgroundEffect; }
            set { backgroundEffect = value; }
        }

        public bool ScheduleEnable
        {
            get { return scheduleEnable; }
            set { scheduleEnable = value; }
        }

        public bool SuspendForHighPriorityAudio
        {
            get { return suspendForHighPriorityAudio; }
            set { suspendForHighPriorityAudio = value; }
        }

        public bool ProgramAudioFirst
        {
            get { return programAudioFirst; }
            set { programAudioFirst = value; }
        }

        public ushort ProgramAudioPeriod
        {
            get { return programAudioPeriod; }
            set { programAudioPeriod = value; }
        }
        #endregion

        #region Protected Members
        protected bool scheduleEnable;
        protected ImpedanceMonitoringOccurence scheduleOccurrence;
        /// <summary>
        /// Defaults to seven enabled days. The constructor replaces them only when given exactly
        /// seven values, and LoadBytesToBlock overwrites indices 0 to 6 in place.
        /// </summary>
        protected bool[] scheduleDays = new bool[] { true, true, true, true, true, true, true };
        protected uint scheduleStartTime;
        protected uint scheduleFinishTime;
        protected byte scheduleRepeatHours;
        protected byte scheduleRepeatMinutes;

        /// <summary>
        /// These are the levels as sent for the test, derived by SetLevels;
        /// scheduleProgrammAudioLevel has no public property.
        /// </summary>
        protected float scheduleProgrammAudioLevel;
        protected float schedulePinkNoiseLevel;
        protected float scheduleTone1Level;
        protected float scheduleTone2Level;
        protected float scheduleTone3Level;

        protected ushort scheduleMinTestPeriod;
        protected ushort scheduleMaxTestPeriod;

        protected ImpedanceMonitoringStimulusSource stimulusSource;

        protected ImpedanceMonitoringBackgroundEffect backgroundEffect;

        protected bool suspendForHighPriorityAudio;
        protected bool programAudioFirst;
        protected ushort programAudioPeriod;

        protected float uiSchedulePinkNoiseLevel;
        protected float uiScheduleTone1Level;
        protected float uiScheduleTone2Level;
        protected float uiScheduleTone3Level;
        /// <summary>
        /// Payload size: enable 1, occurrence 1, days 7, start and finish 4 each, repeat hours and
        /// minutes 1 each (19); program audio and pink noise 4 each plus three tones at 12 (39);
        /// min and max periods 2 each (43); suspend 1, program-audio-first 1, period 2, stimulus 1,
        /// background 1 (49); UI pink noise 4 and three UI tones at 12 (65).
        /// </summary>
        protected const int StaticSize = 65;
        #endregion

        #region Protected Methods
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            // SetLevels has to run before the tone arrays are built, because the arrays capture
            // the field values at this point. The SetLevels call inside the overload comes too
            // late to change them.
            SetLevels(stimulusSource, backgroundEffect);
            return ConvertBlockToBytes(bytes, offsetToBlock,
                new Single[] { scheduleTone1Level, scheduleTone2Level, scheduleTone3Level },
                new Single[] { uiScheduleTone1Level, uiScheduleTone2Level, uiScheduleTone3Level });
        }

        /// <summary>
        /// Writes the payload using caller-supplied tone arrays, whose lengths decide how many tone
        /// floats are written; with three entries in each array the payload matches StaticSize.
        /// Returns the bytes written, which excludes any padding byte that GetByteLength adds.
        /// </summary>
        protected int ConvertBlockToBytes(byte[] bytes, int offsetToBlock,
            Single[] scheduleToneLevels, Single[] uiScheduleToneLevels)
        {
            int offset = 0;

            offset += base.ConvertBlockToBytes(bytes, offsetToBlock + offset);
            // Recomputes the derived levels after the base header is written, so the program audio
            // and pink-noise floats below reflect the current stimulus and background.
            SetLevels(stimulusSource, backgroundEffect);
            offset += BinaryUtils.BigEndian.InsertBytes(scheduleEnable, bytes, offsetToBlock + offset);
            // Each enum is narrowed to a single byte, and LoadBytesToBlock casts that byte
            // straight back.
            offset += BinaryUtils.BigEndian.InsertBytes((byte)scheduleOccurrence, bytes, offsetToBlock + offset);
            // Writes one byte per day in array order, index 0 first; ToString labels index 0 as
            // So.
            foreach (bool day in scheduleDays)
            {
                offset += BinaryUtils.BigEndian.InsertBytes(day, bytes, offsetToBlock + offset);
            }
            offset += BinaryUtils.BigEndian.InsertBytes(scheduleStartTime, bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes(scheduleFinishTime, bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes(scheduleRepeatHours, bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes(scheduleRepeatMinutes, bytes, offsetToBlock + offset);

            offset += BinaryUtils.BigEndian.InsertBytes(scheduleProgrammAudioLevel, bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes(schedulePinkNoiseLevel, bytes, offsetToBlock + offset);
            for (int ii = 0; ii < scheduleToneLevels.Length; ii++)
            {
                offset += BinaryUtils.BigEndian.InsertBytes(scheduleToneLevels[ii], bytes, offsetToBlock + offset);
            }

            offset += BinaryUtils.BigEndian.InsertBytes(scheduleMinTestPeriod, bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes(scheduleMaxTestPeriod, bytes, offsetToBlock + offset);

            offset += BinaryUtils.BigEndian.InsertBytes(suspendForHighPriorityAudio, bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes(programAudioFirst, bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes(programAudioPeriod, bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes((byte)stimulusSource, bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes((byte)backgroundEffect, bytes, offsetToBlock + offset);

            // The UI levels close the payload and follow the derived levels, so both sets are
            // serialized.
            offset += BinaryUtils.BigEndian.InsertBytes(uiSchedulePinkNoiseLevel, bytes, offsetToBlock + offset);
            for (var ii = 0; ii < uiScheduleToneLevels.Length; ii++)
            {
                offset += BinaryUtils.BigEndian.InsertBytes(uiScheduleToneLevels[ii], bytes, offsetToBlock + offset);
            }
            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            // Each array has exactly three slots, which fixes the number of tone floats the
            // overload reads at three; the filled arrays are then copied into the tone fields.
            Single[] convertedScheduleTonesLevels = new Single[3];
            Single[] convertedUIScheduleTonesLevels = new Single[3];
            int offset = LoadBytesToBlock(bytes, offsetToBlock, ref convertedScheduleTonesLevels, ref convertedUIScheduleTonesLevels);
            scheduleTone1Level = convertedScheduleTonesLevels[0];
            scheduleTone2Level = convertedScheduleTonesLevels[1];
            scheduleTone3Level = convertedScheduleTonesLevels[2];

            uiScheduleTone1Level = convertedUIScheduleTonesLevels[0];
            uiScheduleTone2Level = convertedUIScheduleTonesLevels[1];
            uiScheduleTone3Level = convertedUIScheduleTonesLevels[2];
            return offset;
        }

        /// <summary>
        /// Reads the fields in the same order and widths as the write overload, so any change to
        /// one layout must be mirrored in the other.
        /// </summary>
        protected int LoadBytesToBlock(byte[] bytes, int offsetToBlock, ref Single[] scheduleToneLevels, ref Single[] uiScheduleToneLevels)
        {
            int offset = 0;

            offset += base.LoadBytesToBlock(bytes, offsetToBlock + offset);
            scheduleEnable = BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset++;
            // The byte is cast without a range check, so an undefined value is kept as a numeric
            // enum value.
            scheduleOccurrence = (ImpedanceMonitoringOccurence)BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset++;
            // Reads exactly seven day bytes, matching the seven-entry array the constructor keeps.
            for (int jj = 0; jj < 7; jj++)
            {
                scheduleDays[jj] = BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + offset);
                offset++;
            }
            scheduleStartTime = BinaryUtils.BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;
            scheduleFinishTime = BinaryUtils.BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;
            scheduleRepeatHours = BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset++;
            scheduleRepeatMinutes = BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset++;

            // The derived levels are stored as read, but the next ConvertBlockToBytes recomputes
            // them from the stimulus, background and UI levels.
            scheduleProgrammAudioLevel = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + offset);
            offset += 4;
            schedulePinkNoiseLevel = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + offset);
            offset += 4;
            // The caller's array length sets how many tone floats are read.
            for (int ii = 0; ii < scheduleToneLevels.Length; ii++)
            {
                scheduleToneLevels[ii] = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + offset);
                offset += 4;
            }

            scheduleMinTestPeriod = BinaryUtils.BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            scheduleMaxTestPeriod = BinaryUtils.BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;

            suspendForHighPriorityAudio = BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset++;
            programAudioFirst = BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset++;
            programAudioPeriod = BinaryUtils.BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            // Same unchecked cast as the occurrence: any byte value becomes the enum value.
            stimulusSource = (ImpedanceMonitoringStimulusSource)BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset++;
            backgroundEffect = (ImpedanceMonitoringBackgroundEffect)BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset++;

            uiSchedulePinkNoiseLevel = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + offset);
            offset += 4;
            for (int ii = 0; ii < uiScheduleToneLevels.Length; ii++)
            {
                uiScheduleToneLevels[ii] = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + offset);
                offset += 4;
            }
            return offset;
        }
        #endregion

        #region Public Methods
        public override int GetByteLength()
        {
            // Pads to an even total: a base length of 24 gives 65 + 24 = 89, which rounds to 90,
            // while a base length of 25 gives 90 unchanged.
            int len = ConfigBlockImpedanceMonitoringScheduledTest.StaticSize + base.GetByteLength();
            return len + len % 2;
        }

        /// <summary>
        /// Returns the base block's length on its own, without this class's 65-byte payload or the
        /// even padding.
        /// </summary>
        public int GetBaseByteLength()
        {
            return base.GetByteLength();
        }

        public override string ToString()
        {
            return ToString(new Single[] { scheduleTone1Level, scheduleTone2Level, scheduleTone3Level },
                new Single[] { uiScheduleTone1Level, uiScheduleTone2Level, uiScheduleTone3Level });
        }

        /// <summary>
        /// Puts each field on its own line after the header and base text. Tone lines are numbered
        /// from 1 by array position, so a derived class's arrays are listed whatever their length.
        /// </summary>
        protected string ToString(Single[] scheduleToneLevels, Single[] uiScheduleToneLevels)
        {
            var sb = new StringBuilder("Config Block Impedance Monitoring ScheduledTest:");
            sb.AppendLine(base.ToString());
            sb.AppendLine("\t ScheduleEnable: " + scheduleEnable.ToString());
            sb.AppendLine("\t ScheduleOccurrence: " + scheduleOccurrence);
            string enabledDayNames = "";
            // Enabled days are named by index, 0 as So through 6 as Sa; an index past 6 adds
            // nothing.
            for (int ii = 0; ii < scheduleDays.Length; ii++)
            {
                if (scheduleDays[ii])
                {
                    switch (ii)
                    {
                        case 0: enabledDayNames += "So, "; break;
                        case 1: enabledDayNames += "Mo, "; break;
                        case 2: enabledDayNames += "Tue, "; break;
                        case 3: enabledDayNames += "Wed, "; break;
                        case 4: enabledDayNames += "Thu, "; break;
                        case 5: enabledDayNames += "Fri, "; break;
                        case 6: enabledDayNames += "Sa, "; break;
                    }
                }
            }
            // The day list keeps its trailing comma and space, and it is empty when no day is
            // enabled.
            sb.AppendLine("\t ScheduleDays: " + enabledDayNames);
            sb.AppendLine("\t ScheduleStartTime: " + scheduleStartTime);
            sb.AppendLine("\t ScheduleFinishTime: " + scheduleFinishTime);
            sb.AppendLine("\t ScheduleRepeatHours: " + scheduleRepeatHours);
            sb.AppendLine("\t ScheduleRepeatMinutes: " + scheduleRepeatMinutes);

            sb.AppendLine("\t ScheduleProgramAudioDuckLevel: " + scheduleProgrammAudioLevel);
            sb.AppendLine("\t SchedulePinkNoiseLevel: " + schedulePinkNoiseLevel);
            for (var ii = 0; ii < scheduleToneLevels.Length; ii++)
            {
                sb.AppendLine("\t ScheduleTone" + (ii + 1) + "Level: " + scheduleToneLevels[ii]);
            }

            sb.AppendLine("\t ScheduledMinTestPeriod: " + scheduleMinTestPeriod);
            sb.AppendLine("\t ScheduleMaxTestPeriod: " + scheduleMaxTestPeriod);

            sb.AppendLine("\t SuspendForHighPriorityAudio: " + suspendForHighPriorityAudio.ToString());
            sb.AppendLine("\t ProgramAudioFirst: " + programAudioFirst.ToString());
            sb.AppendLine("\t ProgramAudioPeriod: " + programAudioPeriod);
            sb.AppendLine("\t StimulusSource: " + stimulusSource);
            sb.AppendLine("\t BackgroundEffect: " + backgroundEffect);
            sb.AppendLine("\t UISchedulePinkNoiseLevel: " + uiSchedulePinkNoiseLevel);
            for (var ii = 0; ii < uiScheduleToneLevels.Length; ii++)
            {
                sb.AppendLine("\t UIScheduleTone" + (ii + 1) + "Level: " + uiScheduleToneLevels[ii]);
            }
            
            return sb.ToString();
        }

        /// <summary>
        /// Returns false for null or for another block type. Otherwise the schedule, levels,
        /// stimulus, background, enable flag and program audio settings must all match, followed by
        /// the days. scheduleMinTestPeriod and scheduleMaxTestPeriod are not compared, so blocks
        /// that differ only in those count as the same.
        /// </summary>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockImpedanceMonitoringScheduledTest blockScheduledTest = liveControlBlock as ConfigBlockImpedanceMonitoringScheduledTest;
            if (blockScheduledTest != null &&
                blockScheduledTest.scheduleOccurrence == this.scheduleOccurrence &&
                blockScheduledTest.scheduleStartTime == this.scheduleStartTime &&
                blockScheduledTest.scheduleFinishTime == this.scheduleFinishTime &&
                blockScheduledTest.scheduleRepeatHours == this.scheduleRepeatHours &&
                blockScheduledTest.scheduleRepeatMinutes == this.scheduleRepeatMinutes &&
                blockScheduledTest.scheduleProgrammAudioLevel == this.scheduleProgrammAudioLevel &&
                blockScheduledTest.schedulePinkNoiseLevel == this.schedulePinkNoiseLevel &&
                blockScheduledTest.scheduleTone1Level == this.scheduleTone1Level &&
                blockScheduledTest.scheduleTone2Level == this.scheduleTone2Level &&
                blockScheduledTest.scheduleTone3Level == this.scheduleTone3Level &&
                blockScheduledTest.stimulusSource == this.stimulusSource &&
                blockScheduledTest.backgroundEffect == this.backgroundEffect &&
                blockScheduledTest.scheduleEnable == this.scheduleEnable &&
                blockScheduledTest.uiSchedulePinkNoiseLevel == this.uiSchedulePinkNoiseLevel &&
                blockScheduledTest.uiScheduleTone1Level == this.uiScheduleTone1Level &&
                blockScheduledTest.uiScheduleTone2Level == this.uiScheduleTone2Level &&
                blockScheduledTest.uiScheduleTone3Level == this.uiScheduleTone3Level &&
                blockScheduledTest.programAudioFirst == this.programAudioFirst &&
                blockScheduledTest.suspendForHighPriorityAudio == this.suspendForHighPriorityAudio &&
                blockScheduledTest.programAudioPeriod == this.programAudioPeriod)
            {
                // Days are compared one by one over the other block's array, and the first
                // mismatch ends the loop and yields false.
                bool sameDays = true;
                for (int ii = 0; ii < blockScheduledTest.scheduleDays.Length; ii++)
                {
                    if(blockScheduledTest.scheduleDays[ii] != this.scheduleDays[ii])
                    {
                        sameDays = false;
                        break;
                    }
                }
                return sameDays;
            }
            return false;
        }
        #endregion
    }
}
