/*
 * Stores one channel's preamble level as a 16-bit value in quarter-dB steps above a floor of -100,
 * and turns it back into a double on load. The level is set only through a constructor or
 * LoadBytesToBlock, and live-content comparison looks at the level alone.
 */
using Teltetia.Devices;
using System;
using System.Text;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    // Byte Aligned - NO PADDING REQUIRED
    // Description:  Fixed point format which specifies the preamble level (per channel)
    //				 
    //				 LOOKUP TABLE 1/4 dB per step
    //				 ----------------------------
    //				 f(x) = x/4 - 100

    public class ConfigBlockFixedPointDSPPreambleLevel : ConfigBlockLiveControl
    {
        /// <summary>
        /// Two bytes hold the encoded level.
        /// </summary>
        const ushort StaticSize = 2; // In bytes
        private double _level;
        /// <summary>
        /// The encoded value last written or read.
        /// </summary>
        private ushort _dspLevel;

        public ConfigBlockFixedPointDSPPreambleLevel(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock) { }

        public ConfigBlockFixedPointDSPPreambleLevel(double level, DeviceType deviceType, byte id, byte channel, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_PREAMBLE_LEVEL, CreateSpecificIdForDeviceChannel(deviceType, id, channel), generatedByReleaseBuild)
        {
            Level = level;
            ComputeCRC();
        }

        public ConfigBlockFixedPointDSPPreambleLevel(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(0, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild) { }

        /// <summary>
        /// With a private setter, the level can change only through a constructor or by loading
        /// bytes.
        /// </summary>
        public double Level
        {
            get { return _level; }
            private set { _level = value; }
        }
        
        /// <summary>
        /// Derived from the block's specific ID, which the constructor builds from device type, id
        /// and channel.
        /// </summary>
        public byte Channel
        {
            get { return GetDeviceChannelFromSpecificId(GUID.BlockId.SpecificBlockId); }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            Int32 index = 0;
            // standard block data like type and length
            index += base.ConvertBlockToBytes(bytes, offsetToBlock);

            //LEVEL
            _dspLevel = Convert.ToUInt16((Level - -100) * 4);
            index += BigEndian.InsertBytes(_dspLevel, bytes, offsetToBlock + index);			            //2

            return index;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            Int32 index = 0;
            // standard block data like type and length
            index += base.LoadBytesToBlock(bytes, offsetToBlock);

            _dspLevel = BigEndian.ExtractUInt16(bytes, offsetToBlock + index);		                        //2
            index += 2;
            // Reverses the encoding: 376 / 4 - 100 gives -6.0, so any loaded level is a multiple
            // of 0.25.
            Level = Convert.ToDouble(_dspLevel/4.0f + -100);

            return index;
        }

        public override int GetByteLength()
        {
            int length = StaticSize + base.GetByteLength();
            // The sum is odd only when the base length is odd, and then one padding byte is added.
            return length + (length % 2); // Ensure rounding to nearest word
        }

        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockFixedPointDSPPreambleLevel compareToBlock = liveControlBlock as ConfigBlockFixedPointDSPPreambleLevel;
            if (compareToBlock != null)
            {
                // Compare the individual properties
                if (compareToBlock.Level != Level) return false;
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder("Config Block Preamble Level : \r\n");
            str.Append(base.ToString());
            str.Append("\t Level : " + Level + "\r\n");
            return str.ToString();
        }
    }
}
