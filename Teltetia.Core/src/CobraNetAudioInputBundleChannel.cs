namespace Teltetia.Core
{
    using System;
    using Teltetia.Devices;
    using Teltetia.Resource;

    /// <summary>
    /// Defines a CobraNetAudioInputBundleChannel.
    /// </summary>
    [Serializable]
    public class CobraNetAudioInputBundleChannel : UniverseEntity, IAudioInputChannel
    {
        /// <summary>
        /// The CobraNetBackgroundInput.
        /// </summary>
        private CobraNetBackgroundInput cobraNetBackgroundInput;

        /// <summary>
        /// The bundle channel.
        /// </summary>
        private byte bundleChannel;

        /// <summary>
        /// Is the channel active.
        /// </summary>
        private bool active;

        /// <summary>
        /// Initializes a new instance of the CobraNetAudioInputBundleChannel class.
        /// </summary>
        public CobraNetAudioInputBundleChannel() 
        {
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return string.Format("[{0}:{1}] {2}", Resources.IdCobranet, this.Bundle, this.Name);
            }
        }

        /// <summary>
        /// Gets the device type id.
        /// </summary>
        public DeviceTypeId DeviceTypeId
        {
            get
            {
                return DeviceTypeId.Empty;
            }
        }

        /// <summary>
        /// Gets the device source.
        /// </summary>
        public string DeviceSource
        {
            get
            {
                return string.Format("{0}:{1}", "CN", this.Bundle);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the source is active.
        /// </summary>
        public bool Active
        {
            get
            {
                return this.active;
            }

            set
            {
                this.active = value;
            }
        }

        /// <summary>
        /// Gets the bundle id.
        /// </summary>
        public ushort Bundle
        {
            get
            {
                return this.CobraNetBackgroundInput.Bundle;
            }
        }

        /// <summary>
        /// Gets or sets the bundle channel.
        /// </summary>
        public byte BundleChannel
        {
            get
            {
                return this.bundleChannel;
            }

            set
            {
                this.bundleChannel = value;
            }
        }

        /// <summary>
        /// Gets the unique channel id.
        /// </summary>
        public byte UniqueChannelId
        {
            get
            {
                return this.bundleChannel;
            }
        }

        /// <summary>
        /// Gets or sets the CobraNetBackgroundInput.
        /// </summary>
        public CobraNetBackgroundInput CobraNetBackgroundInput
        {
            get
            {
                return this.cobraNetBackgroundInput;
            }

            set
            {
                this.cobraNetBackgroundInput = value;
            }
        }

        /// <summary>
        /// Gets the input channel type.
        /// </summary>
        public InputChannelType InputChannelType
        {
            get
            {
                return InputChannelType.Background;
            }
        }

        /// <summary>
        /// Gets the input channel source type.
        /// </summary>
        public InputChannelSourceTypes SourceType
        {
            get
            {
                return InputChannelSourceTypes.CobraNet;
            }
        }

        /// <summary>
        /// Gets the world.
        /// </summary>
        public World World
        {
            get
            {
                return this.CobraNetBackgroundInput.World;
            }
        }
    }
}
