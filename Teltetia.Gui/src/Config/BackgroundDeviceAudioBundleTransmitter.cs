using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Network;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// When determining how to package and transmit CobraNET audio resources for background channels in the <see cref="BackgroundConfigurationForWorld"/>, this class holds a <see cref="CobraNetTransmitter"/> as well as all
    /// of the assigned background channels and background channel destinations assigned to it.  This way, <see cref="Entity"/> such as <see cref="AmplifierChannel"/> and <see cref="SpeakerConfiguration"/>
    /// can be modified to allow the background channels to be transmitted to them, and CobraNET bundle metadata can be generated at save time for the distributed system to accurately decode.  Once the entities are
    /// modified, this class can also aggregate the background zone destinations assigned to the background channels into more efficient representations which can be encoded into the CobraNET metadata, and by default
    /// it chooses multicast if there is no efficiency gain from using multiple unicast bundles together.  It also provides methods which can be used to set how CobraNET bundle transmitters are found again and again,
    /// thus reducing the amount of enumeration of Entity graphs.  
    /// </summary>
    internal class BackgroundDeviceAudioBundleTransmitter
    {
        /// <summary>
        /// The number of the transmitter.  Transmitter numbers range from 0-3 as the device supports up to four transmitters.
        /// </summary>
        private byte transmitterNumber;
        /// <summary>
        /// The type of bundle that this transmitter will be transmitting bundles for.  Several parts of this class differ in behaviour based on if the type of the bundle is Unicast or Multicast, so
        /// this field is important.
        /// </summary>
        private CobraNetBundleTypes bundleType;
        /// <summary>
        /// A list of assigned paging channels.  Each bundled transmitter can have up to 8 originally assigned paging channels.  If the number of paging channels is greater than 0, the transmitter bundle must always be Multicast.
        /// </summary>
        private List<DeviceAudioInputChannel> assignedPagingChannels;
        /// <summary>
        /// A list of assigned background channels.  Each transmitter bundle can initially have a maximum of 8 channels.  These channels will be added together using receiving memory when the transmitter is transmitting
        /// background channel audio to multiple background channel destinations, i.e. each transmitter contains the mixed receiver memory for all of the background channels that it contains.  This is why the background
        /// receiving CobraNET DSP and memory usage is accomplished on a per transmitter basis.
        /// </summary>
        private HashSet<DeviceAudioInputChannel> assignedBackgroundChannels;
        /// <summary>
        /// This is the list of background channel destinations which currently are assigned to this transmitter.  There can be a maximum of 8 background channels, where a background channel may have one or more
        /// <see cref="BackgroundChannelDestination"/> instances, which each can encapsulate all of the <see cref="HardwareDevice"/> that require the very same set of background channels.
        /// </summary>
        private List<BackgroundChannelDestination> assignedBackgroundDestinations;
        /// <summary>
        /// A HashSet of all of the devices which are assigned from the assigned <see cref="BackgroundChannelDestination"/> instances.  If this list contains less than 2 devices, and the background channels in this transmitter
        /// only have one listed destination, this is a Unicast transmitter.  Otherwise it is a Multicast transmitter.
        /// </summary>
        private HashSet<HardwareDevice> destinationDevices;

        /// <summary>
        /// Constructor which populates the transmitter number with the parameter given.
        /// </summary>
        /// <param name="transmitterNumber">The number of the <see cref="CobraNetTransmitter"/> that this instance will support.</param>
        public BackgroundDeviceAudioBundleTransmitter(byte transmitterNumber)
        {
            // The number is stored as given; no range check is made here, so a value outside the
            // device's transmitter range is kept unchanged.
            this.transmitterNumber = transmitterNumber;
            // Every collection is created up front so the properties never return null for an
            // instance built through this constructor.
            assignedBackgroundChannels = new HashSet<DeviceAudioInputChannel>();
            assignedBackgroundDestinations = new List<BackgroundChannelDestination>();
            assignedPagingChannels = new List<DeviceAudioInputChannel>();
            destinationDevices = new HashSet<HardwareDevice>();
        }

        /// <summary>
        /// Used only by the copy methods, which assign every collection themselves; an instance
        /// made here has null collections until they do.
        /// </summary>
        private BackgroundDeviceAudioBundleTransmitter() { }

        /// <summary>
        /// Property which returns the <see cref="CobraNetTransmitter"/> number of the instance.
        /// </summary>
        public byte TransmitterNumber
        {
            get
            {
                return transmitterNumber;
            }
        }

        /// <summary>
        /// Property which returns the <see cref="CobraNetBundleTypes"/> of the instance.
        /// </summary>
        public CobraNetBundleTypes BundleType
        {
            get
            {
                return bundleType;
            }
        }

        /// <summary>
        /// Property which returns the number of channels assigned to this bundle transmitter.
        /// </summary>
        public byte NumberOfChannelsAssignedToTransmitter
        {
            get
            {
                // The sum is cast to byte, so totals above 255 would wrap; with the limits of
                // eight channels of each kind the sum stays far below that.
                return (byte)(AssignedBackgroundChannels.Count+AssignedPagingChannels.Count);
            }
        }

        /// <summary>
        /// Property which returns the assigned background <see cref="DeviceAudioInputChannel"/> of this instance.
        /// </summary>
        public HashSet<DeviceAudioInputChannel> AssignedBackgroundChannels
        {
            get
            {
                return assignedBackgroundChannels;
            }
        }
        /// <summary>
        /// Property which returns the <see cref="BackgroundChannelDestination"/> instances assigned to this instance.  Each <see cref="BackgroundChannelDestination"/> has a
        /// <see cref="BackgroundChannelDestination.Background"/> and a non-duplicated list of <see cref="BackgroundChannelDestination.DestinationDevices"/> that are all going to
        /// receive that background <see cref="DeviceAudioInputChannel"/>.
        /// </summary>
        public List<BackgroundChannelDestination> AssignedBackgroundDestinations
        {
            get
            {
                return assignedBackgroundDestinations;
            }
        }

        /// <summary>
        /// Property which returns the assigned paging <see cref="DeviceAudioInputChannel"/> of this instance.
        /// </summary>
        public List<DeviceAudioInputChannel> AssignedPagingChannels
        {
            get
            {
                return assignedPagingChannels;
            }
        }


        /// <summary>
        /// Property which returns the <see cref="DestinationDevicesForBackgrounds"/> which are assigned to this instance.  Once the
        /// <see cref="BackgroundDeviceAudioBundleTransmitterPool.RepopulateAllBackgroundDestinationsInTheTransmitters"/> method has been called,
        /// this list will reference all of the destination <see cref="HardwareDevice"/>s which are assigned to all of the
        /// <see cref="BackgroundChannelDestination"/> instances.
        /// </summary>
        public HashSet<HardwareDevice> DestinationDevicesForBackgrounds
        {
            get
            {
                return destinationDevices;
            }
        }

        /// <summary>
        /// Property which when true, indicates that this transmitter's bundle must be multicast, as there may be more than one destination per
        /// background channel (this instance may encapsulate several <see cref="BackgroundChannelDestination"/> instances which use the
        /// same background channel but may get the audio transmitted to them from several sources).
        /// </summary>
        public bool BundleMustBeMulticast
        {
            get
            {
                // A bundle that is not already Multicast is never reported as forced to be
                // Multicast, even with paging channels or destinations without devices assigned.
                if(BundleType == CobraNetBundleTypes.Multicast)
                {
                    // Paging channels, or any assigned destination with no destination devices,
                    // leave no single unicast target, so the bundle cannot become unicast.
                    if(AssignedPagingChannels.Count>0 || containsBackgroundsWhichMustBeMulticast)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Set by AssignBackgroundChannelDestinationToTransmitter when a destination with no
        /// devices is added, and cleared only by
        /// ResetBackgroundDestinationInformationPriorToRepopulation; removing that destination does
        /// not clear it.
        /// </summary>
        private bool containsBackgroundsWhichMustBeMulticast;


        /// <summary>
        /// Method which sets the <see cref="CobraNetBundleTypes"/> for this instance, to Unicast or Multicast.
        /// </summary>
        /// <param name="bundleType"><see cref="CobraNetBundleTypes"/> for this bundle transmitter.</param>
        public void SetBundleType(CobraNetBundleTypes bundleType)
        {
            // The device set is cleared only on the change from another type to Multicast; setting
            // Multicast again, or switching to Unicast, keeps the devices.
            if (bundleType == CobraNetBundleTypes.Multicast && this.BundleType != CobraNetBundleTypes.Multicast)
            {
                DestinationDevicesForBackgrounds.Clear();
            }
            this.bundleType = bundleType;
        }

        /// <summary>
        /// This method assigns a <see cref="BackgroundChannelDestination"/> to this bundle transmitter.  It takes the background channel in the 
        /// destination and adds it to the list of <see cref="AssignedBackgroundChannels"/> if it does not already exist, and it takes the
        /// <see cref="BackgroundChannelDestination.DestinationDevices"/> and adds them to the list of <see cref="DestinationDevicesForBackgrounds"/>
        /// if they do not already exist.
        /// </summary>
        /// <param name="backgroundChannelDestination">A <see cref="BackgroundChannelDestination"/> instance to assign to this transmitter.</param>
        public void AssignBackgroundChannelDestinationToTransmitter(BackgroundChannelDestination backgroundChannelDestination)
        {
            // Destinations are kept in a list, so assigning the same destination twice stores it
            // twice, while the channel and device sets below ignore duplicates.
            AssignedBackgroundDestinations.Add(backgroundChannelDestination);
            AssignedBackgroundChannels.Add(backgroundChannelDestination.Background);
            DestinationDevicesForBackgrounds.UnionWith(backgroundChannelDestination.DestinationDevices);
            // A destination with no devices cannot be served by a unicast bundle, which is why it
            // marks this transmitter as needing multicast.
            if(backgroundChannelDestination.DestinationDevices.Count == 0)
            {
                this.containsBackgroundsWhichMustBeMulticast = true;
            }
        }

        /// <summary>
        /// This method removes the specified <see cref="BackgroundChannelDestination"/> from this bundle.  It takes the background channel in the
        /// destination and removes it from the list of <see cref="AssignedBackgroundChannels"/> if it is the only <see cref="BackgroundChannelDestination"/> in the
        /// <see cref="AssignedBackgroundDestinations"/> list which contains the channel, same for the list of <see cref="BackgroundChannelDestination.DestinationDevices"/> 
        /// in the <see cref="DestinationDevicesForBackgrounds"/>
        /// </summary>
        /// <param name="backgroundChannelDestination">A <see cref="BackgroundChannelDestination"/> instance to remove from this bundle.</param>
        public void RemoveBackgroundAllocationFromTransmitter(BackgroundChannelDestination backgroundChannelDestination)
        {
            // List.Remove takes out only the first matching entry and does nothing if the
            // destination is absent.
            AssignedBackgroundDestinations.Remove(backgroundChannelDestination);
            bool backgroundChannelIsDuplicated = false;
            // The device set is rebuilt from the remaining destinations, because a device may also
            // be reached through another destination and must stay in that case.
            destinationDevices = new HashSet<HardwareDevice>();
            foreach (var destination in AssignedBackgroundDestinations)
            { 
                // Channels are compared by reference, so the channel is kept while any other
                // destination still carries the same channel instance.
                if(destination.Background == backgroundChannelDestination.Background)
                {
                    backgroundChannelIsDuplicated = true;
                }
                DestinationDevicesForBackgrounds.UnionWith(destination.DestinationDevices);
            }

            // Example: with destinations A and B both for channel 3, removing A keeps channel 3;
            // removing B as well then drops it.
            if (!backgroundChannelIsDuplicated)
            {
                AssignedBackgroundChannels.Remove(backgroundChannelDestination.Background);
            }
        }

        /// <summary>
        /// This method goes through anything that would have been previously populated for determining how to aggregate <see cref="BackgroundChannelDestination"/> across
        /// multiple <see cref="BackgroundDeviceAudioBundleTransmitter"/> instances and removes the <see cref="BackgroundChannelDestination"/> instances and
        /// the <see cref="DestinationDevicesForBackgrounds"/>, so that analysis can be conducted all over again.
        /// </summary>
        public void ResetBackgroundDestinationInformationPriorToRepopulation()
        {
            // Paging channels, the bundle type and the assigned background channels are kept; only
            // the destination analysis is cleared before repopulation.
            containsBackgroundsWhichMustBeMulticast = false;
            DestinationDevicesForBackgrounds.Clear();
            AssignedBackgroundDestinations.Clear();
        }

        /// <summary>
        /// Method which creates a copy of this bundle transmitter with the same number, bundle type and paging channels, but without any background assignments.
        /// </summary>
        /// <returns>Bundle Transmitter with only paging information.</returns>
        public BackgroundDeviceAudioBundleTransmitter CreateCopyWithoutBackgroundAssignments()
        {
            // The device set is created before SetBundleType, because changing to Multicast clears
            // that set and would otherwise fail on null.
            BackgroundDeviceAudioBundleTransmitter copy = new BackgroundDeviceAudioBundleTransmitter() { destinationDevices = new HashSet<HardwareDevice>() };
            // The private constructor leaves the type at its default value, so copying Multicast
            // clears the freshly created empty device set, which has no effect.
            copy.SetBundleType(this.bundleType);
            copy.transmitterNumber = this.transmitterNumber;
            copy.assignedBackgroundChannels = new HashSet<DeviceAudioInputChannel>();
            copy.assignedBackgroundDestinations = new List<BackgroundChannelDestination>();
            // The paging list is a new list holding the same channel objects, so changes to either
            // list do not affect the other.
            copy.assignedPagingChannels = new List<DeviceAudioInputChannel>(assignedPagingChannels);
            return copy;
        }

        /// <summary>
        /// Method which creates a copy of this bundle transmitter.
        /// </summary>
        /// <returns>Identical bundle transmitter with unique references to all fields.</returns>
        public BackgroundDeviceAudioBundleTransmitter CreateCopy()
        {
            // The device set must exist before SetBundleType, which may clear it; it is then
            // replaced with a copy of this instance's devices further down.
            BackgroundDeviceAudioBundleTransmitter copy = new BackgroundDeviceAudioBundleTransmitter() { destinationDevices = new HashSet<HardwareDevice>() };
            copy.SetBundleType(this.bundleType);
            copy.transmitterNumber = this.transmitterNumber;
            // Each collection is a new container over the same element objects, so adding or
            // removing in the copy leaves this instance unchanged.
            copy.assignedBackgroundChannels = new HashSet<DeviceAudioInputChannel>(assignedBackgroundChannels);
            copy.assignedBackgroundDestinations = new List<BackgroundChannelDestination>(assignedBackgroundDestinations);
            // The containsBackgroundsWhichMustBeMulticast flag is copied, so the copy reports
            // BundleMustBeMulticast the same way as this instance.
            copy.containsBackgroundsWhichMustBeMulticast = this.containsBackgroundsWhichMustBeMulticast;
            copy.destinationDevices = new HashSet<HardwareDevice>(destinationDevices);
            copy.assignedPagingChannels = new List<DeviceAudioInputChannel>(assignedPagingChannels);
            return copy;
        }

        /// <summary>
        /// This method returns a list of <see cref="BackgroundChannelDestination"/> instances which are all part of this transmitter, which has a specific <see cref="BackgroundChannelDestination.Background"/>.
        /// </summary>
        /// <param name="backgroundChannelToSearchFor">The background channel to search for.</param>
        /// <returns>List of <see cref="BackgroundChannelDestination"/> instances to which the specific <see cref="BackgroundChannelDestination.Background"/> has been assigned.</returns>
        public List<BackgroundChannelDestination> GetBackgroundChannelDestinationsForBackgroundChannel(DeviceAudioInputChannel backgroundChannelToSearchFor)
        {
            List<BackgroundChannelDestination> backgroundChannelDestinations = new List<BackgroundChannelDestination>();
            foreach (var backgroundChannelDestination in AssignedBackgroundDestinations)
            {
                // Reference comparison of channels; an empty list is returned when no destination
                // carries the channel.
                if(backgroundChannelDestination.Background == backgroundChannelToSearchFor)
                {
                    backgroundChannelDestinations.Add(backgroundChannelDestination);
                }
            }
            return backgroundChannelDestinations;
        }

        
        /// <summary>
        /// Method which returns the contents of this instance as a friendly string for debugging purposes.
        /// </summary>
        /// <returns>String which can be printed.</returns>
        public override string ToString()
        {
            return "TXer[" + TransmitterNumber.ToString() + "] " + BundleType.ToString() + " Paging: " + AssignedPagingChannels.Count + " BGM: " + AssignedBackgroundChannels.Count + " to: " + AssignedBackgroundDestinations.Count + " dests for " + DestinationDevicesForBackgrounds.Count + " devices";
        }

    }
}
