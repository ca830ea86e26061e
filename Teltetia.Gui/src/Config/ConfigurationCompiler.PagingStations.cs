/*
 * Builds the configuration blocks that are sent to paging stations, and the block for a zone-state
 * logic input event. Each station's blocks are collected into a per-device guidList. New blocks
 * are also registered with the WorldCompilation through AddWorldConfigBlock, while blocks the
 * WorldCompilation already holds are only referenced through AddToGuidList. Per station, the
 * common blocks are built first, then the normal or emergency blocks, then the page-code key map.
 * The root block comes last and takes the whole list. The code reads dictionaries on
 * WorldCompilation (zone BGM lists, page codes, emergency MAC blocks) and the
 * audioFileConfigBlocks field, so those must be filled before these methods run.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;

using Xml = Teltetia.Core.Xml;

using Teltetia.Core;
using Teltetia.Compression;
using Teltetia.Framework;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Controls;
using Teltetia.Network;
using Teltetia.Network.Config;

using Teltetia.Gui.Dialogs;

using Teltetia.Network.Protocols;
using Teltetia.Devices;
using Teltetia.Resource;
using Teltetia.Win32Controls;
using System.Security.Cryptography;

namespace Teltetia.Gui.Config
{
    public partial class ConfigurationCompiler
    {
        /// <summary>
        /// Packs the event into two 32-bit words. enableControls marks which fields the event sets,
        /// and eventControls holds their values. Bits 0-19 hold the source, bits 20-27 the volume,
        /// bit 28 page inhibit, bit 29 BGM mute, bit 30 allow page inhibit and bit 31 zone mute.
        /// The method registers the block, adds each target zone's shared blocks to guidList,
        /// merges the zone infos into localZoneInfoBlocks, and returns the new block's id.
        /// </summary>
        private uint CreateConfigurationBlocksForAZoneStateControlInputEvent(WorldCompilation worldCompilation, List<ConfigBlockBase> guidList, List<ConfigStructureZoneInfo> localZoneInfoBlocks, HardwareDevice device, ushort channelNumber, ZoneStateLogicEvent zoneStateLogicEvent)
        {
            uint eventControls = 0;
            uint enableControls = 0;
            // The zone ids are copied in list order, one byte per zone.
            byte[] zoneIds = new byte[zoneStateLogicEvent.Zones.Count];

            for(int i = 0; i < zoneStateLogicEvent.Zones.Count; ++i)
            {
                zoneIds[i] = zoneStateLogicEvent.Zones[i].Id;
            }

            // The source fields are only touched when the source is enabled and actually set.
            // Otherwise bits 0-19 stay clear in both words.
            if(zoneStateLogicEvent.BackgroundSourceEnabled && zoneStateLogicEvent.BackgroundSource != null)
            {
                ushort bundle = zoneStateLogicEvent.BackgroundSource.Bundle;
                // A ushort bundle shifted left by 4 needs at most 20 bits, so this mask covers the
                // whole source field. Plain assignment is enough here because this is the first
                // field written.
                enableControls = 0x000FFFFF;
                // The bundle takes bits 4 and up, and the channel is added into the low bits. For
                // example, bundle 3 and channel 2 give (3 << 4) + 2 = 50, which is 0x32.
                eventControls = ((uint)bundle << 4) + zoneStateLogicEvent.BackgroundSource.BundleChannel;
            }

            if(zoneStateLogicEvent.VolumeLevelEnabled)
            {
                enableControls |= 0x0ff00000;
                // The 0-100 volume is rescaled to 0-255 and shifted into bits 20-27, which matches
                // the 0x0FF00000 enable mask.
                eventControls |= (uint)ZoneProtocol.ConvertFrom0To100ScaleInto0To255Scale(zoneStateLogicEvent.VolumeLevel) << 20;
            }

            if(zoneStateLogicEvent.ZoneMuteEnabled)
            {
                // The enable bit is set whether or not the zone is muted. With ZoneMuteEnabled
                // true and ZoneMuted false, the enable word has bit 31 set and the event word has
                // bit 31 clear, so the value is an explicit zero.
                enableControls |= 0x80000000;
                if(zoneStateLogicEvent.ZoneMuted)
                {
                    int zoneMuteBit = 31;
                    eventControls |= ((uint)1) << zoneMuteBit;
                }
            }

            if(zoneStateLogicEvent.AllowPageInhibitEnabled)
            {
                // Same enable/value pattern as zone mute, using bit 30. Only the enable bit is set
                // when AllowPageInhibit is false.
                enableControls |= 0x40000000;
                if(zoneStateLogicEvent.AllowPageInhibit)
                {
                    int allowPageInhibitBit = 30;
                    eventControls |= ((uint)1) << allowPageInhibitBit;
                }
            }
            if(zoneStateLogicEvent.PageInhibitEnabled)
            {
                // Page inhibit uses bit 28. Its enable and value bits follow the same rule as the
                // other flags.
                enableControls |= 0x10000000;
                if(zoneStateLogicEvent.PageInhibit)
                {
                    int pageInhibitBit = 28;
                    eventControls |= ((uint)1) << pageInhibitBit;
                }
            }

            if(zoneStateLogicEvent.BgmMuteEnabled)
            {
                // BGM mute uses bit 29. The four flag bits 28-31 sit directly above the volume
                // field and do not overlap it.
                enableControls |= 0x20000000;
                if(zoneStateLogicEvent.BgmMuted)
                {
                    int bgmMuteBit = 29;
                    eventControls |= ((uint)1) << bgmMuteBit;
                }
            }

            ConfigBlockZoneStateInputEvent inputBlock = new ConfigBlockZoneStateInputEvent(device.DeviceType, device.Id, channelNumber, enableControls, eventControls, zoneIds, Project.IsTeltetiaReleaseVersion);
            // The block is stored in the world and also listed in this device's guidList, so the
            // device's root block references it.
            AddWorldConfigBlock(worldCompilation, inputBlock);
            AddToGuidList(guidList, inputBlock);
            // Iterates inputBlock.Zones, not zoneIds. Each zone must already have entries in the
            // three zone dictionaries, or the indexer throws KeyNotFoundException.
            foreach(byte zoneId in inputBlock.Zones)
            {
                ConfigBlockBGMList zoneBGMListConfigBlock = worldCompilation.ZoneBGMListConfigBlocks[zoneId];
                // The zone's BGM list and device list blocks are only referenced here. They are
                // not passed to AddWorldConfigBlock in this method.
                AddToGuidList(guidList, zoneBGMListConfigBlock);

                ConfigBlockZoneDeviceList zoneDeviceListConfigBlock = worldCompilation.ZoneDeviceListConfigBlocks[zoneId];
                AddToGuidList(guidList, zoneDeviceListConfigBlock);

                ConfigStructureZoneInfo zoneInfo = worldCompilation.ZoneIdNameAndDefaultStateDictionary[zoneId];
                // Contains keeps localZoneInfoBlocks free of duplicates when several events target
                // the same zone.
                if(localZoneInfoBlocks.Contains(zoneInfo) == false)
                {
                    localZoneInfoBlocks.Add(zoneInfo);
                }
            }
            // The caller gets the id of the new block, taken from its GUID.
            return inputBlock.GUID.BlockId.Id;
        }


        #region CreateDS4ConfigBlocks
        private void CreateDS4ConfigBlocks(Universe universe, WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            // Every DS4 in the world gets a full paging station configuration; none is skipped.
            foreach(DS4 ds4 in worldCompilation.World.DS4s)
            {
                CreatePagingStationConfig(universe, worldCompilation, ds4, configId);
            }
        }
        #endregion


        #region CreateDS10ConfigBlocks
        private void CreateDS10ConfigBlocks(Universe universe, WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            foreach(DS10 ds10 in worldCompilation.World.DS10s)
            {
                CreatePagingStationConfig(universe, worldCompilation, ds10, configId);
            }
        }
        #endregion


        #region CreateWS4ConfigBlocks
        private void CreateWS4ConfigBlocks(Universe universe, WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            // Emergency WS4 units are skipped here and handled by CreateEWS4Blocks, so with both
            // methods run each WS4 goes through exactly one path.
            foreach(WS4 ws4 in worldCompilation.World.WS4s)
            {
                if(ws4.IsEmergencyPagingStation == false)
                {
                    CreatePagingStationConfig(universe, worldCompilation, ws4, configId);
                }
            }
        }
        #endregion


        #region CreateWS10ConfigBlocks
        private void CreateWS10ConfigBlocks(Universe universe, WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            // Same split as WS4: only non-emergency WS10 units are compiled here.
            foreach(WS10 ws10 in worldCompilation.World.WS10s)
            {
                if(ws10.IsEmergencyPagingStation == false)
                {
                    CreatePagingStationConfig(universe, worldCompilation, ws10, configId);
                }
            }
        }
        #endregion


        #region CreateEWS4Blocks
        private void CreateEWS4Blocks(WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            // Handles only the emergency WS4 units. It passes Project.Universe because this method
            // takes no universe parameter.
            foreach(WS4 ws4 in worldCompilation.World.WS4s)
            {
                if(ws4.IsEmergencyPagingStation)
                {
                    CreateEmergencyPagingStationConfig(Project.Universe, worldCompilation, ws4, configId);
                }
            }
        }
        #endregion


        #region CreateEWS10Blocks
        private void CreateEWS10Blocks(WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            // The emergency counterpart of CreateWS10ConfigBlocks, covering the WS10 units that it
            // skips.
            foreach(WS10 ws10 in worldCompilation.World.WS10s)
            {
                if(ws10.IsEmergencyPagingStation)
                {
                    CreateEmergencyPagingStationConfig(Project.Universe, worldCompilation, ws10, configId);
                }
            }
        }
        #endregion


        /// <summary>
        /// Builds the blocks shared by normal and emergency stations and returns the new guidList.
        /// Callers append their own blocks and then build the root block from the list. The aux
        /// port block is always added last here.
        /// </summary>
        private List<ConfigBlockBase> CreateCommonPagingStationConfig(Universe universe, WorldCompilation worldCompilation, PagingStation pagingStation)
        {
            List<ConfigBlockBase> guidList = new List<ConfigBlockBase>();

            AddDescriptionBlock(worldCompilation, pagingStation, pagingStation.DeviceType, guidList);

            // The bundle block is created from the station's input channel bundle and registered
            // with the world before the input channel blocks are built.
            ConfigBlockBundle configBlockBundle = new ConfigBlockBundle(pagingStation.InputChannel.Bundle, 1, pagingStation.DeviceType, pagingStation.Id, 1, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, configBlockBundle);
            AddToGuidList(guidList, configBlockBundle);

            CreateInputChannelConfigBlocks(worldCompilation, pagingStation.Id, pagingStation.DeviceType, 1, pagingStation.InputChannel, guidList);

            // These three helpers receive only guidList, so they add nothing to the world
            // directly.
            AddGeneralTimeoutBlocks(guidList);
            AddEmergencyPagingPriorityThresholdBlock(guidList);
            AddPagingDeviceTimeoutBlocks(guidList);

            //These timeouts do not use the configureable values from page limit, Instead
            // the revert to repeat timeout in the paging station device is used.
            ConfigBlockTimeOut configBlockTimeOutB = new ConfigBlockTimeOut(pagingStation.GetDeviceTypeId(), TimeoutTypes.RevertToRepeatScreen, pagingStation.RevertToRepeatScreenTimeout, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, configBlockTimeOutB);
            AddToGuidList(guidList, configBlockTimeOutB);

            // Paging stations pass deviceItem 0, which selects the ConfigBlockPreambleMap
            // constructor that takes a DeviceTypeId.
            SortedPreambleList assignedPreambles = PreambleManager.GetAssignedPreambles(pagingStation);
            CreatePreambleConfiguration(universe, worldCompilation, pagingStation, 0, assignedPreambles, pagingStation.PreambleMode, guidList);

            // The false argument disables DSP proximity compensation on the station's input
            // channel.
            ConfigBlockDSPFeatureEnable featureEnableConfigBlock = new ConfigBlockDSPFeatureEnable(false, dsp_feature_t.DSP_PROXIMITY_COMPENSATION, pagingStation.DeviceType, pagingStation.Id, pagingStation.InputChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, featureEnableConfigBlock);
            AddToGuidList(guidList, featureEnableConfigBlock);

            // The MS1, message server and page limit blocks are shared world blocks. Here they are
            // only referenced, not passed to AddWorldConfigBlock.
            foreach(ConfigBlockMS1 configBlockMS1 in worldCompilation.MS1ConfigBlocks)
            {
                AddToGuidList(guidList, configBlockMS1);
            }

            AddToGuidList(guidList, worldCompilation.MessageServersConfigBlock);

            AddToGuidList(guidList, worldCompilation.PageLimitConfigBlock);

            List<ConfigStructurePinGroup> pinGroupStructure = new List<ConfigStructurePinGroup>();

            // Each pin group adds its id and numeric pin code to the list, plus a group definition
            // block. A station with no pin groups still gets a Pins block with an empty list.
            foreach(PinGroup pinGroup in pagingStation.PinGroups)
            {
                ConfigStructurePinGroup pinGroupCfgStruct = new ConfigStructurePinGroup(pinGroup.GroupId, pinGroup.PinCodeAsNumber);
                pinGroupStructure.Add(pinGroupCfgStruct);
                AddGroupDefinitionBlockToGuidList(universe, pinGroup, guidList);
            }

            // The lockout duration comes from Project.Universe, not from the universe parameter.
            ConfigBlockPins configBlockPins = new ConfigBlockPins(pagingStation.GetDeviceTypeId(), pagingStation.PinCodeEnabled, pinGroupStructure, Project.Universe.PagingStationLockoutDuration, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, configBlockPins);
            AddToGuidList(guidList, configBlockPins);

            CreatePagingStationAuxPortConfig(worldCompilation, pagingStation, guidList);

            return guidList;
        }

        /// <summary>
        /// Turns the sorted preambles into ConfigStructurePreamble entries in list order. A
        /// preamble with an audio file stores that file's id and pulls in its info and raw audio
        /// blocks. A preamble without one stores the id 0.
        /// </summary>
        private void CreatePreambleConfiguration(Universe universe, WorldCompilation worldCompilation, HardwareDevice device, byte deviceItem, SortedPreambleList preambles, PreambleMode preambleMode, List<ConfigBlockBase> guidList)
        {
            List<ConfigStructurePreamble> preambleCfgList = new List<ConfigStructurePreamble>();
            foreach(Preamble preamble in preambles)
            {
                if(preamble.AudioFile != null)
                {
                    ConfigStructurePreamble preambleCfg = new ConfigStructurePreamble(preamble.MinPriority, preamble.MaxPriority, ConfigBlockAudioFile.CreateIdForAudioFile(preamble.AudioFile.AudioFileType, preamble.AudioFile.AudioFileNo));
                    preambleCfgList.Add(preambleCfg);

                    AddAudioFileInfoAndRawAudioData(universe, worldCompilation, preamble.AudioFile.AudioFileType, preamble.AudioFile.AudioFileNo, guidList);
                }
                else
                {
                    ConfigStructurePreamble preambleCfg = new ConfigStructurePreamble(preamble.MinPriority, preamble.MaxPriority, 0);
                    preambleCfgList.Add(preambleCfg);
                }
            }

            ConfigBlockPreambleMap configBlockPreambleMap = null;
            // A nonzero deviceItem selects the per-item constructor. For 0, the device is
            // identified by its DeviceTypeId alone.
            if(deviceItem > 0)
            {
                configBlockPreambleMap = new ConfigBlockPreambleMap(device.DeviceType, device.Id, deviceItem, preambleMode, worldCompilation.World.CustomPreambles, preambleCfgList, Project.IsTeltetiaReleaseVersion);
            }
            else
            {
                configBlockPreambleMap = new ConfigBlockPreambleMap(new DeviceTypeId(device.DeviceType, device.Id), preambleMode, worldCompilation.World.CustomPreambles, preambleCfgList, Project.IsTeltetiaReleaseVersion);
            }

            AddToGuidList(guidList, configBlockPreambleMap);
            AddWorldConfigBlock(worldCompilation, configBlockPreambleMap);
        }


        /// <summary>
        /// Adds the zone definition list when the aux port is in RemoteControl mode. It then
        /// resolves the VAM1 page code and builds the aux port block. The VAM1 option and page
        /// number written to that block may differ from the station's own settings.
        /// </summary>
        private void CreatePagingStationAuxPortConfig(WorldCompilation worldCompilation, PagingStation pagingStation, List<ConfigBlockBase> guidList)
        {
            if(pagingStation.AuxPortMode == PagingStationAuxPortModes.RemoteControl || pagingStation.AuxPortMode == PagingStationAuxPortModes.RemoteControl)
            {
                // Emergency stations get the emergency zone definitions. All others get the normal
                // zone id, name and default state list.
                if(pagingStation.IsEmergencyPagingStation)
                {
                    ConfigBlockEmergencyZoneDefinitionList ewStationZoneConfigBlock = new ConfigBlockEmergencyZoneDefinitionList(pagingStation.GetDeviceTypeId(), worldCompilation.ListOfEmergencyZoneDefinitions, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, ewStationZoneConfigBlock);
                    AddToGuidList(guidList, ewStationZoneConfigBlock);
                }
                else
                {
                    ConfigBlockZoneDefinitionList ewStationZoneConfigBlock = new ConfigBlockZoneDefinitionList(pagingStation.GetDeviceTypeId(), worldCompilation.ListOfZoneIdNameAndDefaultStates, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, ewStationZoneConfigBlock);
                    AddToGuidList(guidList, ewStationZoneConfigBlock);
                }
            }

            // With no VAM1 page code, the aux port block gets page number 0 and the station's
            // option unchanged.
            ushort pageCodeNo = 0;
            PagingStationVAM1PageCodeOptions option = pagingStation.VAM1PageCodeOption;
            if(pagingStation.VAM1PageCode != null)
            {
                pageCodeNo = pagingStation.VAM1PageCode.PageNo;
                // The page code's own block must already exist in PageCodeConfigBlocks for this
                // page number.
                AddToGuidList(guidList, worldCompilation.PageCodeConfigBlocks[pageCodeNo]);

                // Audio file list blocks are optional, so the lookup is checked first.
                if(worldCompilation.PageCodeAudioFileListConfigBlocks.ContainsKey(pageCodeNo))
                {
                    ConfigBlockPageCodeAudioFileList pcAudioFileListBlock = worldCompilation.PageCodeAudioFileListConfigBlocks[pageCodeNo];
                    foreach(uint audioFileId in pcAudioFileListBlock.AudioFiles)
                    {
                        // Audio file ids missing from audioFileConfigBlocks are skipped. The ones
                        // found are both referenced and registered with the world.
                        if(audioFileConfigBlocks.ContainsKey(audioFileId))
                        {
                            ConfigBlockAudioFile audioFileBlock = audioFileConfigBlocks[audioFileId];
                            AddToGuidList(guidList, audioFileBlock);
                            AddWorldConfigBlock(worldCompilation, audioFileBlock);
                        }
                    }
                    AddToGuidList(guidList, pcAudioFileListBlock);
                }

                // Unlike the audio file list, this lookup is not checked, so every VAM1 page
                // number needs an entry here.
                foreach(ConfigBlockPageCodeWorldZoneList zoneListBlock in worldCompilation.PageCodeWorldZoneListConfigBlocks[pageCodeNo])
                {
                    AddToGuidList(guidList, zoneListBlock);
                }

                // The option survives only when the VAM1 page code is also one of the station's
                // own page codes. Otherwise it is forced to None. For example, a preset station
                // with VAM1 page 12 keeps its option only if some DevicePageCode holds page code
                // 12.
                bool showPageCode = true;
                if(pagingStation is PagingStationPreset)
                {
                    PagingStationPreset pspReff = (PagingStationPreset)pagingStation;

                    foreach(DevicePageCode pspPC in pspReff.PageCodes)
                    {
                        // The match compares with ==, so it succeeds only when both sides are the
                        // same PageCode, unless PageCode defines its own equality.
                        if(pspPC.PageCode == pagingStation.VAM1PageCode)
                        {
                            showPageCode = false;
                            break;
                        }
                    }
                }
                else if(pagingStation is PagingStationNoPresets)
                {
                    PagingStationNoPresets pspReff = (PagingStationNoPresets)pagingStation;

                    if(pspReff.PageCodes.Contains(pagingStation.VAM1PageCode))
                    {
                        showPageCode = false;
                    }
                }

                if(showPageCode)
                {
                    option = PagingStationVAM1PageCodeOptions.None;
                }
            }

            ConfigBlockPagingStationAuxPort configBlockPagingStationAuxPort = new ConfigBlockPagingStationAuxPort(pagingStation.AuxPortMode, pagingStation.PTTSource, pagingStation.AudioSource, option, pageCodeNo, pagingStation.SecurityLockingMethod, pagingStation.DeviceType, pagingStation.Id, Project.IsTeltetiaReleaseVersion);

            AddToGuidList(guidList, configBlockPagingStationAuxPort);
            AddWorldConfigBlock(worldCompilation, configBlockPagingStationAuxPort);
        }

        /// <summary>
        /// Compiles a non-emergency station. It reuses the common blocks, adds the LSI16 block,
        /// page keys, preamble level, system mute text, table size and password, and finally
        /// registers a root block that lists everything.
        /// </summary>
        private void CreatePagingStationConfig(Universe universe, WorldCompilation worldCompilation, PagingStation pageStation, ConfigStructureConfigID configId)
        {
            List<ConfigBlockBase> guidList = CreateCommonPagingStationConfig(universe, worldCompilation, pageStation);

            // Uses the LSI16 assigned to this device, falling back to the world's master. If there
            // is neither, id 0 is written.
            LSI lsi16 = worldCompilation.World.EmergencySystemConfiguration.GetLSI16ForDevice(pageStation);
            if(lsi16 == null)
            {
                lsi16 = LSI16Manager.GetMaster(worldCompilation.World);
            }

            byte msdpLsi16Id = 0;
            if(lsi16 != null)
            {
                msdpLsi16Id = lsi16.Id;
            }

            // Carries the emergency flag, the chosen LSI16 id and the world's highest zone id for
            // this station.
            ConfigBlock60849 configBlock60849 = new ConfigBlock60849(pageStation.IsEmergencyPagingStation, pageStation.DeviceType, pageStation.Id, msdpLsi16Id, pageStation.World.MaxZoneId, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, configBlock60849);
            AddToGuidList(guidList, configBlock60849);

            // Only preset and no-preset stations get page-key blocks. A station of any other
            // subclass skips this step.
            if(pageStation is PagingStationPreset)
            {
                CreatePagingStationPresetPagesConfig(universe, worldCompilation, (PagingStationPreset)pageStation, guidList);
            }
            else if(pageStation is PagingStationNoPresets)
            {
                CreatePagingStationNoPresetPagesConfig(universe, worldCompilation, (PagingStationNoPresets)pageStation, guidList);
            }

            ConfigBlockFixedPointDSPPreambleLevel configBlockFixedPointDSPPreambleLevel = new ConfigBlockFixedPointDSPPreambleLevel(pageStation.InputChannel.PreambleGainTrim, pageStation.DeviceType, pageStation.Id, 1, Project.IsTeltetiaReleaseVersion);
            AddToGuidList(guidList, configBlockFixedPointDSPPreambleLevel);
            AddWorldConfigBlock(worldCompilation, configBlockFixedPointDSPPreambleLevel);

            // The system mute text block is shared and only referenced. The emergency path does
            // not add it.
            AddToGuidList(guidList, worldCompilation.SystemMuteTextConfigBlock);

            GenerateDeviceTableSizeConfigBlock(worldCompilation, pageStation.DeviceType, pageStation.Id, guidList);

            AddSystemPasswordBlock(guidList);

            // The root block is built after all other blocks have been collected into guidList,
            // and it takes that list.
            ConfigBlockRoot configBlockRoot = new ConfigBlockRoot(configId, pageStation.Name, pageStation.DeviceType, pageStation.Id, guidList, Project.IsTeltetiaReleaseVersion);

            AddWorldConfigBlock(worldCompilation, configBlockRoot);
        }


        /// <summary>
        /// Same as CreatePagingStationConfig with three differences: it adds the emergency
        /// subsystem MAC block, it uses emergency page codes, and it does not add the system mute
        /// text block.
        /// </summary>
        private void CreateEmergencyPagingStationConfig(Universe universe, WorldCompilation worldCompilation, PagingStation pageStation, ConfigStructureConfigID configId)
        {
            List<ConfigBlockBase> guidList = CreateCommonPagingStationConfig(universe, worldCompilation, pageStation);

            LSI lsi16 = worldCompilation.World.EmergencySystemConfiguration.GetLSI16ForDevice(pageStation);
            if(lsi16 == null)
            {
                lsi16 = LSI16Manager.GetMaster(worldCompilation.World);
            }

            byte msdpLsi16Id = 0;
            if(lsi16 != null)
            {
                msdpLsi16Id = lsi16.Id;
            }

            ConfigBlock60849 configBlock60849 = new ConfigBlock60849(pageStation.IsEmergencyPagingStation, pageStation.DeviceType, pageStation.Id, msdpLsi16Id, pageStation.World.MaxZoneId, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, configBlock60849);
            AddToGuidList(guidList, configBlock60849);

            // The MAC block is looked up by the chosen LSI16's DeviceTypeId, so this path relies
            // on an LSI16 having been found above.
            ConfigBlockEmergencySubsystemMACAddress mac = worldCompilation.EmergencySubsystemMACAddressConfigBlocks[lsi16.GetDeviceTypeId()];
            AddToGuidList(guidList, mac);

            if(pageStation is PagingStationPreset)
            {
                CreateEmergencyPagingStationPresetPagesConfig(universe, worldCompilation, (PagingStationPreset)pageStation, guidList);
            }
            else if(pageStation is PagingStationNoPresets)
            {
                CreateEmergencyPagingStationNoPresetPagesConfig(universe, worldCompilation, (PagingStationNoPresets)pageStation, guidList);
            }

            ConfigBlockFixedPointDSPPreambleLevel configBlockFixedPointDSPPreambleLevel = new ConfigBlockFixedPointDSPPreambleLevel(pageStation.InputChannel.PreambleGainTrim, pageStation.DeviceType, pageStation.Id, 1, Project.IsTeltetiaReleaseVersion);
            AddToGuidList(guidList, configBlockFixedPointDSPPreambleLevel);
            AddWorldConfigBlock(worldCompilation, configBlockFixedPointDSPPreambleLevel);

            GenerateDeviceTableSizeConfigBlock(worldCompilation, pageStation.DeviceType, pageStation.Id, guidList);

            AddSystemPasswordBlock(guidList);

            ConfigBlockRoot configBlockRoot = new ConfigBlockRoot(configId, pageStation.Name, pageStation.DeviceType, pageStation.Id, guidList, Project.IsTeltetiaReleaseVersion);

            AddWorldConfigBlock(worldCompilation, configBlockRoot);
        }


        /// <summary>
        /// Maps up to four preset keys to page numbers. Every non-null page code gets its blocks
        /// added. Only InputKeyId values 1 to 4 fill a slot, and unfilled slots stay 0. For
        /// example, key 2 with page 17 sets slot index 1 to 17. A later entry with the same key
        /// overwrites the earlier one.
        /// </summary>
        private void CreatePagingStationPresetPagesConfig(Universe universe, WorldCompilation worldCompilation, PagingStationPreset pageStation, List<ConfigBlockBase> guidList)
        {
            ushort[] listOfPageCodeNosForKeys = new ushort[4];

            for(int index = 0; index < pageStation.PageCodes.Count; index++)
            {
                DevicePageCode dpc = pageStation.PageCodes[index];
                if(dpc.PageCode != null)
                {
                    AddConfigurationBlocksForPageCode(worldCompilation, guidList, dpc.PageCode);
                    if(dpc.PageCode != null)
                    {
                        if(dpc.InputKeyId > 0 && dpc.InputKeyId <= listOfPageCodeNosForKeys.Length)
                        {
                            listOfPageCodeNosForKeys[dpc.InputKeyId - 1] = Convert.ToUInt16(dpc.PageCode.PageNo);
                        }
                    }
                }
            }

            ConfigBlockxS4 configBlockXS4 = new ConfigBlockxS4(listOfPageCodeNosForKeys, pageStation.DeviceType, pageStation.Id, Project.IsTeltetiaReleaseVersion);
            AddToGuidList(guidList, configBlockXS4);
            AddWorldConfigBlock(worldCompilation, configBlockXS4);
        }

        private void CreatePagingStationNoPresetPagesConfig(Universe universe, WorldCompilation worldCompilation, PagingStationNoPresets pageStation, List<ConfigBlockBase> guidList)
        {
            // Blocks are added for every listed page code, whatever the assignment mode.
            for(int index = 0; index < pageStation.PageCodes.Count; index++)
            {
                PageCode pc = pageStation.PageCodes[index];

                AddConfigurationBlocksForPageCode(worldCompilation, guidList, pc);
            }

            // The button map block is built only in button-based mode. Other modes get no
            // ConfigBlockxS10.
            if(pageStation.PageCodeAssignmentMode == PageCodeAssignmentModes.ButtonBasedAssignment)
            {
                List<ushort> pageCodeNos = new List<ushort>(10);
                for(int index = 0; index < pageStation.ButtonBasedPageCodeAssignments.Count; index++)
                {
                    if(pageStation.ButtonBasedPageCodeAssignments[index].PageCode != null)
                    {
                        pageCodeNos.Add(Convert.ToUInt16(pageStation.ButtonBasedPageCodeAssignments[index].PageCode.PageNo));
                    }
                    else
                    {
                        // An empty button keeps its position in the list as page number 0.
                        pageCodeNos.Add(0);
                    }
                }

                // Rotates the list right by one so that the last button's page comes first. For
                // example, [5, 6, 7] becomes [7, 5, 6]. This reads the last element, so at least
                // one assignment is required.
                pageCodeNos.Insert(0, pageCodeNos[pageCodeNos.Count - 1]);
                pageCodeNos.RemoveAt(pageCodeNos.Count - 1);

                ConfigBlockxS10 configBlockXS10 = new ConfigBlockxS10(pageCodeNos.ToArray(), pageStation.DeviceType, pageStation.Id, Project.IsTeltetiaReleaseVersion);
                AddToGuidList(guidList, configBlockXS10);
                AddWorldConfigBlock(worldCompilation, configBlockXS10);
            }
        }


        /// <summary>
        /// The emergency version of the preset key map. Page numbers are shifted by
        /// EmergencyPageCodeOffset, and the same shifted number is used both for the blocks and for
        /// the key slot.
        /// </summary>
        private void CreateEmergencyPagingStationPresetPagesConfig(Universe universe, WorldCompilation worldCompilation, PagingStationPreset pageStation, List<ConfigBlockBase> guidList)
        {
            ushort[] listOfPageCodeNosForKeys = new ushort[4];

            for(int index = 0; index < pageStation.EmergencyPageCodes.Count; index++)
            {
                DeviceEmergencyPageCode dpc = pageStation.EmergencyPageCodes[index];
                if(dpc.EmergencyPageCode != null)
                {
                    // Adding the offset keeps emergency page numbers apart from normal ones. For
                    // example, emergency page 3 becomes 3 plus the offset. The sum is cast to
                    // ushort.
                    ushort pageCodeNo = (ushort)(dpc.EmergencyPageCode.PageNo + (int)ConfigOffsets.EmergencyPageCodeOffset);
                    AddConfigurationBlocksForEmergencyPageCode(worldCompilation, guidList, pageCodeNo);
                    if(dpc.EmergencyPageCode != null)
                    {
                        if(dpc.InputKeyId > 0 && dpc.InputKeyId <= listOfPageCodeNosForKeys.Length)
                        {
                            listOfPageCodeNosForKeys[dpc.InputKeyId - 1] = pageCodeNo;
                        }
                    }
                }
            }

            ConfigBlockxS4 configBlockXS4 = new ConfigBlockxS4(listOfPageCodeNosForKeys, pageStation.DeviceType, pageStation.Id, Project.IsTeltetiaReleaseVersion);
            AddToGuidList(guidList, configBlockXS4);
            AddWorldConfigBlock(worldCompilation, configBlockXS4);
        }

        private void CreateEmergencyPagingStationNoPresetPagesConfig(Universe universe, WorldCompilation worldCompilation, PagingStationNoPresets pageStation, List<ConfigBlockBase> guidList)
        {
            for(int index = 0; index < pageStation.EmergencyPageCodes.Count; index++)
            {
                // Every emergency page code gets its blocks under its offset number, whatever the
                // assignment mode.
                ushort pageCodeNo = (ushort)(pageStation.EmergencyPageCodes[index].PageNo + (int)ConfigOffsets.EmergencyPageCodeOffset);
                AddConfigurationBlocksForEmergencyPageCode(worldCompilation, guidList, pageCodeNo);
            }

            if(pageStation.PageCodeAssignmentMode == PageCodeAssignmentModes.ButtonBasedAssignment)
            {
                List<ushort> pageCodeNos = new List<ushort>(10);
                for(int index = 0; index < pageStation.ButtonBasedEmergencyPageCodeAssignments.Count; index++)
                {
                    if(pageStation.ButtonBasedEmergencyPageCodeAssignments[index].EmergencyPageCode != null)
                    {
                        // Button entries use the same offset numbering as the blocks added above.
                        // Empty buttons get 0.
                        pageCodeNos.Add((ushort)(pageStation.ButtonBasedEmergencyPageCodeAssignments[index].EmergencyPageCode.PageNo + (int)ConfigOffsets.EmergencyPageCodeOffset));
                    }
                    else
                    {
                        pageCodeNos.Add(0);
                    }
                }

                // The same right rotation by one as in the normal no-preset path, which also needs
                // at least one assignment.
                pageCodeNos.Insert(0, pageCodeNos[pageCodeNos.Count - 1]);
                pageCodeNos.RemoveAt(pageCodeNos.Count - 1);

                ConfigBlockxS10 configBlockXS10 = new ConfigBlockxS10(pageCodeNos.ToArray(), pageStation.DeviceType, pageStation.Id, Project.IsTeltetiaReleaseVersion);
                AddToGuidList(guidList, configBlockXS10);
                AddWorldConfigBlock(worldCompilation, configBlockXS10);
            }
        }
    }
}
