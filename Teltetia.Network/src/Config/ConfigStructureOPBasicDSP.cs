/*
 * Holds three unsigned 32-bit settings (duck depth, duck rate factor and restore rate factor) and
 * converts them to and from a fixed 12-byte big-endian block. The write and load methods use the
 * same order, depth, duck rate, restore rate, at offsets 0, 4 and 8. The values are set only by a
 * constructor or by a load and are read-only to callers. No range or relation among the three
 * values is checked here.
 */
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureOPBasicDSP : ConfigStructure
    {
        private const int StaticSize = 12;

        uint _duckDepth;

        uint _duckRateFactor;

        uint _restoreRateFactor;

        public ConfigStructureOPBasicDSP(uint duckDepth, uint duckRateFactor, uint restoreRateFactor)
        {
            DuckDepth = duckDepth;
            DuckRateFactor = duckRateFactor;
            RestoreRateFactor = restoreRateFactor;
        }

        public ConfigStructureOPBasicDSP(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public uint DuckDepth
        {
            get { return _duckDepth; }
            private set { _duckDepth = value; }
        }

        public uint DuckRateFactor
        {
            get { return _duckRateFactor; }
            private set { _duckRateFactor = value; }
        }

        public uint RestoreRateFactor
        {
            get { return _restoreRateFactor; }
            private set { _restoreRateFactor = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // Each helper's return value moves the offset on, so the three values end up at
            // offsets 0, 4 and 8.
            bytesUsed += BigEndian.InsertBytes(DuckDepth, bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(DuckRateFactor, bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(RestoreRateFactor, bytes, offsetToBlock + bytesUsed);
            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // Example: bytes 00 00 00 06 | 00 00 00 0A | 00 00 00 14 give depth 6, duck rate 10
            // and restore rate 20.
            this.DuckDepth = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 4;
            this.DuckRateFactor = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 4;
            this.RestoreRateFactor = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 4;
            return bytesUsed;
        }

        public override int GetByteLength()
        {
            // Three 4-byte values, 12 bytes in total.
            return StaticSize;
        }

    }

}
