/*
 * Holds a per-channel DSP delay setting as a live-control config block and moves it to and from a
 * big-endian byte layout. The delay is kept in milliseconds in memory but travels as a sample
 * count at 48 kHz, followed by an enabled flag and a delay-unit byte. _dspDelay caches that sample
 * count and is refreshed only by ConvertBlockToBytes and LoadBytesToBlock.
 * ContainsTheSameLiveContents compares that cached count, not Delay.
 */
using System;
using System.Text;
using Teltetia.Devices;
using BigEndian = Teltetia.BinaryUtils.BigEndian;

namespace Teltetia.Network.Config
{
    public class ConfigBlockDSPDelay : ConfigBlockLiveControl
    {
        /// <summary>
        /// Payload bytes this class adds after the base block: 4 for the sample count, 1 for
        /// Enabled and 1 for DelayUnit.
        /// </summary>
        private const ushort StaticSize = 6;
        private bool _enabled;
        private double _delay;
        private DelayTableUnit _delayUnit;
        protected uint _dspDelay;

        public ConfigBlockDSPDelay(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockDSPDelay(double delay, bool enabled, DeviceType deviceType, byte id, byte channel, DelayTableUnit delayUnit, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_DELAY, CreateSpecificIdForDeviceChannel(deviceType, id, channel), generatedByReleaseBuild)
        {
            Delay = delay;
            Enabled = enabled;
            DelayUnit = delayUnit;

            // ComputeCRC runs last, once Delay, Enabled and DelayUnit hold their final values.
            ComputeCRC();
        }

        public ConfigBlockDSPDelay(DeviceTypeId device, int channel,bool generatedByReleaseBuild) : this(0.0, false, device.DeviceType, device.DeviceId, Convert.ToByte(channel),DelayTableUnit.Time,generatedByReleaseBuild)
        { 
        }

        public DelayTableUnit DelayUnit
        {
            get { return _delayUnit; }
            protected set { _delayUnit = value; }
        }

        public double Delay
        {
            get { return _delay; }
            protected set
            {
                // MS1 devices keep the value as given. For other devices the setter clamps to
                // 0..2700 ms, so 3000 is stored as 2700 and -5 as 0.
                if ((GetDeviceTypeId().DeviceType == DeviceType.MS1) || (GetDeviceTypeId().DeviceType == DeviceType.MS1))
                {
                    _delay = value;
                }
                else
                {
                    if (value < 0)
                        _delay = 0;
                    else if (value > 2700)
                        _delay = 2700;
                    else
                        _delay = value; 
                }

            }
        }

        public bool Enabled { get { return _enabled; } protected set { _enabled = value; } }

        public byte Channel { get { return GetDeviceChannelFromSpecificId(GUID.BlockId.SpecificBlockId); } }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var c = 0;
            c += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Converts milliseconds to samples at 48000 Hz, rounded to the nearest whole sample:
            // 10 ms gives 480, and the 2700 ms ceiling gives 129600.
            _dspDelay = Convert.ToUInt32(Delay * 48000.0 / 1000.0);
            c += BigEndian.InsertBytes(_dspDelay, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(Enabled, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes((byte)DelayUnit, bytes, offsetToBlock + c);
            return c;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var c = 0;
            c += base.LoadBytesToBlock(bytes, offsetToBlock);
            var value = BigEndian.ExtractUInt32(bytes, offsetToBlock + c);
            _dspDelay = value;
            // This reverses the write, so 480 samples gives 10 ms. The uint times int product is
            // computed as long, so large sample counts do not wrap before the division. Delay
            // passes through its clamping setter here, while _dspDelay keeps the raw value read.
            Delay = Convert.ToDouble(value * 1000 / 48000.0); c += 4;
            Enabled = BigEndian.ExtractBool(bytes, offsetToBlock + c); c += 1;
            DelayUnit = (DelayTableUnit)bytes[offsetToBlock + c]; c += 1;

            return c;
        }

        public override int GetByteLength()
        {
            var s = StaticSize + base.GetByteLength();
            // Rounds the total up to an even byte count: a sum of 27 reports 28, and a sum of 26
            // stays 26.
            return s + (s % 2);
        }

        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            var dspDelay = liveControlBlock as ConfigBlockDSPDelay;
            // DelayUnit is not compared. _dspDelay stays zero until the block has been serialized
            // or loaded.
            if ((dspDelay != null) && Enabled == dspDelay.Enabled  && _dspDelay == dspDelay._dspDelay)
            {
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            var sb = new StringBuilder("Config Block DSP Delay : \r\n");
            sb.Append(base.ToString());
            sb.Append("\t Delay (ms): " + Delay + "\r\n");
            sb.Append("\t Enabled: " + Enabled + "\r\n");
            sb.Append("\t DelayUnit: " + DelayUnit + "\r\n");
            return sb.ToString();
        }
        
    }
}
