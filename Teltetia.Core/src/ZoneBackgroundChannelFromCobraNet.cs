using System;
namespace Teltetia.Core
{
    /// <summary>
    /// Zone Background Channel From CobraNet
    /// </summary>
    [Serializable]
    public class ZoneBackgroundChannelFromCobraNet : ZoneBackgroundSourceEntity
    {
        /// <summary>
        /// Background channel
        /// </summary>
        public CobraNetAudioInputBundleChannel BackgroundChannel
        {
            get { return this.backgroundChannel; }
            set { this.backgroundChannel = value; }
        }

        /// <summary>
        /// Forced to side-step interface type serialisation.
        /// </summary>
        public override int AudioInputChannelPrimaryKey
        {
            // Throws if no channel is set.
            get { return this.backgroundChannel.PrimaryKey; }
        }

        /// <summary>
        /// Non-serailisable
        /// </summary>
        public override IAudioInputChannel AudioInputChannel
        {
            get { return backgroundChannel; }
            // A channel of another type is stored as null.
            set { backgroundChannel = value as CobraNetAudioInputBundleChannel; }
        }

        CobraNetAudioInputBundleChannel backgroundChannel;

        /// <summary>
        /// Constructor
        /// </summary>
        public ZoneBackgroundChannelFromCobraNet() : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        public ZoneBackgroundChannelFromCobraNet(CobraNetAudioInputBundleChannel inputChannel)
            : base()
        {
            this.BackgroundChannel = inputChannel;
        }
    }
}
