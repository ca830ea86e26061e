using System;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Defines a single Paging Input Config Block
    /// </summary>
    public class ConfigBlockPagingInput : ConfigBlockBase
    {
        #region Private Variables

        /// <summary>
        /// These 4 bytes are the source type byte, the signal mode byte and the 2-byte page code.
        /// </summary>
        public const int StaticSize = 4;

        private InputChannelSourceTypes sourceType;
        private SignalPresentMode signalPresentMode;

        private UInt16 pageCodeNo;

        #endregion // Private Variables

        #region Construction

        /// <summary>
        /// Constructs a paging input config block
        /// </summary>
        /// <param name="deviceType">The type of the device associated with this block</param>
        /// <param name="deviceId">The ID of the device associated with this block</param>
        /// <param name="lineNumber">The line number associated with this block</param>
        /// <param name="sourceType">The source type of the input</param>
        /// <param name="signalPresentMode">The signal present mode of the input</param>
        /// <param name="pageCodeNo">The page code number of the input</param>
        /// <param name="generatedByReleaseBuild">True if the block is being created by a release build, else false</param>
        public ConfigBlockPagingInput(DeviceType deviceType, byte deviceId, byte lineNumber, InputChannelSourceTypes sourceType, SignalPresentMode signalPresentMode, UInt16 pageCodeNo, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_PAGING_INPUT, CreateSpecificIdForDeviceChannel(deviceType, deviceId, lineNumber), generatedByReleaseBuild)
        {
            this.sourceType = sourceType;
            this.signalPresentMode = signalPresentMode;
            this.pageCodeNo = pageCodeNo;

            ComputeCRC();
        }


        /// <summary>
        /// Constructs a paging input config block from bytes
        /// </summary>
        /// <param name="bytes">Bytes to load from</param>
        /// <param name="offset">Offset in bytes to begin loading from</param>
        public ConfigBlockPagingInput(byte[] bytes, int offset) : base(bytes, offset) { }

        #endregion // Construction

        #region Public Properties

        /// <summary>
        /// Gets the wire type of the source line
        /// </summary>
        public InputChannelSourceTypes SourceType
        {
            get { return sourceType; }
        }

        /// <summary>
        /// Gets the signal present mode
        /// </summary>
        public SignalPresentMode SignalPresentMode
        {
            get { return signalPresentMode; }
        }

        /// <summary>
        /// Gets the page code number
        /// </summary>
        public UInt16 PageCodeNo
        {
            get { return pageCodeNo; }
        }

        #endregion // Public Properties

        #region Public Methods

        /// <summary>
        /// Converts the Config Block data into bytes.  Assumes the correct amount of bytes are available at the offset
        /// </summary>
        /// <param name="bytes">Output Byte Array</param>
        /// <param name="offsetToBlock">The offset into the array to begin writing Config Block bytes</param>
        /// <returns>The number of bytes written</returns>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesInserted = 0;

            bytesInserted += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Both enums are cast to a single byte. Values above 255 would be cut down to their
            // low byte and not come back the same on load.
            bytesInserted += BigEndian.InsertBytes((byte)sourceType, bytes, offsetToBlock + bytesInserted);
            bytesInserted += BigEndian.InsertBytes((byte)signalPresentMode, bytes, offsetToBlock + bytesInserted);
            bytesInserted += BigEndian.InsertBytes(pageCodeNo, bytes, offsetToBlock + bytesInserted);

            return bytesInserted;
        }

        /// <summary>
        /// Converts bytes into this blocks configuration.  Be sure to call if using one of the other constructors
        /// </summary>
        /// <param name="bytes">Bytes to convert</param>
        /// <param name="offsetToBlock">Offset to bytes to use</param>
        /// <returns>number of bytes read</returns>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesLoaded = 0;

            bytesLoaded += base.LoadBytesToBlock(bytes, offsetToBlock);

            // The byte is cast straight back to the enum with no range check, so an unknown value
            // stays as an undefined enum value.
            sourceType = (InputChannelSourceTypes)BigEndian.ExtractByte(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded++;
            signalPresentMode = (SignalPresentMode)BigEndian.ExtractByte(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded++;
            pageCodeNo = BigEndian.ExtractUInt16(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += 2;

            return bytesLoaded;
        }

        /// <summary>
        /// Gets the total length in bytes of this Config Block when represented in bytes
        /// </summary>
        /// <returns>Number of Bytes long</returns>
        public override int GetByteLength()
        {
            int length = StaticSize + base.GetByteLength();

            // For example, if the base length is odd, base + 4 is odd too and is padded by one
            // byte.
            return length + (length % 2); // padding for CRC routine
        }

        /// <summary>
        /// Gets the SpecificId if an item is created with specific Device information and a specified Channel.
        /// </summary>
        /// <param name="deviceType">The type of the device</param>
        /// <param name="deviceId">The ID of the device</param>
        /// <param name="channelNumber">The channel number</param>
        /// <returns>The specific ID</returns>
        public static UInt32 GetSpecificIdForDeviceAndChannel(DeviceType deviceType, Byte deviceId, UInt16 channelNumber)
        {
            // This builds the device-item ID bytes and reads the first 4 of them as a big-endian
            // UInt32.
            return BigEndian.ExtractUInt32(CreateSpecificIdForDeviceItem(deviceType, deviceId, channelNumber), 0);
        }
        #endregion // Public Methods
    }
}
