/*
 * Models a live-control config block that sends one manual impedance monitoring test command to a
 * device channel. The command holds an operation mode, levels for program audio, pink noise and
 * three tones, a sequence number, test periods, two flags and a stimulus source. A block is either
 * built from explicit values, which also computes its CRC, or built from a byte buffer.
 * ConvertBlockToBytes and LoadBytesToBlock write and read the same big-endian field order after
 * the base block's bytes. The protected overloads take the tone levels as an array and loop over
 * its length, while the public overrides always pass exactly the three tone fields.
 */
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Fields are written and read in declaration order, except stimulus, which goes after
    /// programAudioPeriod on the wire.
    /// </summary>
    public class ConfigBlockImpedanceMonitoringManualTest : ConfigBlockLiveControl
    {
        /// <summary>
        /// Sum of this block's own field widths after the base bytes: 1 + 1 for channel index and
        /// operation, 5 × 4 for the floats, 4 for the sequence number, 2 + 2 for the periods, 1 + 1
        /// for the two flags, 2 for the program audio period and 1 for the stimulus, which gives
        /// 35. It holds only while the layout carries three tone levels.
        /// </summary>
        protected const int StaticSize = 35; // in bytes

        #region Fields

        protected byte channelIndex;

        /// <summary>
        /// Travels as a single byte holding the enum's numeric value.
        /// </summary>
        protected OperationMode operation;

        protected float programAudioLevel;
        protected float pinkNoiseLevel;
        protected float tone1Level;
        protected float tone2Level;
        protected float tone3Level;

        /// <summary>
        /// Serialized as a 4-byte big-endian unsigned value.
        /// </summary>
        protected uint sequenceMeteringNumber;

        protected ushort minTestPeriod;
        protected ushort maxTestPeriod;

        protected bool suspendForHighPriorityAudio;

        protected bool programAudioFirst;
        protected ushort programAudioPeriod;

        protected ImpedanceMonitoringStimulusSource stimulus;

        /// <summary>
        /// Defines the Impedance Monitoring operation mode.
        /// </summary>
        public enum OperationMode
        {
            /// <summary>
            /// Starts the test.
            /// </summary>
            StartTest,
            /// <summary>
            /// Stops the test.
            /// </summary>
            StopTest,
            /// <summary>
            /// Resumes the test.
            /// </summary>
            ContinueTest
        }

        #endregion

        /// <summary>
        /// The base block id is derived from device type, device id and channel. channelIndex is a
        /// separate field that is written into the payload on its own.
        /// </summary>
        public ConfigBlockImpedanceMonitoringManualTest(DeviceType deviceType,
            byte deviceId,
            byte channel,
            byte channelIndex,
            OperationMode operation,
            float programAudioLevel,
            float pinkNoiseLevel,
            float tone1Level, float tone2Level, float tone3Level,            
            uint sequenceMeteringNumber,
            ushort minTestPeriod, ushort maxTestPeriod,
            bool suspendForHighPriorityAudio,
            bool programAudioFirst, ushort programAudioPeriod,
            ImpedanceMonitoringStimulusSource stimulus,
            bool generatedByReleaseBuild,
            ConfigBlockTypes configBlockType = ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST)
            : base(configBlockType, ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, deviceId, channel), generatedByReleaseBuild)
        {
            this.channelIndex = channelIndex;

            this.operation = operation;

            this.programAudioLevel = programAudioLevel;
            this.pinkNoiseLevel = pinkNoiseLevel;
            this.tone1Level = tone1Level;
            this.tone2Level = tone2Level;
            this.tone3Level = tone3Level;

            this.sequenceMeteringNumber = sequenceMeteringNumber;

            this.minTestPeriod = minTestPeriod;
            this.maxTestPeriod = maxTestPeriod;

            this.suspendForHighPriorityAudio = suspendForHighPriorityAudio;

            this.programAudioFirst = programAudioFirst;
            this.stimulus = stimulus;
            this.programAudioPeriod = programAudioPeriod;

            // The CRC is computed here only for the default block type, so a caller passing
            // another ConfigBlockTypes value gets no CRC from this constructor.
            if (configBlockType == ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST)
            {
                ComputeCRC();
            }
        }

        /// <summary>
        /// Only forwards to the base constructor; no field of this class is assigned here.
        /// </summary>
        public ConfigBlockImpedanceMonitoringManualTest(byte[] bytes, int offset)
            : base(bytes, offset)
        {
        }

        #region Properties

        /// <summary>
        /// The channel index to be used (for controlled devices with multiple channels).
        /// </summary>
        public byte ChannelIndex
        {
            get { return channelIndex; }
        }

        /// <summary>
        /// The impedance monitoring operation mode.
        /// </summary>
        public OperationMode Operation
        {
            get { return operation; }
        }

        /// <summary>
        /// The program audio level.
        /// </summary>
        public float ProgramAudioLevel
        {
            get { return programAudioLevel; }
        }

        /// <summary>
        /// The pink noise level.
        /// </summary>
        public float PinkNoiseLevel
        {
            get { return pinkNoiseLevel; }
        }

        /// <summary>
        /// The level of Tone 1.
        /// </summary>
        public float Tone1Level
        {
            get { return tone1Level; }
        }

        /// <summary>
        /// The level of Tone 2.
        /// </summary>
        public float Tone2Level
        {
            get { return tone2Level; }
        }

        /// <summary>
        /// The level of Tone 3.
        /// </summary>
        public float Tone3Level
        {
            get { return tone3Level; }
        }

        /// <summary>
        /// The sequence number for the test.
        /// </summary>
        public uint SequenceMeteringNumber
        {
            get { return sequenceMeteringNumber; }
        }

        /// <summary>
        /// The minimum test period (how long the tones are present before moving on to silence).
        /// </summary>
        public ushort MinTestPeriod
        {
            get { return minTestPeriod; }
        }

        /// <summary>
        /// The maximum test period (how long the tones are present before moving on to silence).
        /// </summary>
        public ushort MaxTestPeriod
        {
            get { return maxTestPeriod; }
        }

        /// <summary>
        /// Whether or not the test should suspend if high-priority audio is detected.
        /// </summary>
        public bool SuspendForHighPriorityAudio
        {
            get { return suspendForHighPriorityAudio; }
        }

        /// <summary>
        /// Whether program audio is sent first at the beginning of the test or not.
        /// </summary>
        public bool ProgramAudioFirst
        {
            get { return programAudioFirst; }
        }

        /// <summary>
        /// The period of time to wait after starting the test (or continuing it) to 
        /// generate program audio.
        /// </summary>
        public ushort ProgramAudioPeriod
        {
            get { return programAudioPeriod; }
        }

        /// <summary>
        /// The impedance monitoring stimulus source to use.
        /// </summary>
        public ImpedanceMonitoringStimulusSource Stimulus
        {
            get { return stimulus; }
        }

        #endregion

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            // Packs the three tone fields into an array so the shared writer emits exactly three
            // 4-byte floats.
            return this.ConvertBlockToBytes(bytes, offsetToBlock, new float[] { this.tone1Level, this.tone2Level, this.tone3Level });
        }

        /// <summary>
        /// Writes the base block first, then each field at an offset moved forward by the bytes
        /// already written. It returns the total written, which does not include the padding byte
        /// GetByteLength may count. For example, with a 20-byte base it returns 55, while
        /// GetByteLength returns 56.
        /// </summary>
        protected int ConvertBlockToBytes(byte[] bytes, int offsetToBlock, float[] toneLevels)
        {
            int numBytesInserted = 0;

            // The base bytes must come first, because LoadBytesToBlock reads the base part before
            // this block's fields; the two orders have to stay in step.
            numBytesInserted += base.ConvertBlockToBytes(bytes, offsetToBlock + numBytesInserted);

            numBytesInserted += BigEndian.InsertBytes(channelIndex, bytes, offsetToBlock + numBytesInserted);
            numBytesInserted += BigEndian.InsertBytes((byte)operation, bytes, offsetToBlock + numBytesInserted);

            numBytesInserted += BigEndian.InsertBytes(programAudioLevel, bytes, offsetToBlock + numBytesInserted);
            numBytesInserted += BigEndian.InsertBytes(pinkNoiseLevel, bytes, offsetToBlock + numBytesInserted);
            // Each element adds one 4-byte float, so the array length directly changes the block
            // size that StaticSize assumes to be 12 bytes of tones.
            for (int i = 0; i < toneLevels.Length; ++i)
            {
                numBytesInserted += BigEndian.InsertBytes(toneLevels[i], bytes, offsetToBlock + numBytesInserted);
            }

            numBytesInserted += BigEndian.InsertBytes(sequenceMeteringNumber, bytes, offsetToBlock + numBytesInserted);

            numBytesInserted += BigEndian.InsertBytes(minTestPeriod, bytes, offsetToBlock + numBytesInserted);
            numBytesInserted += BigEndian.InsertBytes(maxTestPeriod, bytes, offsetToBlock + numBytesInserted);

            // Each flag takes one byte, matching the ExtractBool reads of one byte in the loader.
            numBytesInserted += BigEndian.InsertBytes(suspendForHighPriorityAudio, bytes, offsetToBlock + numBytesInserted);

            numBytesInserted += BigEndian.InsertBytes(programAudioFirst, bytes, offsetToBlock + numBytesInserted);
            numBytesInserted += BigEndian.InsertBytes(programAudioPeriod, bytes, offsetToBlock + numBytesInserted);

            numBytesInserted += BigEndian.InsertBytes((byte)stimulus, bytes, offsetToBlock + numBytesInserted);

            return numBytesInserted;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock) 
        {
            // The length of 3 tells the protected loader how many tone floats to read; it must
            // match the three floats written by ConvertBlockToBytes.
            float[] toneLevels = new float[3];
            int numBytesLoaded = this.LoadBytesToBlock(bytes, offsetToBlock, ref toneLevels);

            this.tone1Level = toneLevels[0];
            this.tone2Level = toneLevels[1];
            this.tone3Level = toneLevels[2];

            return numBytesLoaded;
        }

        /// <summary>
        /// Reads fields at fixed widths that mirror the writer: 1-byte values, 4-byte floats and
        /// uint, and 2-byte periods. The tone array is filled in place, one element per float.
        /// </summary>
        protected int LoadBytesToBlock(byte[] bytes, int offsetToBlock, ref float[] toneLevels) 
        {
            int numBytesLoaded = 0;

            numBytesLoaded += base.LoadBytesToBlock(bytes, offsetToBlock + numBytesLoaded);

            this.channelIndex = BigEndian.ExtractByte(bytes, offsetToBlock + numBytesLoaded);
            numBytesLoaded += 1;
            // The byte is cast with no range check, so an unknown value is kept as an unnamed
            // OperationMode rather than rejected.
            this.operation = (OperationMode)BigEndian.ExtractByte(bytes, offsetToBlock + numBytesLoaded);
            numBytesLoaded += 1;

            this.programAudioLevel = BigEndian.ExtractFloat(bytes, offsetToBlock + numBytesLoaded);
            numBytesLoaded += 4;
            this.pinkNoiseLevel = BigEndian.ExtractFloat(bytes, offsetToBlock + numBytesLoaded);
            numBytesLoaded += 4;
            for (int i = 0; i < toneLevels.Length; ++i)
            {
                // Each tone is read at the current offset, and the offset then advances by 4, so
                // with three tones the loop consumes 12 bytes.
                toneLevels[i] = BigEndian.ExtractFloat(bytes, offsetToBlock + numBytesLoaded);
                numBytesLoaded += 4;
            }

            this.sequenceMeteringNumber = BigEndian.ExtractUInt32(bytes, offsetToBlock + numBytesLoaded);
            numBytesLoaded += 4;

            this.minTestPeriod = BigEndian.ExtractUInt16(bytes, offsetToBlock + numBytesLoaded);
            numBytesLoaded += 2;
            this.maxTestPeriod = BigEndian.ExtractUInt16(bytes, offsetToBlock + numBytesLoaded);
            numBytesLoaded += 2;

            this.suspendForHighPriorityAudio = BigEndian.ExtractBool(bytes, offsetToBlock + numBytesLoaded);
            numBytesLoaded += 1;

            this.programAudioFirst = BigEndian.ExtractBool(bytes, offsetToBlock + numBytesLoaded);
            numBytesLoaded += 1;
            this.programAudioPeriod = BigEndian.ExtractUInt16(bytes, offsetToBlock + numBytesLoaded);
            numBytesLoaded += 2;

            // As with operation, any byte value is accepted and cast straight to the enum.
            this.stimulus = (ImpedanceMonitoringStimulusSource)BigEndian.ExtractByte(bytes, offsetToBlock + numBytesLoaded);
            numBytesLoaded += 1;

            return numBytesLoaded;
        }

        public override int GetByteLength()
        {
            // Adds this block's fixed 35 bytes to whatever length the base block reports.
            int rawLen = StaticSize + base.GetByteLength();

            // rawLen % 2 is 0 or 1, so the length is rounded up to an even count. For example, a
            // base of 20 gives 55 raw bytes and a length of 56, while a base of 21 gives 56 and
            // stays 56.
            int misalignment = rawLen % 2;
            int length = rawLen + misalignment;

            return length;
        }

        /// <summary>
        /// Returns the base block's length alone, without this block's 35 bytes or any padding.
        /// </summary>
        public int GetBaseByteLength() 
        {
            return base.GetByteLength();
        }

        /// <summary>
        /// Gets the string representation of this instance.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Passes the three tone fields so the shared formatter prints Tone1 to Tone3.
            return this.ToString(new float[] { this.tone1Level, this.tone2Level, this.tone3Level});
        }

        protected string ToString(float[] toneLevels)
        {
            // The title has no line break, so the base text appended next continues on the same
            // line.
            StringBuilder sb = new StringBuilder("Config Block Impedance Monitoring Manual Test:");
            sb.AppendLine(base.ToString());
            sb.AppendLine("\tChannelIndex : " + this.channelIndex);
            sb.AppendLine("\tOperation : " + this.operation);
            sb.AppendLine("\tProgramAudioLevel : " + this.programAudioLevel);
            sb.AppendLine("\tPinkNoiseLevel : " + this.pinkNoiseLevel);
            for (int i = 0; i < toneLevels.Length; ++i)
            {
                // Labels count from 1, so element 0 prints as Tone1Level.
                sb.AppendLine(string.Format("\tTone{0}Level : {1}", (i + 1), toneLevels[i]));
            }
            sb.AppendLine("\tSequenceMeteringNumber : " + this.sequenceMeteringNumber);
            sb.AppendLine("\tMinTestPeriod : " + this.minTestPeriod);
            sb.AppendLine("\tMaxTestPeriod : " + this.maxTestPeriod);
            sb.AppendLine("\tSuspendForHighPriorityAudio : " + this.suspendForHighPriorityAudio);
            sb.AppendLine("\tProgramAudioFirst : " + this.programAudioFirst);
            sb.AppendLine("\tProgramAudioPeriod : " + this.programAudioPeriod);
            sb.AppendLine("\tStimulus : " + this.stimulus);

            return sb.ToString();
        }

        /// <summary>
        /// Live content comparison is not supported for this block.
        /// </summary>
        /// <returns>
        /// Always false.
        /// </returns>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            // Any caller comparing blocks through this method will treat the live contents as
            // different, even for identical fields.
            return false;
        }
    }
}
