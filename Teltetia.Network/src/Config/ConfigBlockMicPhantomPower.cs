using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Block that is used to turn phantom power on or off for a microphone preamplifier.
    /// </summary>
    public class ConfigBlockMicPhantomPower : ConfigBlockLiveControl
    {
        /// <summary>
        /// The payload is one byte, 0 or 1, for the phantom power flag.
        /// </summary>
        private const int StaticSize = 1;

        private bool _phantomPower;

        /// <summary>
        /// Constructor that will initialize the block from the byte array.
        /// </summary>
        public ConfigBlockMicPhantomPower(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        { }

        /// <summary>
        /// Primary constructor which will initialize all fields of the Block.
        /// </summary>
        public ConfigBlockMicPhantomPower(bool phantom, DeviceType deviceType, byte id, byte channel,
                                      bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_MIC_PHANTOM,
            ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType,
                id, channel), generatedByReleaseBuild)
        {
            // PhantomPower is set before ComputeCRC so the checksum covers it.
            PhantomPower = phantom;
            ComputeCRC();
        }

        /// <summary>
        /// Overloaded constructor which takes a <see cref="DeviceTypeId"/> instead of a device type and device Id
        /// </summary>
        public ConfigBlockMicPhantomPower(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(false, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild)
        { }

        /// <summary>
        /// Indicator of whether phantom power is enabled or disabled.
        /// </summary>
        public bool PhantomPower
        {
            get { return _phantomPower; }
            private set { _phantomPower = value; }
        }

        /// <summary>
        /// Audio input channel this block applies to.  This value is loaded from the GUID.SpecificBlockId.
        /// </summary>
        public byte Channel
        {
            get { return ConfigBlockBase.GetDeviceChannelFromSpecificId(GUID.BlockId.SpecificBlockId); }
        }

        /// <summary>
        /// Called to store the member data to a linear byte array.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int written = 0;
            written += base.ConvertBlockToBytes(bytes, offsetToBlock + written);
            // Convert.ToByte(bool) writes 1 for true and 0 for false.
            written += BigEndian.InsertBytes(Convert.ToByte(PhantomPower), bytes, offsetToBlock + written);
            return written;
        }

        [Obsolete("This method should only be called from ConfigBlockBase")]
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int read = 0;
            read += base.LoadBytesToBlock(bytes, offsetToBlock + read);
            // Convert.ToBoolean treats any non-zero byte as true.
            PhantomPower = Convert.ToBoolean(BigEndian.ExtractByte(bytes, offsetToBlock + read));
            read++;
            return read;
        }

        /// <summary>
        /// Indicates the size of the Block in number of bytes.
        /// </summary>
        public override int GetByteLength()
        {
            int len = StaticSize + base.GetByteLength();
            // The length is padded up to an even byte count.
            return (len + (len % 2));
        }

        /// <summary>
        /// Display all data members
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Config Block Phantom Power : \r\n");
            builder.Append(base.ToString());
            builder.Append("\t Phantom Power: " + PhantomPower.ToString() + "\r\n");
            return builder.ToString();
        }

        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            // A null or different-type argument is treated as different contents.
            if (liveControlBlock is ConfigBlockMicPhantomPower && ((ConfigBlockMicPhantomPower)liveControlBlock).PhantomPower == PhantomPower)
            {
                return true;
            }
            System.Console.WriteLine("LiveControlBlock MicPhantomPower Diff");
            return false;
        }
    }
}
