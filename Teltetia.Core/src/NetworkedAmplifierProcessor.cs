namespace Teltetia.Core
{
    using System;
    using Teltetia.Devices;

    /// <summary>
    /// Defines a base class for a Amplifier/DSP that has network/IP connectivity.
    /// </summary>
    [Serializable]
    public abstract class NetworkedAmplifierProcessor : HardwareDevice
    {
        /// <summary>
        /// The primary amplifier.
        /// </summary>
        private NetworkedAmplifierProcessor primary;

        /// <summary>
        /// The secondary amplifier.
        /// </summary>
        private NetworkedAmplifierProcessor secondary;

        /// <summary>
        /// The output channels.
        /// </summary>
        private SortedDeviceAudioOutputChannelList outputChannels;

        /// <summary>
        /// The failover mode.
        /// </summary>
        private AmplifierFailoverMode failoverMode;

        /// <summary>
        /// Whether ELD fault triggers failover.
        /// </summary>
        private bool eldFaultTriggersFailover;

        /// <summary>
        /// Whether secondary network fault triggers alarm.
        /// </summary>
        private bool secondaryNetworkFaultTriggersAlarm;

        /// <summary>
        /// The stop emergency message if no network.
        /// </summary>
        private bool stopEmergencyMessageNoNetwork;

        /// <summary>
        /// The impedance monitoring fault triggers failover.
        /// </summary>
        private bool impedanceMonitoringFaultTriggersFailover;

        /// <summary>
        /// The enable soft overload detection.
        /// </summary>
        private bool enableSoftOverloadDetection;

        /// <summary>Gets or sets the failover mode.</summary>
        /// <value>The failover mode.</value>
        public AmplifierFailoverMode FailoverMode
        {
            get
            {
                return this.failoverMode;
            }

            set
            {
                this.failoverMode = value;
            }
        }

        /// <summary>Gets or sets the primary amplifier.</summary>
        /// <value>The amplifier.</value>
        public NetworkedAmplifierProcessor Primary
        {
            get
            {
                return this.primary;
            }

            set
            {
                this.primary = value;
            }
        }

        /// <summary>Gets or sets the secondary amplifier.</summary>
        /// <value>The amplifier.</value>
        public NetworkedAmplifierProcessor Secondary
        {
            get
            {
                return this.secondary;
            }

            set
            {
                this.secondary = value;
            }
        }

        /// <summary>Gets the device output channels.</summary>
        /// <value>The output channels.</value>
        public SortedDeviceAudioOutputChannelList OutputChannels
        {
            get { return this.outputChannels; }
        }

        /// <summary>Gets the device type id.</summary>
        /// <returns>The device type id.</returns>
        public override DeviceFamily GetDeviceFamily()
        {
            return DeviceFamily.Output;
        }

        #region Properties
        /// <summary>
        /// Gets or sets the enable soft overload detection.
        /// </summary>
        public bool EnableSoftOverloadDetection
        {
            get
            {
                return this.enableSoftOverloadDetection;
            }

            set
            {
                this.enableSoftOverloadDetection = value;
            }
        }

        /// <summary>
        /// Gets or sets the ELD fault triggers failover.
        /// </summary>
        public bool ELDFaultTriggersFailover
        {
            get
            {
                return this.eldFaultTriggersFailover;
            }

            set
            {
                this.eldFaultTriggersFailover = value;
            }
        }

        /// <summary>
        /// Gets or sets the secondary network fault triggers alarm.
        /// </summary>
        public bool SecondaryNetworkFaultTriggersAlarm
        {
            get
            {
                return this.secondaryNetworkFaultTriggersAlarm;
            }

            set
            {
                this.secondaryNetworkFaultTriggersAlarm = value;
            }
        }

        /// <summary>
        /// Gets or sets a value to check whether we should stop emergency message when no network.
        /// </summary>
        public bool StopEmergencyMessageNoNetwork
        {
            get
            {
                return this.stopEmergencyMessageNoNetwork;
            }

            set
            {
                this.stopEmergencyMessageNoNetwork = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the impedance monitoring fault triggers failover.
        /// </summary>
        public bool ImpedanceMonitoringFaultTriggersFailover
        {
            get
            {
                return this.impedanceMonitoringFaultTriggersFailover;
            }

            set
            {
                this.impedanceMonitoringFaultTriggersFailover = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>Initializes a new instance of the NetworkedAmplifierProcessor class.</summary>
        protected NetworkedAmplifierProcessor()
        {
            this.outputChannels = new SortedDeviceAudioOutputChannelList();
        }
        #endregion
    }
}
