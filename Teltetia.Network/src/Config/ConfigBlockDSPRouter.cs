/*
 * Holds the eight input selections of one amplifier DSP router and serializes them as eight single
 * bytes after the base block's bytes. The router type is not stored as a field; it is packed into
 * the block's specific id together with the device type and id, and RouterType reads it back from
 * there. The array constructor forwards to the eight-argument constructor, which assigns the
 * inputs and then computes the CRC, while the byte constructor defers to the base class. Writing
 * and reading use the same channel 1 to 8 order, and GetByteLength pads the total to an even
 * count.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;
using System;

namespace Teltetia.Network.Config
{
    public class ConfigBlockDSPRouter : ConfigBlockBase
    {
        #region Constructors
        /// <summary>
        /// The router type is cast to UInt16 and passed as the device item of the specific id, so
        /// it becomes part of the block's identity rather than its payload.
        /// </summary>
        public ConfigBlockDSPRouter(DeviceTypeId deviceTypeId, AmplifierDSPRouters routerType, byte inputForChannel1, byte inputForChannel2, byte inputForChannel3,
                                   byte inputForChannel4, byte inputForChannel5, byte inputForChannel6, byte inputForChannel7,
                                   byte inputForChannel8, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_ROUTER, CreateSpecificIdForDeviceItem(deviceTypeId.DeviceType, deviceTypeId.DeviceId, (UInt16)routerType),
                   generatedByReleaseBuild)
        {
            InputForChannel1 = inputForChannel1;
            InputForChannel2 = inputForChannel2;
            InputForChannel3 = inputForChannel3;
            InputForChannel4 = inputForChannel4;
            InputForChannel5 = inputForChannel5;
            InputForChannel6 = inputForChannel6;
            InputForChannel7 = inputForChannel7;
            InputForChannel8 = inputForChannel8;

            // Runs after all eight inputs are set so that anything it reads sees them rather than
            // zero defaults.
            ComputeCRC();
        }
        /// <summary>
        /// Maps inputMapping[0] to channel 1 through inputMapping[7] to channel 8; an array shorter
        /// than eight throws IndexOutOfRangeException while the arguments are evaluated, and
        /// elements past index 7 are ignored.
        /// </summary>
        public ConfigBlockDSPRouter(DeviceTypeId deviceTypeId, AmplifierDSPRouters routerType, byte[] inputMapping, bool generatedByReleaseBuild)
            : this(deviceTypeId, routerType, inputMapping[0], inputMapping[1], inputMapping[2], inputMapping[3], inputMapping[4], inputMapping[5],
                   inputMapping[6], inputMapping[7], generatedByReleaseBuild)
        {
        }
        /// <summary>
        /// Builds the block from serialized bytes through the base constructor; the input fields
        /// are the ones LoadBytesToBlock fills after the base part.
        /// </summary>
        public ConfigBlockDSPRouter(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }
        #endregion Constructors

        #region Properties

        public byte InputForChannel1
        {
            get { return _inputForChannel1; }
            private set { _inputForChannel1 = value; }
        }

        public byte InputForChannel2
        {
            get { return _inputForChannel2; }
            private set { _inputForChannel2 = value; }
        }

        public byte InputForChannel3
        {
            get { return _inputForChannel3; }
            private set { _inputForChannel3 = value; }
        }

        public byte InputForChannel4
        {
            get { return _inputForChannel4; }
            private set { _inputForChannel4 = value; }
        }

        public byte InputForChannel5
        {
            get { return _inputForChannel5; }
            private set { _inputForChannel5 = value; }
        }

        public byte InputForChannel6
        {
            get { return _inputForChannel6; }
            private set { _inputForChannel6 = value; }
        }

        public byte InputForChannel7
        {
            get { return _inputForChannel7; }
            private set { _inputForChannel7 = value; }
        }

        public byte InputForChannel8
        {
            get { return _inputForChannel8; }
            private set { _inputForChannel8 = value; }
        }

        /// <summary>
        /// Recovers the router type from the specific id; the cast through byte keeps only the low
        /// 8 bits of the item value, so a type must fit in a byte to round-trip.
        /// </summary>
        public AmplifierDSPRouters RouterType { get { return (AmplifierDSPRouters)(byte)GetDeviceItemFromSpecificId(GUID.BlockId.SpecificBlockId); } }

        private byte _inputForChannel1;
        private byte _inputForChannel2;
        private byte _inputForChannel3;
        private byte _inputForChannel4;
        private byte _inputForChannel5;
        private byte _inputForChannel6;
        private byte _inputForChannel7;
        private byte _inputForChannel8;

        #endregion

        #region Methods

        /// <summary>
        /// Writes the base part and then one byte per channel in order 1 to 8; the return is the
        /// unpadded count, the base count plus 8.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            localOffset += BigEndian.InsertBytes(InputForChannel1, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(InputForChannel2, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(InputForChannel3, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(InputForChannel4, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(InputForChannel5, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(InputForChannel6, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(InputForChannel7, bytes, localOffset + offsetToBlock);
            localOffset += BigEndian.InsertBytes(InputForChannel8, bytes, localOffset + offsetToBlock);

            return localOffset;
        }
        /// <summary>
        /// Reads the same eight bytes in the same order after the base part, one byte per channel;
        /// changing the order here without changing ConvertBlockToBytes would swap channel
        /// mappings.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.LoadBytesToBlock(bytes, offsetToBlock);
            InputForChannel1 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            InputForChannel2 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            InputForChannel3 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            InputForChannel4 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            InputForChannel5 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            InputForChannel6 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            InputForChannel7 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;
            InputForChannel8 = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset++;

            return localOffset;
        }

        public override int GetByteLength()
        {
            // For a base length of 15 the sum is 23 and the result 24; an even sum is returned
            // unchanged.
            var length = StaticSize + base.GetByteLength();
            return length + length % 2; //pad to 16 bit boundry
        }

        #endregion

        private const int StaticSize = 8; //8 bytes for the input routing channel mappings
    }
}
