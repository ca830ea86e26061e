/*
 * Holds a per-channel Vox detector configuration as a live-control config block and moves it to
 * and from a big-endian byte layout. The user-facing threshold in dB and the debouncer delays are
 * stored as set, and the Calculate methods derive three DSP values from them. Serialization
 * recomputes and writes the derived values every time. Loading reads them back exactly as stored,
 * so they are not checked against the user-facing fields. ContainsTheSameLiveContents compares
 * both sets.
 */
using System;
using System.Text;
using Teltetia.Devices;
using BigEndian = Teltetia.BinaryUtils.BigEndian;

namespace Teltetia.Network.Config
{
    public class ConfigBlockVox : ConfigBlockLiveControl
    {
        /// <summary>
        /// The 41 payload bytes are 1 for PeakEnabled, then 4 bytes each for the five floats, the
        /// two uints, the DSP threshold and the two DSP debouncer uints (1 + 20 + 8 + 4 + 8).
        /// </summary>
        private const ushort StaticSize = 41;
        /// <summary>
        /// Factor from the user-facing debouncer delay to the DSP value: 500 becomes 3000.
        /// </summary>
        private const ushort debouncerMultiplicator = 6;

        private bool _peakEnabled;
        private float _detectorAttack;
        private float _detectorRelease;
        private float _holdAttack;
        private float _holdRelease;
        private float _guiThreshold;
        private uint _guiDebouncerDelayOn;
        private uint _guiDebouncerDelayOff;
        /// <summary>
        /// These three derived values are set only by the device/channel constructor,
        /// ConvertBlockToBytes and LoadBytesToBlock.
        /// </summary>
        private float _dspThreshold;
        private uint _dspDebouncerDelayOff;
        private uint _dspDebouncerDelayOn;

        public ConfigBlockVox(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockVox(bool peakEnabled, float detectorAttack, float detectorRelease, float holdAttack, float holdRelease, float guiThreshold, uint guiDebouncerDelayOn,
            uint guiDebouncerDelayOff, DeviceType deviceType, byte id, byte channel, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_VOX, CreateSpecificIdForDeviceChannel(deviceType, id, channel), generatedByReleaseBuild)
        {
            PeakEnabled = peakEnabled;
            DetectorAttack = detectorAttack;
            DetectorRelease = detectorRelease;
            HoldAttack = holdAttack;
            HoldRelease = holdRelease;
            GUIThreshold = guiThreshold;
            GUIDebouncerDelayOn = guiDebouncerDelayOn;
            GUIDebouncerDelayOff = guiDebouncerDelayOff;

            // The derived DSP fields are still zero at this point; this constructor leaves them
            // for ConvertBlockToBytes to fill.
            ComputeCRC();
        }

        /// <summary>
        /// Defaults are peak detection off, a threshold of -30 dB and both debouncer delays at 500.
        /// The DSP fields are filled only after the chained constructor has already run ComputeCRC.
        /// </summary>
        public ConfigBlockVox(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(false, 0.007620599f, 0.007620599f, 1f, 1f, -30f, 500, 500, device.DeviceType, device.DeviceId, Convert.ToByte(channel),generatedByReleaseBuild)
        {
            _dspThreshold = CalculateDSPThreshold();
            _dspDebouncerDelayOff = CalculateDSPDebouncerDelayOff();
            _dspDebouncerDelayOn = CalculateDSPDebouncerDelayOn();
        }

        private float CalculateDSPThreshold()
        {
            // Converts the dB threshold to a linear amplitude after an 18 dB offset: -30 dB gives
            // 10^(-48/20), about 0.00398.
            return (float)Math.Pow(10,(GUIThreshold - 18)/20.0);
        }
        
        private uint CalculateDSPDebouncerDelayOff()
        {
            return GUIDebouncerDelayOff*debouncerMultiplicator;
        }

        private uint CalculateDSPDebouncerDelayOn()
        {
            return GUIDebouncerDelayOn*debouncerMultiplicator;
        }

        public bool PeakEnabled { get { return _peakEnabled; } set { _peakEnabled = value; } }

        public float DetectorAttack { get { return _detectorAttack; } set { _detectorAttack = value; } }

        public float DetectorRelease { get { return _detectorRelease; } set { _detectorRelease = value; } }

        public float HoldAttack { get { return _holdAttack; } set { _holdAttack = value; } }

        public float HoldRelease { get { return _holdRelease; } set { _holdRelease = value; } }

        public float GUIThreshold { get { return _guiThreshold; } protected set { _guiThreshold = value; } }

        public uint GUIDebouncerDelayOn { get { return _guiDebouncerDelayOn; } protected set { _guiDebouncerDelayOn = value; } }

        public uint GUIDebouncerDelayOff { get { return _guiDebouncerDelayOff; } protected set { _guiDebouncerDelayOff = value; } }

        public byte Channel {get { return GetDeviceChannelFromSpecificId(GUID.BlockId.SpecificBlockId); }}

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var c = 0;
            c += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // PeakEnabled goes out as a single byte, 1 or 0.
            c += BigEndian.InsertBytes(Convert.ToByte(PeakEnabled), bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(DetectorAttack, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(DetectorRelease, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(HoldAttack, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(HoldRelease, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(GUIThreshold, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(GUIDebouncerDelayOn, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(GUIDebouncerDelayOff, bytes, offsetToBlock + c);
            // Each derived value is recomputed from the current user-facing fields just before it
            // is written, so the bytes match them and the cached fields are refreshed.
            _dspThreshold = CalculateDSPThreshold();
            c += BigEndian.InsertBytes(_dspThreshold, bytes, offsetToBlock + c);
            _dspDebouncerDelayOff = CalculateDSPDebouncerDelayOff();
            c += BigEndian.InsertBytes(_dspDebouncerDelayOff, bytes, offsetToBlock + c);
            _dspDebouncerDelayOn = CalculateDSPDebouncerDelayOn();
            c += BigEndian.InsertBytes(_dspDebouncerDelayOn, bytes, offsetToBlock + c);

            return c;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var c = 0;
            c += base.LoadBytesToBlock(bytes, offsetToBlock);
            // Fields are read in the same order and widths they are written in. The derived DSP
            // values are taken as stored rather than recomputed.
            PeakEnabled = BigEndian.ExtractBool(bytes, offsetToBlock + c); c += 1;
            DetectorAttack = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            DetectorRelease = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            HoldAttack = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            HoldRelease = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            GUIThreshold = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            GUIDebouncerDelayOn = BigEndian.ExtractUInt32(bytes, offsetToBlock + c); c += 4;
            GUIDebouncerDelayOff = BigEndian.ExtractUInt32(bytes, offsetToBlock + c); c += 4;
            _dspThreshold = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            _dspDebouncerDelayOff = BigEndian.ExtractUInt32(bytes, offsetToBlock + c); c += 4;
            _dspDebouncerDelayOn = BigEndian.ExtractUInt32(bytes, offsetToBlock + c); c += 4;
            return c;
        }

        public override int GetByteLength()
        {
            var s = StaticSize + base.GetByteLength();
            // Rounds up to an even byte count, as ConfigBlockDSPDelay does: 41 plus an even base
            // length gives an odd total, which gets one byte of padding.
            return s + (s % 2);
        }

        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            var voxConfig = liveControlBlock as ConfigBlockVox;
            // Floats are compared exactly, and the derived DSP fields are included. Two blocks
            // with equal user-facing fields can therefore still differ if one came from the main
            // constructor and has not been serialized since.
            if (voxConfig != null && PeakEnabled == voxConfig.PeakEnabled && DetectorAttack == voxConfig.DetectorAttack && DetectorRelease == voxConfig.DetectorRelease && HoldAttack == voxConfig.HoldAttack && HoldRelease == voxConfig.HoldRelease &&
                GUIThreshold == voxConfig.GUIThreshold && GUIDebouncerDelayOn == voxConfig.GUIDebouncerDelayOn && GUIDebouncerDelayOff == voxConfig.GUIDebouncerDelayOff &&
                _dspThreshold == voxConfig._dspThreshold && _dspDebouncerDelayOff == voxConfig._dspDebouncerDelayOff && _dspDebouncerDelayOn == voxConfig._dspDebouncerDelayOn)
            {
                return true;
            }

            // Reached on any mismatch, including a null or non-Vox argument.
            Console.WriteLine("LiveControl VoxLimits Diff");
            return false;
        }

        public override string ToString()
        {
            var sb = new StringBuilder("Config Block Vox : \r\n");
            sb.Append(base.ToString());
            sb.Append("\t PeakEnabled: " + PeakEnabled + "\r\n");
            sb.Append("\t DetectorAttack: " + DetectorAttack + "\r\n");
            sb.Append("\t DetectorRelease: " + DetectorRelease + "\r\n");
            sb.Append("\t HoldAttack: " + HoldAttack + "\r\n");
            sb.Append("\t HoldRelease: " + HoldRelease + "\r\n");
            sb.Append("\t Threshold (dB): " + GUIThreshold + "\r\n");
            sb.Append("\t Debouncer Delay On (ms): " + GUIDebouncerDelayOn + "\r\n");
            sb.Append("\t Debouncer Delay Off (ms): " + GUIDebouncerDelayOff + "\r\n");
            // The DSP lines show the values last computed or loaded, not a fresh calculation.
            sb.Append("\t Dsp Threshold: " + _dspThreshold + "\r\n");
            sb.Append("\t Dsp DebouncerDelayOff: " + _dspDebouncerDelayOff + "\r\n");
            sb.Append("\t Dsp DebouncerDelayOn: " + _dspDebouncerDelayOn + "\r\n");

            return sb.ToString();
        }
    }
}
