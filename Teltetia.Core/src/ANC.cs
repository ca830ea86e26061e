namespace Teltetia.Core
{
    using System;
    using Teltetia.Devices;
    using Teltetia.Resource;

    /// <summary>
    /// Defines an Automatic Noise Compensation Module.
    /// </summary>
    [Serializable]
    public class ANC : HardwareDevice
    {
        /// <summary>
        /// The network device attach to the amplifier.
        /// </summary>
        private NetworkedAmplifierProcessor amplifier;
        
        /// <summary>
        /// The SourceType.
        /// </summary>
        private AudioOutputChannelTypes sourceType;
        
        /// <summary>
        /// The SourceChannel.
        /// </summary>
        private DeviceAudioOutputChannel sourceChannel;

        /// <summary>
        /// Is bypass value.
        /// </summary>
        private bool bypass;
        
        /// <summary>
        /// Is microphone 1.
        /// </summary>
        private bool enableMicrophone1;

        /// <summary>
        /// Is microphone 2.
        /// </summary>
        private bool enableMicrophone2;

        /// <summary>
        /// Is phantom power 1 on.
        /// </summary>
        private bool phantomPower1;

        /// <summary>
        /// Is phantom power 2 on.
        /// </summary>
        private bool phantomPower2;

        /// <summary>
        /// Hold the microphone 1 gain.
        /// </summary>
        private float microphone1Gain = 10f;

        /// <summary>
        /// Hold the microphone 2 gain.
        /// </summary>
        private float microphone2Gain = 10f;

        /// <summary>
        /// Hold the noise threshold.
        /// </summary>
        private float noiseThreshold = -30f;

        /// <summary>
        /// The RT60 in ms.
        /// </summary>
        private float rt60InMilliseconds = 1000f;

        /// <summary>
        /// The ANC compensation.
        /// </summary>
        private float minimumCompensation;

        /// <summary>
        /// The max compensation.
        /// </summary>
        private float maximumCompensation = 25f;

        /// <summary>
        /// The noice floor.
        /// </summary>
        private float noiseFloor = -60f;

        /// <summary>
        /// The max ramp in rate.
        /// </summary>
        private float maximumRampInRate = 5f;

        /// <summary>
        /// The max ramp out rate.
        /// </summary>
        private float maximumRampOutRate = 5f;

        /// <summary>
        /// The ramp in tau.
        /// </summary>
        private float rampInGainTau = 500f;

        /// <summary>
        /// The ramp out tau.
        /// </summary>
        private float rampOutGainTau = 500f;

        /// <summary>
        /// The ratio.
        /// </summary>
        private float ratio = 1.0f;

        /// <summary>
        /// Hold the NoiseWeighting value.
        /// </summary>
        private NoiseWeightings noiseWeighting;

        /// <summary>
        /// Initializes a new instance of the ANC class.
        /// </summary>
        public ANC()
        {
        }

        /// <summary>
        /// Gets or sets the bypass value.
        /// </summary>
        public bool Bypass
        {
            get { return this.bypass; }
            set { this.bypass = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the EnableMicrophone1 is on.
        /// </summary>
        public bool EnableMicrophone1
        {
            get { return this.enableMicrophone1; }
            set { this.enableMicrophone1 = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the EnableMicrophone2 is on.
        /// </summary>
        public bool EnableMicrophone2
        {
            get { return this.enableMicrophone2; }
            set { this.enableMicrophone2 = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the PhantomPower1 is on.
        /// </summary>
        public bool PhantomPower1
        {
            get { return this.phantomPower1; }
            set { this.phantomPower1 = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the PhantomPower2 is on.
        /// </summary>
        public bool PhantomPower2
        {
            get { return this.phantomPower2; }
            set { this.phantomPower2 = value; }
        }

        /// <summary>
        /// Gets or sets the Microphone1Gain.
        /// </summary>
        public float Microphone1Gain
        {
            get { return this.microphone1Gain; }
            set { this.microphone1Gain = value; }
        }

        /// <summary>
        /// Gets or sets the Microphone2Gain.
        /// </summary>
        public float Microphone2Gain
        {
            get { return this.microphone2Gain; }
            set { this.microphone2Gain = value; }
        }

        /// <summary>
        /// Gets or sets the noise threshold.
        /// </summary>
        public float NoiseThreshold
        {
            get { return this.noiseThreshold; }
            set { this.noiseThreshold = value; }
        }

        /// <summary>
        /// Gets or sets the RT60InMilliseconds.
        /// </summary>
        public float RT60InMilliseconds
        {
            get { return this.rt60InMilliseconds; }
            set { this.rt60InMilliseconds = value; }
        }

        /// <summary>
        /// Gets or sets the minimum compensation.
        /// </summary>
        public float MinimumCompensation
        {
            get { return this.minimumCompensation; }
            set { this.minimumCompensation = value; }
        }

        /// <summary>
        /// Gets or sets the maximum compensation.
        /// </summary>
        public float MaximumCompensation
        {
            get { return this.maximumCompensation; }
            set { this.maximumCompensation = value; }
        }

        /// <summary>
        /// Gets or sets the NoiseFloor.
        /// </summary>
        public float NoiseFloor
        {
            get { return this.noiseFloor; }
            set { this.noiseFloor = value; }
        }

        /// <summary>
        /// Gets or sets the MaximumRampInRate.
        /// </summary>
        public float MaximumRampInRate
        {
            get { return this.maximumRampInRate; }
            set { this.maximumRampInRate = value; }
        }

        /// <summary>
        /// Gets or sets the MaximumRampOutRate.
        /// </summary>
        public float MaximumRampOutRate
        {
            get { return this.maximumRampOutRate; }
            set { this.maximumRampOutRate = value; }
        }

        /// <summary>
        /// Gets or sets RampInGainTau.
        /// </summary>
        public float RampInGainTau
        {
            get { return this.rampInGainTau; }
            set { this.rampInGainTau = value; }
        }

        /// <summary>
        /// Gets or sets RampOutGainTau.
        /// </summary>
        public float RampOutGainTau
        {
            get { return this.rampOutGainTau; }
            set { this.rampOutGainTau = value; }
        }

        /// <summary>
        /// Gets or sets the ratio.
        /// </summary>
        public float Ratio
        {
            get
            {
                return this.ratio;
            }

            set
            {
                this.ratio = value;
            }
        }

        /// <summary>
        /// Gets or sets the noise weighting.
        /// </summary>
        public NoiseWeightings NoiseWeighting
        {
            get { return this.noiseWeighting; }
            set { this.noiseWeighting = value; }
        }

        /// <summary>
        /// Gets or sets the amplifier.
        /// </summary>
        public NetworkedAmplifierProcessor NetworkedAmplifierProcessor
        {
            get
            {
                return this.amplifier;
            }

            set
            {
                this.amplifier = value;
            }
        }

        /// <summary>
        /// Gets or sets the source type.
        /// </summary>
        public AudioOutputChannelTypes SourceType
        {
            get
            {
                return this.sourceType;
            }

            set
            {
                this.sourceType = value;
            }
        }

        /// <summary>
        /// Gets or sets the source channel.
        /// </summary>
        public DeviceAudioOutputChannel SourceChannel
        {
            get
            {
                return this.sourceChannel;
            }

            set
            {
                this.sourceChannel = value;
            }
        }

        /// <summary>
        /// Gets the device type.
        /// </summary>
        public override DeviceType DeviceType
        {
            get { return DeviceType.ANC; }
        }

        /// <summary>
        /// Gets the device type id.
        /// </summary>
        /// <returns>
        /// The device type id.
        /// </returns>
        public override DeviceFamily GetDeviceFamily()
        {
            return DeviceFamily.Controller;
        }

        /// <summary>
        /// Gets the device type string.
        /// </summary>
        /// <returns>
        /// The device type string.
        /// </returns>
        public override string GetDeviceTypeString()
        {
            return Resources.IdANC1;
        }
    }
}
