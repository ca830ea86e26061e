/*
 * Holds one channel's automatic gain control settings and moves them to and from a big-endian byte
 * buffer, after the base block header. The constructors set the twelve operator values through
 * plain properties. ConvertBlockToBytes writes those values, then rebuilds the eight processor
 * fields from them and writes those as well. LoadBytesToBlock reads both sets back exactly as
 * stored. The processor fields change only in those two methods, so ContainsTheSameLiveContents
 * and ToString report whatever the last write or load left there.
 */
using System;
using System.Text;
using Teltetia.Devices;
using BigEndian = Teltetia.BinaryUtils.BigEndian;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Automatic gain control settings for one device channel. Twelve operator values are followed
    /// on the wire by eight processor values derived from them on every write.
    /// </summary>
    public class ConfigBlockAGCDynamics : ConfigBlockLiveControl
    {
        /// <summary>
        /// 1 byte for Enabled, 11 four-byte operator values (limiter and voicing flags stored as
        /// int32), and 8 four-byte processor values: 1 + 44 + 32 = 77.
        /// </summary>
        private const ushort StaticSize = 77;
        /// <summary>
        /// Operator fields are declared in the same order they are written and read, which lets the
        /// field list be checked directly against both methods.
        /// </summary>
        private bool _enabled;
        private float _thresholddBFullScale;
        private float _noiseFloorSensitivitydB;
        private float _targetLeveldBFullScale;
        /// <summary>
        /// Stored as int rather than float, so it goes through the int32 overloads when written and
        /// read.
        /// </summary>
        private int _holdTimeSamples;
        private float _maximumRateSamples;
        private float _maximumGainChangedB;
        private float _maximumGainChangedBNegative;
        private float _limiterThresholdLinear;
        private bool _limiterEnable;
        private bool _voicingSwitch;
        private float _noiseFloorMinimumdBFullScale;

        /// <summary>
        /// Processor fields start at zero and are set only by ConvertBlockToBytes or
        /// LoadBytesToBlock, so a block built by a constructor holds zeros here until it is first
        /// written.
        /// </summary>
        private float _dspMaximumGainChangedB;
        private float _dspMaximumGainChangedBNegative;
        private float _dspMaximumRateSamples;
        private float _dspAlpha;
        private int _dspHoldTimeSamples;
        private float _dspThresholddBFullScale;
        private float _dspTargetLeveldBFullScale;
        private float _dspLimiterThresholdLinear;

        /// <summary>
        /// Only hands the buffer and offset to the base; this body sets no field itself.
        /// </summary>
        public ConfigBlockAGCDynamics(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Parameters run in the same order as the wire layout. deviceType, id and channel are
        /// folded into the block's specific id, and Channel later reads the channel back from it.
        /// </summary>
        public ConfigBlockAGCDynamics(bool enabled, float thresholddBFullScale, float noiseFloorSensitivitydB, float targetLeveldBFullScale, int holdTimeSamples, float maximumRateSamples,
            float maximumGainChangedB, float maximumGainChangedBNegative, float limiterThresholdLinear, bool limiterEnable, bool voicingSwitch, float noiseFloorMinimumdBFullScale,
            DeviceType deviceType, byte id, byte channel, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_AGC, CreateSpecificIdForDeviceChannel(deviceType, id, channel), generatedByReleaseBuild)
        {
            // The setters only assign, so the order of these calls does not change the result.
            Enabled = enabled;
            ThresholddBFullScale = thresholddBFullScale;
            NoiseFloorSensitivitydB = noiseFloorSensitivitydB;
            TargetLeveldBFullScale = targetLeveldBFullScale;
            HoldTimeSamples = holdTimeSamples;
            MaximumRateSamples = maximumRateSamples;
            MaximumGainChangedB = maximumGainChangedB;
            MaximumGainChangedBNegative = maximumGainChangedBNegative;
            LimiterThresholdLinear = limiterThresholdLinear;
            LimiterEnable = limiterEnable;
            VoicingSwitch = voicingSwitch;
            NoiseFloorMinimumdBFullScale = noiseFloorMinimumdBFullScale;

            // Called after every setter, once all operator fields hold their final values; the
            // processor fields are still zero at this point.
            ComputeCRC();
        }

        /// <summary>
        /// Defaults: disabled, threshold -30, sensitivity 15, target 0, hold 60, rate 5, gain 5,
        /// attenuation 20, limiter threshold 0, limiter and voicing on, noise floor -95.
        /// </summary>
        public ConfigBlockAGCDynamics(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(false, -30f, 15f, 0, 60, 5, 5, 20, 0, true, true, -95f, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild)
        {
        }

        /// <summary>
        /// Properties are plain field accessors with no range checks, so negative values,
        /// infinities or NaN pass straight through to the wire.
        /// </summary>
        public bool Enabled { get { return _enabled; } set { _enabled = value; } }

        public float TargetLeveldBFullScale { get { return _targetLeveldBFullScale; } set { _targetLeveldBFullScale = value; } }

        public float ThresholddBFullScale { get { return _thresholddBFullScale; } set { _thresholddBFullScale = value; } }

        public int HoldTimeSamples { get { return _holdTimeSamples; } set { _holdTimeSamples = value; } }

        public float MaximumGainChangedB { get { return _maximumGainChangedB; } set { _maximumGainChangedB = value; } }

        public float MaximumGainChangedBNegative { get { return _maximumGainChangedBNegative; } set { _maximumGainChangedBNegative = value; } }

        public float MaximumRateSamples { get { return _maximumRateSamples; } set { _maximumRateSamples = value; } }

        public bool LimiterEnable { get { return _limiterEnable; } set { _limiterEnable = value; } }

        public bool VoicingSwitch { get { return _voicingSwitch; } set { _voicingSwitch = value; } }

        public float NoiseFloorSensitivitydB { get { return _noiseFloorSensitivitydB; } set { _noiseFloorSensitivitydB = value; } }

        public float LimiterThresholdLinear { get { return _limiterThresholdLinear; } set { _limiterThresholdLinear = value; } }

        public float NoiseFloorMinimumdBFullScale { get { return _noiseFloorMinimumdBFullScale; } set { _noiseFloorMinimumdBFullScale = value; } }

        /// <summary>
        /// Has no setter: the channel is fixed by the specific id given at construction or by
        /// loading.
        /// </summary>
        public byte Channel { get { return GetDeviceChannelFromSpecificId(GUID.BlockId.SpecificBlockId); } }

        /// <summary>
        /// Writes the base header at offsetToBlock and the payload right after it. Returns header
        /// plus payload bytes, which is 77 more than the header. The pad byte counted by
        /// GetByteLength is neither written nor counted here.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            // c is the running offset from offsetToBlock. Each InsertBytes returns the width it
            // wrote, so each value lands right after the previous one.
            var c = 0;
            c += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Enabled takes one byte, but LimiterEnable and VoicingSwitch below take four bytes
            // each as int32. LoadBytesToBlock reads the same widths.
            c += BigEndian.InsertBytes(Convert.ToByte(Enabled), bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(ThresholddBFullScale, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(NoiseFloorSensitivitydB, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(TargetLeveldBFullScale, bytes, offsetToBlock + c);
            // HoldTimeSamples is an int, so this overload writes an int32 rather than a float.
            c += BigEndian.InsertBytes(HoldTimeSamples, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(MaximumRateSamples, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(MaximumGainChangedB, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(MaximumGainChangedBNegative, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(LimiterThresholdLinear, bytes, offsetToBlock + c);
            // Convert.ToInt32 turns true into 1 and false into 0.
            c += BigEndian.InsertBytes(Convert.ToInt32(LimiterEnable), bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(Convert.ToInt32(VoicingSwitch), bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(NoiseFloorMinimumdBFullScale, bytes, offsetToBlock + c);

            // While disabled, both gain limits are sent as 0, so the processor applies no gain
            // change in either direction.
            _dspMaximumGainChangedB = (_enabled) ? _maximumGainChangedB : 0.0f;
            // Attenuation is entered as a positive amount and sent negated: 20 becomes -20.
            _dspMaximumGainChangedBNegative = (_enabled) ? -_maximumGainChangedBNegative : 0.0f;
            // Rate 5 becomes 0.05.
            _dspMaximumRateSamples = _maximumRateSamples / 100.0f;
            // A third of the scaled rate: 5 gives 5 / 3 / 100, about 0.0167.
            _dspAlpha = _maximumRateSamples / 3.0f / 100.0f;
            // Scaled by 100 and rounded half up: 60 becomes 6000.
            _dspHoldTimeSamples = (int)Math.Floor((float)(_holdTimeSamples * 100.0f + 0.5));
            // Threshold and target are shifted down by 18: threshold -30 becomes -48, target 0
            // becomes -18.
            _dspThresholddBFullScale = _thresholddBFullScale - 18.0f;
            // Both values take the same -18 shift, so the gap between threshold and target
            // survives the conversion: -30 and 0 become -48 and -18, still 30 apart.
            _dspTargetLeveldBFullScale = _targetLeveldBFullScale - 18.0f;
            // Converts the limiter threshold from dB to linear amplitude: 0 gives 1, -6 gives
            // about 0.501.
            _dspLimiterThresholdLinear =  (float)Math.Pow(10.0,((double)(_limiterThresholdLinear/20)));

            // Processor values are written in an order different from the order they are computed
            // and declared. LoadBytesToBlock must keep this order.
            c += BigEndian.InsertBytes(_dspThresholddBFullScale, bytes, offsetToBlock + c);
            // Hold time is the only int32 among the processor values; the other seven are floats.
            c += BigEndian.InsertBytes(_dspTargetLeveldBFullScale, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(_dspHoldTimeSamples, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(_dspMaximumRateSamples, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(_dspMaximumGainChangedB, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(_dspMaximumGainChangedBNegative, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(_dspLimiterThresholdLinear, bytes, offsetToBlock + c);
            c += BigEndian.InsertBytes(_dspAlpha, bytes, offsetToBlock + c);

            // With a header of h bytes, c is h + 77 here.
            return c;
        }

        /// <summary>
        /// Processor values are read as stored, not recomputed, and are replaced on the next
        /// ConvertBlockToBytes.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            // Reads in exactly the write order with fixed widths. Adding or reordering a field in
            // ConvertBlockToBytes needs the same change here and in StaticSize.
            var c = 0;
            c += base.LoadBytesToBlock(bytes, offsetToBlock);
            // Enabled is the only one-byte field; every value below takes four bytes.
            Enabled = (BigEndian.ExtractBool(bytes, offsetToBlock + c)); c += 1;
            ThresholddBFullScale = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            NoiseFloorSensitivitydB = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            TargetLeveldBFullScale = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            // Read as int32 to match the int written for HoldTimeSamples.
            HoldTimeSamples = BigEndian.ExtractInt32(bytes, offsetToBlock + c); c += 4;
            MaximumRateSamples = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            MaximumGainChangedB = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            MaximumGainChangedBNegative = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            LimiterThresholdLinear = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            // Any nonzero int32 reads as true.
            LimiterEnable = Convert.ToBoolean((BigEndian.ExtractInt32(bytes, offsetToBlock + c))); c += 4;
            VoicingSwitch = Convert.ToBoolean((BigEndian.ExtractInt32(bytes, offsetToBlock + c))); c += 4;
            NoiseFloorMinimumdBFullScale = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            // Processor values are assigned straight to their fields and are not derived from the
            // operator values just read. Nothing here checks the two sets against each other.
            _dspThresholddBFullScale = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            _dspTargetLeveldBFullScale = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            _dspHoldTimeSamples = BigEndian.ExtractInt32(bytes, offsetToBlock + c); c += 4;
            _dspMaximumRateSamples = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            _dspMaximumGainChangedB = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            _dspMaximumGainChangedBNegative = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            _dspLimiterThresholdLinear = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            _dspAlpha = BigEndian.ExtractFloat(bytes, offsetToBlock + c); c += 4;
            // Returns header plus 77 bytes, the same count that ConvertBlockToBytes returns.
            return c;
        }

        /// <summary>
        /// Rounds the total up to an even byte count, adding one pad byte when header plus 77 is
        /// odd.
        /// </summary>
        public override int GetByteLength()
        {
            // s % 2 is 1 only for an odd total: 97 becomes 98, while 98 stays 98.
            var s = StaticSize + base.GetByteLength();
            return s + (s % 2);
        }

        /// <summary>
        /// Exact float equality, including processor values. Those depend on whether this block was
        /// last written or loaded.
        /// </summary>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            // as yields null for a null argument or for a block of another type, and either case
            // falls to the false branch.
            var agcDynamics = liveControlBlock as ConfigBlockAGCDynamics;
            // Uses == on floats, so a NaN in any compared field makes the block unequal even to
            // itself. _dspLimiterThresholdLinear is not part of this check.
            if (agcDynamics != null && Enabled == agcDynamics.Enabled && ThresholddBFullScale == agcDynamics.ThresholddBFullScale && NoiseFloorSensitivitydB == agcDynamics.NoiseFloorSensitivitydB && TargetLeveldBFullScale == agcDynamics.TargetLeveldBFullScale &&
                HoldTimeSamples == agcDynamics.HoldTimeSamples && MaximumRateSamples == agcDynamics.MaximumRateSamples && MaximumGainChangedB == agcDynamics.MaximumGainChangedB && MaximumGainChangedBNegative == agcDynamics.MaximumGainChangedBNegative &&
                LimiterThresholdLinear == agcDynamics.LimiterThresholdLinear && LimiterEnable == agcDynamics.LimiterEnable && VoicingSwitch == agcDynamics.VoicingSwitch && NoiseFloorMinimumdBFullScale == agcDynamics.NoiseFloorMinimumdBFullScale &&
                _dspMaximumGainChangedB == agcDynamics._dspMaximumGainChangedB && _dspMaximumGainChangedBNegative == agcDynamics._dspMaximumGainChangedBNegative && _dspMaximumRateSamples == agcDynamics._dspMaximumRateSamples &&
                _dspAlpha == agcDynamics._dspAlpha && _dspHoldTimeSamples == agcDynamics._dspHoldTimeSamples && _dspThresholddBFullScale == agcDynamics._dspThresholddBFullScale &&
                _dspTargetLeveldBFullScale == agcDynamics._dspTargetLeveldBFullScale)
            {
                return true;
            }

            // Printed for every false result, including a null argument or a different block type,
            // before returning.
            Console.WriteLine("LiveControl AGCDynamics Diff");
            return false;
        }

        /// <summary>
        /// Labels are display names rather than property names, and the values are printed
        /// unconverted. Float text follows the current culture.
        /// </summary>
        public override string ToString()
        {
            // Each line ends in CRLF, and each field is tab-indented beneath the base block's own
            // text.
            var sb = new StringBuilder("Config Block AGC Dynamics : \r\n");
            sb.Append(base.ToString());
            sb.Append("\t Enabled: " + Enabled + "\r\n");
            sb.Append("\t MinimumThreshold (dB): " + ThresholddBFullScale + "\r\n");
            sb.Append("\t MinimumSpeechModeSNR (dB): " + NoiseFloorSensitivitydB + "\r\n");
            sb.Append("\t TargetLevel (dB): " + TargetLeveldBFullScale + "\r\n");
            sb.Append("\t HoldTime (s): " + HoldTimeSamples + "\r\n");
            sb.Append("\t MaximumGainRateAdjustment (dB): " + MaximumRateSamples + "\r\n");
            sb.Append("\t MaximumGain (dB): " + MaximumGainChangedB + "\r\n");
            sb.Append("\t MaximumAttenuation (dB): " + MaximumGainChangedBNegative + "\r\n");
            sb.Append("\t LimiterThresholdLinear: " + LimiterThresholdLinear + "\r\n");
            sb.Append("\t LimiterEnable: " + LimiterEnable + "\r\n");
            sb.Append("\t SpeechEnable: " + VoicingSwitch + "\r\n");
            sb.Append("\t NoiseFloorMinimumdBFS: " + NoiseFloorMinimumdBFullScale + "\r\n");

            // Processor values print as left by the last write or load, so a newly constructed
            // block shows zeros here.
            sb.Append("\t Dsp MaximumGainChangedB: " + _dspMaximumGainChangedB + "\r\n");
            sb.Append("\t Dsp MaximumGainChangedBNegative: " + _dspMaximumGainChangedBNegative + "\r\n");
            sb.Append("\t Dsp MaximumRateSamples: " + _dspMaximumRateSamples + "\r\n");
            sb.Append("\t Dsp Alpha: " + _dspAlpha + "\r\n");
            sb.Append("\t Dsp HoldTimeSamples: " + _dspHoldTimeSamples + "\r\n");
            sb.Append("\t Dsp ThresholddBFullScale: " + _dspThresholddBFullScale + "\r\n");
            sb.Append("\t Dsp TargetLeveldBFullScale: " + _dspTargetLeveldBFullScale + "\r\n");
            sb.Append("\t Dsp LimiterThresholdLinear: " + _dspLimiterThresholdLinear + "\r\n");

            return sb.ToString();
        }
    }
}
