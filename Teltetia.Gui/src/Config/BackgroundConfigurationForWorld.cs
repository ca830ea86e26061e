using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// This object stores background audio configuration details for all zones in a world.
    /// </summary>
    internal class BackgroundConfigurationForWorld
    {
        private World world;
        /// <summary>
        /// Created empty and never filled here, so callers must populate it themselves.
        /// </summary>
        private Dictionary<IAudioInputChannel, HardwareDevice> backgroundChannelsTransmittedByTeltetiaDevices;
        private Dictionary<IAudioInputChannel, HashSet<Zone>> backgroundChannelToZoneMap;
        private Dictionary<IAudioInputChannel, HashSet<HardwareDevice>> outputDevicesThatNeedToListenToThisBackgroundAudioChannel;
        private Dictionary<Zone, HashSet<IAudioInputChannel>> zoneToBackgroundChannelMap;
        private Dictionary<Zone, HashSet<HardwareDevice>> outputDevicesAssignedToEachZone;
        private Dictionary<HardwareDevice, Dictionary<Zone, int>> zonesAssignedToEachOutputDevice;

        /// <summary>
        /// Create a configuration for a world.
        /// </summary>
        /// <param name="world"></param>
        public BackgroundConfigurationForWorld(World world)
        {
            // The order matters: the zone-to-device map must be built before computing which
            // output devices listen to which channel, because that step reads it.
            this.world = world;
            this.backgroundChannelsTransmittedByTeltetiaDevices = new Dictionary<IAudioInputChannel, HardwareDevice>();

            BackgroundConfigurationForWorld.GenerateMapsForLookingUpZoneAssignmentsInWorld(world, out this.outputDevicesAssignedToEachZone, out this.zonesAssignedToEachOutputDevice);
            this.outputDevicesThatNeedToListenToThisBackgroundAudioChannel = BackgroundConfigurationForWorld.DetermineOutputDevicesThatNeedToListenToEachBackgroundAudioChannelInWorld(world, this.outputDevicesAssignedToEachZone);
            BackgroundConfigurationForWorld.GenerateZoneToBackgroundChannelAndBackgroundChannelToZoneMaps(world, out this.zoneToBackgroundChannelMap, out this.backgroundChannelToZoneMap);
        }

        public World World
        {
            get { return this.world; }
        }

        public Dictionary<IAudioInputChannel, HardwareDevice> BackgroundChannelsTransmittedByTeltetiaDevices
        {
            get { return this.backgroundChannelsTransmittedByTeltetiaDevices; }
        }

        public Dictionary<IAudioInputChannel, HashSet<HardwareDevice>> OutputDevicesThatNeedToListenToThisBackgroundAudioChannel
        {
            get { return outputDevicesThatNeedToListenToThisBackgroundAudioChannel; }
        }

        public Dictionary<HardwareDevice, Dictionary<Zone, int>> ZonesAssignedToEachOutputDevice
        {
            get { return this.zonesAssignedToEachOutputDevice; }
        }

        public Dictionary<Zone, HashSet<HardwareDevice>> OutputDevicesAssignedToEachZone
        {
            get { return this.outputDevicesAssignedToEachZone; }
        }

        public Dictionary<IAudioInputChannel, HashSet<Zone>> ZonesThatEachBackgroundChannelIsAssignedToInWorld
        {
            get { return this.backgroundChannelToZoneMap; }
        }

        public Dictionary<Zone, HashSet<IAudioInputChannel>> BackgroundChannelsAssignedToEachZoneInWorld
        {
            get { return this.zoneToBackgroundChannelMap; }
        }

        private static Dictionary<IAudioInputChannel, HashSet<HardwareDevice>> DetermineOutputDevicesThatNeedToListenToEachBackgroundAudioChannelInWorld(World world, Dictionary<Zone, HashSet<HardwareDevice>> outputDevicesAssignedToEachZone)
        {
            Dictionary<IAudioInputChannel, HashSet<HardwareDevice>> outputDevicesThatListenToBackgroundChannels = new Dictionary<IAudioInputChannel, HashSet<HardwareDevice>>();

            // Firstly, catalog all of the background sources
            foreach (IAudioInputChannel ip in world.GetListOfBackgroundInputChannels())
            {
                // Every background channel gets an entry even if no zone uses it, so the lookup on
                // line 678 cannot miss for channels listed by the world.
                outputDevicesThatListenToBackgroundChannels.Add(ip, new HashSet<HardwareDevice>());
            }

            // Now, for each zone, wire the background channels to the output/audio capable devices which deliver its audio (i.e., the devices which need to listen to the backgrounds that are played to a given zone)
            foreach (Zone z in world.Zones)
            {
                foreach (ZoneBackgroundSourceEntity b in z.BackgroundChannels)
                {
                    // A zone background channel that GetListOfBackgroundInputChannels did not
                    // return would throw KeyNotFoundException here.
                    outputDevicesThatListenToBackgroundChannels[b.AudioInputChannel].UnionWith(outputDevicesAssignedToEachZone[z]);
                }
            }

            return outputDevicesThatListenToBackgroundChannels;
        }

        private static void GenerateMapsForLookingUpZoneAssignmentsInWorld(World world, out Dictionary<Zone, HashSet<HardwareDevice>> outputDevicesAssignedToEachZone, out Dictionary<HardwareDevice, Dictionary<Zone, int>> zonesAssignedToEachOutputDevice)
        {
            outputDevicesAssignedToEachZone = new Dictionary<Zone, HashSet<HardwareDevice>>();
            zonesAssignedToEachOutputDevice = new Dictionary<HardwareDevice, Dictionary<Zone, int>>();

            // First - build a data structure that maps each output device to every zone (if any) to which they deliver audio (including multiple channels to the same zone).
            // There are some places where we need to loop through zones, and then determine what hardware delivers audio to that zone - so we'll generate that too.
            foreach (Zone z in world.Zones)
            {
                // Every zone gets an entry, so the indexers on lines 707 and 730 only fail for
                // zones that are not in world.Zones.
                outputDevicesAssignedToEachZone.Add(z, new HashSet<HardwareDevice>());          // There may be some zones for which no output/audio capable devices are assigned, which is an acceptable condition.
            }

            // Capture the set of zones assigned to each networked amp / audio capable device, as well as the device to zone map
            // HACK:  Zone has no way of associating to ANCProgramMatrixInputChannels in the system, and does not track its output routings at all.
            foreach (NetworkedAmplifierProcessor device in world.GetPrimaryNetworkedAmplifierProcessors())
            {
                // Add throws if a device shows up twice, for example if one device appears both as
                // an amplifier and as a VO4.
                zonesAssignedToEachOutputDevice.Add(device, new Dictionary<Zone, int>());
                
                foreach (ANCProgramSource ancProgramSource in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(device))
                {
                    // Each program source is mapped by its lowest output channel only, so it
                    // counts once toward that channel's zone.
                    if (ancProgramSource.LowestOutputChannel.Zone != null)
                    {
                        outputDevicesAssignedToEachZone[ancProgramSource.LowestOutputChannel.Zone].Add(device);

                        if (!zonesAssignedToEachOutputDevice[device].ContainsKey(ancProgramSource.LowestOutputChannel.Zone))
                        {
                            // The count is how many sources or channels feed a zone; for example,
                            // two VO4 outputs on the same zone give 2.
                            zonesAssignedToEachOutputDevice[device][ancProgramSource.LowestOutputChannel.Zone] = 1;
                        }
                        else
                        {
                            zonesAssignedToEachOutputDevice[device][ancProgramSource.LowestOutputChannel.Zone]++;
                        }
                    }
                }
            }

            // Now iterate through all VO4 devices and perform the same optimization.
            foreach (VO4 device in world.VO4s)
            {
                zonesAssignedToEachOutputDevice.Add(device, new Dictionary<Zone, int>());

                foreach (DeviceAudioOutputChannel outChannel in device.OutputChannels)
                {
                    if (outChannel.Zone != null)
                    {
                        outputDevicesAssignedToEachZone[outChannel.Zone].Add(device);

                        if (!zonesAssignedToEachOutputDevice[device].ContainsKey(outChannel.Zone))
                        {
                            zonesAssignedToEachOutputDevice[device][outChannel.Zone] = 1;
                        }
                        else
                        {
                            zonesAssignedToEachOutputDevice[device][outChannel.Zone]++;
                        }
                    }
                }
            }
        }

        private static void GenerateZoneToBackgroundChannelAndBackgroundChannelToZoneMaps(World world, out Dictionary<Zone, HashSet<IAudioInputChannel>> zoneToBackgroundChannelMap, out Dictionary<IAudioInputChannel, HashSet<Zone>> backgroundChannelToZoneMap)
        {
            zoneToBackgroundChannelMap = new Dictionary<Zone, HashSet<IAudioInputChannel>>();
            backgroundChannelToZoneMap = new Dictionary<IAudioInputChannel, HashSet<Zone>>();

            foreach (IAudioInputChannel aic in world.GetListOfBackgroundInputChannels())
            {
                // Channels start with empty zone sets, so a channel with no zones still shows up,
                // with an empty set.
                backgroundChannelToZoneMap.Add(aic, new HashSet<Zone>());
            }

            foreach (Zone z in world.Zones)
            {
                // Duplicates collapse in the set, so a channel that a zone lists twice is recorded
                // only once.
                HashSet<IAudioInputChannel> backgrounds = new HashSet<IAudioInputChannel>();

                foreach (ZoneBackgroundSourceEntity bg in z.BackgroundChannels)
                {
                    backgrounds.Add(bg.AudioInputChannel);
                    backgroundChannelToZoneMap[bg.AudioInputChannel].Add(z);
                }

                zoneToBackgroundChannelMap.Add(z, backgrounds);
            }
        }
    }
}
