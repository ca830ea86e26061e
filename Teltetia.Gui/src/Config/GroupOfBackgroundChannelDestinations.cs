using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Core;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// A GroupOfBackgroundChannelDestinations represents more than one <see cref="BackgroundChannelDestination"/> which share at least one common <see cref="HardwareDevice"/> in its list
    /// of <see cref="BackgroundChannelDestination.DestinationDevices"/>.  The most important details of the group are the constituent <see cref="DestinationDevices"/>, and finding whether
    /// one of the <see cref="BackgroundChannels"/> exists in another instance of this class via internal comparison.  When optimising the <see cref="BackgroundConfigurationForWorld"/>
    /// instance topology, the goal is to ensure that the total set of <see cref="DeviceAudioInputChannel"/> which are going to subscribe to any of the <see cref="BackgroundChannelDestination"/>
    /// instances in this group, all equal the total number of <see cref="BackgroundChannels"/> in this group.
    /// </summary>
    internal class GroupOfBackgroundChannelDestinations
    {
        /// <summary>
        /// The background channel destinations which are in this group that represent a background channel and multiple devices which all need to subscribe to that background channel.
        /// </summary>
        private List<BackgroundChannelDestination> backgroundChannelDestinations;
        /// <summary>
        /// The destination devices represented by all of the background channel destinations in this group.  This is a union of all of the <see cref="BackgroundChannelDestination.DestinationDevices"/>
        /// of all of the <see cref="BackgroundChannelDestination"/> instances in the <see cref="BackgroundChannelDestinations"/>
        /// </summary>
        private HashSet<HardwareDevice> destinationDevices;
        /// <summary>
        /// The background channels which are part of the <see cref="BackgroundChannelDestinations"/> list of background channel destinations.
        /// </summary>
        private HashSet<DeviceAudioInputChannel> backgroundChannels;

        /// <summary>
        /// Constructor for the group which takes the first <see cref="BackgroundChannelDestination"/> which in the group.  The other background channel destinations are simply
        /// added further as they are determined to fit into the group.
        /// </summary>
        /// <param name="backgroundChannelDestination">The first <see cref="BackgroundChannelDestination"/> for this group.</param>
        public GroupOfBackgroundChannelDestinations(BackgroundChannelDestination backgroundChannelDestination)
        {
            // The lists must exist before AddBackgroundChannelDestinationToGroup is called,
            // because it adds to both.
            this.backgroundChannelDestinations = new List<BackgroundChannelDestination>();
            this.backgroundChannels = new HashSet<DeviceAudioInputChannel>();
            AddBackgroundChannelDestinationToGroup(backgroundChannelDestination);
            // This is the same set object as the first destination's DestinationDevices, not a
            // copy, so adding devices to the group's set also adds them to that destination.
            this.destinationDevices = backgroundChannelDestination.DestinationDevices;
        }

        /// <summary>
        /// Property which returns the backgroundChannelDestinations in this group.
        /// </summary>
        public List<BackgroundChannelDestination> BackgroundChannelDestinations
        {
            get
            {
                return this.backgroundChannelDestinations;
            }
        }

        /// <summary>
        /// Property which returns the list of unique background channels in the background channels destinations. 
        /// </summary>
        public HashSet<DeviceAudioInputChannel> BackgroundChannels
        {
            get { return backgroundChannels; }
        }

        /// <summary>
        /// Property which returns the union of all device destinations from all of the background channel destinations.
        /// </summary>
        public HashSet<HardwareDevice> DestinationDevices
        {
            get
            {
                return destinationDevices;
            }
        }

        /// <summary>
        /// Method which adds a <see cref="BackgroundChannelDestination"/> to the list of BackgroundChannelDestinations.  This will not verify that there is a device in common with the
        /// background channel being added, and other devices in the group; as such this method should be called only after this group has been determined to have the background channel as
        /// part of the encompassing group.
        /// </summary>
        /// <param name="backgroundChannelDestination">BackgroundChannelDestination to add to the BackgroundChannelDestinations list for this group.</param>
        public void AddBackgroundChannelDestinationToGroup(BackgroundChannelDestination backgroundChannelDestination)
        {
            // No check for duplicates is made here: the same destination added twice appears twice
            // in the list, while the channel set keeps one entry.
            BackgroundChannelDestinations.Add(backgroundChannelDestination);
            BackgroundChannels.Add(backgroundChannelDestination.Background);
        }

        /// <summary>
        /// Method which returns a text description of this group as a string.
        /// </summary>
        /// <returns>Text description of the background channels and destination devices in the group.</returns>        
        public override string ToString()
        {
            StringBuilder backgroundChannelsBuilder = new StringBuilder(" Chans: |");
            foreach (DeviceAudioInputChannel channel in this.BackgroundChannels)
            {
                // Channels are listed in the set's enumeration order, which is not guaranteed to
                // match the order they were added.
                backgroundChannelsBuilder.Append(channel.ChannelNumber + "|");
            }
            backgroundChannelsBuilder.Append(" " + this.BackgroundChannelDestinations.Count + "x BCD's," + this.DestinationDevices.Count + "x Dests");
            return backgroundChannelsBuilder.ToString();
        }
    }
}
