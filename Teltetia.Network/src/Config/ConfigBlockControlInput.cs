/*
 * Describes a logic control input as a configuration block. The field constructor builds the block
 * id from device type, device id and channel, stores the remaining settings and then computes the
 * CRC. ConvertBlockToBytes writes the base header followed by each field in a fixed order, and
 * LoadBytesToBlock reads them back in that same order, so any change to one must be mirrored in
 * the other and in StaticSize. GetByteLength reports the fixed size plus the base length, rounded
 * up to an even count.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Logic control input. StaticSize 158 covers name 31, description 100, event type 1, event id
    /// 4, index 1, mode 1 and step size 4, plus range and threshold.
    /// </summary>
    public class ConfigBlockControlInput : ConfigBlockBase
    {
        /// <summary>
        /// Excludes the base header, which GetByteLength adds. The listed scalar fields take 142
        /// bytes, so 16 of the 158 are counted for range and threshold together.
        /// </summary>
        private const int StaticSize = 158;

        #region Members
        private string _controlInputName;
        private string _controlInputDescription;
        private LogicInputEventType _controlInputEventType;
        private UInt32 _eventId;
        /// <summary>
        /// Holds the physical channel, which can differ from the channel encoded in the block id.
        /// </summary>
        private byte _index;
        private ControlInputModes _controlMode;
        /// <summary>
        /// Range holds min and max and threshold holds low and high; both serialize themselves as
        /// nested structures.
        /// </summary>
        private ConfigStructureControlRange _controlRange;
        private ConfigStructureControlThreshold _controlThreshold;
        private UInt32 _stepSize;

        #endregion

        #region Construction/Destruction

        /// <summary>
        /// Fields stay at their defaults here and are set only through LoadBytesToBlock.
        /// </summary>
        public ConfigBlockControlInput(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
            //Just for load, before configuration is sent
        }

        /// <summary>
        /// The id is built from device and channel. physicalChannel is stored separately as Index.
        /// </summary>
        public ConfigBlockControlInput(DeviceType deviceType, byte deviceId, UInt16 channel, byte physicalChannel, uint eventId, LogicInputEventType inputEventType, ControlInputModes controlMode, 
            uint min, uint max, uint low, uint high, uint stepSize, string name, String description, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_CONTROL_INPUT, CreateSpecificIdForDeviceItem(deviceType, deviceId, channel), generatedByReleaseBuild)
        {
            // All fields are assigned before ComputeCRC runs, in the same order the other blocks
            // use.
            _eventId = eventId;
            _index = physicalChannel;
            _controlMode = controlMode;
            // The four raw limits are wrapped in structures so they can write and read their own
            // bytes.
            _controlRange = new ConfigStructureControlRange(min, max);
            _controlThreshold = new ConfigStructureControlThreshold(low, high);
            _stepSize = stepSize;
            _controlInputDescription = description;
            _controlInputName = name;
            _controlInputEventType = inputEventType;
            
            ComputeCRC();
            //Just for creating, before configuration is sent
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every property is read-only, so values come only from the field constructor or from
        /// loading.
        /// </summary>
        public LogicInputEventType ControlInputEventType
        {
            get
            {
                return _controlInputEventType;
            }
        }

        public String ControlInputDescription
        {
            get
            {
                return _controlInputDescription;
            }
        }

        public String ControlInputName
        {
            get
            {
                return _controlInputName;
            }
        }

        public byte Index
        {
            get
            {
                return _index;
            }
        }

        public uint EventId
        {
            get
            {
                return _eventId;
            }
        }

        public ControlInputModes ControlMode
        {
            get
            {
                return _controlMode;
            }
        }

        public ConfigStructureControlRange ControlRange
        {
            get
            {
                return _controlRange;
            }
        }

        public ConfigStructureControlThreshold ControlThreshold
        {
            get
            {
                return _controlThreshold;
            }
        }

        public uint StepSize
        {
            get
            {
                return _stepSize;
            }
        }
        #endregion

        #region ConfigBlock Overrides

        /// <summary>
        /// Returns the number of bytes written, starting with the base header, so callers can move
        /// to the next block.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            offsetFromBlock += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Name and description are written into fixed 31 and 100 byte fields.
            offsetFromBlock += BigEndian.InsertBytes(_controlInputName, bytes, offsetToBlock + offsetFromBlock, 31);
            offsetFromBlock += BigEndian.InsertBytes(_controlInputDescription, bytes, offsetToBlock + offsetFromBlock, 100);
            // The enums are narrowed to one byte, and Convert.ToByte throws if a value is above
            // 255.
            offsetFromBlock += BigEndian.InsertBytes(Convert.ToByte(_controlInputEventType), bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(_eventId, bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(_index, bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(Convert.ToByte(_controlMode), bytes, offsetToBlock + offsetFromBlock);
            // Range and threshold write at the running offset and return their own lengths.
            offsetFromBlock += _controlRange.ConvertBlockToBytes(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += _controlThreshold.ConvertBlockToBytes(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(_stepSize, bytes, offsetToBlock + offsetFromBlock);

            // The returned count has no pad byte, so it can be one less than GetByteLength.
            return offsetFromBlock;
        }

        /// <summary>
        /// Reads the fields in the exact order ConvertBlockToBytes writes them and returns the
        /// bytes consumed.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            offsetFromBlock += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Fixed-width ASCII fields are read in full, and the NUL padding is then trimmed.
            _controlInputName = System.Text.Encoding.ASCII.GetString(bytes, offsetToBlock + offsetFromBlock, 31).Trim(new char[] { Convert.ToChar(0) });
            offsetFromBlock+=31;

            _controlInputDescription = System.Text.Encoding.ASCII.GetString(bytes, offsetToBlock + offsetFromBlock, 100).Trim(new char[] { Convert.ToChar(0) });
            offsetFromBlock += 100;

            // The cast does not check that the byte is a defined enum value.
            _controlInputEventType = (LogicInputEventType)BigEndian.ExtractByte(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 1;

            _eventId = BigEndian.ExtractUInt32(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 4;

            _index = bytes[offsetToBlock + offsetFromBlock];
            offsetFromBlock += 1;

            // Mode is read as a raw byte and cast, the inverse of the Convert.ToByte write.
            _controlMode = (ControlInputModes)bytes[offsetToBlock + offsetFromBlock];
            offsetFromBlock += 1;

            // Range and threshold advance the offset by their own reported lengths.
            _controlRange = new ConfigStructureControlRange(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += _controlRange.GetByteLength();
            _controlThreshold = new ConfigStructureControlThreshold(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += _controlThreshold.GetByteLength();

            // Step size is the last field, read as four big-endian bytes.
            _stepSize = BigEndian.ExtractUInt32(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 4;

            return offsetFromBlock;
        }

        /// <summary>
        /// The size does not depend on the string lengths, because name and description use fixed
        /// fields.
        /// </summary>
        public override int GetByteLength()
        {
            int byteLength = StaticSize + base.GetByteLength();
            // For example, 158 plus a base length of 11 gives 169, which rounds up to 170.
            byteLength = byteLength + byteLength % 2;

            return byteLength;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// The base text comes first, and each field is then listed on its own line.
        /// </summary>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("Config Block Control Input : \r\n");

            sb.Append(base.ToString());
            sb.Append("\t Control Input Name: " + _controlInputName + "\r\n");
            sb.Append("\t Control Input Description: " + _controlInputDescription + "\r\n");
            sb.Append("\t Event Type: " + _controlInputEventType.ToString() + "\r\n");
            sb.Append("\t Event Id: " + _eventId.ToString() + "\r\n");
            sb.Append("\t Index: " + _index.ToString() + "\r\n");
            sb.Append("\t Control Mode: " + _controlMode.ToString() + "\r\n");
            sb.Append("\t Range: " + _controlRange.ToString() + "\r\n");
            sb.Append("\t Threshold: " + _controlThreshold.ToString() + "\r\n");
            sb.Append("\t Stepsize: " + _stepSize.ToString() + "\r\n");

            return sb.ToString();
        }

        #endregion

    }
}
