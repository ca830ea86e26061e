/*
 * Reads and writes two older control blocks, one for a control input and one for a control output.
 * Each is laid out as the ConfigBlockBase header followed by big-endian fields. Both classes
 * follow one pattern: the value constructor sets every property and then calls ComputeCRC, and the
 * byte constructor hands the buffer to the base class. ConvertBlockToBytes and LoadBytesToBlock
 * walk the fields in the same order while summing a running byte count. GetByteLength adds a fixed
 * payload size to the header length and pads the result to even. The range, threshold and output
 * id are nested structures that serialize and measure themselves.
 */
using System;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
    {
    #region Added in build 1013
    /// <summary>
    /// Payload after the header is handle id (4), index (1), mode (1), the control range, the
    /// control threshold, then step size (4), with multi-byte values in big-endian order.
    /// </summary>
    public class ConfigBlockControlInputLegacyV13 : ConfigBlockBase
        {
        /// <summary>
        /// GetByteLength relies on this constant rather than asking the range and threshold
        /// structures for their sizes, so it has to change if either structure's serialized size
        /// changes.
        /// </summary>
        private const int StaticSize = 28; // size of all attributes
        #region Attributes

        private byte     _index;
        private uint     _handleId;
        private ControlInputModes _controlMode;
        private ConfigStructureControlRange _controlRange;
        private ConfigStructureControlThreshold _controlThreshold;
        private uint      _stepSize;

        #endregion

        #region Constructors

        /// <summary>
        /// The channel is used twice: it is packed into the specific block id and also stored as
        /// Index, which goes into the payload; min and max form the range, and low and high form
        /// the threshold.
        /// </summary>
        public ConfigBlockControlInputLegacyV13( DeviceType deviceType, byte deviceId, byte channel, uint handleId, ControlInputModes controlMode, uint min, uint max, uint low, uint high, uint stepSize, bool generatedByReleaseBuild )
            : base( ConfigBlockTypes.BLOCK_CONTROL_INPUT_DEPRECATED13, CreateSpecificIdForDeviceChannel( deviceType, deviceId, channel), generatedByReleaseBuild )
            {
            HandleId = handleId;
            Index = channel;
            ControlMode = controlMode;
            ControlRange = new ConfigStructureControlRange( min, max );
            ControlThreshold = new ConfigStructureControlThreshold( low, high );
            StepSize = stepSize;
            this.ComputeCRC();
            }

        public ConfigBlockControlInputLegacyV13( Byte[] bytes, Int32 offsetToBlock ) : base( bytes, offsetToBlock )
            {
            }

        #endregion Constructors

        #region Properties

        public byte Index
            {
            get { return _index; }
            private set { _index = value; }
            }
        public uint HandleId
            {
            get { return _handleId; }
            private set { _handleId = value; }
            }
        public ControlInputModes ControlMode
            {
            get { return _controlMode; }
            private set { _controlMode = value; }
            }
        public ConfigStructureControlRange ControlRange
            {
            get { return _controlRange; }
            private set { _controlRange = value; }
            }
        public ConfigStructureControlThreshold ControlThreshold
            {
            get { return _controlThreshold; }
            private set { _controlThreshold = value; }
            }
        public UInt32 StepSize
            {
            get { return _stepSize; }
            private set { _stepSize = value; }
            }

        #endregion Properties

        #region ConfigBlockBase Implementation

        public override Int32 ConvertBlockToBytes( byte[] bytes, int offsetToBlock )
            {
            Int32 byteCount = 0;

            // Each insert returns the number of bytes it wrote, so byteCount is both the offset
            // for the next field and the total returned.
            byteCount += base.ConvertBlockToBytes( bytes, offsetToBlock );
            byteCount += BigEndian.InsertBytes( this.HandleId, bytes, offsetToBlock + byteCount );
            byteCount += BigEndian.InsertBytes( this.Index, bytes, offsetToBlock + byteCount );
            // The mode enum is narrowed to one byte, matching the single byte that
            // LoadBytesToBlock casts back to the enum.
            byteCount += BigEndian.InsertBytes( Convert.ToByte(ControlMode), bytes, offsetToBlock + byteCount );
            byteCount += this.ControlRange.ConvertBlockToBytes( bytes, offsetToBlock + byteCount );
            byteCount += this.ControlThreshold.ConvertBlockToBytes( bytes, offsetToBlock + byteCount );
            byteCount += BigEndian.InsertBytes( this.StepSize, bytes, offsetToBlock + byteCount );
            return byteCount;
            }

        internal override int LoadBytesToBlock( Byte[] bytes, Int32 offsetToBlock )
            {
            Int32 byteCount = 0;

            // Fields are read in exactly the order ConvertBlockToBytes writes them; the nested
            // structures are built from the buffer and advance byteCount by their own reported
            // length.
            byteCount += base.LoadBytesToBlock( bytes, offsetToBlock );
            this.HandleId = BigEndian.ExtractUInt32( bytes, offsetToBlock + byteCount );
            byteCount += 4;
            this.Index = bytes[offsetToBlock + byteCount];
            byteCount += 1;
            // The byte is cast straight to the enum, so an undefined value is kept as a number and
            // not rejected.
            this.ControlMode = (ControlInputModes)bytes[offsetToBlock + byteCount];
            byteCount += 1;
            this.ControlRange = new ConfigStructureControlRange( bytes, offsetToBlock + byteCount );
            byteCount += this.ControlRange.GetByteLength();
            this.ControlThreshold = new ConfigStructureControlThreshold( bytes, offsetToBlock + byteCount );
            byteCount += this.ControlThreshold.GetByteLength();
            this.StepSize = BigEndian.ExtractUInt32( bytes, offsetToBlock + byteCount );
            byteCount += 4;
            return byteCount;
            }

        public override Int32 GetByteLength()
            {
            int byteLength = StaticSize + base.GetByteLength();
            // Pads an odd total to even, so a sum of 45 becomes 46.
            return byteLength + (byteLength % 2);
            }

        public override String ToString()
            {
            // Adds one tab-indented line per payload field after the base description.
            StringBuilder sb = new StringBuilder( "Deprecated Config Block Control Input 1.3 : \r\n" );
            sb.Append( base.ToString() );
            sb.Append( "\t Handle: " + this.HandleId.ToString() + "\r\n" );
            sb.Append( "\t Index: " + this.Index.ToString() + "\r\n" );
            sb.Append( "\t Control Mode: " + this.ControlMode.ToString() + "\r\n" );
            sb.Append( "\t Range: " + this.ControlRange.ToString() + "\r\n" );
            sb.Append( "\t Threshold: " + this.ControlThreshold.ToString() + "\r\n" );
            sb.Append( "\t Stepsize: " + this.StepSize.ToString() + "\r\n" );
            return sb.ToString();
            }

        #endregion ConfigBlockBase Implementation
        }
    #endregion block version 1.3




    #region Block version 1.3
    /// <summary>
    /// Payload after the header is handle id (4), the output id structure, action mode (1) and a
    /// signed 16-bit duration, with multi-byte values big-endian.
    /// </summary>
    public class ConfigBlockControlOutputLegacyV13 : ConfigBlockBase
        {
        /// <summary>
        /// Handle, mode and duration account for 7 bytes and the output id structure for the rest;
        /// GetByteLength does not ask that structure for its size, so this constant has to track
        /// it.
        /// </summary>
        private const int StaticSize = 9; // size of all attributes

        #region Attributes
        private ConfigStructureControlOutputId _outputIdStruct;
        private ControlOutputActionType        _controlMode;
        private Int16                          _duration;
        private UInt32                         _handleId;
        #endregion

        #region Constructors

        /// <summary>
        /// Output type and channel appear both in the specific block id built by CreateSpecificId
        /// and in the OutputId structure written to the payload, while device type and id go only
        /// into the block id.
        /// </summary>
        public ConfigBlockControlOutputLegacyV13( DeviceType type, Byte id, Byte channel, UInt32 handleId, ControlOutputType outputType, ControlOutputActionType controlMode, Int16 duration, Boolean generatedByReleaseBuild )
            : base( ConfigBlockTypes.BLOCK_CONTROL_OUTPUT_DEPRECATED13, CreateSpecificId(outputType, channel,  type, id), generatedByReleaseBuild )
            {
            this.HandleId = handleId;
            this.OutputId = new ConfigStructureControlOutputId( outputType, channel );
            this.ControlMode = controlMode;
            this.Duration = duration;
            this.ComputeCRC();
            }

        public ConfigBlockControlOutputLegacyV13( Byte[] bytes, Int32 offsetToBlock ) : base( bytes, offsetToBlock )
            {
            }

        #endregion Constructors

        #region Properties
        public ConfigStructureControlOutputId OutputId
            {
            get { return _outputIdStruct; }
            private set { _outputIdStruct = value; }
            }
        public ControlOutputActionType ControlMode
            {
            get { return _controlMode; }
            private set { _controlMode = value; }
            }
        public Int16 Duration
            {
            get { return _duration; }
            private set { _duration = value; }
            }
        public UInt32 HandleId
            {
            get { return _handleId; }
            private set { _handleId = value; }
            }
        #endregion Properties

        #region ConfigBlockBase Implementation

        public override Int32 ConvertBlockToBytes( byte[] bytes, int offsetToBlock )
            {
            Int32 byteCount = 0;

            // The write order is handle, output id, mode, duration; LoadBytesToBlock reads in the
            // same order, and changing one side alone shifts every later field.
            byteCount += base.ConvertBlockToBytes( bytes, offsetToBlock );
            byteCount += BigEndian.InsertBytes( this.HandleId, bytes, offsetToBlock + byteCount );
            byteCount += this.OutputId.ConvertBlockToBytes( bytes, offsetToBlock + byteCount );
            byteCount += BigEndian.InsertBytes( Convert.ToByte(this.ControlMode), bytes, offsetToBlock + byteCount );
            byteCount += BigEndian.InsertBytes( this.Duration, bytes, offsetToBlock + byteCount );
            return byteCount;
            }

        internal override int LoadBytesToBlock( Byte[] bytes, Int32 offsetToBlock )
            {
            Int32 byteCount = 0;

            byteCount += base.LoadBytesToBlock( bytes, offsetToBlock );
            this.HandleId = BigEndian.ExtractUInt32( bytes, offsetToBlock + byteCount );
            byteCount += 4;
            this.OutputId = new ConfigStructureControlOutputId( bytes, offsetToBlock + byteCount );
            byteCount += this.OutputId.GetByteLength();
            // Cast straight to the enum, so an unknown mode byte is kept as its number.
            this.ControlMode = (ControlOutputActionType)bytes[offsetToBlock + byteCount];
            byteCount += 1;
            // Duration is signed, so a wire value above 32767 comes back negative.
            this.Duration = BigEndian.ExtractInt16( bytes, offsetToBlock + byteCount );
            byteCount += 2;
            return byteCount;
            }

        public override int GetByteLength()
            {
            int byteLength = StaticSize + base.GetByteLength();
            return byteLength + (byteLength % 2);
            }

        /// <summary>
        /// Builds the 4-byte specific id in the order output type, channel, device id, device type,
        /// and Convert.ToByte narrows the output type to one byte.
        /// </summary>
        private static byte[] CreateSpecificId(ControlOutputType outputType, byte channel, DeviceType type, byte id )
            {
            Byte[] specificBlockId = { Convert.ToByte(outputType), channel, id, (Byte)type };
            return specificBlockId;
            }

        public override String ToString()
            {
            // Lists handle, output id, mode and duration after the base description, one
            // tab-indented line each.
            StringBuilder sb = new StringBuilder( "Config Block Control Output : \r\n" );
            sb.Append( base.ToString() );
            sb.Append( "\t Handle: " + this.HandleId.ToString() + "\r\n" );
            sb.Append( "\t OutputWorldd: " + this.OutputId.ToString() + "\r\n" );
            sb.Append( "\t Control Mode: " + this.ControlMode.ToString() + "\r\n" );
            sb.Append( "\t Duration: " + this.Duration.ToString() + "\r\n" );
            return sb.ToString();
            }

        #endregion ConfigBlockBase Implementation
        }
    #endregion block version 1.3
    }
