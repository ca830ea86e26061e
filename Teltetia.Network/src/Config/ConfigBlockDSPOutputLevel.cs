using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Block that is used to change the OUTPUT digital level of the DSP. Levels range from
    /// -100dB to +24dB.
    /// </summary>
    public class ConfigBlockDSPOutputLevel : ConfigBlockLiveControl
    {
        /// <summary>
        /// The payload is a single big-endian ushort holding the scaled level.
        /// </summary>
        private const ushort StaticSize = 2;

        private ushort _dspLevel;
        private double _level;

        /// <summary>
        /// Constructor that will initialize the block from the byte array.
        /// </summary>
        public ConfigBlockDSPOutputLevel(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        { }

        /// <summary>
        /// Primary constructor which will initialize all fields of the Block.
        /// </summary>
        public ConfigBlockDSPOutputLevel(double level,
                                      DeviceType deviceType, byte id, byte channel,
                                      bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_OUTPUTLEVEL,
            ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType,
                id, channel), generatedByReleaseBuild)
        {
            // Level is set before ComputeCRC so the checksum sees the final value.
            Level = level;
            ComputeCRC();
        }

        /// <summary>
        /// Construtor that substitutes the DeviceType and ID with a DeviceTypeId reference
        /// </summary>
        public ConfigBlockDSPOutputLevel(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(0, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild)
        { }

        /// <summary>
        /// Value of the DSP level between -100 and +32dB
        /// </summary>
        public double Level
        {
            get { return _level; }
            private set { _level = value; }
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
            // The level in dB is shifted by the minimum dB value and scaled into an unsigned
            // count. A level below the minimum gives a negative value, and Convert.ToUInt16 throws
            // OverflowException on it. Convert.ToUInt16 rounds to the nearest integer rather than
            // truncating.
            _dspLevel = Convert.ToUInt16((Level - DynamicContants.DSPLevelMinDBLoc) * DynamicContants.DSPDBConversionLoc);
            written += BigEndian.InsertBytes(_dspLevel, bytes, offsetToBlock + written);
            return written;
        }

        [Obsolete("This method should only be called from ConfigBlockBase")]
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int read = 0;
            read += base.LoadBytesToBlock(bytes, offsetToBlock);
            _dspLevel = BigEndian.ExtractUInt16(bytes, offsetToBlock + read);
            read += 2;
            // This reverses the scaling in ConvertBlockToBytes. Whether the division is integral
            // depends on the type of DSPDBConversionLoc.
            Level = Convert.ToDouble((_dspLevel / DynamicContants.DSPDBConversionLoc) + DynamicContants.DSPLevelMinDBLoc);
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
        /// Indicates whether the contents of the ConfigBlockLiveControl are the same as this block.
        /// </summary>
        /// <param name="liveControlBlock"></param>
        /// <returns></returns>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockDSPOutputLevel block = liveControlBlock as ConfigBlockDSPOutputLevel;
            if (block != null)
            {
                // The scaled wire value is compared, not Level. It is only set after a serialise
                // or load, so for a freshly constructed block it stays zero until
                // ConvertBlockToBytes runs.
                if (_dspLevel == block._dspLevel)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Display all data members
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Config Block DSP Level : \r\n");
            builder.Append(base.ToString());
            builder.Append("\t Level (dB): " + Level + "\r\n");
            return builder.ToString();
        }
    }
}
