/*
 * Holds the settings of an ANC device's configuration block and converts them to and from a
 * big-endian byte layout. Settings come in through the constructors or LoadBytesToBlock and leave
 * through ConvertBlockToBytes, whose field order must match LoadBytesToBlock and StaticSize.
 * Microphone gains and phantom-power switches have no slots of their own in that layout.
 * ConvertBlockToBytes folds them into _hwControlFlags plus two remainder levels just before
 * writing, and LoadBytesToBlock rebuilds them from those after reading. Noise floor and threshold
 * are kept in dBFS and exposed as nominal levels 18 dB higher.
 */
using System;
using System.Linq;
using System.Text;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// A live-control block whose settings change only through construction or LoadBytesToBlock,
    /// because every public property has a private setter or none; the exception is the elements of
    /// the array UserNoiseWeighting returns.
    /// </summary>
    public class ConfigBlockANC : ConfigBlockLiveControl
    {
        /// <summary>
        /// Byte count of the fields this class appends after the base class's bytes, in write
        /// order: 3 one-byte Booleans, one UInt32, 20 floats and 2 Int32s, 95 bytes in all. Mic
        /// gains and phantom switches add nothing here because they travel inside _hwControlFlags
        /// and the two noise sense levels. Adding, removing or reordering a serialized field means
        /// changing this sum together with ConvertBlockToBytes and LoadBytesToBlock.
        /// </summary>
        private const Int32 StaticSize = sizeof(Boolean) +  // _bypass
                                         sizeof(Boolean) +  // _mic1Enabled
                                         sizeof(Boolean) +  // _mic2Enabled
                                         sizeof(UInt32) +   // _hwControlFlags
                                         sizeof(float) +    // _noiseSenseLevel1InDB
                                         sizeof(float) +    // _noiseSenseLevel2InDB
                                         sizeof(Int32) +    // _noiseWeighting
                                         sizeof(float) +    // _noiseFloor
                                         sizeof(float) +    // _noiseThreshold
                                         sizeof(float) +    // _gainMinimumDB
                                         sizeof(float) +    // _gainMaximumDB
                                         sizeof(float) +    // _rampInGainTauInMilliseconds
                                         sizeof(float) +    // _rampOutGainTauInMilliseconds
                                         sizeof(float) +    // _gainScale
                                         sizeof(float) +    // _maxRampInRateDBPerSecond
                                         sizeof(float) +    // _maxRampOutRateDBPerSecond
                                         sizeof(float) +    // _clipAttenuationThresholdDB
                                         sizeof(float) +    // _clipAttenuationTauUpInMilliseconds
                                         sizeof(float) +    // _clipAttenuationTauDownInMilliseconds
                                         sizeof(float) +    // _rt60InMilliseconds
                                         sizeof(float) +    // _userNoiseWeighting[0]
                                         sizeof(float) +    // _userNoiseWeighting[1]
                                         sizeof(float) +    // _userNoiseWeighting[2]
                                         sizeof(float) +    // _userNoiseWeighting[3]
                                         sizeof(float) +    // _userNoiseWeighting[4]
                                         sizeof(Int32);     // _referenceChannel

        /// <summary>
        /// Derived on every ConvertBlockToBytes from the phantom switches and mic gains, and
        /// decoded back into them by LoadBytesToBlock; no property exposes it.
        /// </summary>
        private Teltetia.Devices.ANCHardwareControlFlags _hwControlFlags;
        /// <summary>
        /// The part of mic 1's gain left over once the stepped amounts in _hwControlFlags are taken
        /// out. It is written and read next to the flags so the full gain survives a round trip.
        /// </summary>
        private float _noiseSenseLevel1InDB;
        /// <summary>
        /// The same leftover gain as _noiseSenseLevel1InDB, for mic 2.
        /// </summary>
        private float _noiseSenseLevel2InDB;

        /// <summary>
        /// No constructor sets this, so it stays 0 unless LoadBytesToBlock reads a value. It is
        /// written back as read and counted in ContainsTheSameLiveContents.
        /// </summary>
        private Int32 _referenceChannel;

        /// <summary>
        /// Written as its Int32 value and cast back from an Int32 on load; that cast does not check
        /// that the number names a defined member.
        /// </summary>
        private Teltetia.Devices.NoiseWeightings _noiseWeighting;

        /// <summary>
        /// Held in dBFS. NoiseFloorInDBNom reports it 18 dB higher, and the main constructor
        /// subtracts 18 from the nominal input.
        /// </summary>
        private float _noiseFloorInDBFS;

        /// <summary>
        /// Uses the same dBFS storage and 18 dB offset as _noiseFloorInDBFS.
        /// </summary>
        private float _noiseThresholdInDBFS;

        private float _gainMinimumDB;

        private float _gainMaximumDB;

        private float _rampInGainTauInMilliseconds;

        private float _rampOutGainTauInMilliseconds;

        private float _gainScale;

        private float _maxRampInRateDBPerSecond;

        private float _maxRampOutRateDBPerSecond;

        private float _rt60InMilliseconds;

        private float _clipAttenuationThresholdDB;

        private float _clipAttenuationTauUpInMilliseconds;

        private float _clipAttenuationTauDownInMilliseconds;

        /// <summary>
        /// Five user weighting values on the wire. This may be null until UserNoiseWeighting's
        /// getter replaces it with a zero-filled array.
        /// </summary>
        private float[] _userNoiseWeighting;

        /// <summary>
        /// Serialized directly as a one-byte Boolean, unlike the mic gains.
        /// </summary>
        private Boolean _microphone1Enabled;

        private Boolean _microphone2Enabled;

        /// <summary>
        /// The first field this class writes after the base class's bytes.
        /// </summary>
        private Boolean _bypass;

        /// <summary>
        /// Mic gains and phantom switches are not serialized as such. ConvertBlockToBytes encodes
        /// them into _hwControlFlags and the sense levels, and LoadBytesToBlock decodes them back.
        /// </summary>
        private float _microphone1Gain;

        private float _microphone2Gain;

        private Boolean _phantom1Enabled;

        private Boolean _phantom2Enabled;

        /// <summary>
        /// The body is empty, so any reading of the buffer is left to the base constructor.
        /// </summary>
        public ConfigBlockANC(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Main constructor; every other building constructor chains to it. Noise floor and
        /// threshold arrive as nominal levels and are stored 18 dB lower in dBFS, so a floor of -12
        /// is kept as -30 and NoiseFloorInDBNom later returns -12 again. A null userNoiseWeighting
        /// is tolerated because the getter substitutes a zero-filled array, but a non-null one
        /// needs at least five elements for serialization. _referenceChannel is not a parameter and
        /// stays 0.
        /// </summary>
        public ConfigBlockANC(Devices.DeviceTypeId anc,
                              bool bypass,
                              float microphone1Gain,
                              float microphone2Gain,
                              bool microphone1Enabled,
                              bool microphone2Enabled,
                              bool phantom1Enabled,
                              bool phantom2Enabled,
                              Devices.NoiseWeightings noiseWeighting,
                              float noiseFloorInDBNom,
                              float noiseThresholdInDBNom,
                              float gainMinimumDB,
                              float gainMaximumDB,
                              float rampInGainTauInMilliseconds,
                              float rampOutGainTauInMilliseconds,
                              float gainScale,
                              float maxRampInRateDBPerSecond,
                              float maxRampOutRateDBPerSecond,
                              float rt60InMilliseconds,
                              float clipAttenuationThresholdDB,
                              float clipAttenuationTauUpInMilliseconds,
                              float clipAttenuationTauDownInMilliseconds,
                              float[] userNoiseWeighting,
                              bool generatedByReleaseBuild)
            : base(Config.ConfigBlockTypes.BLOCK_ANC,
                   CreateSpecificIdForDevice(anc),
                   generatedByReleaseBuild)
        {
            Bypass = bypass;
            Microphone1Gain = microphone1Gain;
            Microphone2Gain = microphone2Gain;
            Microphone1Enabled = microphone1Enabled;
            Microphone2Enabled = microphone2Enabled;
            PhantomPower1Enabled = phantom1Enabled;
            PhantomPower2Enabled = phantom2Enabled;
            NoiseWeighting = noiseWeighting;
            // Converts nominal to dBFS by subtracting 18, the inverse of the + 18 in
            // NoiseFloorInDBNom.
            NoiseFloorInDBFS = noiseFloorInDBNom - 18f;
            NoiseThresholdInDBFS = noiseThresholdInDBNom - 18f;
            GainMinimumDB = gainMinimumDB;
            GainMaximumDB = gainMaximumDB;
            RampInGainTauInMilliseconds = rampInGainTauInMilliseconds;
            RampOutGainTauInMilliseconds = rampOutGainTauInMilliseconds;
            GainScale = gainScale;
            MaxRampInRateDBPerSecond = maxRampInRateDBPerSecond;
            MaxRampOutRateDBPerSecond = maxRampOutRateDBPerSecond;
            RT60InMilliseconds = rt60InMilliseconds;
            ClipAttenuationThresholdDB = clipAttenuationThresholdDB;
            ClipAttenuationTauUpInMilliseconds = clipAttenuationTauUpInMilliseconds;
            ClipAttenuationTauDownInMilliseconds = clipAttenuationTauDownInMilliseconds;
            // Stored as given, not copied, so a caller that keeps the array can still change its
            // contents.
            UserNoiseWeighting = userNoiseWeighting;
            // Kept after every assignment so it works on the final settings.
            ComputeCRC();
        }

        /// <summary>
        /// Shorter form for callers without clip attenuation or user weighting, which are passed on
        /// as zeros and a new five-element zero array. The floor and threshold given here land in
        /// the main constructor's nominal parameters, so 18 is subtracted from them as well: -30
        /// passed in is stored as -48 dBFS.
        /// </summary>
        public ConfigBlockANC(Devices.DeviceTypeId anc,
                              bool bypass,
                              float microphone1Gain,
                              float microphone2Gain,
                              bool microphone1Enabled,
                              bool microphone2Enabled,
                              bool phantom1Enabled,
                              bool phantom2Enabled,
                              Devices.NoiseWeightings noiseWeighting,
                              float noiseFloorInDBFS,
                              float noiseThresholdInDBFS,
                              float gainMinimumDB,
                              float gainMaximumDB,
                              float rampInGainTauInMilliseconds,
                              float rampOutGainTauInMilliseconds,
                              float gainScale,
                              float maxRampInRateDBPerSecond,
                              float maxRampOutRateDBPerSecond,
                              float rt60InMilliseconds,
                              bool generatedByReleaseBuild) :
            this(anc, bypass, microphone1Gain, microphone2Gain, microphone1Enabled, microphone2Enabled, phantom1Enabled,
                 phantom2Enabled, noiseWeighting, noiseFloorInDBFS, noiseThresholdInDBFS, gainMinimumDB, gainMaximumDB,
                 rampInGainTauInMilliseconds, rampOutGainTauInMilliseconds, gainScale, maxRampInRateDBPerSecond, maxRampOutRateDBPerSecond,
                 rt60InMilliseconds, 0f, 0f, 0f, new float[5], generatedByReleaseBuild)
        {
        }

        /// <summary>
        /// Default block with bypass off, mics and phantom power off, zero gains and ramp settings,
        /// and NoiseWeighting.None. Because the zero floor and threshold pass through the 18 dB
        /// shift, both are stored as -18 dBFS.
        /// </summary>
        public ConfigBlockANC(Teltetia.Devices.DeviceTypeId anc, Boolean generatedByReleaseBuild) :
            this(anc, false, 0f, 0f , false, false, false, false, Teltetia.Devices.NoiseWeightings.None, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, generatedByReleaseBuild)
        {
        }

        public Teltetia.Devices.NoiseWeightings NoiseWeighting
        {
            get { return _noiseWeighting; }
            private set { _noiseWeighting = value; }
        }

        /// <summary>
        /// A read-only view of the stored dBFS floor plus 18, so -30 dBFS reads as -12. The floor
        /// can only be set through construction or LoadBytesToBlock.
        /// </summary>
        public float NoiseFloorInDBNom
        {
            get { return NoiseFloorInDBFS + 18; }
        }

        /// <summary>
        /// Private because callers work in nominal levels, while serialization and comparison use
        /// the raw dBFS value.
        /// </summary>
        private float NoiseFloorInDBFS
        {
            get { return _noiseFloorInDBFS; }
            set { _noiseFloorInDBFS = value; }
        }

        private float NoiseThresholdInDBFS
        {
            get { return _noiseThresholdInDBFS; }
            set { _noiseThresholdInDBFS = value; }
        }

        /// <summary>
        /// The stored threshold plus 18 dB; for example, -40 dBFS reads as -22.
        /// </summary>
        public float NoiseThresholdInDBNom
        {
            get { return NoiseThresholdInDBFS + 18; }
        }

        public float GainMinimumDB
        {
            get { return _gainMinimumDB; }
            private set { _gainMinimumDB = value; }
        }

        public float GainMaximumDB
        {
            get { return _gainMaximumDB; }
            private set { _gainMaximumDB = value; }
        }

        public float RampInGainTauInMilliseconds
        {
            get { return _rampInGainTauInMilliseconds; }
            private set { _rampInGainTauInMilliseconds = value; }
        }

        public float RampOutGainTauInMilliseconds
        {
            get { return _rampOutGainTauInMilliseconds; }
            private set { _rampOutGainTauInMilliseconds = value; }
        }

        public float GainScale
        {
            get { return _gainScale; }
            private set { _gainScale = value; }
        }

        public float MaxRampInRateDBPerSecond
        {
            get { return _maxRampInRateDBPerSecond; }
            private set { _maxRampInRateDBPerSecond = value; }
        }

        public float MaxRampOutRateDBPerSecond
        {
            get { return _maxRampOutRateDBPerSecond; }
            private set { _maxRampOutRateDBPerSecond = value; }
        }

        public float RT60InMilliseconds
        {
            get { return _rt60InMilliseconds; }
            private set { _rt60InMilliseconds = value; }
        }

        public float ClipAttenuationThresholdDB
        {
            get { return _clipAttenuationThresholdDB; }
            private set { _clipAttenuationThresholdDB = value; }
        }

        public float ClipAttenuationTauUpInMilliseconds
        {
            get { return _clipAttenuationTauUpInMilliseconds; }
            private set { _clipAttenuationTauUpInMilliseconds = value; }
        }

        public float ClipAttenuationTauDownInMilliseconds
        {
            get { return _clipAttenuationTauDownInMilliseconds; }
            private set { _clipAttenuationTauDownInMilliseconds = value; }
        }

        /// <summary>
        /// Creates a five-element zero array on first access when none is held, so serialization,
        /// comparison and ToString never see null. The live array is returned, not a copy.
        /// LoadBytesToBlock relies on this to fill elements despite the private setter, and callers
        /// can change the contents the same way.
        /// </summary>
        public float[] UserNoiseWeighting
        {
            get
            {
                if (_userNoiseWeighting == null)
                {
                    _userNoiseWeighting = new float[5];
                }
                return _userNoiseWeighting;
            }
            private set { _userNoiseWeighting = value; }
        }

        public Boolean Microphone1Enabled
        {
            get { return _microphone1Enabled; }
            private set { _microphone1Enabled = value; }
        }

        public Boolean Microphone2Enabled
        {
            get { return _microphone2Enabled; }
            private set { _microphone2Enabled = value; }
        }

        public Boolean Bypass
        {
            get { return _bypass; }
            private set { _bypass = value; }
        }

        /// <summary>
        /// ComputeANCHWFlagsAndSetNoiseSenseLevel splits this gain into flag steps plus a
        /// remainder. After LoadBytesToBlock it holds the sum rebuilt from those.
        /// </summary>
        public float Microphone1Gain
        {
            get { return _microphone1Gain; }
            private set { _microphone1Gain = value; }
        }

        public float Microphone2Gain
        {
            get { return _microphone2Gain; }
            private set { _microphone2Gain = value; }
        }

        /// <summary>
        /// Maps to the Channel1PhantomPower flag when serialized and is reset from that flag on
        /// load.
        /// </summary>
        public Boolean PhantomPower1Enabled
        {
            get { return _phantom1Enabled; }
            private set { _phantom1Enabled = value; }
        }

        public Boolean PhantomPower2Enabled
        {
            get { return _phantom2Enabled; }
            private set { _phantom2Enabled = value; }
        }

        /// <summary>
        /// Writes the base block, then this class's fields in the order StaticSize lists, all
        /// big-endian through BinaryUtils. It returns the total count written from offsetToBlock,
        /// and the buffer must have room for that many bytes past offsetToBlock. The even-length
        /// padding that GetByteLength adds is neither written nor counted here.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int length = base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Must run before the flag and sense-level writes so they reflect the current mic
            // gains and phantom switches. It overwrites all three fields on every call.
            ComputeANCHWFlagsAndSetNoiseSenseLevel();
            length += BinaryUtils.BigEndian.InsertBytes(Bypass, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(Microphone1Enabled, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(Microphone2Enabled, bytes, offsetToBlock + length);
            // The enum goes out as its unsigned 32-bit value, and LoadBytesToBlock reads it back
            // as a UInt32.
            length += BinaryUtils.BigEndian.InsertBytes(Convert.ToUInt32(_hwControlFlags), bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(_noiseSenseLevel1InDB, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(_noiseSenseLevel2InDB, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(Convert.ToInt32(NoiseWeighting), bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(NoiseFloorInDBFS, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(NoiseThresholdInDBFS, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(GainMinimumDB, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(GainMaximumDB, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(RampInGainTauInMilliseconds, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(RampOutGainTauInMilliseconds, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(GainScale, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(MaxRampInRateDBPerSecond, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(MaxRampOutRateDBPerSecond, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(ClipAttenuationThresholdDB, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(ClipAttenuationTauUpInMilliseconds, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(ClipAttenuationTauDownInMilliseconds, bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(RT60InMilliseconds, bytes, offsetToBlock + length);
            // Exactly five weightings are written, so the array needs at least five elements; any
            // extra elements are dropped.
            length += BinaryUtils.BigEndian.InsertBytes(UserNoiseWeighting[0], bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(UserNoiseWeighting[1], bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(UserNoiseWeighting[2], bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(UserNoiseWeighting[3], bytes, offsetToBlock + length);
            length += BinaryUtils.BigEndian.InsertBytes(UserNoiseWeighting[4], bytes, offsetToBlock + length);
            // Written last, matching the final Int32 in StaticSize.
            length += BinaryUtils.BigEndian.InsertBytes(_referenceChannel, bytes, offsetToBlock + length);

            return length;
        }

        /// <summary>
        /// Mirrors ConvertBlockToBytes. Each read advances length by the size of the type just
        /// read, so the field order must stay identical to the write order. It returns the bytes
        /// consumed, not counting any pad byte.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int length = base.LoadBytesToBlock(bytes, offsetToBlock);
            // This is the first byte after the base block. sizeof(Boolean) is 1, so each Boolean
            // read advances by one byte.
            Bypass = BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + length);
            length += sizeof(Boolean);
            Microphone1Enabled = BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + length);
            length += sizeof(Boolean);
            Microphone2Enabled = BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + length);
            length += sizeof(Boolean);
            // Read as a UInt32 and cast through Int32 into the flags enum.
            _hwControlFlags = (Teltetia.Devices.ANCHardwareControlFlags)(Int32)BinaryUtils.BigEndian.ExtractUInt32(bytes, offsetToBlock + length);
            length += sizeof(UInt32);
            _noiseSenseLevel1InDB = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            _noiseSenseLevel2InDB = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            NoiseWeighting = (Teltetia.Devices.NoiseWeightings)BinaryUtils.BigEndian.ExtractInt32(bytes, offsetToBlock + length);
            length += sizeof(Int32);
            NoiseFloorInDBFS = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            NoiseThresholdInDBFS = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            GainMinimumDB = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            GainMaximumDB = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            RampInGainTauInMilliseconds = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            RampOutGainTauInMilliseconds = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            GainScale = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            MaxRampInRateDBPerSecond = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            MaxRampOutRateDBPerSecond = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            ClipAttenuationThresholdDB = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            ClipAttenuationTauUpInMilliseconds = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            ClipAttenuationTauDownInMilliseconds = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            RT60InMilliseconds = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            // Filled through the getter, which creates the array if it is null, so the private
            // setter is not needed here.
            UserNoiseWeighting[0] = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            UserNoiseWeighting[1] = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            UserNoiseWeighting[2] = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            UserNoiseWeighting[3] = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            UserNoiseWeighting[4] = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            length += sizeof(float);
            _referenceChannel = BinaryUtils.BigEndian.ExtractInt32(bytes, offsetToBlock + length);
            length += sizeof(Int32);
            // Must come after the flags and both sense levels are read, because it rebuilds the
            // mic gains and phantom switches from them.
            ExtractMicrophoneGainAndPhantomPowerFromANCHWFlagsAndSetNoiseSenseLevel();

            return length;
        }

        /// <summary>
        /// Returns the base length plus the 95 bytes of StaticSize, rounded up to an even count; a
        /// 20-byte base part gives 115, which becomes 116.
        /// </summary>
        public override Int32 GetByteLength()
        {
            int length = base.GetByteLength() + StaticSize;
            return length + (length % 2);
        }

        /// <summary>
        /// Compares every setting, including the derived flags, sense levels and _referenceChannel,
        /// using exact float equality. liveControlBlock must be a non-null ConfigBlockANC, because
        /// the result of the as-cast is used without a check. Derived fields are compared as they
        /// stand: the values last computed by ConvertBlockToBytes or read by LoadBytesToBlock, or
        /// their defaults before either runs.
        /// </summary>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            var block = liveControlBlock as ConfigBlockANC;

            if (
                Bypass == block.Bypass &&
                Microphone1Gain == block.Microphone1Gain && 
                Microphone2Gain == block.Microphone2Gain && 
                Microphone1Enabled == block.Microphone1Enabled && 
                Microphone2Enabled == block.Microphone2Enabled && 
                PhantomPower1Enabled == block.PhantomPower1Enabled && 
                PhantomPower2Enabled == block.PhantomPower2Enabled && 
                NoiseWeighting == block.NoiseWeighting && 
                NoiseFloorInDBFS == block.NoiseFloorInDBFS && 
                NoiseThresholdInDBFS == block.NoiseThresholdInDBFS && 
                GainMinimumDB == block.GainMinimumDB && 
                GainMaximumDB == block.GainMaximumDB && 
                RampInGainTauInMilliseconds == block.RampInGainTauInMilliseconds && 
                RampOutGainTauInMilliseconds == block.RampOutGainTauInMilliseconds && 
                GainScale == block.GainScale && 
                MaxRampInRateDBPerSecond == block.MaxRampInRateDBPerSecond && 
                MaxRampOutRateDBPerSecond == block.MaxRampOutRateDBPerSecond && 
                RT60InMilliseconds == block.RT60InMilliseconds &&
                ClipAttenuationThresholdDB == block.ClipAttenuationThresholdDB &&
                ClipAttenuationTauUpInMilliseconds == block.ClipAttenuationTauUpInMilliseconds &&
                ClipAttenuationTauDownInMilliseconds == block.ClipAttenuationTauDownInMilliseconds &&
                ContainsSameUserWeightings(UserNoiseWeighting, block.UserNoiseWeighting) &&
                _hwControlFlags == block._hwControlFlags &&
                _noiseSenseLevel1InDB == block._noiseSenseLevel1InDB &&
                _noiseSenseLevel2InDB == block._noiseSenseLevel2InDB &&
                _referenceChannel == block._referenceChannel)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Loops over the first array's length only, so the second array must be at least as long;
        /// elements beyond that length in the second array are not compared.
        /// </summary>
        private static Boolean ContainsSameUserWeightings(float[] userWeighting, float[] otherUserWeighting)
        {
            for (int i = 0; i < userWeighting.Length; i++)
            {
                if (userWeighting[i] != otherUserWeighting[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Rebuilds _hwControlFlags from zero and splits each mic gain into stepped amounts plus a
        /// remainder, working from the largest step down. The steps are 48, 24, 12 and 6 dB, and
        /// each is taken when the remaining gain is at least that size. The 48, 24 and 6 steps set
        /// a flag, while the 12 step is marked by leaving the Gain24dB flag clear, so that flag is
        /// set when the step is skipped. The remainder becomes the sense level with no bound: 100
        /// leaves 10 after all four steps, and a negative gain passes through whole.
        /// </summary>
        private void ComputeANCHWFlagsAndSetNoiseSenseLevel()
        {
            _hwControlFlags = 0x0;

            if (PhantomPower1Enabled)
            {
                _hwControlFlags |= Teltetia.Devices.ANCHardwareControlFlags.Channel1PhantomPower;
            }
            if (PhantomPower2Enabled)
            {
                _hwControlFlags |= Teltetia.Devices.ANCHardwareControlFlags.Channel2PhantomPower;
            }

            // Example: 50 takes the 48 step (Channel1Gain6dB), falls below 24 and 12 so
            // Channel1Gain24dB is set, falls below 6, and leaves 2 as _noiseSenseLevel1InDB. For
            // 19, the 48 and 24 steps are skipped, the 12 step is taken (flag cleared) and so is 6
            // (Channel1Gain48dB), leaving 1.
            float gain = Microphone1Gain;
            if (gain >= 48f)
            {
                _hwControlFlags |= Teltetia.Devices.ANCHardwareControlFlags.Channel1Gain6dB;
                gain -= 48f;
            }
            if (gain >= 24f)
            {
                _hwControlFlags |= Teltetia.Devices.ANCHardwareControlFlags.Channel1Gain12dB;
                gain -= 24;
            }
            // Inverted sense: taking this step clears the flag, and skipping it sets the flag.
            // ExtractMicrophoneGainAndPhantomPowerFromANCHWFlagsAndSetNoiseSenseLevel adds 12 only
            // when the flag is clear.
            if (gain >= 12)
            {
                _hwControlFlags &= ~Teltetia.Devices.ANCHardwareControlFlags.Channel1Gain24dB;
                gain -= 12;
            }
            else
            {
                _hwControlFlags |= Teltetia.Devices.ANCHardwareControlFlags.Channel1Gain24dB;
            }
            if (gain >= 6f)
            {
                _hwControlFlags |= Teltetia.Devices.ANCHardwareControlFlags.Channel1Gain48dB;
                gain -= 6;
            }
            _noiseSenseLevel1InDB = gain;

            // Channel 2 goes through the same steps with the Channel2 flags. _hwControlFlags is
            // not reset here, so channel 1's and both phantom bits are kept.
            gain = Microphone2Gain;
            if (gain >= 48f)
            {
                _hwControlFlags |= Teltetia.Devices.ANCHardwareControlFlags.Channel2Gain6dB;
                gain -= 48;
            }
            if (gain >= 24f)
            {
                _hwControlFlags |= Teltetia.Devices.ANCHardwareControlFlags.Channel2Gain12dB;
                gain -= 24;
            }
            if (gain >= 12)
            {
                _hwControlFlags &= ~Teltetia.Devices.ANCHardwareControlFlags.Channel2Gain24dB;
                gain -= 12;
            }
            else
            {
                _hwControlFlags |= Teltetia.Devices.ANCHardwareControlFlags.Channel2Gain24dB;
            }
            if (gain >= 6f)
            {
                _hwControlFlags |= Teltetia.Devices.ANCHardwareControlFlags.Channel2Gain48dB;
                gain -= 6;
            }
            _noiseSenseLevel2InDB = gain;
        }

        /// <summary>
        /// Inverse of ComputeANCHWFlagsAndSetNoiseSenseLevel. Each gain starts at 0 and adds 48, 24
        /// and 6 for their set flags, adds 12 when its Gain24dB flag is clear, then adds the stored
        /// sense level. For a gain of 50, Channel1Gain6dB and Channel1Gain24dB are set with a sense
        /// level of 2, giving 48 + 2 = 50. Phantom switches are copied straight from their flags.
        /// </summary>
        private void ExtractMicrophoneGainAndPhantomPowerFromANCHWFlagsAndSetNoiseSenseLevel()
        {
            // Reset first because the gains are built up with +=; without this, a second load
            // would add onto the old values.
            Microphone1Gain = 0f;
            Microphone2Gain = 0f;

            if ((_hwControlFlags & Teltetia.Devices.ANCHardwareControlFlags.Channel1Gain6dB) == Teltetia.Devices.ANCHardwareControlFlags.Channel1Gain6dB)
            {
                Microphone1Gain += 48f;
            }
            if ((_hwControlFlags & Teltetia.Devices.ANCHardwareControlFlags.Channel1Gain12dB) == Teltetia.Devices.ANCHardwareControlFlags.Channel1Gain12dB)
            {
                Microphone1Gain += 24f;
            }
            // Tests for a clear flag, matching the inverted encoding of the 12 dB step.
            if ((_hwControlFlags & Teltetia.Devices.ANCHardwareControlFlags.Channel1Gain24dB) == 0)
            {
                Microphone1Gain += 12f;
            }
            if ((_hwControlFlags & Teltetia.Devices.ANCHardwareControlFlags.Channel1Gain48dB) == Teltetia.Devices.ANCHardwareControlFlags.Channel1Gain48dB)
            {
                Microphone1Gain += 6f;
            }
            Microphone1Gain += _noiseSenseLevel1InDB;

            if ((_hwControlFlags & Teltetia.Devices.ANCHardwareControlFlags.Channel2Gain6dB) == Teltetia.Devices.ANCHardwareControlFlags.Channel2Gain6dB)
            {
                Microphone2Gain += 48f;
            }
            if ((_hwControlFlags & Teltetia.Devices.ANCHardwareControlFlags.Channel2Gain12dB) == Teltetia.Devices.ANCHardwareControlFlags.Channel2Gain12dB)
            {
                Microphone2Gain += 24f;
            }
            if ((_hwControlFlags & Teltetia.Devices.ANCHardwareControlFlags.Channel2Gain24dB) == 0)
            {
                Microphone2Gain += 12f;
            }
            if ((_hwControlFlags & Teltetia.Devices.ANCHardwareControlFlags.Channel2Gain48dB) == Teltetia.Devices.ANCHardwareControlFlags.Channel2Gain48dB)
            {
                Microphone2Gain += 6f;
            }
            Microphone2Gain += _noiseSenseLevel2InDB;

            // Both phantom switches are overwritten on every load, whether the result is true or
            // false.
            if ((_hwControlFlags & Teltetia.Devices.ANCHardwareControlFlags.Channel1PhantomPower) == Teltetia.Devices.ANCHardwareControlFlags.Channel1PhantomPower)
            {
                PhantomPower1Enabled = true;
            }
            else
            {
                PhantomPower1Enabled = false;
            }

            if ((_hwControlFlags & Teltetia.Devices.ANCHardwareControlFlags.Channel2PhantomPower) == Teltetia.Devices.ANCHardwareControlFlags.Channel2PhantomPower)
            {
                PhantomPower2Enabled = true;
            }
            else
            {
                PhantomPower2Enabled = false;
            }
        }

        /// <summary>
        /// Builds a multi-line, CRLF-separated text dump with the base block's text after the
        /// heading. Mic gains and phantom switches show their current property values, while HW
        /// flags and sense levels show what the last encode or decode left in their fields.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Config Block ANC: \r\n");
            builder.Append(base.ToString());
            builder.Append("\t Bypass: " + Bypass.ToString());
            builder.Append("\r\n\t Mic 1: " + Microphone1Enabled.ToString());
            builder.Append("\r\n\t Mic 2: " + Microphone2Enabled.ToString());
            builder.Append("\r\n\t Phantom 1: " + PhantomPower1Enabled.ToString());
            builder.Append("\r\n\t Phantom 2: " + PhantomPower2Enabled.ToString());
            builder.Append("\r\n\t Mic Gain 1: " + Microphone1Gain);
            builder.Append("\r\n\t Mic Gain 2: " + Microphone2Gain);
            builder.Append("\r\n\t HW Flags: " + _hwControlFlags.ToString());
            builder.Append("\r\n\t Noise Sense Level 1: " + _noiseSenseLevel1InDB.ToString());
            builder.Append("\r\n\t Noise Sense Level 2: " + _noiseSenseLevel2InDB.ToString());
            builder.Append("\r\n\t Noise Weighting: " + NoiseWeighting.ToString());
            builder.Append("\r\n\t Noise Floor (dBFS): " + NoiseFloorInDBFS.ToString());
            builder.Append("\r\n\t Noise Threshold (dBFS): " + NoiseThresholdInDBFS.ToString());
            builder.Append("\r\n\t Min Gain: " + GainMinimumDB.ToString());
            builder.Append("\r\n\t Max Gain: " + GainMaximumDB.ToString());
            builder.Append("\r\n\t Ramp In Gain Tau: " + RampInGainTauInMilliseconds.ToString());
            builder.Append("\r\n\t Ramp Out Gain Tau: " + RampOutGainTauInMilliseconds.ToString());
            builder.Append("\r\n\t Gain Scale: " + GainScale.ToString());
            builder.Append("\r\n\t Max Ramp In Rate: " + MaxRampInRateDBPerSecond.ToString());
            builder.Append("\r\n\t Max Ramp Out Rate: " + MaxRampOutRateDBPerSecond.ToString());
            builder.Append("\r\n\t Clip Attenuation Threshold: " + ClipAttenuationThresholdDB.ToString());
            builder.Append("\r\n\t Clip Attenuation Tau Up: " + ClipAttenuationTauUpInMilliseconds.ToString());
            builder.Append("\r\n\t Clip Attenuation Tau Down: " + ClipAttenuationTauDownInMilliseconds.ToString());
            builder.Append("\r\n\t RT60: " + RT60InMilliseconds.ToString());
            builder.Append("\r\n\t User Noise[0]: " + UserNoiseWeighting[0].ToString());
            builder.Append("\r\n\t User Noise[1]: " + UserNoiseWeighting[1].ToString());
            builder.Append("\r\n\t User Noise[2]: " + UserNoiseWeighting[2].ToString());
            builder.Append("\r\n\t User Noise[3]: " + UserNoiseWeighting[3].ToString());
            builder.Append("\r\n\t User Noise[4]: " + UserNoiseWeighting[4].ToString());
            builder.Append("\r\n\t Ref Channel: " + _referenceChannel.ToString());
            builder.Append("\r\n");

            return builder.ToString();
        }
    }
}
