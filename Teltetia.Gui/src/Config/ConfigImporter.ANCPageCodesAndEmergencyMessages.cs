using System;

using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Config
{
    public partial class ConfigImporter
    {
        /// <summary>
        /// Applies the ANC block and the ANC monitoring blocks of this root block to the world's
        /// ANC processor, creating it if needed, and saves it once at the end. If several ANC
        /// blocks are present, the last one processed sets the values.
        /// </summary>
        private void ProcessANCConfig
        (
            WorldConfigExtraction worldConfigExtraction,
            ConfigBlockRoot rootBlock
        )
        {
            // Setup convenience World reference.
            World world = worldConfigExtraction.World;

            // Get (or create) the ANC Processor.
            ANC anc = GetWorldANC1(world, rootBlock.Device.Id, true);

            // Overwrite the ANC Processor description (which defaults to null)
            ProcessDescriptionsInRootConfigBlock(worldConfigExtraction, anc, rootBlock);

            //Process the ANC configuration.
            foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
            {
                // ANC blocks and monitoring blocks are not checked with CheckIfProcessed here, so
                // they are applied again each time this method runs.
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_ANC)
                {
                    // Setup the configuration block.
                    ConfigBlockANC configBlockANC = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockANC;
                    // A GUID whose block cannot be read as an ANC block is skipped, and the ANC
                    // keeps its current values.
                    if (configBlockANC == null)
                        continue;

                    // The values are copied as stored; the names show the units, for example dB
                    // relative to nominal, milliseconds for tau and RT60, and dB per second for
                    // ramp rates.
                    anc.Bypass = configBlockANC.Bypass;
                    anc.Microphone1Gain = configBlockANC.Microphone1Gain;
                    anc.Microphone2Gain = configBlockANC.Microphone2Gain;
                    anc.EnableMicrophone1 = configBlockANC.Microphone1Enabled;
                    anc.EnableMicrophone2 = configBlockANC.Microphone2Enabled;
                    anc.PhantomPower1 = configBlockANC.PhantomPower1Enabled;
                    anc.PhantomPower2 = configBlockANC.PhantomPower2Enabled;
                    anc.NoiseWeighting = configBlockANC.NoiseWeighting;
                    anc.NoiseFloor = configBlockANC.NoiseFloorInDBNom;
                    anc.NoiseThreshold = configBlockANC.NoiseThresholdInDBNom;
                    anc.MinimumCompensation = configBlockANC.GainMinimumDB;
                    anc.MaximumCompensation = configBlockANC.GainMaximumDB;
                    anc.RampInGainTau = configBlockANC.RampInGainTauInMilliseconds;
                    anc.RampOutGainTau = configBlockANC.RampOutGainTauInMilliseconds;
                    anc.Ratio = configBlockANC.GainScale;
                    anc.MaximumRampInRate = configBlockANC.MaxRampInRateDBPerSecond;
                    anc.MaximumRampOutRate = configBlockANC.MaxRampOutRateDBPerSecond;
                    anc.RT60InMilliseconds = configBlockANC.RT60InMilliseconds;
                    // Marked here so that later passes that check CheckIfProcessed skip this
                    // block.
                    MarkAsProcessed(configBlockANC);
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_ANC_MONITORING_DEFN)
                {
                    // If we find a monitoring block, check the amplifiers of the monitored device referenced by the
                    // other monitoring blocks. Only if none of them is a secondary amplifier is the monitored
                    // amplifier recorded on the ANC.
                    bool primaryAmpEncountered = true;
                    // A block that cannot be read as a monitoring block is left unmarked and
                    // changes nothing on the ANC.
                    ConfigBlockANCMonitoringDefinition monitor = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockANCMonitoringDefinition;

                    if (monitor != null)
                    {
                        // Ensure the amp is primary.
                        foreach (ConfigBlockGUIDStructure guidLoop in rootBlock.GUIDs)
                        {
                            // The block being handled is not compared with itself.
                            if (guidLoop == guid)
                                continue;

                            if (guidLoop.BlockId.BlockType == ConfigBlockTypes.BLOCK_ANC_MONITORING_DEFN)
                            {
                                // Finds the root block of the device this monitor watches, so that
                                // its amplifier definitions can be checked.
                                ConfigBlockANCMonitoringDefinition otherMonitor = GetConfigBlock(worldConfigExtraction, guidLoop) as ConfigBlockANCMonitoringDefinition;
                                ConfigBlockRoot monitorParentRootConfigBlock = otherMonitor == null ? null : GetRootConfigBlockForDevice(worldConfigExtraction, otherMonitor.MonitoredDevice);
                                if (monitorParentRootConfigBlock != null)
                                {
                                    foreach (ConfigBlockGUIDStructure guidLoop2 in monitorParentRootConfigBlock.GUIDs)
                                    {
                                        // Only amplifier definition blocks carry the Primary flag
                                        // that this check needs.
                                        if (guidLoop2.BlockId.BlockType == ConfigBlockTypes.BLOCK_TELTETIA_AMP)
                                        {
                                            ConfigBlockTeltetiaAmplifier amplifier = GetConfigBlock(worldConfigExtraction, guidLoop2) as ConfigBlockTeltetiaAmplifier;
                                            if (amplifier != null && amplifier.Primary == false)
                                            {
                                                primaryAmpEncountered = false;
                                                // This only leaves the inner loop. The outer loop
                                                // keeps running, but the flag never goes back to
                                                // true, so one secondary amplifier is enough to
                                                // block the assignment.
                                                break; // If 'Primary' is false, then a secondary amp is encountered.
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // If a secondary amplifier was found, the ANC keeps whatever amplifier and
                        // channel it already had, and the monitor block is still marked as
                        // processed below.
                        if (primaryAmpEncountered == true) // If all the monitors are on primary amps, then assign the device.
                        {
                            // Each device type is looked up in its own collection. A type without
                            // a case here leaves NetworkedAmplifierProcessor at its earlier value,
                            // which is then checked below.
                            switch (monitor.MonitoredDevice.DeviceType)
                            {
                                case Teltetia.Devices.DeviceType.VA2060:
                                    anc.NetworkedAmplifierProcessor = world.FindVA2060ById(monitor.MonitoredDevice.DeviceId);
                                    break;

                                case Teltetia.Devices.DeviceType.VA4030:
                                    anc.NetworkedAmplifierProcessor = world.FindVA4030ById(monitor.MonitoredDevice.DeviceId);
                                    break;

                                case Teltetia.Devices.DeviceType.VA8600:
                                    anc.NetworkedAmplifierProcessor = world.FindVA8600ById(monitor.MonitoredDevice.DeviceId);
                                    break;
                                
                                case DeviceType.VA8150CV:
                                    anc.NetworkedAmplifierProcessor = world.FindVA8150CVById(monitor.MonitoredDevice.DeviceId);
                                    break;
                                case DeviceType.VA4300CV:
                                    anc.NetworkedAmplifierProcessor = world.FindVA4300CVById(monitor.MonitoredDevice.DeviceId);
                                    break;

                                case Teltetia.Devices.DeviceType.VO4e:
                                    anc.NetworkedAmplifierProcessor = world.FindVO4eById(monitor.MonitoredDevice.DeviceId);
                                    break;
                            }

                            // The channel is resolved only when the monitored device exists in
                            // this world. Otherwise amplifier, channel and type are all cleared
                            // together.
                            if (anc.NetworkedAmplifierProcessor != null)
                            {
                                // DeviceChannel is cast to int to match the channel lookup
                                // signature.
                                anc.SourceChannel = world.FindAudioOutputChannel(monitor.MonitoredDevice.DeviceType, monitor.MonitoredDevice.DeviceId, (int)monitor.DeviceChannel);
                                if (anc.SourceChannel != null)
                                {
                                    anc.SourceType = anc.SourceChannel.OutputChannelType;
                                    // Check that this amplifier is authorized to be monitored by the ANC. For microphone
                                    // outputs only the lowest numbered channel of that type on the amplifier may be
                                    // monitored; otherwise the monitored amplifier is cleared again.
                                    switch (anc.SourceChannel.OutputChannelType)
                                    {
                                        // For these microphone output types, only the lowest
                                        // numbered channel of the type on the amplifier may be
                                        // monitored.
                                        case AudioOutputChannelTypes.Group1:
                                        case AudioOutputChannelTypes.Group2:
                                        case AudioOutputChannelTypes.Group3:
                                        case AudioOutputChannelTypes.Group4:
                                        case AudioOutputChannelTypes.Multiway1:
                                        case AudioOutputChannelTypes.Multiway2:
                                        case AudioOutputChannelTypes.Multiway3:
                                        case AudioOutputChannelTypes.Multiway4:
                                            foreach (DeviceAudioOutputChannel monitoredChannel in anc.NetworkedAmplifierProcessor.OutputChannels)
                                            {
                                                // Any channel of the same type with a lower number
                                                // makes the selected channel ineligible. For
                                                // example, if MicA channels 1 and 2 exist and
                                                // channel 2 was selected, the source is cleared.
                                                if ((monitoredChannel.OutputChannelType == anc.SourceChannel.OutputChannelType) && (monitoredChannel.ChannelNumber < anc.SourceChannel.ChannelNumber))
                                                {
                                                    // Amplifier, channel and type are cleared together
                                                    // so that the ANC never points at a half-valid
                                                    // source.
                                                    anc.NetworkedAmplifierProcessor = null;
                                                    anc.SourceChannel = null;
                                                    anc.SourceType = 0;

                                                    break;
                                                }
                                            }
                                            // Output types not listed above are accepted without
                                            // the lowest-channel check.
                                            break;
                                    }
                                }
                                else
                                {
                                    // SourceChannel is already null in this branch, so only the
                                    // amplifier and the type need to be cleared.
                                    anc.NetworkedAmplifierProcessor = null;
                                    anc.SourceType = 0;
                                }
                            }
                            else
                            {
                                anc.NetworkedAmplifierProcessor = null;
                                anc.SourceChannel = null;
                                anc.SourceType = 0;
                            }
                        }

                        MarkAsProcessed(monitor);
                    }
                }
            }

            // One save covers every change made above, including a source that was cleared.
            UpdateCoreCommand.Execute(anc, true);
        }

        /// <summary>
        /// Creates or updates one background input for each unprocessed background-input block,
        /// keyed by its bundle.
        /// </summary>
        private void ProcessAudiaBackgroundInputsInRootConfigBlock
        (
            WorldConfigExtraction worldConfigExtraction,
            ConfigBlockRoot rootBlock
        )
        {
            World world = worldConfigExtraction.World;

            foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
            {
                // Blocks already handled in an earlier pass are skipped, so no input is configured
                // twice.
                if (guid.BlockId.BlockType != ConfigBlockTypes.BLOCK_AUDIA_BACKGROUND_INPUT || CheckIfProcessed(guid))
                    continue;

                ConfigBlockAudiaBackgroundInput configBlockAudiaBackgroundInput = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockAudiaBackgroundInput;
                if (configBlockAudiaBackgroundInput == null)
                    continue;

                // Get (or create) the background input object.
                CobraNetBackgroundInput cobraNetBackgroundInput = GetAudiaBackgroundInputReferenceCreatingIfNecessary(world, configBlockAudiaBackgroundInput.Bundle);
                // Name and description are saved before the channels are changed.
                cobraNetBackgroundInput.Name = configBlockAudiaBackgroundInput.Name;
                cobraNetBackgroundInput.Description = configBlockAudiaBackgroundInput.Description;
                // Each block always configures exactly 8 channels. BundleChannelNames,
                // BundleChannelsActive and InputChannels must each have at least 8 entries, or
                // indexing throws.
                UpdateCoreCommand.Execute(cobraNetBackgroundInput, true);

                // Configure all 8 of the channels, saving after each one.
                for (int i = 0; i < 8; i++)
                {
                    // Set the name.
                    cobraNetBackgroundInput.InputChannels[i].Name = configBlockAudiaBackgroundInput.BundleChannelNames[i];

                    // Set the enabled flag.
                    cobraNetBackgroundInput.InputChannels[i].Active = configBlockAudiaBackgroundInput.BundleChannelsActive[i];

                    // Save it off.
                    UpdateCoreCommand.Execute(cobraNetBackgroundInput, true);
                }
            }
        }

        /// <summary>
        /// Maps an audio file block id to its stored relative path. It returns an empty string when
        /// no audio file block has that id, and callers pass that value straight to the audio file
        /// service.
        /// </summary>
        private string GetFilenameAndRelativePathForAudioFileId(uint audioFileId)
        {
            // The first matching block wins if an id appears more than once.
            foreach (ConfigBlockAudioFile configBlockAudioFileId in this.UniverseConfigExtraction.AudioFileConfigBlocks)
                if (configBlockAudioFileId.GUID.BlockId.Id == audioFileId)
                    return (configBlockAudioFileId.FilenameAndRelativePath);

            return (string.Empty);
        }
        
        /// <summary>
        /// Imports page codes in two passes. Page codes, current and legacy V14 blocks alike, are
        /// created in the first pass. Audio file lists and zone lists are attached in the second
        /// pass, because they look page codes up by number and skip any they cannot find.
        /// </summary>
        private void ProcessPageCodesInRootConfigBlock
        (
            WorldConfigExtraction worldConfigExtraction,
            ConfigBlockRoot rootBlock
        )
        {
            // Process the page codes first so that the lists processed afterwards can find them.
            foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
            {
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGECODE_BASIC)
                {
                    // The CheckIfProcessed checks keep a block that was already handled from being
                    // applied a second time.
                    if (!CheckIfProcessed(guid))
                    {
                        ConfigBlockPageCode pageCodeConfigBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockPageCode;

                        if (pageCodeConfigBlock != null)
                            ProcessPageCodeBlock(worldConfigExtraction, pageCodeConfigBlock);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGECODE_BASIC_DEPRECATED14)
                {
                    // If we encounter a page code block that is deprecated then call the deprecated processing.
                    if (!CheckIfProcessed(guid))
                    {
                        ConfigBlockPageCodeLegacyV14 pageCodeConfigBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockPageCodeLegacyV14;

                        if (pageCodeConfigBlock != null)
                            ProcessDeprecatedPageCodeBlock(worldConfigExtraction, pageCodeConfigBlock);
                    }
                }
            }

            // Then process the page code audio file lists and zone lists.
            foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
            {
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGECODE_AUDIOFILE_LIST)
                {
                    if (!CheckIfProcessed(guid))
                    {
                        ConfigBlockPageCodeAudioFileList pageCodeAudioFileListConfigBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockPageCodeAudioFileList;

                        if (pageCodeAudioFileListConfigBlock != null)
                            ProcessPageCodeAudioFileBlock(worldConfigExtraction, pageCodeAudioFileListConfigBlock);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGECODE_WORLDZONE_LIST)
                {
                    if (!CheckIfProcessed(guid))
                    {
                        ConfigBlockPageCodeWorldZoneList pageCodeWorldZoneListConfigBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockPageCodeWorldZoneList;

                        if (pageCodeWorldZoneListConfigBlock != null)
                            ProcessPageCodeWorldZoneListBlock(worldConfigExtraction, pageCodeWorldZoneListConfigBlock);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the listed zones to a normal or emergency page code. A zone already on the page
        /// code is not added twice.
        /// </summary>
        private void ProcessPageCodeWorldZoneListBlock 
        (
            WorldConfigExtraction worldConfigExtraction,
            ConfigBlockPageCodeWorldZoneList pageCodeWorldZoneListBlock
        )
        {
            World world = worldConfigExtraction.World;

            // Assume that the World is zero (ie. it's the current world) unless it's explicitly noted differently.
            World pageZoneListWorld = world;

            // A World value of 0 means the current world. Any other value refers to another world,
            // which is created if it does not yet exist.
            if (pageCodeWorldZoneListBlock.World != 0)
                pageZoneListWorld = GetWorldReferenceCreatingIfNecessary(pageCodeWorldZoneListBlock.World);

            // Distinguish between normal and emergency page codes. 999 is the highest normal page number.
            if (pageCodeWorldZoneListBlock.PageNo < (int)ConfigOffsets.EmergencyPageCodeOffset)
            {
                // This is a normal page code.
                PageCode pageCode = world.FindPageCodeByPageNo(pageCodeWorldZoneListBlock.PageNo);

                // If no page code has this number, the zones are dropped, but the block is still
                // marked as processed.
                if (pageCode != null)
                {
                    for (int i = 0; i < pageCodeWorldZoneListBlock.Zonelist.Count; i++)
                    {
                        Zone zone = GetZoneReferenceCreatingIfNecessary(pageZoneListWorld, pageCodeWorldZoneListBlock.Zonelist[i]);

                        // Add the zone if the page code doesn't hold it yet.
                        if (zone != null && !pageCode.Zones.Contains(zone))
                        {
                            pageCode.Zones.Add(zone);
                            // The page code is saved after each zone that is added.
                            UpdateCoreCommand.Execute(pageCode, true);
                        }
                    }
                }
            }
            else
            {
                // This is an emergency page code. We need to subtract 1000 to bring this back down to the same valid
                // range (0-999) to allow the page code lookup function(s) to operate.
                ushort pageCodeNo = (ushort)(pageCodeWorldZoneListBlock.PageNo - (int)ConfigOffsets.EmergencyPageCodeOffset);

                EmergencyPageCode pageCode = world.FindEmergencyPageCodeByPageNo(pageCodeNo);

                if (pageCode != null)
                {
                    for (int i = 0; i < pageCodeWorldZoneListBlock.Zonelist.Count; i++)
                    {
                        EmergencyZone zone = null;

                        // Only ids above world.MaxZoneId are treated as emergency zones. Smaller
                        // ids leave zone null and are skipped.
                        if (pageCodeWorldZoneListBlock.Zonelist[i] > world.MaxZoneId)
                        {
                            byte zoneId = pageCodeWorldZoneListBlock.Zonelist[i];
                            zone = GetEmergencyZoneReferenceCreatingIfNecessary(pageZoneListWorld, zoneId);
                        }

                        // Add the zone if the page code doesn't hold it yet.
                        if (zone != null && !pageCode.EmergencyZones.Contains(zone))
                        {
                            pageCode.EmergencyZones.Add(zone);
                            UpdateCoreCommand.Execute(pageCode, true);
                        }
                    }
                }
            }

            //  Mark the block as processed when finished.
            MarkAsProcessed(pageCodeWorldZoneListBlock);
        }

        /// <summary>
        /// Assigns audio files to a page code by position. Existing entries are reused and
        /// reordered, new ones are appended, and entries beyond the list length are left as they
        /// are.
        /// </summary>
        private void ProcessPageCodeAudioFileBlock 
        (
            WorldConfigExtraction worldConfigExtraction,
            ConfigBlockPageCodeAudioFileList pageCodeAudioFileListBlock
        )
        {
            // This only looks up normal page codes, so a list whose page number is 1000 or more
            // finds nothing here.
            PageCode pageCode = worldConfigExtraction.World.FindPageCodeByPageNo(pageCodeAudioFileListBlock.PageNo);

            if (pageCode != null)
            {
                //  Assign the audio files to the page code in order.
                for (int i = 0; i < pageCodeAudioFileListBlock.AudioFiles.Count; i++)
                {
                    // Look up the audio file.
                    AudioFile audioFile = Teltetia.Gui.Services.AudioFileService.GetAudioFile(Teltetia.Gui.Services.AudioFileService.GetAudioFileStatus(this.GetFilenameAndRelativePathForAudioFileId(pageCodeAudioFileListBlock.AudioFiles[i])));

                    // An audio file that cannot be resolved is skipped, but its index still
                    // counts, so the Order values that follow keep their original positions.
                    if (audioFile != null)
                    {
                        PageCodeAudioFile pageCodeAudioFile = null;

                        // Check if we have an existing audio file at this index - otherwise add a new entry
                        if (pageCode.PageCodeAudioFiles.Count > i)
                            pageCodeAudioFile = pageCode.PageCodeAudioFiles[i];

                        if (pageCodeAudioFile == null)
                        {
                            pageCodeAudioFile = new PageCodeAudioFile();
                            pageCodeAudioFile.Order = i;
                            pageCodeAudioFile.AudioFile = audioFile;
                            pageCode.PageCodeAudioFiles.Add(pageCodeAudioFile);
                        }
                        else
                        {
                            pageCodeAudioFile.Order = i;
                            pageCodeAudioFile.AudioFile = audioFile;
                            UpdateCoreCommand.Execute(pageCodeAudioFile, true);
                        }
                    }
                }
            }

            // Mark the block as processed when finished.
            MarkAsProcessed(pageCodeAudioFileListBlock);
        }
        
        /// <summary>
        /// Creates or updates a normal or emergency page code from a current-format page code
        /// block.
        /// </summary>
        private void ProcessPageCodeBlock 
        (
            WorldConfigExtraction worldConfigExtraction,
            ConfigBlockPageCode pageCodeBlock
        )
        {
            World world = worldConfigExtraction.World;

            // Distinguish between normal and emergency page codes.
            if (pageCodeBlock.PageNo < (int)ConfigOffsets.EmergencyPageCodeOffset)
            {
                // This is a normal page code. 999 is the highest normal page number.

                // If the page code already exists then get it, or create it and add it to the existing world.
                PageCode pageCode = world.FindPageCodeByPageNo(pageCodeBlock.PageNo);

                // A new page code gets the world's default category. An existing page code keeps
                // the category it already has.
                if (pageCode == null)
                {
                    pageCode = new PageCode();
                    pageCode.World = world;
                    pageCode.PageNo = pageCodeBlock.PageNo;
                    pageCode.PageCodeCategory = world.PageCodeCategories.DefaultCategory;
                    world.PageCodes.Add(pageCode);
                }

                pageCode.Name = pageCodeBlock.Label;
                pageCode.PlayPreamble = pageCodeBlock.Preamble;
                pageCode.PagingPriority = pageCodeBlock.Priority;
                pageCode.StoreAndForward = pageCodeBlock.StoreAndForward;
                // The new pagecode entity is a peer of recorded announcement and delayed release. The import methodology
                // is imperfect in that it assumes that RAs typed on a PageCode block are now going to be RACs on the PageCode
                // entity and DRs on a typed PageCode block are going to be DRs on the PageCode entity.
                pageCode.IsRecordedAnnouncement = (pageCodeBlock.Type == PageTypes.Playback);
                // At most one of IsRecordedAnnouncement and DelayedRelease becomes true, because
                // they are derived from a single Type value.
                pageCode.DelayedRelease = (pageCodeBlock.Type == PageTypes.Delayed);

                // Configure default custom pagelength details for Live pages.
                pageCode.LivePageLengthType = LivePageLengthType.Universe;
                // The default custom length is 120 seconds. It stays in place unless the page type
                // and CustomPageLength below replace it.
                pageCode.CustomPageLength = (int)new TimeSpan(0,0,120).TotalSeconds;

                // Perpetual pages never time out. Live and delayed-release pages use a custom timeout
                // only when the block gives a positive length; otherwise they keep the default.
                if (pageCodeBlock.Type == PageTypes.Perpetual)
                    pageCode.LivePageLengthType = LivePageLengthType.Infinite;
                else if (pageCodeBlock.Type == PageTypes.Live || pageCodeBlock.Type == PageTypes.Delayed)
                {
                    if (pageCodeBlock.CustomPageLength > 0)
                    {
                        pageCode.LivePageLengthType = LivePageLengthType.Custom;
                        pageCode.CustomPageLength = pageCodeBlock.CustomPageLength;
                    }
                }
                
                // Auto Repeat Flags
                pageCode.AutoRepeat.Enabled = pageCodeBlock.AutoRepeatEnabled;
                pageCode.AutoRepeat.AllowInfinitePlayback = pageCodeBlock.AllowInfiniteRepetition;
                pageCode.AutoRepeat.CanModifyRepetitionCount = pageCodeBlock.CanModifyRepetitionCount;
                pageCode.AutoRepeat.CanModifyRepetitionInterval = pageCodeBlock.CanModifyRepetitionInterval;
                pageCode.AutoRepeat.IsRepetitionIntervalSecondBased = pageCodeBlock.IsRepetitionIntervalSecondBased;

                // Custom Options Flags
                pageCode.AutoRepeat.IsInfinitePlayback = pageCodeBlock.InfiniteRepetitionEnabled;

                // Auto Repeat Value Ranges
                pageCode.AutoRepeat.RepetitionCount = pageCodeBlock.AutoRepeatRanges.DefaultRepetitionCount;
                pageCode.AutoRepeat.RepetitionInterval = pageCodeBlock.AutoRepeatRanges.DefaultRepetitionInterval;
                pageCode.AutoRepeat.MinimumRepetitionCount = pageCodeBlock.AutoRepeatRanges.MinimumRepetitionCount;
                pageCode.AutoRepeat.MaximumRepetitionCount = pageCodeBlock.AutoRepeatRanges.MaximumRepetitionCount;
                pageCode.AutoRepeat.MinimumRepetitionInterval = pageCodeBlock.AutoRepeatRanges.MinimumRepetitionInterval;
                pageCode.AutoRepeat.MaximumRepetitionInterval = pageCodeBlock.AutoRepeatRanges.MaximumRepetitionInterval;

                // Enable interworld streaming
                pageCode.StreamLiveToRemoteWorlds = pageCodeBlock.EnabledStreamLiveToRemoteWorlds;

                // This only turns the universe-wide setting on. A page code without streaming
                // never turns it off.
                if (pageCode.StreamLiveToRemoteWorlds)
                    Teltetia.BusinessLayer.Project.Universe.EnabledLiveStreamInterWorldPaging = true;

                UpdateCoreCommand.Execute(pageCode, true);
            }
            else
            {
                // This is an emergency page code. We need to subtract 1000 to bring this back down to the same
                // valid range (0-999) to allow the page code lookup function(s) to operate.
                ushort pageCodeNo = (ushort)(pageCodeBlock.PageNo - (int)ConfigOffsets.EmergencyPageCodeOffset);

                // If the page code already exists then get it, or create it and add it to the existing world.
                EmergencyPageCode pageCode = world.FindEmergencyPageCodeByPageNo(pageCodeNo);

                // A new emergency page code gets the default emergency category. An existing one
                // keeps its category.
                if (pageCode == null)
                {
                    pageCode = new EmergencyPageCode();
                    pageCode.World = world;
                    pageCode.EmergencyPageCodeCategory = world.EmergencyPageCodeCategories.DefaultCategory;
                    world.EmergencyPageCodes.Add(pageCode);
                }
                
                // Get/define the emergency PageNo
                pageCode.PageNo = pageCodeNo;
                pageCode.Name = pageCodeBlock.Label;
                pageCode.PlayPreamble = pageCodeBlock.Preamble;
                pageCode.PagingPriority = pageCodeBlock.Priority;
                pageCode.DelayedRelease = (pageCodeBlock.Type == PageTypes.Delayed);
                pageCode.StoreAndForward = pageCodeBlock.StoreAndForward;

                pageCode.EmergencyPageLengthType = LivePageLengthType.Universe;
                // Emergency page codes default to 0 rather than 120 seconds. Only Normal pages,
                // not delayed-release pages, may set a custom timeout.
                pageCode.CustomPageLength = 0;
                if (pageCodeBlock.Type == PageTypes.Perpetual)
                    pageCode.EmergencyPageLengthType = LivePageLengthType.Infinite;
                else if (pageCodeBlock.Type == PageTypes.Live)
                {
                    if (pageCodeBlock.CustomPageLength > 0)
                    {
                        pageCode.EmergencyPageLengthType = LivePageLengthType.Custom;
                        pageCode.CustomPageLength = pageCodeBlock.CustomPageLength;
                    }
                    else
                    {
                        pageCode.EmergencyPageLengthType = LivePageLengthType.Universe;
                    }
                }

                UpdateCoreCommand.Execute(pageCode, true);
            }

            // Mark the block as processed when finished.
            MarkAsProcessed(pageCodeBlock);
        }

        /// <summary>
        /// Creates or updates a page code from a legacy V14 block, which has fewer fields. Only
        /// number, name, preamble, priority, type flags and category are set.
        /// </summary>
        private void ProcessDeprecatedPageCodeBlock 
        (
            WorldConfigExtraction worldConfigExtraction,
            ConfigBlockPageCodeLegacyV14 pageCodeBlock
        )
        {
            World world = worldConfigExtraction.World;

            // Distinguish between normal and emergency page codes.
            if (pageCodeBlock.PageNo < (int)ConfigOffsets.EmergencyPageCodeOffset)
            {
                // This is a normal page code. 999 is the highest normal page number.

                // If the page code already exists then get it, or create it and add it to the existing world.
                PageCode pageCode = world.FindPageCodeByPageNo(pageCodeBlock.PageNo);

                if (pageCode == null)
                {
                    pageCode = new PageCode();
                    pageCode.World = world;
                    world.PageCodes.Add(pageCode);
                }

                pageCode.PageNo = pageCodeBlock.PageNo;
                pageCode.Name = pageCodeBlock.Label;
                pageCode.PlayPreamble = pageCodeBlock.Preamble;
                pageCode.PagingPriority = pageCodeBlock.Priority;

                // The new pagecode entity is a peer of recorded announcement and delayed release. The import methodology
                // is imperfect in that it assumes that RAs typed on a PageCode block are now going to be RACs on the PageCode
                // entity and DRs on a typed PageCode block are going to be DRs on the PageCode entity.
                pageCode.IsRecordedAnnouncement = false;
                pageCode.DelayedRelease = false;
                // Unlike the current-format import, the category is reset to the default even when
                // the page code already exists.
                pageCode.PageCodeCategory = world.PageCodeCategories.DefaultCategory;

                if (pageCodeBlock.Type == PageTypes.Playback)
                    pageCode.IsRecordedAnnouncement = true;
                else if (pageCodeBlock.Type == PageTypes.Delayed)
                    pageCode.DelayedRelease = true;

                UpdateCoreCommand.Execute(pageCode, true);
            }
            else
            {
                // This is an emergency page code. We need to subtract 1000 to bring this back down to the same
                // valid range (0-999) to allow the page code lookup function(s) to operate.
                ushort pageCodeNo = (ushort)(pageCodeBlock.PageNo - (int)ConfigOffsets.EmergencyPageCodeOffset);

                // If the page code already exists then get it, or create it and add it to the existing world.
                EmergencyPageCode pageCode = world.FindEmergencyPageCodeByPageNo(pageCodeNo);

                if (pageCode == null)
                {
                    pageCode = new EmergencyPageCode();
                    pageCode.World = world;
                    world.EmergencyPageCodes.Add(pageCode);
                }

                pageCode.PageNo = pageCodeNo;
                pageCode.Name = pageCodeBlock.Label;
                pageCode.PlayPreamble = pageCodeBlock.Preamble;
                pageCode.PagingPriority = pageCodeBlock.Priority;
                pageCode.DelayedRelease = false;
                pageCode.EmergencyPageCodeCategory = world.EmergencyPageCodeCategories.DefaultCategory;

                if (pageCodeBlock.Type == PageTypes.Delayed)
                    pageCode.DelayedRelease = true;

                UpdateCoreCommand.Execute(pageCode, true);
            }

            // Mark the block as processed when finished.
            MarkAsProcessed(pageCodeBlock);
        }
        
        /// <summary>
        /// Passes each unprocessed emergency message block on for import.
        /// </summary>
        private void ProcessEmergencyMessagesInRootConfigBlock
        (
            WorldConfigExtraction worldConfigExtraction,
            ConfigBlockRoot rootBlock
        )
        {
            // Iterate through all Emergency Messages
            foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
            {
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_EMERG_MESSAGE && !CheckIfProcessed(guid))
                {
                    ConfigBlockEmergencyMessage configBlockEmergencyMessage = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockEmergencyMessage;

                    if (configBlockEmergencyMessage != null)
                        ProcessEmergencyMessageBlock(worldConfigExtraction, configBlockEmergencyMessage);
                }
            }
        }
        
        /// <summary>
        /// Creates or updates an emergency message by id, then appends the audio files it lists.
        /// </summary>
        private void ProcessEmergencyMessageBlock 
        (
            WorldConfigExtraction worldConfigExtraction,
            ConfigBlockEmergencyMessage messageBlock
        )
        {
            World world = worldConfigExtraction.World;

            // Create the Emergency Message
            Teltetia.Core.EmergencyMessage message = GetEmergencyMessageReferenceCreatingIfNecessary(world, messageBlock.MessageId);
            // The id is set even on a message that was found, which keeps it in line with the
            // block.
            message.MessageId = messageBlock.MessageId;
            message.Name = messageBlock.Label;
            UpdateCoreCommand.Execute(message, true);

            // Populate all of the Prerecoreded Audio Files
            foreach (uint audioFileID in messageBlock.AudioFiles)
            {
                // Audio files that cannot be resolved are skipped. The rest are appended in list
                // order to the message's existing audio files.
                AudioFile audioFile = Teltetia.Gui.Services.AudioFileService.GetAudioFile(Teltetia.Gui.Services.AudioFileService.GetAudioFileStatus(this.GetFilenameAndRelativePathForAudioFileId(audioFileID)));
                if (audioFile != null)
                    message.EmergencyMessageAudioFiles.Add(new Teltetia.Core.EmergencyMessageAudioFile(audioFile));
            }

            // Mark the block as processed when finished.                        
            MarkAsProcessed(messageBlock);
        }
    } // class ConfigImporter
} // namespace Teltetia.Gui.Config
