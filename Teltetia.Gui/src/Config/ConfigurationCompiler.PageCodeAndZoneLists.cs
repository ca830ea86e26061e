/*
 * Compiles one world's page codes, emergency page codes, zones and emergency zones into config
 * blocks stored on a WorldCompilation. Each method first clears the WorldCompilation collections
 * it fills and then rebuilds them. Every block it creates goes into a per-kind lookup keyed by
 * page number or zone id, and is also passed to AddWorldConfigBlock. Regular page codes split
 * their zones into one zone-list block per remote world and one block with world id 0 for the
 * compiled world's own zones. Emergency zone ids are shifted by World.MaxZoneId and emergency page
 * numbers by EmergencyPageCodeOffset, so both stay apart from regular ids. Zone device lists and
 * zone default states come from the background channels, device outputs and control inputs that
 * reference each zone.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Firmware.Package;
using Teltetia.Network.Config;
using Teltetia.Network.Protocols;
using Teltetia.Gui.AudioFiles;
using Teltetia.Framework;
using Teltetia.Gui.Services;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;


namespace Teltetia.Gui.Config
{
    public partial class ConfigurationCompiler
    {
        /// <summary>
        /// Creates the Page Codes for a World.
        /// </summary>
        private void CreateWorldPageCodeList(Universe universe, WorldCompilation worldCompilation)
        {
            // Clearing all three first lets the method run again on the same WorldCompilation, so
            // entries from an earlier run do not remain next to the new ones added per PageNo
            // below.
            worldCompilation.PageCodeConfigBlocks.Clear();
            worldCompilation.PageCodeWorldZoneListConfigBlocks.Clear();
            worldCompilation.PageCodeAudioFileListConfigBlocks.Clear();

            foreach (PageCode pageCode in worldCompilation.World.PageCodes)
            {
                #region Page Code Audio File Lists

                // Only recorded announcements get an audio-file list block; live pages skip this
                // region entirely.
                if (pageCode.IsRecordedAnnouncement)
                {
                    List<uint> configBlockAudioFiles = new List<uint>();
                    foreach (PageCodeAudioFile pageCodeAudioFile in pageCode.PageCodeAudioFiles)
                    {
                        // Each entry is one uint id built from the audio file's type and number,
                        // kept in the order the page code lists its audio files.
                        configBlockAudioFiles.Add(ConfigBlockAudioFile.CreateIdForAudioFile(pageCodeAudioFile.AudioFile.AudioFileType, pageCodeAudioFile.AudioFile.AudioFileNo));
                    }
                    ConfigBlockPageCodeAudioFileList configBlockPageCodeAudioFileList = new ConfigBlockPageCodeAudioFileList(pageCode.PageNo, configBlockAudioFiles, Project.IsTeltetiaReleaseVersion);
                    // Keyed by page number, the same key used for the zone-list and page-code
                    // lookups below.
                    worldCompilation.PageCodeAudioFileListConfigBlocks.Add(pageCode.PageNo, configBlockPageCodeAudioFileList);
                    AddWorldConfigBlock(worldCompilation, configBlockPageCodeAudioFileList);
                }

                #endregion

                #region Zone List

                // worldZoneList holds one entry per remote world with that world's zone ids.
                // worldIds records each distinct remote world id in first-seen order, so
                // numberOfWorldsTargeted always equals its count. localZones gathers zones of the
                // world being compiled.
                List<ConfigStructureWorldZones> worldZoneList = new List<ConfigStructureWorldZones>();
                bool worldMatched = false;
                ushort numberOfWorldsTargeted = 0;
                List<byte> worldIds = new List<byte>();
                List<byte> localZones = new List<byte>();
                foreach (Zone zone in pageCode.Zones)
                {
                    // The initial value is only read in the remote branch, where it is reassigned
                    // from the universe lookup.
                    World World = worldCompilation.World;
                    if (zone.World != worldCompilation.World)
                    {
                        // A remote zone's world is resolved through the universe by id; when the
                        // lookup gives null, the zone is left out of every list and is not
                        // counted.
                        World = universe.GetWorldById(zone.World.Id);
                        if (World != null)
                        {
                            // Example: zones A1 and A2 from world 5 and B1 from world 7 give
                            // worldIds [5, 7] and a count of 2, because the second zone of world 5
                            // does not raise the count.
                            if (!worldIds.Contains(World.Id))
                            {
                                numberOfWorldsTargeted++;
                                worldIds.Add(World.Id);
                            }
                            // Reset for each zone; the scan appends the zone id to the entry
                            // already held for this world. Entries stay unique per world because a
                            // new one is created only when the scan finds no match.
                            worldMatched = false;
                            for (int wordCount = 0; wordCount < worldZoneList.Count; wordCount++)
                            {
                                if (worldZoneList[wordCount].Id == World.Id)
                                {
                                    worldZoneList[wordCount].Zones.Add(zone.Id);
                                    worldMatched = true;
                                }
                            }
                            // The first zone seen from a world starts that world's entry with a
                            // one-element zone list.
                            if (!worldMatched)
                            {
                                List<byte> zoneList = new List<byte>();
                                zoneList.Add(zone.Id);
                                ConfigStructureWorldZones worldZone = new ConfigStructureWorldZones(World.Id, zoneList);
                                worldZoneList.Add(worldZone);
                            }
                        }
                    }
                    else
                    {
                        localZones.Add(zone.Id);
                    }
                }
                List<ConfigBlockPageCodeWorldZoneList> pageConfiguration = new List<ConfigBlockPageCodeWorldZoneList>();

                // Create a ZoneList Configuration Block for each World
                for (int worldNumber = 0; worldNumber < worldZoneList.Count; worldNumber++)
                {
                    // Remote-world blocks follow the order in which each world first appears in
                    // pageCode.Zones. Convert.ToUInt16 throws OverflowException if PageNo lies
                    // outside 0 to 65535.
                    ConfigBlockPageCodeWorldZoneList configBlockPageCodeWorldZoneList = new ConfigBlockPageCodeWorldZoneList(Convert.ToUInt16(pageCode.PageNo), worldZoneList[worldNumber].Id, worldZoneList[worldNumber].Zones, Project.IsTeltetiaReleaseVersion);
                    pageConfiguration.Add(configBlockPageCodeWorldZoneList);
                    AddWorldConfigBlock(worldCompilation, configBlockPageCodeWorldZoneList);
                }

                // Create a "local" World ZoneList Configuration Block if there are local zones.
                if (localZones.Count > 0)
                {
                    // World id 0 marks the compiled world's own zones; this block comes after all
                    // remote-world blocks and is left out when the page has no local zones.
                    ConfigBlockPageCodeWorldZoneList configBlockPageCodeWorldZoneList = new ConfigBlockPageCodeWorldZoneList(Convert.ToUInt16(pageCode.PageNo), (byte)0, localZones, Project.IsTeltetiaReleaseVersion);
                    pageConfiguration.Add(configBlockPageCodeWorldZoneList);
                    AddWorldConfigBlock(worldCompilation, configBlockPageCodeWorldZoneList);
                }
                // A page with no resolvable zones still gets an entry here, holding an empty list.
                worldCompilation.PageCodeWorldZoneListConfigBlocks.Add(pageCode.PageNo, pageConfiguration);

                #endregion

                #region PageCode

                // Live with duration 0 stays in effect for any LivePageLengthType not matched by
                // the branches below.
                PageTypes pageType = PageTypes.Live;
                ushort duration = 0;
                if (pageCode.IsRecordedAnnouncement)
                {
                    pageType = PageTypes.Playback;
                    // Audio files whose status lookup returns null add nothing to the total.
                    float recordedAnnouncementDuration = 0;
                    foreach (PageCodeAudioFile pcaf in pageCode.PageCodeAudioFiles)
                    {
                        AudioFileStatus afs = AudioFileService.GetAudioFileStatus(pcaf.AudioFile);
                        if (afs != null)
                        {
                            recordedAnnouncementDuration += afs.LengthInSeconds;
                        }
                    }
                    // Rounds the summed length up to whole seconds: files of 3.2 s and 4.5 s sum
                    // to 7.7 and give a duration of 8.
                    duration = (ushort)Math.Ceiling(recordedAnnouncementDuration);
                }
                else if (pageCode.LivePageLengthType == LivePageLengthType.Universe)
                {
                    duration = 0;
                    // Universe length keeps duration 0 and lets DelayedRelease choose Delayed over
                    // Live.
                    pageType = (pageCode.DelayedRelease) ? PageTypes.Delayed : PageTypes.Live;
                }
                else if (pageCode.LivePageLengthType == LivePageLengthType.Infinite)
                {
                    duration = 0;
                    // Infinite length always gives Perpetual, whatever DelayedRelease says.
                    pageType = PageTypes.Perpetual;
                }
                else if (pageCode.LivePageLengthType == LivePageLengthType.Custom)
                {
                    duration = (ushort)pageCode.CustomPageLength;
                    // Custom lengths above 120 are always Live and ignore DelayedRelease; lengths
                    // of 120 or less honour it. Example: 150 with DelayedRelease gives Live, 90
                    // with DelayedRelease gives Delayed, and duration is the custom length in both
                    // cases.
                    if (pageCode.CustomPageLength > 120)
                    {
                        pageType = PageTypes.Live;
                    }
                    else
                    {
                        pageType = (pageCode.DelayedRelease) ? PageTypes.Delayed : PageTypes.Live;
                    }

                }
                // Auto-repeat counts and intervals are narrowed to ushort. numberOfWorldsTargeted
                // and worldIds describe only remote worlds; the local world is not included in
                // either.
                ConfigBlockPageCode configBlockPageCode = new ConfigBlockPageCode(  pageCode.PageNo,
                                                                                    pageCode.Name,
                                                                                    pageCode.PagingPriority,
                                                                                    pageCode.PlayPreamble,
                                                                                    pageCode.StoreAndForward,
                                                                                    duration,
                                                                                    pageType,
                                                                                    pageCode.AutoRepeat.Enabled,
                                                                                    pageCode.AutoRepeat.AllowInfinitePlayback,
                                                                                    pageCode.AutoRepeat.IsInfinitePlayback,
                                                                                    pageCode.AutoRepeat.CanModifyRepetitionCount,
                                                                                    pageCode.AutoRepeat.CanModifyRepetitionInterval,
                                                                                    pageCode.AutoRepeat.IsRepetitionIntervalSecondBased,
                                                                                        (ushort)pageCode.AutoRepeat.RepetitionCount,
                                                                                        (ushort)pageCode.AutoRepeat.MinimumRepetitionCount,
                                                                                        (ushort)pageCode.AutoRepeat.MaximumRepetitionCount,
                                                                                        (ushort)pageCode.AutoRepeat.RepetitionInterval,
                                                                                        (ushort)pageCode.AutoRepeat.MinimumRepetitionInterval,
                                                                                        (ushort)pageCode.AutoRepeat.MaximumRepetitionInterval,
                                                                        (ushort)0,
                                                                        numberOfWorldsTargeted,
                                                                        worldIds,
                                                                        pageCode.StreamLiveToRemoteWorlds,
                                                                        Project.IsTeltetiaReleaseVersion);
                // The page-code block is added after this page's audio-file list and zone-list
                // blocks, the same order the emergency pages use.
                AddWorldConfigBlock(worldCompilation, configBlockPageCode);

                // Keyed by PageNo alongside the audio-file and zone-list lookups for the same
                // page.
                worldCompilation.PageCodeConfigBlocks.Add(pageCode.PageNo, configBlockPageCode);

                #endregion
            }
        }

        /// <summary>
        /// Creates the Emergency Page Codes for a World.
        /// </summary>
        private void CreateEmergencyPageCodeList(WorldCompilation worldCompilation)
        {
            // Both lookups are cleared so a rerun rebuilds them; their entries are keyed by the
            // offset page number, not the raw PageNo.
            worldCompilation.EmergencyPageCodeConfigBlocks.Clear();
            worldCompilation.EmergencyPageCodeWorldZoneListConfigBlocks.Clear();

            foreach (EmergencyPageCode emergencyPageCode in worldCompilation.World.EmergencyPageCodes)
            {
                List<byte> emergencyZones = new List<byte>();
                foreach (EmergencyZone emergencyZone in emergencyPageCode.EmergencyZones)
                {
                    // Emergency zone ids are shifted above the regular zone range by MaxZoneId,
                    // the same shift CreateEmergencyZoneList uses, so both refer to the same ids.
                    // Example: MaxZoneId 64 and emergency zone 3 give 67.
                    emergencyZones.Add((byte)(emergencyZone.Id + worldCompilation.World.MaxZoneId));
                }
                // Adding EmergencyPageCodeOffset keeps emergency page numbers apart from regular
                // ones; Convert.ToUInt16 throws OverflowException when the sum falls outside the
                // ushort range.
                ushort pageCodeNo = Convert.ToUInt16((int)ConfigOffsets.EmergencyPageCodeOffset + emergencyPageCode.PageNo);
                // Every emergency zone belongs to the compiled world, so each emergency page gets
                // exactly one zone-list block, with world id 0.
                ConfigBlockPageCodeWorldZoneList configBlockEmergencyPageCodeWorldZoneList = new ConfigBlockPageCodeWorldZoneList(pageCodeNo, (byte)0, emergencyZones, Project.IsTeltetiaReleaseVersion);
                worldCompilation.EmergencyPageCodeWorldZoneListConfigBlocks.Add(pageCodeNo, configBlockEmergencyPageCodeWorldZoneList);
                AddWorldConfigBlock(worldCompilation, configBlockEmergencyPageCodeWorldZoneList);

                // Unlike regular pages, emergency pages never become Delayed or Playback, and
                // DelayedRelease is not consulted.
                PageTypes pageType = PageTypes.Live;
                ushort duration = 0;
                if (emergencyPageCode.EmergencyPageLengthType == LivePageLengthType.Universe)
                {
                    duration = 0;
                    pageType = PageTypes.Live;
                }
                else if (emergencyPageCode.EmergencyPageLengthType == LivePageLengthType.Infinite)
                {
                    duration = 0;
                    pageType = PageTypes.Perpetual;
                }
                else if (emergencyPageCode.EmergencyPageLengthType == LivePageLengthType.Custom)
                {
                    // The custom length is used as is, without the 120-second threshold that
                    // regular pages apply.
                    duration = (ushort)emergencyPageCode.CustomPageLength;
                    pageType = PageTypes.Live;
                }
                // Uses the shorter constructor: no auto-repeat settings are passed, and the zero
                // count with an empty world id list means no remote worlds are targeted.
                ConfigBlockPageCode configBlockEmergencyPageCode = new ConfigBlockPageCode(pageCodeNo,
                                                                                            emergencyPageCode.Name,
                                                                                            emergencyPageCode.PagingPriority,
                                                                                            emergencyPageCode.PlayPreamble,
                                                                                            emergencyPageCode.StoreAndForward,
                                                                                            duration,
                                                                                            pageType,
                                                                                            (ushort)0,
                                                                                            (ushort)0,
                                                                                            new List<byte>(),
                                                                                            Project.IsTeltetiaReleaseVersion);
                worldCompilation.EmergencyPageCodeConfigBlocks.Add(pageCodeNo, configBlockEmergencyPageCode);
                // As with regular pages, the zone-list block is added before the page-code block.
                AddWorldConfigBlock(worldCompilation, configBlockEmergencyPageCode);

            }
        }

        /// <summary>
        /// Creates the list of devices that this World should send Log Messages to.
        /// </summary>
        private void CreateLogMessageServersList(WorldCompilation worldCompilation)
        {
            // One entry per MS1 in the world, in the world's order; with no MS1s the block is
            // still built, with an empty list.
            List<ConfigStructureDevice> messageServers = new List<ConfigStructureDevice>();
            foreach (MS1 ms1 in worldCompilation.World.MS1s)
            {
                ConfigStructureDevice messageServerDevice = new ConfigStructureDevice(DeviceType.MS1, ms1.Id);
                messageServers.Add(messageServerDevice);
            }
            // The single block is replaced rather than cleared, so a rerun keeps only the newest
            // block.
            worldCompilation.MessageServersConfigBlock = new ConfigBlockMSGServerList(messageServers, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, worldCompilation.MessageServersConfigBlock);
        }

        /// <summary>
        /// Create the list of AudioInputBundles and BundleChannels that are associated with background channels for each Zone
        /// </summary>
        private void CreateZoneBGMList(WorldCompilation worldCompilation)
        {
            // Rebuilt on each run; one block per zone, keyed by zone id.
            worldCompilation.ZoneBGMListConfigBlocks.Clear();
            foreach (Zone zone in worldCompilation.World.Zones)
            {
                List<ConfigStructureBGMSource> configBGMList = new List<ConfigStructureBGMSource>();
                foreach (ZoneBackgroundSourceEntity backgroundSource in zone.BackgroundChannels)
                {
                    // Each background channel contributes its input's bundle, bundle channel and
                    // name, in the zone's channel order.
                    configBGMList.Add(new ConfigStructureBGMSource(backgroundSource.AudioInputChannel.Bundle, backgroundSource.AudioInputChannel.BundleChannel, backgroundSource.AudioInputChannel.Name));
                }
                if (zone.LocalInput == true)
                {
                    // The local input is represented as bundle 0, channel 1, appended after all
                    // background channels; CreateZoneDeviceList uses the same pair as the default
                    // source when a zone has no background channels.
                    configBGMList.Add(new ConfigStructureBGMSource((ushort)0, (byte)1, zone.LocalInputName));
                }
                ConfigBlockBGMList configBlockZoneBGMList = new ConfigBlockBGMList(zone.Id, configBGMList, Project.IsTeltetiaReleaseVersion);
                worldCompilation.ZoneBGMListConfigBlocks.Add(zone.Id, configBlockZoneBGMList);
                AddWorldConfigBlock(worldCompilation, configBlockZoneBGMList);
            }
        }

        /// <summary>
        /// Create the list of Devices in each Zone
        /// </summary>
        private void CreateZoneDeviceList(WorldCompilation worldCompilation)
        {
            // The dictionary and the list are cleared together because both receive the same zone
            // info objects below.
            worldCompilation.ZoneDeviceListConfigBlocks.Clear();
            worldCompilation.ZoneIdNameAndDefaultStateDictionary.Clear();
            worldCompilation.ListOfZoneIdNameAndDefaultStates.Clear();
            foreach (Zone zone in worldCompilation.World.Zones)
            {
                // Built fresh for each zone; each device category below appends the devices tied
                // to this zone.
                List<ConfigStructureDevice> deviceList = new List<ConfigStructureDevice>();
                foreach (WR1 wr1 in worldCompilation.World.WR1s)
                {
                    // A WR1 is included only when its assigned Zone is this zone.
                    if (wr1.Zone == zone)
                    {
                        ConfigStructureDevice wr1Device = new ConfigStructureDevice(DeviceType.WR1, wr1.Id);
                        deviceList.Add(wr1Device);
                    }
                }
                // Only primary processors are iterated; a secondary is added through its primary.
                foreach (NetworkedAmplifierProcessor nap in worldCompilation.World.GetPrimaryNetworkedAmplifierProcessors())
                {
                    ConfigStructureDevice napDevice = new ConfigStructureDevice(nap.DeviceType, nap.Id);
                    // The processor, followed by its secondary if it has one, is added once any
                    // ANC program source's lowest output channel lies in this zone; the break
                    // stops after the first match so the pair is not added once per source.
                    foreach (ANCProgramSource ancProgramSource in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(nap))
                    {
                        if (ancProgramSource.LowestOutputChannel.Zone == zone)
                        {
                            deviceList.Add(napDevice);
                            if (nap.Secondary != null)
                            {
                                deviceList.Add(new ConfigStructureDevice(nap.DeviceType, nap.Secondary.Id));
                            }
                            break;
                        }
                    }
                    // A VO4e can also join the zone through control inputs whose zone-state events
                    // list it.
                    if (nap is VO4e)
                    {
                        VO4e vo4e = (VO4e)nap;
                        ProcessControlInputZoneDeviceList(zone, napDevice, deviceList, vo4e.ControlInputs);
                        if (vo4e.Secondary != null)
                        {
                            ConfigStructureDevice napSecondaryDevice = new ConfigStructureDevice(vo4e.DeviceType, vo4e.Secondary.Id);
                            // Covers a primary that joined only through control inputs, which does
                            // not add the secondary; both Contains checks depend on how
                            // ConfigStructureDevice compares for equality.
                            if (deviceList.Contains(napDevice) && !deviceList.Contains(napSecondaryDevice))
                            {
                                deviceList.Add(napSecondaryDevice);
                            }
                        }
                    }
                }
                foreach (VO4 v04 in worldCompilation.World.VO4s)
                {
                    ConfigStructureDevice vo4Device = new ConfigStructureDevice(DeviceType.VO4, v04.Id);
                    foreach (DeviceAudioOutputChannel output in v04.OutputChannels)
                    {
                        if (output.Zone == zone)
                        {
                            // A VO4 is added once when any of its output channels drives this
                            // zone.
                            deviceList.Add(vo4Device);
                            break;
                        }
                    }
                    // Control inputs are checked too; the helper does not add the same device
                    // instance a second time.
                    ProcessControlInputZoneDeviceList(zone, vo4Device, deviceList, v04.ControlInputs);
                }
                foreach (VI6 vi6 in worldCompilation.World.VI6s)
                {
                    ConfigStructureDevice vi6Device = new ConfigStructureDevice(DeviceType.VI6, vi6.Id);
                    // VI6, VI8, VoIP1 and POTS1 devices are placed in a zone only through control
                    // inputs with zone-state events.
                    ProcessControlInputZoneDeviceList(zone, vi6Device, deviceList, vi6.ControlInputs);
                }
                foreach (VI8 vi8 in worldCompilation.World.VI8s)
                {
                    ConfigStructureDevice vi8Device = new ConfigStructureDevice(DeviceType.VI8, vi8.Id);
                    ProcessControlInputZoneDeviceList(zone, vi8Device, deviceList, vi8.ControlInputs);
                }
                foreach (VoIP1 voIP1 in worldCompilation.World.VoIP1s)
                {
                    ConfigStructureDevice voIP1Device = new ConfigStructureDevice(DeviceType.VoIP1, voIP1.Id);
                    ProcessControlInputZoneDeviceList(zone, voIP1Device, deviceList, voIP1.ControlInputs);
                }
                foreach (POTS1 pots1 in worldCompilation.World.POTS1s)
                {
                    ConfigStructureDevice pots1Device = new ConfigStructureDevice(DeviceType.POTS1, pots1.Id);
                    ProcessControlInputZoneDeviceList(zone, pots1Device, deviceList, pots1.ControlInputs);
                }
                foreach (GPIO1 gpio1 in worldCompilation.World.GPIO1s)
                {
                    ConfigStructureDevice gpio1Device = new ConfigStructureDevice(DeviceType.GPIO1, gpio1.Id);
                    // The option module is cast to IM16G, so a module of another type makes the
                    // cast throw InvalidCastException. An input counts only if its event type is
                    // ZoneState and that zone-state event lists this zone.
                    foreach (IM16GInput input in ((IM16G)gpio1.OptionModule).Inputs)
                    {
                        if (input.LogicEventType == LogicInputEventType.ZoneState && ((ZoneStateLogicEvent)input.LogicEvent).Zones.Contains(zone))
                        {
                            deviceList.Add(gpio1Device);
                            break;
                        }
                    }
                }
                // Every MS1 goes into every zone's list, with no zone test.
                foreach (MS1 ms1 in worldCompilation.World.MS1s)
                {
                    ConfigStructureDevice ms1Device = new ConfigStructureDevice(DeviceType.MS1, ms1.Id);
                    deviceList.Add(ms1Device);
                }

                ConfigBlockZoneDeviceList configBlockZoneDeviceList = new ConfigBlockZoneDeviceList(zone.Id, deviceList, Project.IsTeltetiaReleaseVersion);
                worldCompilation.ZoneDeviceListConfigBlocks.Add(zone.Id, configBlockZoneDeviceList);
                AddWorldConfigBlock(worldCompilation, configBlockZoneDeviceList);

                ConfigStructureZoneInfo zoneInfo = new ConfigStructureZoneInfo();
                zoneInfo.Id = zone.Id;
                zoneInfo.Name = zone.Name;
                zoneInfo.Description = zone.Description;
                zoneInfo.LocalInput = zone.LocalInput;
                zoneInfo.LocalInputName = zone.LocalInputName;
                zoneInfo.PageInhibitPriorityThreshold = zone.PageInhibitPriorityThreshold;
                // The default source is the first background channel; otherwise the local input as
                // bundle 0, channel 1; otherwise bundle 0, channel 0. Example: a zone with no
                // background channels and LocalInput true defaults to 0/1.
                ushort defaultBundle = 0;
                byte defaultBundleChannel = 0;
                if (zone.BackgroundChannels.Count > 0)
                {
                    defaultBundle = zone.BackgroundChannels[0].AudioInputChannel.Bundle;
                    defaultBundleChannel = zone.BackgroundChannels[0].AudioInputChannel.BundleChannel;
                }
                else if (zone.LocalInput == true)
                {
                    defaultBundle = 0;
                    defaultBundleChannel = 1;
                }
                // The default state is generated with the four flags false, a zero byte and the
                // chosen bundle and channel.
                zoneInfo.DefaultState = ZoneProtocol.GenerateZoneControlState(false, false, false, false, (byte)0, defaultBundle, defaultBundleChannel);
                worldCompilation.ZoneIdNameAndDefaultStateDictionary.Add(zone.Id, zoneInfo);
                // The list keeps the world's zone order, while the dictionary gives lookup by zone
                // id.
                worldCompilation.ListOfZoneIdNameAndDefaultStates.Add(zoneInfo);
            }
        }

        /// <summary>
        /// Processes a Control Input list and update the ZoneDeviceList.
        /// </summary>
        private static void ProcessControlInputZoneDeviceList(Zone zone, ConfigStructureDevice device, List<ConfigStructureDevice> zoneDeviceList, BaseList<DigitalControlInput> controlInputs)
        {
            // Inputs for which GetLogicEvent gives null are skipped; the others are scanned for
            // this zone.
            foreach (DigitalControlInput digitalControlInput in controlInputs)
            {
                ZoneStateLogicEvent logicEvent = digitalControlInput.GetLogicEvent<ZoneStateLogicEvent>();
                if (logicEvent != null)
                {
                    foreach (Zone checkZone in logicEvent.Zones)
                    {
                        if (checkZone == zone)
                        {
                            // The Contains check on the same device instance keeps the device from
                            // being listed twice when several inputs, or an earlier outputs check,
                            // match this zone. Each break ends only the zone scan, and the outer
                            // loop goes on with the remaining inputs.
                            if (zoneDeviceList.Contains(device))
                            {
                                break;
                            }
                            zoneDeviceList.Add(device);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processes a Control Input list and update the ZoneDeviceList.
        /// </summary>
        private static void ProcessControlInputZoneDeviceList(Zone zone, ConfigStructureDevice device, List<ConfigStructureDevice> zoneDeviceList, BaseList<DeviceControlInput> controlInputs)
        {
            // Same logic as the DigitalControlInput overload, applied to DeviceControlInput lists,
            // so a change to one should be mirrored in the other.
            foreach (DeviceControlInput deviceControlInput in controlInputs)
            {
                ZoneStateLogicEvent logicEvent = deviceControlInput.GetLogicEvent<ZoneStateLogicEvent>();
                if (logicEvent != null)
                {
                    foreach (Zone checkZone in logicEvent.Zones)
                    {
                        if (checkZone == zone)
                        {
                            if (zoneDeviceList.Contains(device))
                            {
                                break;
                            }
                            zoneDeviceList.Add(device);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create the list of Emergency Zone definitions for a World.
        /// </summary>
        private void CreateEmergencyZoneList(WorldCompilation worldCompilation)
        {
            // Both collections are cleared so a rerun rebuilds them with the same definition
            // objects.
            worldCompilation.EmergencyZoneDefinitionDictionary.Clear();
            worldCompilation.ListOfEmergencyZoneDefinitions.Clear();

            foreach (EmergencyZone zone in worldCompilation.World.EmergencyZones)
            {
                // The definition carries the shifted id zone.Id + MaxZoneId, matching the zone ids
                // in emergency page zone lists; PhasedEvacDelay is narrowed to uint.
                ConfigStructureEmergencyZoneDefinition zoneInfo = new ConfigStructureEmergencyZoneDefinition((byte)(zone.Id + worldCompilation.World.MaxZoneId),
                                                                                                                                            zone.Name, (uint)zone.PhasedEvacDelay, zone.Description);
                // The dictionary is keyed by the unshifted emergency zone id, while the stored
                // definition holds the shifted id.
                worldCompilation.EmergencyZoneDefinitionDictionary.Add(zone.Id, zoneInfo);
                worldCompilation.ListOfEmergencyZoneDefinitions.Add(zoneInfo);
            }
        }
    }
}
