using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Block that is used to change the microphone pre amplifier gain. Gains range from
    /// -60dB to +30dB.
    /// </summary>
    public class ConfigBlockDSPMicPreGain : ConfigBlockLiveControl
    {
        /// <summary>
        /// The payload is a single big-endian ushort holding the scaled gain.
        /// </summary>
        private const ushort StaticSize = 2;

        private double _gain;

        /// <summary>
        /// Constructor that will initialize the block from the byte array.
        /// </summary>
        public ConfigBlockDSPMicPreGain(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        { }

        /// <summary>
        /// Primary constructor which will initialize all fields of the Block.
        /// </summary>
        public ConfigBlockDSPMicPreGain(double gain, DeviceType deviceType, byte id, byte channel,
                                          bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_MICPRE_GAIN,
            ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType,
                id, channel), generatedByReleaseBuild)
        {
            // Gain is set before ComputeCRC so the checksum covers it.
            Gain = gain;
            ComputeCRC();
        }

        /// <summary>
        /// Overloaded constructor which takes a <see cref="DeviceTypeId"/> instead of a device type and device Id
        /// </summary>
        public ConfigBlockDSPMicPreGain(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(0, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild)
        { }

        /// <summary>
        /// Value of the microphone pre amplidfier gain.
        /// </summary>
        public double Gain
        {
            get { return _gain; }
            private set { _gain = value; }
        }

        /// <summary>
        /// Output channel this block applies to.  This value is loaded from the GUID.SpecificBlockId.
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
            written += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // The same shift-and-scale encoding as the DSP levels is used. A gain below
            // DSPLevelMinDBLoc makes Convert.ToUInt16 throw.
            ushort sendBack = Convert.ToUInt16((Gain - DynamicContants.DSPLevelMinDBLoc) * DynamicContants.DSPDBConversionLoc);
            written += BigEndian.InsertBytes(sendBack, bytes, offsetToBlock + written);
            return written;
        }

        [Obsolete("This method should only be called from ConfigBlockBase")]
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int read = 0;
            read += base.LoadBytesToBlock(bytes, offsetToBlock);
            ushort load = BigEndian.ExtractUInt16(bytes, offsetToBlock + read);
            read += 2;
            // This reverses the encoding. Whether the division keeps fractions depends on the type
            // of DSPDBConversionLoc.
            Gain = Convert.ToDouble((load / DynamicContants.DSPDBConversionLoc) + DynamicContants.DSPLevelMinDBLoc);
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
            StringBuilder builder = new StringBuilder("Config Block Mic Pre Gain : \r\n");
            builder.Append(base.ToString());
            builder.Append("\t Gain (dB): " + Gain + "\r\n");
            return builder.ToString();
        }

        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            // The double gains are compared directly. A null or different-type argument is
            // treated as different contents.
            if (liveControlBlock is ConfigBlockDSPMicPreGain && ((ConfigBlockDSPMicPreGain)liveControlBlock).Gain == Gain)
            {
                return true;
            }
            // A diagnostic line goes to the console whenever the gains differ.
            System.Console.WriteLine("LiveControlBlock DSPMicPreGain Diff");
            return false;
        }

    }
}
