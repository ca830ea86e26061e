/*
 * Holds a pair of unsigned 32-bit bounds, Min then Max, and converts them to and from an 8-byte
 * big-endian block. The write and load methods must keep the same order, because the two fields
 * have the same type and a swap would not be detected.
 */
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureControlRange : ConfigStructure
    {
        private const int StaticSize = 8;

        private uint _minValue;

        private uint _maxValue;
        
        /// <summary>
        /// Both values are stored as given; nothing here requires Min to be at most Max.
        /// </summary>
        public ConfigStructureControlRange( uint min, uint max )
        {
            Min = min;
            Max = max;
        }

        public ConfigStructureControlRange(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public uint Min
        {
            get { return this._minValue; }
            private set { this._minValue = value; }
        }

        public uint Max
        {
            get { return this._maxValue; }
            private set { this._maxValue = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            bytesUsed += BigEndian.InsertBytes(Min, bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(Max, bytes, offsetToBlock + bytesUsed);
            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // The first 4 bytes are Min and the next 4 are Max, the same order in which
            // ConvertBlockToBytes writes them.
            this.Min = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 4;
            this.Max = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed);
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
