/*
 * Holds the eight one-byte output mappings of a device's DSP mixer and converts them to and from
 * the block byte layout. The mapping constructors set the eight properties and compute the CRC,
 * and the byte-image constructor hands off to the base class. ConvertBlockToBytes and
 * LoadBytesToBlock both handle the base part first and then exactly eight bytes after it.
 * GetByteLength reports that size rounded up to an even number.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Block for a device's output mixer: one output byte for each of eight channels. The device
    /// item in the specific id is fixed at 0, so there is one mixer block per device.
    /// </summary>
    public class ConfigBlockDSPMixer : ConfigBlockBase
    {
        #region Constructors
        /// <summary>
        /// Arguments map one to one onto OutputForChannel1 to OutputForChannel8. The DeviceTypeId
        /// is not kept in a field; it survives only inside the specific id passed to the base.
        /// </summary>
        public ConfigBlockDSPMixer(DeviceTypeId deviceTypeId, byte outputForChannel1, byte outputForChannel2, byte outputForChannel3,
                                   byte outputForChannel4, byte outputForChannel5, byte outputForChannel6, byte outputForChannel7,
                                   byte outputForChannel8, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_MIXER, CreateSpecificIdForDeviceItem(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0),
                   generatedByReleaseBuild)
        {
            // Stored as given; no byte value is range-checked here.
            OutputForChannel1 = outputForChannel1;
            OutputForChannel2 = outputForChannel2;
            OutputForChannel3 = outputForChannel3;
            OutputForChannel4 = outputForChannel4;
            OutputForChannel5 = outputForChannel5;
            OutputForChannel6 = outputForChannel6;
            OutputForChannel7 = outputForChannel7;
            OutputForChannel8 = outputForChannel8;

            // Runs after all eight assignments, so the checksum covers the final mapping values.
            ComputeCRC();
        }
        /// <summary>
        /// outputMapping must hold at least 8 entries; a shorter array throws
        /// IndexOutOfRangeException, and entries past the eighth are ignored.
        /// </summary>
        public ConfigBlockDSPMixer(DeviceTypeId deviceTypeId, byte[] outputMapping, bool generatedByReleaseBuild)
            : this(deviceTypeId, outputMapping[0], outputMapping[1], outputMapping[2], outputMapping[3], outputMapping[4], outputMapping[5],
                   outputMapping[6], outputMapping[7], generatedByReleaseBuild)
        {
        }
        /// <summary>
        /// Assigns nothing itself; any field values for a block built this way come from the base
        /// constructor working on the byte image.
        /// </summary>
        public ConfigBlockDSPMixer(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Each setter is private, so a mapping can change only through construction or
        /// LoadBytesToBlock.
        /// </summary>
        public byte OutputForChannel1
        {
            get { return _outputForChannel1; }
            private set { _outputForChannel1 = value; }
        }

        public byte OutputForChannel2
        {
            get { return _outputForChannel2; }
            private set { _outputForChannel2 = value; }
        }

        public byte OutputForChannel3
        {
            get { return _outputForChannel3; }
            private set { _outputForChannel3 = value; }
        }

        public byte OutputForChannel4
        {
            get { return _outputForChannel4; }
            private set { _outputForChannel4 = value; }
        }

        public byte OutputForChannel5
        {
            get { return _outputForChannel5; }
            private set { _outputForChannel5 = value; }
        }

        public byte OutputForChannel6
        {
            get { return _outputForChannel6; }
            private set { _outputForChannel6 = value; }
        }

        public byte OutputForChannel7
        {
            get { return _outputForChannel7; }
            private set { _outputForChannel7 = value; }
        }

        public byte OutputForChannel8
        {
            get { return _outputForChannel8; }
            private set { _outputForChannel8 = value; }
        }

        /// <summary>
        /// Backing fields for the eight mappings; they hold 0 until a constructor or
        /// LoadBytesToBlock sets them.
        /// </summary>
        private byte _outputForChannel1;
        private byte _outputForChannel2;
        private byte _outputForChannel3;
        private byte _outputForChannel4;
        private byte _outputForChannel5;
        private byte _outputForChannel6;
        private byte _outputForChannel7;
        private byte _outputForChannel8;

        #endregion

        #region Methods

        /// <summary>
        /// Returns the base part's byte count plus 8. For example, a 10-byte base part gives 18. No
        /// pad byte is written here.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Channels are written in order 1 to 8, one byte each. LoadBytesToBlock reads them
            // back in the same order, so the two methods must change together.
            localOffset += BigEndian.InsertBytes(OutputForChannel1, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(OutputForChannel2, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(OutputForChannel3, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(OutputForChannel4, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(OutputForChannel5, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(OutputForChannel6, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(OutputForChannel7, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(OutputForChannel8, bytes, localOffset + offsetToBlock);

            return localOffset;
        }
        /// <summary>
        /// Moves past the base part, then reads exactly 8 bytes and returns the total consumed,
        /// which matches what ConvertBlockToBytes returned for the same block.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            // The base part is read first, so the mapping offsets start at the length it reports.
            localOffset += base.LoadBytesToBlock(bytes, offsetToBlock);
            // Each mapping is one byte, so the offset advances by 1 after every read.
            OutputForChannel1 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            OutputForChannel2 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            OutputForChannel3 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            OutputForChannel4 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            OutputForChannel5 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            OutputForChannel6 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            OutputForChannel7 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            OutputForChannel8 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;

            return localOffset;
        }

        /// <summary>
        /// For example, a 9-byte base gives 17, which is rounded up to 18; a 10-byte base gives 18,
        /// which is left unchanged.
        /// </summary>
        public override int GetByteLength()
        {
            var length = StaticSize + base.GetByteLength();
            // 8 bytes of mappings plus the base header, padded to an even length when the total is
            // odd.
            return length + length % 2; //pad to 16 bit boundry
        }

        #endregion

        /// <summary>
        /// Must equal the number of body bytes that ConvertBlockToBytes writes and LoadBytesToBlock
        /// reads; changing the channel count means changing all three together.
        /// </summary>
        private const int StaticSize = 8; //8 bytes for the output mixing channel mappings
    }
}
