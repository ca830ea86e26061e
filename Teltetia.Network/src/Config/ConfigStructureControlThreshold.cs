/*
 * Holds a low and a high unsigned 32-bit threshold and converts them to and from an 8-byte
 * big-endian block. Low always comes before High, in both the write and the load method, and the
 * code has no other marker to tell them apart.
 */
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureControlThreshold : ConfigStructure
    {
        private const int StaticSize = 8;

        private uint _lowValue;

        private uint _highValue;
        
        /// <summary>
        /// The values are stored as given; nothing here enforces Low at or below High.
        /// </summary>
        public ConfigStructureControlThreshold(uint lowValue, uint highValue)
        {
            Low = lowValue;
            High = highValue;
        }

        public ConfigStructureControlThreshold(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {

        }

        public uint Low
        {
            get { return this._lowValue; }
            private set { this._lowValue = value; }
        }

        public uint High
        {
            get { return this._highValue; }
            private set { this._highValue = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            bytesUsed += BigEndian.InsertBytes(Low, bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(High, bytes, offsetToBlock + bytesUsed);
            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // Reads Low from the first 4 bytes and High from the next 4. Example: 00 00 00 0A 00
            // 00 00 64 gives Low 10 and High 100.
            this.Low = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 4;
            this.High = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 4;
            return bytesUsed;
        }

        public override int GetByteLength()
        {
            // Two 4-byte values, 8 bytes in total.
            return StaticSize;
        }
    }
}
