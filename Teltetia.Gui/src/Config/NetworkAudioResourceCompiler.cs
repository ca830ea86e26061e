using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Works out how the CobraNet audio of a world is carried before the configuration is compiled:
    /// the background bundles each VI6 transmits, the bundles every CobraNet device sends and
    /// receives, and from the busiest device how many pages can be streamed at once.
    /// A background provider sends its backgrounds in one multicast bundle, or, when the
    /// allocation is optimised, in multi-unicast bundles to the devices that play them.
    /// </summary>
    public class NetworkAudioResourceCompiler
    {
        /// <summary>
        /// A VI6 has four background transmitters, and a transmitter sub-map holds eight channels.
        /// </summary>
        private const int BackgroundTransmittersPerDevice = 4;
        private const int ChannelsPerTransmitter = 8;

        /// <summary>
        /// A page is streamed as a single channel bundle.
        /// </summary>
        private static readonly AudioBundle SimultaneousPageBundle = new AudioBundle(CobraNetBundleTypes.Multicast, true, 1);

        public ResultsOfNetworkAudioResourceCompilation CompileNetworkAudioResourcesForWorld(World world, bool optimiseBackgroundAudioAllocation)
        {
            ResultsOfNetworkAudioResourceCompilation results = new ResultsOfNetworkAudioResourceCompilation(world, optimiseBackgroundAudioAllocation);
            BackgroundConfigurationForWorld backgroundConfiguration = new BackgroundConfigurationForWorld(world);
            CobraNetUtilisationDetailsForWorld utilisation = new CobraNetUtilisationDetailsForWorld(world, backgroundConfiguration);

            // Background transmitters of each VI6.
            Dictionary<HardwareDevice, List<ConfigStructureCobraNetTransmitter>> backgroundTransmitterConfiguration = new Dictionary<HardwareDevice, List<ConfigStructureCobraNetTransmitter>>();
            Dictionary<HardwareDevice, List<BackgroundDeviceAudioBundleTransmitter>> backgroundTransmitters = new Dictionary<HardwareDevice, List<BackgroundDeviceAudioBundleTransmitter>>();
            foreach (VI6 vi6 in world.VI6s)
            {
                List<BackgroundDeviceAudioBundleTransmitter> transmitters = AllocateBackgroundTransmitters(vi6, backgroundConfiguration, optimiseBackgroundAudioAllocation);
                backgroundTransmitters.Add(vi6, transmitters);
                backgroundTransmitterConfiguration.Add(vi6, CreateTransmitterConfiguration(vi6, transmitters));
            }

            // Bundles sent and received by each CobraNet device.
            foreach (HardwareDevice device in GetCobraNetDevicesInWorld(world))
            {
                Dictionary<int, AudioBundle> transmitted = new Dictionary<int, AudioBundle>();
                Dictionary<int, AudioBundle> received = new Dictionary<int, AudioBundle>();

                List<BackgroundDeviceAudioBundleTransmitter> transmitters;
                if (backgroundTransmitters.TryGetValue(device, out transmitters))
                {
                    foreach (BackgroundDeviceAudioBundleTransmitter transmitter in transmitters)
                    {
                        if (transmitter.NumberOfChannelsAssignedToTransmitter > 0)
                        {
                            int channels = transmitter.NumberOfChannelsAssignedToTransmitter;
                            transmitted.Add(transmitter.TransmitterNumber, transmitter.BundleType == CobraNetBundleTypes.MultiUnicast
                                ? new AudioBundle(channels, channels, transmitter.DestinationDevicesForBackgrounds.Count)
                                : new AudioBundle(transmitter.BundleType, true, channels));
                        }
                    }
                }
                AudioBundle bundle;
                if (utilisation.CobraNetOutputBundlesForWorld.TryGetValue(device, out bundle))
                {
                    transmitted.Add(transmitted.Count, bundle);
                }
                if (utilisation.LocalCobraNetInputBundlesForWorld.TryGetValue(device, out bundle))
                {
                    received.Add(received.Count, bundle);
                }

                CobraNetDeviceAudioResourceUtilisation deviceUtilisation = new CobraNetDeviceAudioResourceUtilisation(device.Name, true, transmitted, received);
                utilisation.CobraNetAudioResourceUtilisationForDevicesInWorld.Add(device, deviceUtilisation);
                utilisation.CobraNetDevicesInWorld.Add(device, new CobraNetNodeUtilisation(device, deviceUtilisation));
                if (transmitters != null)
                {
                    utilisation.BackgroundAudioProvidersInWorld[device] = new BackgroundAudioProvider(device, transmitters, deviceUtilisation);
                }
            }

            // The busiest device decides how many pages can be received at once; the InstantOn
            // pages of the VI8s take their share first.
            int worstCaseClockCycles = 0;
            foreach (CobraNetNodeUtilisation node in utilisation.CobraNetDevicesInWorld.Values)
            {
                worstCaseClockCycles = Math.Max(worstCaseClockCycles, ComputeTotalClockCyclesForCobraNetDeviceWithoutAnyReceiveCyclesForPagingOrMulticastTraffic(node.CobraNetDSPUtilisation, node.AudioResourceUtilisation));
            }
            int numberOfSimultaneousPages = TeltetiaCobraNetNetworkUsage.ComputeSimultaneousPagesPossibleBasedOnWorstCaseCobraNetDSPClockCycles(worstCaseClockCycles, SimultaneousPageBundle)
                - ComputeNumberOfSimultaneousInstantOnPagesConfiguredForWorld(world);

            bool transmitterLimitExceeded = !TeltetiaCobraNetNetworkUsage.WillTheDetailsOfTheActiveCobraNetTransmittersFitInBeatPacket(
                utilisation.CobraNetAudioResourceUtilisationForDevicesInWorld.Values, Math.Max(numberOfSimultaneousPages, 0));

            // A non-Teltetia device whose transmitters and receivers are all unassigned leaves the
            // user to say what it carries.
            bool userNeedsToProvideDetails = world.NonTeltetiaDevices.Any(d => d.Transmitters.All(t => !t.Enabled) && d.Receivers.All(r => !r.Enabled));

            results.SetResultsOfCompilation(numberOfSimultaneousPages, transmitterLimitExceeded, userNeedsToProvideDetails, false, backgroundTransmitterConfiguration);
            return results;
        }

        /// <summary>
        /// The local CobraNet inputs of a networked amplifier share one unicast bundle that the
        /// amplifier receives.
        /// </summary>
        public static Dictionary<HardwareDevice, AudioBundle> GenerateAudioBundlesForLocalCobraNetInputFeatureForWorld(World world)
        {
            Dictionary<HardwareDevice, AudioBundle> bundles = new Dictionary<HardwareDevice, AudioBundle>();
            foreach (NetworkedAmplifierProcessor amplifier in world.GetPrimaryNetworkedAmplifierProcessors())
            {
                int channels = 0;
                foreach (DeviceAudioOutputChannel channel in amplifier.OutputChannels)
                {
                    if (channel.LocalCobraNetInputEnabled)
                    {
                        channels++;
                    }
                }
                if (channels > 0)
                {
                    bundles.Add(amplifier, new AudioBundle(CobraNetBundleTypes.Unicast, true, channels));
                }
            }
            return bundles;
        }

        /// <summary>
        /// A VO4 or VO4e with its CobraNet output on transmits a single channel bundle.
        /// </summary>
        public static Dictionary<HardwareDevice, AudioBundle> GenerateAudioBundlesForTheCobraNetOutputFeatureForWorld(World world)
        {
            Dictionary<HardwareDevice, AudioBundle> bundles = new Dictionary<HardwareDevice, AudioBundle>();
            foreach (VO4 vo4 in world.VO4s)
            {
                if (vo4.CobraNetOutputEnabled)
                {
                    bundles.Add(vo4, new AudioBundle(CobraNetBundleTypes.Multicast, true, 1));
                }
            }
            foreach (VO4e vo4e in world.VO4es)
            {
                if (vo4e.CobraNetOutputEnabled)
                {
                    bundles.Add(vo4e, new AudioBundle(CobraNetBundleTypes.Multicast, true, 1));
                }
            }
            return bundles;
        }

        /// <summary>
        /// Paging and multicast reception is left out: what remains is what the device spends
        /// before any page arrives.
        /// </summary>
        public static int ComputeTotalClockCyclesForCobraNetDeviceWithoutAnyReceiveCyclesForPagingOrMulticastTraffic(CobraNetDSPUtilisation cobraNetDSPUtilisation, CobraNetDeviceAudioResourceUtilisation audioResourceUtilisation)
        {
            if (!audioResourceUtilisation.DeviceUtilisationNeedsToBeConsidered)
            {
                return 0;
            }
            return cobraNetDSPUtilisation.TotalClockCyclesRequiredExcludingMulticastTrafficReception;
        }

        /// <summary>
        /// Every VI8 streams its InstantOn page in a bundle of its own.
        /// </summary>
        public static int ComputeNumberOfSimultaneousInstantOnPagesConfiguredForWorld(World world)
        {
            return world.VI8s.Count;
        }

        /// <summary>
        /// Spreads the transmitters and receivers over the devices, one module each, in the order
        /// of the device list: the most expensive bundles first, each to the module with the fewest
        /// clock cycles so far that still has a free transmitter or receiver. A module does not
        /// receive a non-Teltetia bundle that it transmits itself.
        /// </summary>
        public static List<NonTeltetiaDeviceCobraNetModule> GenerateAutomaticBundleAssignmentsForNonTeltetiaDevices(IList<NonTeltetiaCobraNetDevice> devices, List<CobraNetTransmitter> transmitters, List<CobraNetReceiver> receivers)
        {
            List<NonTeltetiaDeviceCobraNetModule> modules = new List<NonTeltetiaDeviceCobraNetModule>();
            Dictionary<NonTeltetiaDeviceCobraNetModule, int> moduleCost = new Dictionary<NonTeltetiaDeviceCobraNetModule, int>();
            Dictionary<NonTeltetiaDeviceCobraNetModule, NonTeltetiaCobraNetDevice> moduleDevice = new Dictionary<NonTeltetiaDeviceCobraNetModule, NonTeltetiaCobraNetDevice>();
            for (int i = 0; i < devices.Count; i++)
            {
                NonTeltetiaDeviceCobraNetModule module = new NonTeltetiaDeviceCobraNetModule(devices[i].Type, i + 1);
                modules.Add(module);
                moduleCost.Add(module, 0);
                moduleDevice.Add(module, devices[i]);
            }

            List<NonTeltetiaDeviceTransmitterCost> transmitterCosts = transmitters.Select(t => new NonTeltetiaDeviceTransmitterCost(t, TeltetiaCobraNetNetworkUsage.ComputeCobraNetDSPClockCyclesToTransmitACobraNetBundle(t.ChannelCount, 1))).ToList();
            transmitterCosts.Sort(NonTeltetiaDeviceTransmitterCost.CompareCosts);
            transmitterCosts.Reverse();
            foreach (NonTeltetiaDeviceTransmitterCost cost in transmitterCosts)
            {
                NonTeltetiaDeviceCobraNetModule module = modules.Where(m => m.Transmitters.Count < moduleDevice[m].Transmitters.Count).OrderBy(m => moduleCost[m]).FirstOrDefault();
                if (module != null)
                {
                    module.Transmitters.Add(cost.Transmitter);
                    moduleCost[module] += cost.CostInCobraNetDSPCyclesToTransmitBundle;
                }
            }

            List<NonTeltetiaDeviceReceiverCost> receiverCosts = receivers.Select(r => new NonTeltetiaDeviceReceiverCost(r, TeltetiaCobraNetNetworkUsage.ComputeCobraNetDSPClockCyclesToReceiveASingleBundle(r.ChannelCount))).ToList();
            receiverCosts.Sort(NonTeltetiaDeviceReceiverCost.CompareCosts);
            receiverCosts.Reverse();
            foreach (NonTeltetiaDeviceReceiverCost cost in receiverCosts)
            {
                ReceiverForNonTeltetiaBundle bundle = cost.Receiver.Assignment as ReceiverForNonTeltetiaBundle;
                NonTeltetiaDeviceCobraNetModule module = modules.Where(m => m.Receivers.Count < moduleDevice[m].Receivers.Count
                    && (bundle == null || !m.Transmitters.Any(t => t.Assignment is TransmitterForNonTeltetiaBundle && ((TransmitterForNonTeltetiaBundle)t.Assignment).Bundle.BundleNumber == bundle.Bundle.BundleNumber)))
                    .OrderBy(m => moduleCost[m]).FirstOrDefault();
                if (module != null)
                {
                    module.Receivers.Add(cost.Receiver);
                    moduleCost[module] += cost.CostInCobraNetDSPCyclesToReceiveBundle;
                }
            }
            return modules;
        }

        /// <summary>
        /// A Tesira with two cards is two CobraNet modules: the first half of its transmitters and
        /// receivers belong to card 1, the second half to card 2.
        /// </summary>
        public static List<NonTeltetiaDeviceCobraNetModule> GenerateBundleAllocationsForATesiraTwoCardNonTeltetiaDevice(NonTeltetiaCobraNetDevice device)
        {
            List<NonTeltetiaDeviceCobraNetModule> modules = new List<NonTeltetiaDeviceCobraNetModule>();
            int transmittersPerCard = (device.Transmitters.Count + 1) / 2;
            int receiversPerCard = (device.Receivers.Count + 1) / 2;
            for (int card = 0; card < 2; card++)
            {
                NonTeltetiaDeviceCobraNetModule module = new NonTeltetiaDeviceCobraNetModule(device.Type, card + 1);
                module.Transmitters.AddRange(device.Transmitters.Skip(card * transmittersPerCard).Take(transmittersPerCard));
                module.Receivers.AddRange(device.Receivers.Skip(card * receiversPerCard).Take(receiversPerCard));
                modules.Add(module);
            }
            return modules;
        }

        /// <summary>
        /// The background inputs of the device that any zone plays go out together in one
        /// multicast bundle on the first transmitter, to every output device of those zones. When
        /// the allocation is to be optimised, the default allocator spreads them instead over the
        /// transmitters as multi-unicast bundles, where every bundle fits.
        /// </summary>
        private static List<BackgroundDeviceAudioBundleTransmitter> AllocateBackgroundTransmitters(HardwareDevice device, BackgroundConfigurationForWorld backgroundConfiguration, bool optimiseBackgroundAudioAllocation)
        {
            List<BackgroundDeviceAudioBundleTransmitter> transmitters = new List<BackgroundDeviceAudioBundleTransmitter>();
            for (byte i = 0; i < BackgroundTransmittersPerDevice; i++)
            {
                transmitters.Add(new BackgroundDeviceAudioBundleTransmitter(i));
            }

            List<BackgroundChannelDestination> destinations = new List<BackgroundChannelDestination>();
            foreach (KeyValuePair<IAudioInputChannel, HashSet<Zone>> channelZones in backgroundConfiguration.ZonesThatEachBackgroundChannelIsAssignedToInWorld)
            {
                DeviceAudioInputChannel channel = channelZones.Key as DeviceAudioInputChannel;
                if (channel == null || channel.HardwareDevice != device || channelZones.Value.Count == 0)
                {
                    continue;
                }
                backgroundConfiguration.BackgroundChannelsTransmittedByTeltetiaDevices[channel] = device;
                foreach (Zone zone in channelZones.Value)
                {
                    destinations.Add(new BackgroundChannelDestination(channel, zone, new HashSet<HardwareDevice>(backgroundConfiguration.OutputDevicesAssignedToEachZone[zone])));
                }
            }

            if (optimiseBackgroundAudioAllocation && destinations.Count > 0 && destinations.All(d => d.DestinationDevices.Count > 0))
            {
                List<List<GroupOfBackgroundChannelDestinations>> allocation = new List<List<GroupOfBackgroundChannelDestinations>>();
                foreach (BackgroundDeviceAudioBundleTransmitter transmitter in transmitters)
                {
                    allocation.Add(new List<GroupOfBackgroundChannelDestinations>());
                }
                List<GroupOfBackgroundChannelDestinations> groups = destinations.Select(d => new GroupOfBackgroundChannelDestinations(d)).ToList();
                if (new DefaultBackgroundChannelDestinationAllocator(groups, allocation).AllocateBackgroundChannelDestinationGroupsToTransmitters()
                    && allocation.All(t => t.SelectMany(g => g.BackgroundChannels).Distinct().Count() <= ChannelsPerTransmitter))
                {
                    for (int i = 0; i < allocation.Count; i++)
                    {
                        transmitters[i].SetBundleType(CobraNetBundleTypes.MultiUnicast);
                        foreach (BackgroundChannelDestination destination in allocation[i].SelectMany(g => g.BackgroundChannelDestinations))
                        {
                            transmitters[i].AssignBackgroundChannelDestinationToTransmitter(destination);
                        }
                    }
                    return transmitters;
                }
            }

            transmitters[0].SetBundleType(CobraNetBundleTypes.Multicast);
            foreach (BackgroundChannelDestination destination in destinations)
            {
                if (transmitters[0].AssignedBackgroundChannels.Count < ChannelsPerTransmitter || transmitters[0].AssignedBackgroundChannels.Contains(destination.Background))
                {
                    transmitters[0].AssignBackgroundChannelDestinationToTransmitter(destination);
                }
            }
            return transmitters;
        }

        /// <summary>
        /// Slot n of a sub-map holds the input channel number carried as bundle channel n + 1.
        /// </summary>
        private static List<ConfigStructureCobraNetTransmitter> CreateTransmitterConfiguration(HardwareDevice device, List<BackgroundDeviceAudioBundleTransmitter> transmitters)
        {
            List<ConfigStructureCobraNetTransmitter> configuration = new List<ConfigStructureCobraNetTransmitter>();
            foreach (BackgroundDeviceAudioBundleTransmitter transmitter in transmitters)
            {
                if (transmitter.NumberOfChannelsAssignedToTransmitter == 0)
                {
                    configuration.Add(new ConfigStructureCobraNetTransmitter());
                    continue;
                }
                byte[] subMap = new byte[ChannelsPerTransmitter];
                int slot = 0;
                foreach (DeviceAudioInputChannel channel in transmitter.AssignedBackgroundChannels.OrderBy(c => c.ChannelNumber))
                {
                    subMap[slot++] = channel.ChannelNumber;
                }
                bool multicast = transmitter.BundleType == CobraNetBundleTypes.Multicast;
                byte multiUnicastLimit = multicast ? (byte)0 : (byte)transmitter.DestinationDevicesForBackgrounds.Count;
                configuration.Add(new ConfigStructureCobraNetTransmitter(
                    BundleAllocation.GetAllocatedBundleNumber(device.DeviceType, device.Id, transmitter.TransmitterNumber),
                    multicast, multiUnicastLimit, (byte)slot, subMap));
            }
            return configuration;
        }

        private static IEnumerable<HardwareDevice> GetCobraNetDevicesInWorld(World world)
        {
            foreach (VI6 vi6 in world.VI6s)
            {
                yield return vi6;
            }
            foreach (NetworkedAmplifierProcessor amplifier in world.GetPrimaryNetworkedAmplifierProcessors())
            {
                yield return amplifier;
            }
            foreach (VO4 vo4 in world.VO4s)
            {
                yield return vo4;
            }
        }
    }
}
