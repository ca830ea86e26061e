using System;
using System.Collections.Generic;
using Teltetia.Network;
using Teltetia.Core;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// A class that takes a list of background channel destination groups, and allocates them to a list of transmitters.
    /// </summary>
    internal class DefaultBackgroundChannelDestinationAllocator
    {
        /// <summary>
        /// WaitingToStart is never set or handled, so the state machine really begins at
        /// LookingForCommonDestinationsAndCommonChannels.
        /// </summary>
        enum AllocationStates { WaitingToStart, LookingForCommonDestinationsAndCommonChannels, AllocatingToUnusedTransmitters, AllocatingToCheapestViableBundle, Failed, Done };
        private List<GroupOfBackgroundChannelDestinations> backgroundChannelDestinationGroups;
        private List<List<GroupOfBackgroundChannelDestinations>> transmitterAllocations;
        /// <summary>
        /// This set uses reference equality on the inner lists, so each transmitter list is tracked
        /// by identity rather than by its contents.
        /// </summary>
        private HashSet<List<GroupOfBackgroundChannelDestinations>> unusedTransmitters = new HashSet<List<GroupOfBackgroundChannelDestinations>>();

        /// <summary>
        /// The state is not reset at the end of a run, so calling Allocate a second time picks up
        /// from whatever state the first call left behind.
        /// </summary>
        private AllocationStates allocationState = AllocationStates.LookingForCommonDestinationsAndCommonChannels;

        /// <summary>
        /// The constructor for a default background channel destination allocator.
        /// </summary>
        /// <param name="backgroundChannelDestinationGroups">The background destinations that will be allocated to transmitters.</param>
        /// <param name="transmitterAllocations">Empty transmitter allocations that will receive the background destination assignments.</param>
        public DefaultBackgroundChannelDestinationAllocator(List<GroupOfBackgroundChannelDestinations> backgroundChannelDestinationGroups, List<List<GroupOfBackgroundChannelDestinations>> transmitterAllocations)
        {
            // The groups are copied because allocation removes them one by one, and that must not
            // change the caller's list.
            this.backgroundChannelDestinationGroups = new List<GroupOfBackgroundChannelDestinations>(backgroundChannelDestinationGroups);
            // This list is kept by reference, so the transmitter lists the caller supplied are
            // filled in directly.
            this.transmitterAllocations = transmitterAllocations;
        }

        public List<GroupOfBackgroundChannelDestinations> BackgroundChannelDestinationGroups
        {
            get { return backgroundChannelDestinationGroups; }
        }

        public List<List<GroupOfBackgroundChannelDestinations>> TransmitterAllocations
        {
            get { return this.transmitterAllocations; }
        }

        public bool AllocateBackgroundChannelDestinationGroupsToTransmitters()
        {
            // Trivial / base case - if there's no destinations to allocate, then report that nothing was allocated.
            if (this.backgroundChannelDestinationGroups.Count == 0)
                return false;

            // The loop ends in two ways: returning true once every group is placed, or reaching
            // Failed when the cheapest-bundle step cannot place a group.
            do
            {
                switch (this.allocationState)
                {
                    case AllocationStates.LookingForCommonDestinationsAndCommonChannels:
                        {
                            // Free placements, where a group fits inside a transmitter's existing
                            // bundle, are always tried first, before any new transmitter is used
                            // or any bundle is widened.
                            this.TryToAllocateBundlesWithCommonDestinationsAndCommonChannels();

                            if (this.backgroundChannelDestinationGroups.Count == 0)
                            {
                                this.allocationState = AllocationStates.Done;
                                return true;
                            }

                            // Empty transmitters are filled before existing bundles are widened.
                            if (this.unusedTransmitters.Count > 0)
                            {
                                this.allocationState = AllocationStates.AllocatingToUnusedTransmitters;
                            }
                            else
                            {
                                this.allocationState = AllocationStates.AllocatingToCheapestViableBundle;
                            }

                            break;
                        }
                    case AllocationStates.AllocatingToUnusedTransmitters:
                        {
                            // This places at most one group per pass and then goes back to look
                            // for common bundles, since the new transmitter may now take in other
                            // groups for free.
                            this.AllocateBundlesToEmptyTransmitters();

                            if (this.backgroundChannelDestinationGroups.Count == 0)
                            {
                                this.allocationState = AllocationStates.Done;
                                return true;
                            }

                            this.allocationState = AllocationStates.LookingForCommonDestinationsAndCommonChannels;
                            break;
                        }
                    case AllocationStates.AllocatingToCheapestViableBundle:
                        {
                            // Like the empty-transmitter step, this places a single group and
                            // returns, so shared bundles are checked again after each widening.
                            bool result = this.TryToAllocateToTheCheapestViableBundle();

                            if (result)
                            {
                                if (this.backgroundChannelDestinationGroups.Count == 0)
                                {
                                    this.allocationState = AllocationStates.Done;
                                    return true;
                                }

                                this.allocationState = AllocationStates.LookingForCommonDestinationsAndCommonChannels;
                            }
                            else
                            {
                                this.allocationState = AllocationStates.Failed;
                            }

                            break;
                        }
                }
            }
            while (this.allocationState != AllocationStates.Failed);

            // If we get here, then we have severely and irrevocably failed!
            return false;
        }

        private void TryToAllocateBundlesWithCommonDestinationsAndCommonChannels()
        {
            // Try to put bundles whose channels and destinations are subsets of already existing background channel sets into an existing bundle for those channels.
            // (i.e., the plum pudding ideal - put it where it already belongs)
            for (int i = this.backgroundChannelDestinationGroups.Count - 1; i >= 0; i--)
            {
                GroupOfBackgroundChannelDestinations destinationGroup = this.backgroundChannelDestinationGroups[i];

                bool destinationGroupHasBeenAllocated = false;
                foreach (List<GroupOfBackgroundChannelDestinations> transmitter in this.transmitterAllocations)
                {
                    // Check if the background channels and destinations in this group are a subset of at least one destination device in the transmitter under consideration
                    if (destinationGroupHasBeenAllocated == false)
                    {
                        foreach (GroupOfBackgroundChannelDestinations existingDestinationGroup in transmitter)
                        {
                            // A group joins a transmitter only if its channels and its devices
                            // both fit inside one single group already on that transmitter, not
                            // inside their combined totals across groups.
                            if (destinationGroup.BackgroundChannels.IsSubsetOf(existingDestinationGroup.BackgroundChannels) &&
                                destinationGroup.DestinationDevices.IsSubsetOf(existingDestinationGroup.DestinationDevices))
                            {
                                // Hey!  This one works, and is currently being serviced by a given transmitter.
                                this.backgroundChannelDestinationGroups.Remove(destinationGroup);       // No longer need to allocate this destination group
                                transmitter.Add(destinationGroup);                                      // Add it to the transmitter to which it shares the common destinations and background channels
                                destinationGroupHasBeenAllocated = true;
                                break;
                            }
                        }
                    }

                    // Transmitters are checked for emptiness on every outer pass, so a list of N
                    // groups and T transmitters costs N times T checks.
                    if (transmitter.Count == 0)     // This is our way of keeping track (for now) of unused transmitters
                    {
                        this.unusedTransmitters.Add(transmitter);
                    }
                }
            }
        }

        private void AllocateBundlesToEmptyTransmitters()
        {
            // Take the next group that we originally intended to service, or for which we tried to find a common shared transmitter, and put it onto a new transmitter.
            for (int i = this.backgroundChannelDestinationGroups.Count - 1; i >= 0; i--)
            {
                GroupOfBackgroundChannelDestinations destinationGroup = this.backgroundChannelDestinationGroups[i];

                foreach (List<GroupOfBackgroundChannelDestinations> transmitter in this.transmitterAllocations)
                {
                    // A transmitter counts as empty only when it has no groups in it, whatever the
                    // unusedTransmitters set says.
                    if (transmitter.Count == 0)
                    {
                        this.backgroundChannelDestinationGroups.Remove(destinationGroup);       // No longer need to allocate this destination group
                        transmitter.Add(destinationGroup);                                      // Add it to the empty transmitter
                        this.unusedTransmitters.Remove(transmitter);                            // Once we've added a bundle, then the transmitter is no longer considered "unused" as far as our internal bookkeeping is concerned.
                        return;                                                                 // Don't go any further - just go back to the big loop at the top
                    }
                }
            }
        }

        /// <summary>
        /// Handle the case where new destinations are required, and have to be added to a bundle that already services other destinations.
        /// </summary>
        /// <returns>True if the analysis result was ideal (i.e., found a viable bundle that is subject to constraints for CobraNet resources), false if there's nothing satisfactory.</returns>
        private bool TryToAllocateToTheCheapestViableBundle()
        {
            // (4) Look to add the destinations to any transmitter where they will lead to a minimal CobraNet bundle explosion, and where the number of unique channels added to the transmitter does not exceed some fixed limit.
            // An additional part of this criterion is that the estimated number of CobraNet DSP clock cycles that is used by a multi-unicast transmitter must not exceed some limit (must be checked across all paths for a device where that device is a provider of multiple background groups).
            // NOTE: in some cases, no outcome for this step is acceptable, so the user must be prompted for more details to proceed with a compilation.
            for (int i = this.backgroundChannelDestinationGroups.Count - 1; i >= 0; i--)
            {
                GroupOfBackgroundChannelDestinations destinationGroup = this.backgroundChannelDestinationGroups[i];

                // Check each transmitter to see where it would fit most acceptably.  There's not so much to do because - ostensibly - all of the unused
                // transmitters ended up in the previous branch, so they would have been filled out if they were addable within the given efficiency constraints.
                int cheapestCobraNetUtilisationFigure = 0;
                List<GroupOfBackgroundChannelDestinations> cheapestViableTransmitter = null;
                foreach (List<GroupOfBackgroundChannelDestinations> transmitter in this.transmitterAllocations)
                {
                    // Compute what the estimated CobraNet network utilisation would be if we were to add this group of destinations to this transmitter
                    HashSet<DeviceAudioInputChannel> totalChannelSetCurrentlyAllocatedToTransmitter = new HashSet<DeviceAudioInputChannel>();
                    HashSet<HardwareDevice> totalDestinationSetCurrentlyAllocatedToTransmitter = new HashSet<HardwareDevice>();
                    foreach (GroupOfBackgroundChannelDestinations alreadyExistingTransmitterDestinationGroup in transmitter)
                    {
                        totalChannelSetCurrentlyAllocatedToTransmitter.UnionWith(alreadyExistingTransmitterDestinationGroup.BackgroundChannels);
                        totalDestinationSetCurrentlyAllocatedToTransmitter.UnionWith(alreadyExistingTransmitterDestinationGroup.DestinationDevices);
                    }

                    HashSet<DeviceAudioInputChannel> unionOfInputChannels = new HashSet<DeviceAudioInputChannel>(destinationGroup.BackgroundChannels);
                    unionOfInputChannels.UnionWith(totalChannelSetCurrentlyAllocatedToTransmitter);
                    HashSet<HardwareDevice> unionOfDestinationDevices = new HashSet<HardwareDevice>(destinationGroup.DestinationDevices);
                    unionOfDestinationDevices.UnionWith(totalDestinationSetCurrentlyAllocatedToTransmitter);

                    // NOTE: the limit of 4 destination devices per bundle is not required for CobraNet - it's purely a constraint that TeltetiaWorks imposes to hurry up QoS metric computation and compilation, and also helps out with human/system reliability too
                    if (unionOfDestinationDevices.Count <= 4)       
                    {
                        // The cost counts both channels and destinations after the merge.
                        // Both counts are cast to Byte, which would wrap around above 255.
                        int thisCobraNetUtilisationFigureIfTransmitterIsAllocatedThisCombination = TeltetiaCobraNetNetworkUsage.ComputeCobraNetDSPClockCyclesToTransmitACobraNetBundle((Byte)unionOfInputChannels.Count, (Byte)unionOfDestinationDevices.Count);

                        // Strict less-than means that when two costs tie, the transmitter earlier
                        // in the list is kept.
                        if (cheapestViableTransmitter == null || thisCobraNetUtilisationFigureIfTransmitterIsAllocatedThisCombination < cheapestCobraNetUtilisationFigure)
                        {
                            cheapestViableTransmitter = transmitter;
                            cheapestCobraNetUtilisationFigure = thisCobraNetUtilisationFigureIfTransmitterIsAllocatedThisCombination;
                        }
                    }
                }

                // Now allocate a bundle to the best transmitter, or report this as an irrecoverable failure
                if (cheapestViableTransmitter != null)
                {
                    this.backgroundChannelDestinationGroups.Remove(destinationGroup);       // No longer need to allocate this destination group
                    cheapestViableTransmitter.Add(destinationGroup);                                      // Add it to the cheapest viable transmitter
                    return true;
                }
            }

            return false;
        }
    }
}
