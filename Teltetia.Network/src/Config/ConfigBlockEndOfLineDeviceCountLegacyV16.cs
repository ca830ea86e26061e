/*
 * Serialises and parses a configuration block that carries a single end-of-line device count for
 * one device channel. The layout is the base header followed by one count byte. The channel is
 * recovered from the specific id built in the constructor.
 */
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockEndOfLineDeviceCountLegacyV16 : ConfigBlockBase
    {
        #region Constructors

        public ConfigBlockEndOfLineDeviceCountLegacyV16(DeviceType deviceType, byte deviceId, byte channelNumber, byte numberOfEndOfLineDevices, bool generatedByReleaseBuild) :
            base(ConfigBlockTypes.BLOCK_ELD_COUNT_DEPRECATED16, ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, deviceId, channelNumber), generatedByReleaseBuild)
        {
            // byte channelNumber needs to be as the identity of the channel within the PW2XX or if ver16 the Parameters 
            NumberOfEndOfLineDevices = numberOfEndOfLineDevices;
            // Runs after the count is assigned, so anything ComputeCRC reads from this block is
            // already set.
            ComputeCRC();
        }

        public ConfigBlockEndOfLineDeviceCountLegacyV16(byte[] bytes, int offset) : base(bytes, offset)
        {
        }
        #endregion

        private const int StaticSize = sizeof(byte);

        public byte NumberOfEndOfLineDevices
        {
            get { return _numberOfEndOfLineDevices; }
            private set { _numberOfEndOfLineDevices = value; }
        }

        public byte Channel
        {
            get { return ConfigBlockBase.GetDeviceChannelFromSpecificId(this.GUID.BlockId.SpecificBlockId); }
        }
        #region Members

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int count = 0;
            count += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // A single byte needs no byte-order handling, so it is written straight into the
            // buffer.
            bytes[offsetToBlock + count] = NumberOfEndOfLineDevices;
            count += sizeof(byte);

            // Returns the header plus one byte, without the padding that GetByteLength includes.
            return count;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int count = 0;
            count += base.LoadBytesToBlock(bytes, offsetToBlock);

            NumberOfEndOfLineDevices = bytes[offsetToBlock + count];
            count += 1;

            return count;
        }

        public override int GetByteLength()
        {
            int count = StaticSize + base.GetByteLength();
            // Pads to an even length: a 16-byte base plus the 1-byte count gives 17, which is
            // returned as 18.
            return count + count % 2;
        }
        #endregion

        private byte _numberOfEndOfLineDevices;
    }
}
