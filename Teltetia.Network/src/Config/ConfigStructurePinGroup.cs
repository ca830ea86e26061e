/*
 * Pairs a group id with a group PIN as two 2-byte ushorts, group id first, in a fixed 4-byte
 * block. The values are read-only from outside. They come either from the value constructor or
 * from LoadBytesToBlock.
 */
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructurePinGroup : ConfigStructure
    {
        public const int StaticSize = 4;
        ushort _groupId;
        ushort _groupPin;

        public ushort GroupId
        {
            get { return _groupId; }
        }

        public ushort GroupPin
        {
            get { return _groupPin; }
        }

        public ConfigStructurePinGroup(ushort groupId, ushort groupPin)
        {
            _groupId = groupId;
            _groupPin = groupPin;
        }

        public ConfigStructurePinGroup(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }
         
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            // The value InsertBytes returns is what advances the offset, so the PIN lands right
            // after however many bytes the id took. LoadBytesToBlock assumes that count is two.
            offset += BigEndian.InsertBytes(_groupId, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(_groupPin, bytes, offsetToBlock + offset);
            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            _groupId = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            _groupPin = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            return offset;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }
    }
}
