/*
 * Holds one channel's impedance monitoring settings and converts them to and from a byte buffer.
 * The value constructor fixes the block type, derives the id and then computes the CRC. The
 * byte-array constructor hands the buffer to the base constructor. ConvertBlockToBytes and
 * LoadBytesToBlock walk the same seven settings after the base header, in the same order, and each
 * returns the byte count so a caller can advance to the next block. GetByteLength reports an even
 * size, and ContainsTheSameLiveContents compares the settings with another block of this type.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;
using System.Text;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Impedance monitoring settings for one device channel, stored as a fixed run of one-byte
    /// fields after the base block.
    /// </summary>
    public class ConfigBlockImpedanceMonitoring : ConfigBlockLiveControl
    {
       
        /// <summary>
        /// Counted as 4 + 1 + 1 + 1, while the writer emits seven one-byte fields.
        /// </summary>
        private const int StaticSize = 4 + 1 + 1 + 1;

        /// <summary>
        /// The seven settings below map, in declaration order, to the fields written after the base
        /// header.
        /// </summary>
        private bool enableMonitoring;
        private bool enableAlarms;
        private ImpedanceMonitoringAveragingLength averagingLengthInSamples;
        private ImpedanceMonitoringSpeakerTypes speakerType;
        private bool advancedSettings;
        private bool assistedCommissioning;
        private bool commissioningEnabled;
     
        /// <summary>
        /// The block type is fixed to BLOCK_IMPEDANCE_MONITORING, and the id is built from device
        /// type, device id and channel by the base helper; generatedByReleaseBuild is passed on
        /// unchanged.
        /// </summary>
        public ConfigBlockImpedanceMonitoring(DeviceType deviceType, byte deviceId, byte channel, bool enableMonitoring, bool enableAlarms, ImpedanceMonitoringAveragingLength averagingLengthInSamples, ImpedanceMonitoringSpeakerTypes speakerType, bool advancedSettings, bool assistedCommissioning, bool commissioningEnabled, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING, ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, deviceId, channel), generatedByReleaseBuild)
        {
            this.enableMonitoring = enableMonitoring;
            this.enableAlarms = enableAlarms;
            this.averagingLengthInSamples = averagingLengthInSamples;
            this.speakerType = speakerType;
            this.advancedSettings = advancedSettings;
            this.assistedCommissioning = assistedCommissioning;
            this.commissioningEnabled = commissioningEnabled;
            // Computed once all fields are set, so the CRC matches the stored values.
            this.ComputeCRC();
        }

        /// <summary>
        /// No setting is read here; the buffer and offset go straight to the base constructor.
        /// </summary>
        public ConfigBlockImpedanceMonitoring(byte[] bytes, int offset)
            : base(bytes, offset)
        {
        }

        /// <summary>
        /// None of these setters calls ComputeCRC, so after a change the CRC set in the constructor
        /// no longer covers the new value until ComputeCRC runs again.
        /// </summary>
        public bool EnableMonitoring
        {
            get { return this.enableMonitoring; }
            set { this.enableMonitoring = value; }
        }

        public bool EnableAlarms
        {
            get { return this.enableAlarms; }
            set { this.enableAlarms = value; }
        }

        public ImpedanceMonitoringAveragingLength AveragingLengthInSamples
        {
            get { return this.averagingLengthInSamples; }
            set { this.averagingLengthInSamples = value; }
        }

        public ImpedanceMonitoringSpeakerTypes SpeakerType
        {
            get { return this.speakerType; }
            set { this.speakerType = value; }
        }

        public bool AdvancedSettings
        {
            get { return this.advancedSettings; }
            set { this.advancedSettings = value; }
        }

        public bool AssistedCommissioning
        {
            get { return this.assistedCommissioning; }
            set { this.assistedCommissioning = value; }
        }

        public bool CommissioningEnabled
        {
            get { return this.commissioningEnabled; }
            set { this.commissioningEnabled = value; }
        }

        /// <summary>
        /// Returns the bytes actually written, base header plus settings, with no pad byte, so it
        /// can be one less than GetByteLength. Example: a 10-byte base gives 17 here, but
        /// GetByteLength gives 18. The buffer must have room from offsetToBlock onward.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int size = 0;

            // The base header comes first; each field is written at the running offset, so this
            // order sets the wire layout.
            size += base.ConvertBlockToBytes(bytes, offsetToBlock + size);

            // The counts returned by InsertBytes are summed rather than assumed, so size follows
            // what each call reports for its type.
            size += BigEndian.InsertBytes(this.enableMonitoring, bytes, offsetToBlock + size);
            size += BigEndian.InsertBytes(this.enableAlarms, bytes, offsetToBlock + size);
            // Averaging length is sent as a code 2, 4 or 8, not the enum's raw value.
            size += BigEndian.InsertBytes(ConvertAveragingByteLength(this.averagingLengthInSamples), bytes, offsetToBlock + size);
            // The enum is cast to byte, so only its low eight bits are written; the reader casts
            // the byte straight back.
            size += BigEndian.InsertBytes((byte)this.speakerType, bytes, offsetToBlock + size);
            size += BigEndian.InsertBytes(this.advancedSettings, bytes, offsetToBlock + size);
            size += BigEndian.InsertBytes(this.assistedCommissioning, bytes, offsetToBlock + size);
            size += BigEndian.InsertBytes(this.commissioningEnabled, bytes, offsetToBlock + size);

            return size;
        }

        /// <summary>
        /// Reads the fields in the same order as ConvertBlockToBytes, one byte each. The order must
        /// match or the fields shift.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {   
            // Unlike the writer, each field advances by a fixed 1 instead of a returned count.
            int totalSize = 0;

            totalSize += base.LoadBytesToBlock(bytes, offsetToBlock + totalSize);

            this.enableMonitoring = BigEndian.ExtractBool(bytes, offsetToBlock + totalSize);
            totalSize += 1;
            this.enableAlarms = BigEndian.ExtractBool(bytes, offsetToBlock + totalSize);
            totalSize += 1;
            // An unrecognized code falls back instead of throwing. Example: a stored 4 becomes
            // Byte4, and a stored 3 becomes Byte2.
            this.averagingLengthInSamples = ConvertByteToAveragingByteLength(BigEndian.ExtractByte(bytes, offsetToBlock + totalSize));
            totalSize += 1;
            // No range check is done, so any byte becomes a SpeakerType value, including values
            // with no named member.
            this.speakerType = (ImpedanceMonitoringSpeakerTypes)BigEndian.ExtractByte(bytes, offsetToBlock + totalSize);
            totalSize += 1;
            this.advancedSettings = BigEndian.ExtractBool(bytes, offsetToBlock + totalSize);
            totalSize += 1;
            this.assistedCommissioning = BigEndian.ExtractBool(bytes, offsetToBlock + totalSize);
            totalSize += 1;
            this.commissioningEnabled = BigEndian.ExtractBool(bytes, offsetToBlock + totalSize);
            totalSize+= 1;
            // The total is the base size plus seven, which matches the writer's count when each
            // InsertBytes call wrote one byte.
            return totalSize;
        }

        public override int GetByteLength()
        {
            // Example: with a base length of 10, 7 + 10 = 17, which rounds up to 18; a base length
            // of 11 gives 18 with no pad.
            int len = StaticSize + base.GetByteLength();
            // Adds one byte when the sum is odd, giving an even block length.
            return len + len % 2;
        }
   
        /// <summary>
        /// Values outside the three known ones are written as 2, the 92-sample setting.
        /// </summary>
        private byte ConvertAveragingByteLength(ImpedanceMonitoringAveragingLength byteLength)
        {
            // The round trip is stable: reading back any code written here gives the same member,
            // and unknown members come back as Byte2.
            switch (byteLength)
            {
                case ImpedanceMonitoringAveragingLength.Byte2:
                    return 2;
                case ImpedanceMonitoringAveragingLength.Byte4:
                    return 4;
                case ImpedanceMonitoringAveragingLength.Byte8:
                    return 8;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// An unknown code is read back as the 92-sample setting rather than failing, so the fields
        /// after it still load.
        /// </summary>
        private ImpedanceMonitoringAveragingLength ConvertByteToAveragingByteLength(byte byteLength)
        {
            switch (byteLength)
            {
                case 2:
                    return ImpedanceMonitoringAveragingLength.Byte2;
                case 4:
                    return ImpedanceMonitoringAveragingLength.Byte4;
                case 8:
                    return ImpedanceMonitoringAveragingLength.Byte8;
                default:
                    return ImpedanceMonitoringAveragingLength.Byte2;
            }
        }

        public override string ToString()
        {
            // The header has no line break, so the text from base.ToString() continues on the same
            // line, followed by one tab-indented line per setting in wire order.
            StringBuilder sb = new StringBuilder("Config Block Impedance Monitoring AM600Card:");
			sb.AppendLine(base.ToString());
            sb.AppendLine("\t EnableMonitoring: " + this.enableMonitoring.ToString());
            sb.AppendLine("\t EnableAlarms: " + this.enableAlarms.ToString());
            // Enum values are concatenated directly, so a member name is printed, or a number for
            // an undefined value.
            sb.AppendLine("\t AveragingLengthInSamples: " + this.averagingLengthInSamples);
            sb.AppendLine("\t SpeakerType: " + this.speakerType);
            sb.AppendLine("\t AdvancedSettings: " + this.advancedSettings.ToString());
            sb.AppendLine("\t AssistedCommissioning: " + this.assistedCommissioning.ToString());
            sb.AppendLine("\t CommissioningEnabled: " + this.commissioningEnabled.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Compares only this block's own settings; the base fields and the CRC are left out of the
        /// comparison.
        /// </summary>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            // A null argument or a block of another type makes the as-cast yield null, and the
            // method returns false.
            ConfigBlockImpedanceMonitoring otherImpedanceMonitor = liveControlBlock as ConfigBlockImpedanceMonitoring;
            if (otherImpedanceMonitor != null)
            {
                // All seven settings must match. Averaging length is compared as the enum, so two
                // blocks holding different unknown values compare unequal even though both would
                // write code 2.
                if (otherImpedanceMonitor.enableMonitoring == this.enableMonitoring &&
                    otherImpedanceMonitor.enableAlarms == this.enableAlarms &&
                    otherImpedanceMonitor.averagingLengthInSamples == this.averagingLengthInSamples &&
                    otherImpedanceMonitor.speakerType == this.speakerType &&
                    otherImpedanceMonitor.advancedSettings == this.advancedSettings &&
                    otherImpedanceMonitor.assistedCommissioning == this.assistedCommissioning &&
                    otherImpedanceMonitor.commissioningEnabled == this.commissioningEnabled
                    )
                {
                    return true;
                }
            }
            return false;
        }
    }
}
