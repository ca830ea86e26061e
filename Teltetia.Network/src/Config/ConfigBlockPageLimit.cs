/*
 * Stores two one-byte page limits, one for normal mode and one for emergency mode, and writes them
 * after the base header in that order. The building constructor fixes the specific id to 0 and
 * calls ComputeCRC after both values are set.
 */
namespace Teltetia.Network.Config
{
    public class ConfigBlockPageLimit : ConfigBlockBase
    {
        public const int StaticSize = 2; // 16 bit

        private byte mNormalMode;
        private byte mEmergencyMode;

        public ConfigBlockPageLimit(byte[] bytes, int offsetToBlock) :
            base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockPageLimit(byte normalMode, byte emergencyMode, bool generatedByReleaseBuild) : base(ConfigBlockTypes.BLOCK_PAGE_LIMIT, 0, generatedByReleaseBuild)
        {
            mNormalMode = normalMode;
            mEmergencyMode = emergencyMode;
            ComputeCRC();
        }

        public byte NormalMode
        {
            get { return mNormalMode; }
        }

        public byte EmergencyMode
        {
            get { return mEmergencyMode; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var length = 0;
            length += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Normal mode precedes emergency mode on the wire. LoadBytesToBlock reads in the same
            // order, so swapping either side would exchange the two values.
            length += BinaryUtils.BigEndian.InsertBytes(mNormalMode, bytes, offsetToBlock + length); //8 bit
            length += BinaryUtils.BigEndian.InsertBytes(mEmergencyMode, bytes, offsetToBlock + length); //8 bit

            return length;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var length = 0;
            length += base.LoadBytesToBlock(bytes, offsetToBlock);
            mNormalMode = BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + length);
            length++;
            mEmergencyMode = BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + length);
            length++;
            return length;
        }

        public override int GetByteLength()
        {
            // Example: if the base length were 9, the total 11 would be padded to 12.
            var length = StaticSize + base.GetByteLength();
            return length + length % 2; // align 16 bit
        }
    }
}
