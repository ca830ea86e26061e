using System;
using System.Linq;
using System.Text;

using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Stores configuraton of a volume control remote
    /// </summary>
    public class ConfigBlockWR1 : ConfigBlockBase
    {
       /// <summary>
        /// The fixed size of this type of block
        /// </summary>
        private const int StaticSize =  sizeof(byte) + // zone
                                        sizeof(byte) + // Item 1
                                        sizeof(UInt16)+// Level
                                        sizeof(UInt16)+// Minimum
                                        sizeof(UInt16)+// Maximum
                                        sizeof(byte) + // Mute mode
                                        sizeof(byte) + // Allow page inhibit
                                        sizeof(byte) ; // Allow source mute

        #region Private Attributes

        /// <summary>
        /// The zone to monitor
        /// </summary>
        private byte _zone;

        /// <summary>
        /// Indicates background music is muted
        /// </summary>
        private bool _backgroundMuted;

        /// <summary>
        /// Indicates page is inhibited
        /// </summary>
        private bool _pageInhibited;

        /// <summary>
        /// Indicates this device may inhibit a page
        /// </summary>
        private bool _allowPageInhibit;

        /// <summary>
        /// Indicates if this device may mute source audio
        /// </summary>
        private bool _allowSourceMute;

        /// <summary>
        /// The level of the background music
        /// </summary>
        private ushort _level;

        /// <summary>
        /// Minimum level
        /// </summary>
        private ushort _minimumLevel;

        /// <summary>
        /// Maximum level
        /// </summary>
        private ushort _maximumLevel;

        #endregion

        /// <summary>
        /// Constructs a block from the byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockWR1(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Constructs a block from the values in this object
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockWR1(byte id, 
            byte zone, 
            bool backgroundMuted,
            bool pageInhibited,
            ushort level, 
            ushort minimumLevel,
            ushort maximumLevel,
            bool allowPageInhibit,
            bool allowSourceMute,
            bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_WR1, CreateSpecificIdForDevice(DeviceType.WR1,id), generatedByReleaseBuild)
        {
            // All values must be set before ComputeCRC runs.
            this.Zone = zone;
            // Bit 1 of the mute and inhibit byte.
            this.BackgroundMuted = backgroundMuted;
            // Bit 0 of the mute and inhibit byte.
            this.PageInhibited = pageInhibited;
            // The values are stored without any check that minimum is at most level and level is
            // at most maximum.
            this.Level = level;
            this.MinimumLevel = minimumLevel;
            this.MaximumLevel = maximumLevel;
            // This is assigned before allow page inhibit, but it is written after it.
            this.AllowSourceMute = allowSourceMute;
            this.AllowPageInhibit = allowPageInhibit;

            // compute the CRC
            ComputeCRC();
        }

        #region Overridden Methods

        /// <summary>
        /// The zone to monitor
        /// </summary>
        public byte Zone
        {
            // Zone is the first byte of the block body.
            get
            {
                return _zone;
            }
            private set
            {
                _zone = value;
            }
        }

        /// <summary>
        /// Indicates background music is muted
        /// </summary>
        public bool BackgroundMuted
        {
            get
            {
                return _backgroundMuted;
            }
            private set
            {
                _backgroundMuted = value;
            }
        }

        /// <summary>
        /// Indicates page is inhibited
        /// </summary>
        public bool PageInhibited
        {
            get
            {
                return _pageInhibited;
            }
            private set
            {
                _pageInhibited = value;
            }
        }

        /// <summary>
        /// The level of the background music
        /// </summary>
        public ushort Level
        {
            get
            {
                return _level;
            }
            private set
            {
                _level = value;
            }
        }

        /// <summary>
        /// Minimum level
        /// </summary>
        public ushort MinimumLevel
        {
            get
            {
                return _minimumLevel;
            }
            private set
            {
                _minimumLevel = value;
            }
        }

        /// <summary>
        /// Maximum level
        /// </summary>
        public ushort MaximumLevel
        {
            get
            {
                return _maximumLevel;
            }
            private set
            {
                _maximumLevel = value;
            }
        }

        /// <summary>
        /// Indicates if this device may mute source audio
        /// </summary>
        public bool AllowSourceMute
        {
            get
            {
                return _allowSourceMute;
            }
            private set
            {
                _allowSourceMute = value;
            }
        }

        /// <summary>
        /// Indicates this device may inhibit a page
        /// </summary>
        public bool AllowPageInhibit
        {
            get
            {
                return _allowPageInhibit;
            }
            private set
            {
                _allowPageInhibit = value;
            }
        }

        /// <summary>
        /// Writes this block's data to the output byte array starting at the specified offset.
        /// </summary>
        /// <returns>The number of bytes written to the output array.</returns>
        /// <param name="bytes">The output array to write to.</param>
        /// <param name="offsetToBlock">The offset to the start of the block in the output array.</param>
        public override int ConvertBlockToBytes(Byte[] bytes, int offsetToBlock)
        {
            // keep track of where we are in the buffer
            int parsingIndex = 0;

            // write the common header data to the buffer
            parsingIndex += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Zone
            parsingIndex += BigEndian.InsertBytes(Zone, bytes, offsetToBlock + parsingIndex);

            // Mute/Page Inhibit
            parsingIndex += BigEndian.InsertBytes((byte)((BackgroundMuted ? 0x02 : 0x00) + (PageInhibited ? 0x01 : 0x00)), 
                bytes, 
                offsetToBlock + parsingIndex);

            // Level
            parsingIndex += BigEndian.InsertBytes(this.Level, bytes, offsetToBlock + parsingIndex);

            // Minimum Level
            parsingIndex += BigEndian.InsertBytes(this.MinimumLevel, bytes, offsetToBlock + parsingIndex);

            // Maximum Level
            parsingIndex += BigEndian.InsertBytes(this.MaximumLevel, bytes, offsetToBlock + parsingIndex);

            // Allow page inhibit
            parsingIndex += BigEndian.InsertBytes(this.AllowPageInhibit, bytes, offsetToBlock + parsingIndex);

            // Allow source mute
            parsingIndex += BigEndian.InsertBytes(this.AllowSourceMute, bytes, offsetToBlock + parsingIndex);

            // return the index of the buffer that's immediately following this block
            return parsingIndex;
        }

        /// <summary>
        /// Reads data from an array of bytes into the attributes of this class instance.
        /// </summary>
        /// <param name="bytes">An array containing the bytes to read</param>
        /// <param name="offsetToBlock">The offset that this block begins in the array</param>
        /// <returns>The index into the array immediately following the end of the data block.</returns>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        internal override int LoadBytesToBlock(Byte[] bytes, int offsetToBlock)
        {
            // keep track of where we are in the buffer
            int parsingIndex = 0;

            // read the common header data from the buffer
            parsingIndex += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Zone is read from the first byte of the body.
            this.Zone = bytes[offsetToBlock + parsingIndex];
            parsingIndex++;

            // One byte packs two flags: 0x02 is background muted and 0x01 is page inhibited, so
            // 0x03 means both are set.
            byte muteInhibitState = BigEndian.ExtractByte(bytes, offsetToBlock + parsingIndex);
            // Any other bits in this byte are ignored.
            this.BackgroundMuted = (muteInhibitState & 0x02) > 0;
            // Bit 0 holds the page inhibited flag.
            this.PageInhibited = (muteInhibitState & 0x01) > 0;
            // One byte is consumed for both flags.
            parsingIndex++;

            // The three levels are big-endian UInt16 values, in the order level, minimum, maximum.
            this.Level = BigEndian.ExtractUInt16(bytes, offsetToBlock + parsingIndex);
            parsingIndex += 2;

            // The minimum level follows the level.
            this.MinimumLevel = BigEndian.ExtractUInt16(bytes, offsetToBlock + parsingIndex);
            parsingIndex += 2;

            // The maximum level follows the minimum.
            this.MaximumLevel = BigEndian.ExtractUInt16(bytes, offsetToBlock + parsingIndex);
            parsingIndex += 2;

            // Allow page inhibit comes before allow source mute, matching the writer.
            this.AllowPageInhibit = BigEndian.ExtractBool(bytes, offsetToBlock + parsingIndex);
            parsingIndex++;

            // This is the last field; the body totals 11 bytes.
            this.AllowSourceMute = BigEndian.ExtractBool(bytes, offsetToBlock + parsingIndex);
            parsingIndex++;

            // return the index of the buffer that's immediately following this block
            return parsingIndex;
        }

        /// <summary>
        /// Returns the number of bytes required to write this block to a byte array
        /// </summary>
        /// <returns>The byte count</returns>
        public override int GetByteLength()
        {
            // 11 fixed bytes plus the header.
            int length = StaticSize + base.GetByteLength();
            // An odd total gets one pad byte; for example, 11 plus an even header length gets one
            // extra byte.
            int pad = length % 2;

            // This is the reserved length, including the pad.
            return length + pad;
        }

        /// <summary>
        /// Generates a string describing the block attributes.
        /// </summary>
        /// <returns>The string representation of the block.</returns>
        public override String ToString()
        {
            // This header text differs from the class name, and the page inhibited flag is not
            // printed.
            System.Text.StringBuilder textBuilder = new System.Text.StringBuilder("Config Block WS1 : \r\n");
            textBuilder.Append(base.ToString());

            textBuilder.Append("\t Zone     : " + Zone.ToString() + "\r\n");
            // The "Mutemode" line shows only the background muted flag.
            textBuilder.Append("\t Mutemode : " + BackgroundMuted.ToString() + "\r\n");
            textBuilder.Append("\t Level    : " + Level.ToString() + "\r\n");
            textBuilder.Append("\t Minimum Level : " + MinimumLevel.ToString() + "\r\n");
            textBuilder.Append("\t Maximum Level  : " + MaximumLevel.ToString() + "\r\n");
            textBuilder.Append("\t Allow Page Inhibit  : " + AllowPageInhibit.ToString() + "\r\n");
            textBuilder.Append("\t Allow Source Mute  : " + AllowSourceMute.ToString() + "\r\n");

            return textBuilder.ToString();
        }

        #endregion // Overridden Methods
    }
}
