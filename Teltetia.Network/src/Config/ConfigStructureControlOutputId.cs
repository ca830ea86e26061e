/*
 * Identifies one control output by its ControlOutputType and a one-byte index, stored as a 2-byte
 * block. The write and load methods use the same order, type byte then index byte.
 */
using System;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigStructureControlOutputId : ConfigStructure
    {
        private const int StaticSize = 2;

        private ControlOutputType _outputType;
        
        private byte _index;

        public ConfigStructureControlOutputId(ControlOutputType outputType, byte index)
        {
            OutputType = outputType;
            Index = index;
        }

        public ConfigStructureControlOutputId(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock) { }

        public ControlOutputType OutputType
        {
            get { return _outputType; }
            private set { _outputType = value; }
        }
        
        public byte Index
        {
            get { return _index; }
            private set { _index = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;

            // The enum is converted to a byte before writing, so its value must fit in 0–255 or
            // Convert.ToByte throws.
            bytesUsed += BigEndian.InsertBytes(Convert.ToByte(OutputType), bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(Index, bytes, offsetToBlock + bytesUsed);
            
            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;

            // The raw byte is cast to ControlOutputType without a check, so a byte with no
            // matching enum member still loads as that number.
            OutputType = (ControlOutputType)bytes[offsetToBlock + bytesUsed];
            bytesUsed++;

            Index = bytes[offsetToBlock + bytesUsed];
            bytesUsed++;

            return bytesUsed;
        }

        public override int GetByteLength()
        {
            // One type byte plus one index byte.
            return StaticSize;
        }
    }
}
