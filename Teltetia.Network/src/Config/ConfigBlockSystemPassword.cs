/*
 * Holds a system-wide password hash and serializes it after the base block's bytes. The data
 * constructor stores the hash and computes the CRC, the byte constructor defers to the base class,
 * and LoadBytesToBlock reads a fixed 16 bytes back into the hash.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockSystemPassword : ConfigBlockBase
    {
        #region Constructors

        /// <summary>
        /// Passes 0 as the specific id, so the id carries no device information.
        /// </summary>
        public ConfigBlockSystemPassword(byte[] systemPasswordHash, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_SYSTEM_PASSWORD, 0, generatedByReleaseBuild)
        {
            SystemPasswordHash = systemPasswordHash;

            ComputeCRC();
        }

        public ConfigBlockSystemPassword(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        #endregion

        #region Properties

        public byte[] SystemPasswordHash
        {
            // When no hash has been set, a 16-byte array is created on first read and kept, so
            // later reads return that same array.
            get
            {
                if (_systemPasswordHash == null)
                {
                    _systemPasswordHash = new byte[16];
                }
                return _systemPasswordHash;
            }
            private set { _systemPasswordHash = value; }
        }

        private byte[] _systemPasswordHash;

        #endregion

        #region Methods
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            localOffset += BigEndian.InsertBytes(SystemPasswordHash, bytes, offsetToBlock + localOffset);

            return localOffset;
        }
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.LoadBytesToBlock(bytes, offsetToBlock);
            // Always reads exactly 16 bytes, the same size the getter allocates when nothing was
            // set.
            SystemPasswordHash = BigEndian.ExtractBytes(bytes, offsetToBlock + localOffset, 16);
            localOffset += 16;

            return localOffset;
        }
        public override int GetByteLength()
        {
            // Uses StaticSize plus the base length, padded to an even count like the other blocks.
            var length = StaticSize + base.GetByteLength();
            return length + length % 2; //pad to 16 bit boundry
        }

        #endregion

        private const int StaticSize = 17;
    }
}
