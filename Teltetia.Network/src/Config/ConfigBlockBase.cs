/*
 * Base for configuration blocks that share a fixed header holding a GUID (block type, id, CRC) and
 * the block length. A block is built either from a GUID, with the length filled in later, or from
 * a byte array, in which case the header is parsed at the given offset. Serializing writes the
 * header with a freshly computed length. ComputeCRC serializes into the inherited _buffer,
 * computes a CRC over everything after the header constant, and writes it both into the GUID and
 * into the buffer at CRCPosition. Static helpers pack and unpack the four-byte specific id: byte 3
 * is the device type, byte 2 the device id, byte 1 the channel and byte 0 the item.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public abstract class ConfigBlockBase : ConfigStructure
    {
        /// <summary>
        /// Block lengths are padded to a whole number of 16-bit words.
        /// </summary>
        protected const int TWO_BYTE_COUNT = 2;

        #region Protected Instance Fields

        /// <summary>
        /// Byte offset in the serialized block where ComputeCRC writes the UInt32 CRC through
        /// BigEndian.InsertBytes.
        /// </summary>
        protected const int CRCPosition = 6;

        #endregion

        #region Private Instance Fields

        /// <summary>
        /// Holds the GUID and block length. Its BlockLength is stale until ConfigBlockHeader is
        /// read or ConvertBlockToBytes runs, since both reset it from GetByteLength.
        /// </summary>
        private ConfigBlockHeaderStructure _configBlockHeader;

        #endregion

        #region Protected Constructors

        protected ConfigBlockBase(ConfigBlockTypes blockType, uint id, bool releaseBuild)
            : this(new ConfigBlockGUIDStructure(blockType, id, releaseBuild))
        {
        }

        protected ConfigBlockBase(ConfigBlockTypes blockType, byte[] specificId, bool generatedByReleaseBuild)
            : this(new ConfigBlockGUIDStructure(blockType, specificId, generatedByReleaseBuild))
        {
        }

        protected ConfigBlockBase(ConfigBlockGUIDStructure guid)
        {
            // Length starts at 0 and is set from GetByteLength whenever the header is read or
            // serialized.
            this._configBlockHeader = new ConfigBlockHeaderStructure(guid, 0);
        }

        protected ConfigBlockBase(Byte[] bytes, int offsetToBlock)
        {
            // LoadBytesToBlock is virtual, so a subclass override runs here, before that
            // subclass's own constructor body.
            LoadBytesToBlock(bytes, offsetToBlock);
        }

        #endregion

        #region Internal Properties

        internal ConfigBlockHeaderStructure ConfigBlockHeader
        {
            get
            {
                // Refreshes the length on every read so it matches the current GetByteLength,
                // including any override.
                _configBlockHeader.BlockLength = BlockLength;

                return _configBlockHeader;
            }
        }

        #endregion

        #region Public Properties

        public ConfigBlockGUIDStructure GUID
        {
            get { return _configBlockHeader.GUID; }
        }

        public uint BlockLength
        {
            // Narrowing cast from int, so a negative length from an override would wrap to a large
            // unsigned value.
            get { return (uint)GetByteLength(); }
        }

        #endregion

        #region Public Methods

        public override Int32 ConvertBlockToBytes(Byte[] bytes, Int32 offsetToBlock)
        {
            int arrayPosition = 0;

            // The length must be set before the header is written, because the header carries it.
            this._configBlockHeader.BlockLength = (UInt32)GetByteLength();
            arrayPosition += this._configBlockHeader.ConvertBlockToBytes(bytes, offsetToBlock + arrayPosition);

            // Returns only the bytes written by the header, which equals the header's byte length.
            return arrayPosition;
        }

        internal override Int32 LoadBytesToBlock(Byte[] bytes, Int32 offsetToBlock)
        {
            Int32 arrayPosition = 0;
            this._configBlockHeader =
                new ConfigBlockHeaderStructure(bytes, offsetToBlock + arrayPosition);
            // Returns how many bytes the header consumed, so a caller can continue parsing right
            // after it.
            arrayPosition += this._configBlockHeader.GetByteLength();
            return arrayPosition;
        }

        public override int GetByteLength()
        {
            // The base block is just its 14-byte header. ComputeCRC allocates this size unless a
            // subclass overrides it.
            int retVal = 14;

            return retVal;
        }

        public byte[] GetBytes()
        {
            // Builds the buffer on first use only. Later changes to the block are not reflected
            // until ComputeCRC is called again.
            if (_buffer == null) ComputeCRC();

            return _buffer;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Config Block Header: \r\n");
            sb.Append("\t Block Type: 0x");
            sb.Append(GUID.BlockId.BlockType.ToString("X"));
            sb.Append("\r\n\t ID: 0x");
            sb.Append(GUID.BlockId.Id.ToString("X"));
            sb.Append("\r\n\t CRC: 0x");
            sb.Append(GUID.CRC.ToString("X"));
            sb.Append("\r\n\t Block Length: ");
            sb.Append(BlockLength);
            sb.Append("\r\n\t Channel: ");
            // The channel is byte 1 of the specific id, the same byte that holds the low byte of a
            // 16-bit item.
            sb.Append(GetDeviceChannelFromSpecificId(GUID.BlockId.SpecificBlockId));
            sb.Append("\r\n");
            return sb.ToString();
        }

        public String GetBytesHexString()
        {
            // With no buffer, built by ComputeCRC or GetBytes, there is nothing to dump and an
            // empty string is returned.
            if (_buffer != null)
            {
                StringBuilder sb = new StringBuilder();
                int rowCounter = 0;
                int index = 0;
                char ch = '\0';
                while (index < this._buffer.Length)
                {
                    int i;
                    // Prints 16 bytes per row, each as two uppercase hex digits plus a space.
                    // Positions past the end get the 0xFFFF marker and print as three spaces, so
                    // the last row keeps its width. For a 20-byte buffer, the second row shows 4
                    // bytes followed by 12 blank columns.
                    for (i = 0; i < 16; i++)
                    {
                        int retVal;
                        if (index >= this._buffer.Length)
                            retVal = 0xFFFF;
                        else
                            retVal = this._buffer[index];
                        ch = (char) retVal;

                        // Pads one-digit values, so 0x0A prints as 0A. The 0xFFFF marker is not
                        // below 0x10, so it gets no pad.
                        if (ch < 0x10)
                            sb.Append("0");

                        if (ch != 0xFFFF)
                            sb.Append(((byte) ch).ToString("X"));
                        else
                        {
                            sb.Append(" ");
                            sb.Append(" ");
                        }
                        sb.Append(" ");
                        index++;
                    }
                    sb.Append(Environment.NewLine);
                    rowCounter++;
                }
                return sb.ToString();
            }
            return string.Empty;
        }

        public void ComputeCRC()
        {
            int length = GetByteLength();
            // Replaces any earlier buffer, so GetBytes returns this latest copy.
            this._buffer = new byte[length];
            ConvertBlockToBytes(_buffer, 0);

            // Computed over the serialized bytes past the header constant, then stored in the GUID
            // and written into the buffer so the two agree.
            this.GUID.CRC = ComputeCRCForConfigBlock(_buffer, 0, _buffer.Length);
            BigEndian.InsertBytes(Convert.ToUInt32(this.GUID.CRC), this._buffer, CRCPosition);
        }

        /// <summary>
        /// For a block of length L at offset o, covers bytes o plus
        /// ConfigSizeofConfigPacketBlockHeader up to o plus L. The factory makes the same call on
        /// received bytes, so the result can be compared with a stored CRC.
        /// </summary>
        internal static UInt32 ComputeCRCForConfigBlock(Byte[] bytes, int offset, int length)
        {
            // Take the 14 bytes header (including block length)
            return CRC32.ComputeCRC( bytes, offset + ConfigStructureConstants.ConfigSizeofConfigPacketBlockHeader, length - ConfigStructureConstants.ConfigSizeofConfigPacketBlockHeader, true);


        }
        #endregion

        #region Protected Static Methods

        protected static DeviceTypeId GetDeviceFromSpecificId(byte[] specificId)
        {
            // Byte 3 gives the device type and byte 2 the device id. An array shorter than four
            // bytes throws IndexOutOfRangeException.
            return new DeviceTypeId((DeviceType)specificId[3], specificId[2]);
        }

        protected static byte GetSingleByteFromSpecificId(byte[] specificId)
        {
            return specificId[3];
        }

        public static byte GetDeviceChannelFromSpecificId(byte[] specificId)
        {
            return specificId[1];
        }

        public static ushort GetDeviceItemFromSpecificId(byte[] specificId)
        {
            // Reads a 16-bit item with byte 0 high and byte 1 low: {0x01, 0x2C, ...} gives 0x012C,
            // which is 300. This undoes CreateSpecificIdForDeviceItem.
            var msb = specificId[0];
            var lsb = specificId[1];
            return Convert.ToUInt16((msb << 8) | lsb);
        }

        protected static byte[] CreateSpecificIdForDevice(DeviceTypeId device)
        {
            return CreateSpecificIdForDevice(device.DeviceType, device.DeviceId);
        }

        protected static byte[] CreateSpecificIdForDevice(DeviceType deviceType, byte id)
        {
            // Leaves the channel and item bytes zero, so a channel read on this id yields 0.
            byte[] specificId = new byte[4];

            // LSB -> Bits 31 -> 24
            specificId[3] = (byte)(int)deviceType;

            // Bits 23 -> 16
            specificId[2] = id;

            // Bits 15 -> 8
            specificId[1] = (byte)0x00;

            // (M)SB Bits 7 -> 0
            specificId[0] = (byte)0x00;

            return specificId;
        }

        protected static byte[] CreateSpecificIdForDeviceChannel(DeviceType deviceType, byte id, byte channel)
        {
            byte[] specificId = new byte[4];

            // LSB -> Bits 31 -> 24
            specificId[3] = (byte)deviceType;

            // Bits 23 -> 16
            specificId[2] = id;

            // Bits 15 -> 8
            specificId[1] = channel;

            // (M)SB Bits 7 -> 0
            specificId[0] = (byte)0x00;

            return specificId;
        }

        protected static byte[] CreateSpecificIdForDeviceChannelAndItem(DeviceType deviceType, byte id, byte channel, byte item)
        {
            byte[] specificId = new byte[4];

            // LSB -> Bits 31 -> 24
            specificId[3] = (byte)deviceType;

            // Bits 23 -> 16
            specificId[2] = id;

            // Bits 15 -> 8
            specificId[1] = channel;

            // (M)SB Bits 7 -> 0
            specificId[0] = item;

            return specificId;
        }

        protected static byte[] CreateSpecificIdForDeviceItem(DeviceType deviceType, byte id, ushort item)
        {
            byte[] specificId = new byte[4];

            // Splits the item across bytes 0 and 1, taking the channel position. Item 300 (0x012C)
            // gives byte 0 = 0x01 and byte 1 = 0x2C.
            var msb = Convert.ToByte((item >> 8) & 0xFF);
            var lsb = Convert.ToByte(item & 0xFF);

            // (M)SB Bits 7 -> 0
            specificId[0] = msb;

            // Bits 15 -> 8
            specificId[1] = lsb;

            // Bits 23 -> 16
            specificId[2] = id;

            // LSB -> Bits 31 -> 24
            specificId[3] = (byte)deviceType;


            return specificId;
        }

        protected static byte[] CreateSpecificIdForSingleByte(byte lsb)
        {
            // Only byte 3 is set, and GetSingleByteFromSpecificId reads it back.
            byte[] specificId = new byte[4];

            // LSB -> Bits 31 -> 24
            specificId[3] = lsb;

            // Bits 23 -> 16
            specificId[2] = (byte)0x00;

            // Bits 15 -> 8
            specificId[1] = (byte)0x00;

            // (M)SB Bits 7 -> 0
            specificId[0] = (byte)0x00;

            return specificId;
        }
        #endregion
    }
}
