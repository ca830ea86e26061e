using System;
using Teltetia.Devices;
using Teltetia.Network;

namespace Teltetia.Core
{
    /// <summary>
    /// The CobraNetBackgroundInput class represents a Cobranet bundle channel that can be 
    /// assigned to a music zone to control the background music's input. More than 1 music
    /// bundle channel can be defined for a given Cobranet bundle.
    /// </summary>
    [Serializable]
    public class CobraNetBackgroundInput : WorldEntity
    {
        /// <summary>
        /// Description starts empty. The channel list is always created in the constructor but can
        /// be replaced with null through the setter.
        /// </summary>
        private string description = String.Empty;
        private SortedCobraNetAudioInputBundleChannelList bundleChannels;
        /// <summary>
        /// A ushort, so the bundle number ranges from 0 to 65535.
        /// </summary>
        private ushort bundle;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CobraNetBackgroundInput() : base()
        {
            bundleChannels = new SortedCobraNetAudioInputBundleChannelList();
        }

        /// <summary>
        /// Gets or sets the description of the Cobranet bundle channel.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Gets or sets the Cobranet bundle that carries this channel.
        /// </summary>
        public ushort Bundle
        {
            get { return bundle; }
            set { bundle = value; }
        }

        /// <summary>
        /// Gets or sets the Cobranet input channels to be mapped to this background input.
        /// </summary>
        public SortedCobraNetAudioInputBundleChannelList InputChannels
        {
            get { return bundleChannels; }
            set { bundleChannels = value; }
        }
    }
}
