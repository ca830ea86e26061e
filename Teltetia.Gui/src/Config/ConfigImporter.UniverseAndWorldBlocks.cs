/*
 * Applies universe-level and per-world configuration blocks, taken from an imported configuration,
 * onto the project model. ProcessUniverseBlocks copies remote-world, group, timeout and
 * emergency-threshold blocks onto worlds, pin groups and Project.Universe.
 * ProcessAllBlocksForUniverseSettings then fills in the paging lockout duration and falls back to
 * a legacy emergency threshold when needed. Within a world, root blocks create devices first, and
 * then each device's configuration is applied with ANC devices last; emergency device assignments
 * are gathered across all LSIs before observers are told. The _configBlocksProcessedInWorld
 * dictionary, keyed by a block's GUID string, records consumed blocks so that the feature pass and
 * the leftover pass skip them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Config
{
    public partial class ConfigImporter
    {
        /// <summary>
        /// Finishes universe-wide settings. universeBlocks is scanned only for the emergency
        /// priority threshold block type. If no such block is present, the universe gets
        /// LegacyEmergencyPriorityThresholdValue in place of whatever threshold it held.
        /// </summary>
        private void ProcessAllBlocksForUniverseSettings(List<ConfigBlockBase> universeBlocks)
        {
            // Runs first so that its result seeds changed. A lockout duration found in any world's
            // pins block counts as a change that needs a save.
            bool changed = ProcessAllBlocksForPagingStationLockoutDuration();

            bool needsEmergencyPriroity = false;
            // Stops at the first matching block. The threshold value itself is applied by
            // ProcessUniverseBlocks, so here only its presence matters.
            foreach(ConfigBlockBase block in universeBlocks)
            {
                if(block.GUID.BlockId.BlockType==ConfigBlockTypes.BLOCK_EMERGENCY_PRIORITY_THRESHOLD)
                {
                    needsEmergencyPriroity=true;
                    break;
                }
            }
            if(!needsEmergencyPriroity)
            {
                // Without a threshold block, the legacy value is written unconditionally and
                // always forces the save below.
                Project.Universe.EmergencyPriorityThreshold = LegacyEmergencyPriorityThresholdValue;
                changed = true;
            }

            // One UpdateCoreCommand covers both the lockout duration and the threshold. When
            // neither changed, the universe is not saved again.
            if (changed)
            {
                UpdateCoreCommand.Execute(Project.Universe, true);
            }
        }

        /// <summary>
        /// Searches every world's root blocks for a pins block, keeps the one whose owning root
        /// block HasANewerCompileTime reports as newest, and copies its lockout timer duration to
        /// the universe. Returns true only when such a block was found, exists in that world's
        /// extracted blocks, and casts to ConfigBlockPins. Otherwise the universe is left untouched
        /// and false is returned.
        /// </summary>
        private bool ProcessAllBlocksForPagingStationLockoutDuration()
        {
            //There should only be one configuration for the lockout timer duration in seconds, but if there are more than one configuration from different version
            //numbers, the newest one is used.

            ConfigId latestConfigId = null;
            // heldWCE and GUIDStrucuture remember where the winning block lives, so that after the
            // search it can be fetched from that world's ExtractedConfigBlocks.
            WorldConfigExtraction heldWCE = null;
            ConfigBlockGUIDStructure GUIDStrucuture = null;
            foreach (WorldConfigExtraction wce in _universeTransfer.WorldExtractions.Values)
            {
                foreach (ConfigBlockRoot rootBlock in wce.RootConfigBlocks)
                {
                    foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
                    {
                        if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PINS || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PINS)
                        {
                            // The first pins block found is taken without any comparison and
                            // becomes the baseline for later ones.
                            if (latestConfigId == null)
                            {
                                latestConfigId = rootBlock.ConfigIdStructure.ConfigId;
                                heldWCE = wce;
                                GUIDStrucuture = guid;
                                // The break leaves only the GUID loop. At most one pins GUID per
                                // root block is considered, and the search moves on to the next
                                // root block.
                                break;
                            }
                            else
                            {
                                // A later block replaces the held one only when its root block's
                                // ConfigId reports a newer compile time than the one held.
                                if (rootBlock.ConfigIdStructure.ConfigId.HasANewerCompileTime(latestConfigId))
                                {
                                    latestConfigId = rootBlock.ConfigIdStructure.ConfigId;
                                    heldWCE = wce;
                                    GUIDStrucuture = guid;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (heldWCE != null)
            {
                // Extracted blocks are keyed by the GUID's string form, the same key format that
                // CheckIfProcessed and MarkAsProcessed use.
                string dictionaryKeyName = GUIDStrucuture.ToString();
                if (heldWCE.ExtractedConfigBlocks.ContainsKey(dictionaryKeyName))
                {
                    // The as-cast yields null if the stored block is of another class, and in that
                    // case false is returned.
                    ConfigBlockPins pins = heldWCE.ExtractedConfigBlocks[dictionaryKeyName] as ConfigBlockPins;
                    if (pins != null)
                    {
                        Project.Universe.PagingStationLockoutDuration = pins.LockOutTimerDurationInSeconds;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Applies each extracted universe block to the project and returns the blocks it consumed.
        /// Remote worlds and group definitions each get their own UpdateCoreCommand straight away.
        /// Timeout and threshold values are gathered onto Project.Universe and saved once at the
        /// end. Audio file blocks are added to the result without being applied, and blocks of any
        /// other class are left out of it.
        /// </summary>
        private List<ConfigBlockBase> ProcessUniverseBlocks()
        {
            List<ConfigBlockBase> processedBlocks = new List<ConfigBlockBase>();
            bool timeoutsChanged = false;
            // Set once an MS1-specific store duration block has been seen. It stops a later
            // generic StoreDuration block from overwriting the MS1 value.
            bool legacyTimeoutTypeProcessed = false;
            // The outcome for the two store-duration blocks depends on the order in which this
            // dictionary enumerates them.
            foreach (ConfigBlockBase configBlock in UniverseConfigExtraction.ExtractedUniverseBlocks.Values)
            {
                if (configBlock is ConfigBlockRemoteWorld)
                {
                    ConfigBlockRemoteWorld world = configBlock as ConfigBlockRemoteWorld;
                    // Fetches or creates the world named by the block so that its name and
                    // description can be copied onto it.
                    World worldReference = GetWorldReferenceCreatingIfNecessary(world.World);
                    worldReference.Name = world.Name;
                    worldReference.Description = world.Description;
                    UpdateCoreCommand.Execute(worldReference, true);
                    processedBlocks.Add(configBlock);
                }
                else if (configBlock is ConfigBlockGroupDefinition)
                {
                    ConfigBlockGroupDefinition group = configBlock as ConfigBlockGroupDefinition;
                    // The pin group is fetched or created from its name and the string form of its
                    // pin code. Description and group id are copied onto it afterwards.
                    PinGroup groupReference = GetPinGroupReferenceCreatingIfNecessary(group.Name, group.PinCode.ToString());
                    groupReference.Description = group.Description;
                    groupReference.GroupId = group.GroupId;
                    UpdateCoreCommand.Execute(groupReference, true);
                    processedBlocks.Add(configBlock);
                }
                else if (configBlock is ConfigBlockTimeOut)
                {
                    ConfigBlockTimeOut timeoutConfig = configBlock as ConfigBlockTimeOut;
                    // Each recognised timeout id is added to processedBlocks, including the two
                    // whose values are not applied, so they are reported as consumed. An
                    // unrecognised id matches no case and its block is left out of the result.
                    switch (timeoutConfig.TimeoutId)
                    {
                        case TimeoutTypes.PacketRetry:
                            processedBlocks.Add(configBlock);//not used
                            break;
                        case TimeoutTypes.CancelDelay:
                            // The (int) cast narrows the block's Timeout to the universe's int
                            // property.
                            Project.Universe.CancelDelay = (int)timeoutConfig.Timeout;
                            timeoutsChanged = true;
                            processedBlocks.Add(configBlock);
                            break;
                        case TimeoutTypes.PageDuration:
                            Project.Universe.MaxPageLength = (int)timeoutConfig.Timeout;
                            timeoutsChanged = true;
                            processedBlocks.Add(configBlock);
                            break;
                        case TimeoutTypes.StoreDuration:
                            Project.Universe.StoreDuration = (int)timeoutConfig.Timeout;
                            timeoutsChanged = true;
                            processedBlocks.Add(configBlock);
                            // Worked example: if StoreDuration 30 arrives first and
                            // MS1StoreDuration 60 later, the first block sets both to 30 and the
                            // second raises MS1 to 60. In the opposite order the flag keeps MS1 at
                            // 60. Both orders end with StoreDuration 30 and MS1StoreDuration 60.
                            if (!legacyTimeoutTypeProcessed)//assume the legacy timeout types will not be behind the newer code
                            {
                                Project.Universe.MS1StoreDuration = (int)timeoutConfig.Timeout;
                            }
                            break;
                        case TimeoutTypes.MS1StoreDuration:
                            Project.Universe.MS1StoreDuration = (int)timeoutConfig.Timeout;
                            timeoutsChanged = true;
                            processedBlocks.Add(configBlock);
                            legacyTimeoutTypeProcessed = true;
                            break;
                        case TimeoutTypes.PlaybackDuration:
                            processedBlocks.Add(configBlock);//not used
                            break;

                    }
                }
                else if (configBlock is ConfigBlockEmergencyPagingPriorityThreshold)
                {
                    // The threshold block also sets timeoutsChanged, so the single universe save
                    // below picks it up.
                    ConfigBlockEmergencyPagingPriorityThreshold thresholdBlock = configBlock as ConfigBlockEmergencyPagingPriorityThreshold;
                    Project.Universe.EmergencyPriorityThreshold = thresholdBlock.Threshold;
                    timeoutsChanged = true;
                    processedBlocks.Add(configBlock);
                }

            }

            // Remote worlds and groups were saved one by one above. This save writes only the
            // Project.Universe object.
            if (timeoutsChanged)
            {
                UpdateCoreCommand.Execute(Project.Universe, true);
            }


            // Audio file blocks are reported as processed here, but nothing in this method applies
            // them.
            foreach (ConfigBlockAudioFile audioFileBlock in UniverseConfigExtraction.AudioFileConfigBlocks)
            {
                processedBlocks.Add(audioFileBlock);
            }
            return processedBlocks;
        }

        /// <summary>
        /// Tests membership in the shared processed-blocks dictionary. Because the key is the
        /// GUID's string form, two GUID objects with equal text count as the same block.
        /// </summary>
        private bool CheckIfProcessed(ConfigBlockGUIDStructure guid)
        {
            return _configBlocksProcessedInWorld.ContainsKey(guid.ToString());
        }

        /// <summary>
        /// Records a block as consumed. Marking the same block again is ignored, because
        /// Dictionary.Add would throw on a duplicate key; the feature pass depends on this when
        /// both feature keys are present.
        /// </summary>
        private void MarkAsProcessed(ConfigBlockBase block)
        {
            string key = block.GUID.ToString();
            if (!_configBlocksProcessedInWorld.ContainsKey(key))
            {
                _configBlocksProcessedInWorld.Add(block.GUID.ToString(), block);
            }
        }

        /// <summary>
        /// Copies feature values from any unprocessed world features block onto the World object. A
        /// block is marked processed only if it carries at least one of the two known feature keys,
        /// so a block with neither stays unmarked.
        /// </summary>
        private void ProcessFeaturesInWorld(WorldConfigExtraction worldConfigExtraction)
        {
            World world = worldConfigExtraction.World;
            foreach (ConfigBlockBase configBlock in worldConfigExtraction.ExtractedConfigBlocks.Values)
            {
                if (CheckIfProcessed(configBlock.GUID))
                {
                    continue;
                }

                ConfigBlockTypes type = configBlock.GUID.BlockId.BlockType;
                if (type == ConfigBlockTypes.BLOCK_WORLD_FEATURES)
                {
                    // A block whose type id says features but whose object is another class casts
                    // to null and is skipped.
                    ConfigBlockWorldFeatures featureBlock = configBlock as ConfigBlockWorldFeatures;
                    if (featureBlock != null)
                    {
                        if(featureBlock.Features.ContainsKey(0))//max zone id
                        {
                            // MaxZoneId is later subtracted from zone numbers when legacy V11
                            // emergency zone lists are matched to LSI inputs.
                            world.MaxZoneId=(byte)featureBlock.Features[0];
                            MarkAsProcessed(featureBlock);
                        }
                        if (featureBlock.Features.ContainsKey(1))//link quality
                        {
                            // The value is converted to int and then to LinkQuality. A number with
                            // no matching enum member is still stored as an enum value.
                            world.LinkQuality = (LinkQuality)(int)featureBlock.Features[1];
                            MarkAsProcessed(featureBlock);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Handles world blocks that no earlier pass consumed, dispatching on block type to the
        /// matching Process method. Blocks already in the processed dictionary are skipped. Audio
        /// file and zone list types are ignored, and a type without a case is left as it is.
        /// </summary>
        private void ProcessAnyUnreferencedBlocksInWorld(WorldConfigExtraction worldConfigExtraction)
        {
            World world = worldConfigExtraction.World;
            foreach (ConfigBlockBase configBlock in worldConfigExtraction.ExtractedConfigBlocks.Values)
            {
                if (CheckIfProcessed(configBlock.GUID))
                {
                    continue;
                }

                ConfigBlockTypes type = configBlock.GUID.BlockId.BlockType;
                switch(type)
                {
                    case ConfigBlockTypes.BLOCK_AUDIOFILE:
                    case ConfigBlockTypes.BLOCK_ZONEDEF_LIST:
                    case ConfigBlockTypes.BLOCK_ZONE_DEVICE_LIST:
                        //  do nothing
                        break;
                    case ConfigBlockTypes.BLOCK_CONTROL_HANDLE:
                        // Each handler receives the world extraction along with the block. A
                        // failed as-cast passes null on unchanged.
                        ConfigBlockControlHandle controlHandle=configBlock as ConfigBlockControlHandle;
                        ProcessControlHandleBlock(worldConfigExtraction, controlHandle);
                        break;
                    case ConfigBlockTypes.BLOCK_EMERG_MESSAGE:
                        ConfigBlockEmergencyMessage message = configBlock as ConfigBlockEmergencyMessage;
                        ProcessEmergencyMessageBlock(worldConfigExtraction, message);
                        break;
                    case ConfigBlockTypes.BLOCK_EMERG_ZONE_DEVICE_LIST:
                        ConfigBlockEmergencyZoneDefinitionList messageZones=configBlock as ConfigBlockEmergencyZoneDefinitionList;
                        ProcessEmergencyZoneDefinitionBlock(worldConfigExtraction, messageZones);
                        break;
                    case ConfigBlockTypes.BLOCK_PAGECODE_BASIC:
                        ConfigBlockPageCode pageCode=configBlock as ConfigBlockPageCode;
                        ProcessPageCodeBlock(worldConfigExtraction, pageCode);
                        break;
                    case ConfigBlockTypes.BLOCK_PAGECODE_BASIC_DEPRECATED14:
                        //deprecated - replaced by ConfigBlockTypes.BLOCK_PAGECODE_BASIC
                        ConfigBlockPageCodeLegacyV14 pageCodeLegacy= configBlock as ConfigBlockPageCodeLegacyV14;
                        ProcessDeprecatedPageCodeBlock(worldConfigExtraction, pageCodeLegacy);
                        break;
                    case ConfigBlockTypes.BLOCK_PAGECODE_AUDIOFILE_LIST:
                        ConfigBlockPageCodeAudioFileList audioFileList=configBlock as ConfigBlockPageCodeAudioFileList;
                        ProcessPageCodeAudioFileBlock(worldConfigExtraction, audioFileList);
                        break;
                    case ConfigBlockTypes.BLOCK_PAGECODE_WORLDZONE_LIST:
                        ConfigBlockPageCodeWorldZoneList worldZoneList=configBlock as ConfigBlockPageCodeWorldZoneList;
                        ProcessPageCodeWorldZoneListBlock(worldConfigExtraction, worldZoneList);
                        break;
                    // The V12 legacy list shares the ProcessEmergencyZoneDefinitionBlock name with
                    // the current list, and the static type of the argument decides which overload
                    // is called.
                    case ConfigBlockTypes.BLOCK_DEPRECATED_V12_EMERG_ZONEDEF_LIST:
                        ConfigBlockEmergencyZoneDefinitionListLegacyV12 messageZonesLegacy12 = configBlock as ConfigBlockEmergencyZoneDefinitionListLegacyV12;
                        ProcessEmergencyZoneDefinitionBlock(worldConfigExtraction, messageZonesLegacy12);
                        break;

                    case ConfigBlockTypes.BLOCK_DEPRECATED_EMERG_ZONEDEF_LIST:
                        //this configuration requires an LSI - this process relies on the master LSI.
                        LSI lsi = world.LSIs.FindMaster();
                        // Without a master LSI, the whole block is skipped and stays unmarked.
                        if (lsi != null)
                        {
                            ConfigBlockEmergencyZoneDefinitionListLegacyV11 definitionV11 = configBlock as ConfigBlockEmergencyZoneDefinitionListLegacyV11;
                            if (definitionV11 != null)
                            {
                                ProcessEmergencyZoneDefinitionBlock(worldConfigExtraction, definitionV11);

                                // For each zone in the Announce state, its zone number minus the
                                // world's MaxZoneId is compared with the emergency zone id of the
                                // master LSI's inputs at indexes 0 to 3. On a match, that input
                                // gets the zone's alert-state emergency message, created if
                                // needed. Example: with MaxZoneId 16, an Announce zone 18 matches
                                // an input whose emergency zone id is 2.
                                for (int i = 0; i < definitionV11.EmergencyZones.Count; i++)
                                {
                                    for (int j = 0; j < 4; j++)
                                    {
                                        if (definitionV11.EmergencyZones[i].DefaultState == EmergencyZoneStates.Announce)//make a note of the emergency messages for the emergency inputs 
                                        {
                                            if (lsi.EmergencyZoneInputs[j].EmergencyZone != null)
                                            {
                                                if (definitionV11.EmergencyZones[i].Zone - world.MaxZoneId == lsi.EmergencyZoneInputs[j].EmergencyZone.Id)
                                                {
                                                    lsi.EmergencyZoneInputs[j].EmergencyMessage = GetEmergencyMessageReferenceCreatingIfNecessary(world, definitionV11.EmergencyZones[i].AlertStateEmergencyMessageId);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Marked only after the inputs are updated, and only when the cast
                                // succeeded.
                                MarkAsProcessed(definitionV11);
                            }
                        }
                        break;
                }

            }

        }

        /// <summary>
        /// Builds a world's devices and settings from its root blocks in passes whose order
        /// matters. First, every root block creates its device, so that later blocks can find the
        /// devices they reference. Then, for worlds with more than one LSI, emergency assignment
        /// blocks are gathered into emergencyConfig. Next, each device's configuration is applied,
        /// with ANC devices last and progress reported along the way. Finally, each LSI's emergency
        /// device list is published to observers.
        /// </summary>
        private void ProcessAllRootBlocksInWorld(WorldConfigExtraction worldConfigExtraction)
        {
            // count is the number of root blocks whose configuration has already been applied
            // before the current progress value is computed.
            int count = 0;
            int processedBlockCount = 0;
            // Holds the last value sent, so that a progress event is raised only when the integer
            // progress value changes.
            int lastProcessedBlockCountTransmitted = 0;
            foreach (ConfigBlockRoot rootBlock in worldConfigExtraction.RootConfigBlocks)//process the top level blocks first so the devices referenced by the config blocks below exist
            {
                ProcessRootBlock(worldConfigExtraction, rootBlock);
            }
            
            // Collects LSI-to-device emergency assignments across all root blocks. It is filled
            // before device configurations are applied and is read only at the end.
            Teltetia.Core.EmergencySystemConfiguration emergencyConfig = new EmergencySystemConfiguration();
            
            //Now that all LSI Configurations are applied lets determine the emergency devices for each rack.
            if (worldConfigExtraction.World.LSIs.Count > 1)
            {//single unit systems with normal and emergency config blocks will not be stored and will all show as normal configuration
                foreach (ConfigBlockRoot rootBlock in worldConfigExtraction.RootConfigBlocks)
                {
                    foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
                    {
                        //get the emergency device assignments from the lsi, but don't process them until we have all LSIs
                        if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_60849)//Lsi to Device Assignments
                        {
                            // The assignment block is looked up through the owning root block's
                            // GUID.
                            ConfigBlock60849 LSIAssignmentBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlock60849;
                            if (LSIAssignmentBlock != null)
                            {
                                // The device's identity comes from the root block that owns the
                                // assignment, not from the assignment block itself.
                                DeviceTypeId emergencyDeviceTypeId = rootBlock.Device.DeviceTypeId;
                                // Marked processed whether or not it flags an emergency device, so
                                // the leftover pass skips it.
                                MarkAsProcessed(LSIAssignmentBlock);
                                if (LSIAssignmentBlock.IsEmergencyDevice)
                                {
                                    HardwareDevice device = worldConfigExtraction.World.FindHardwareDeviceFromDeviceTypeId(emergencyDeviceTypeId);
                                    // An LSI is never recorded as its own emergency device, and an
                                    // LSIId of zero or less adds nothing.
                                    if (device != null && device.DeviceType != DeviceType.LSI)
                                    {
                                        LSI lsi = null;
                                        if (LSIAssignmentBlock.LSIId > 0)
                                        {
                                            // The lookup by id needs every LSI device to exist
                                            // already, which the root-block pass above provides.
                                            lsi = worldConfigExtraction.World.FindLSIById(LSIAssignmentBlock.LSIId);
                                            if (lsi != null)
                                            {
                                                emergencyConfig.AddDevice(lsi, device);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            List<ConfigBlockRoot> delayedProcessing = new List<ConfigBlockRoot>();
            foreach (ConfigBlockRoot rootBlock in worldConfigExtraction.RootConfigBlocks)//ANC blocks are processed after all other devices
            {
                // ANC root blocks are set aside and applied after every other device, but they
                // still count toward the same progress total.
                if(rootBlock.Device.DeviceType==DeviceType.ANC)
                {
                    delayedProcessing.Add(rootBlock);
                    continue;
                }
               
                ProcessConfigBlock(worldConfigExtraction, rootBlock);
                 // Example: with 10 root blocks and an ImportProgressForWorldRootBlockImport of
                 // 90, the fifth block applied (count 4) reports 90 * 4 / 10 = 36.
                 processedBlockCount = (int)((float)ImportProgressForWorldRootBlockImport * count / worldConfigExtraction.RootConfigBlocks.Count);//Processing is estimated to take 90% of the progress
                if (processedBlockCount != lastProcessedBlockCountTransmitted)
                {
                    OnImportProgressChanged(worldConfigExtraction.World.Id, processedBlockCount);
                    lastProcessedBlockCountTransmitted=processedBlockCount;
                }
                count++;
            }
            // count carries on from the first loop, so progress keeps rising across both loops.
            foreach (ConfigBlockRoot rootBlock in delayedProcessing)
            {
                ProcessConfigBlock(worldConfigExtraction, rootBlock);
                 processedBlockCount = (int)((float)ImportProgressForWorldRootBlockImport * count / worldConfigExtraction.RootConfigBlocks.Count);//Processing is estimated to take 90% of the progress
                if (processedBlockCount != lastProcessedBlockCountTransmitted)
                {
                    OnImportProgressChanged(worldConfigExtraction.World.Id, processedBlockCount);
                    lastProcessedBlockCountTransmitted=processedBlockCount;
                }
                count++;
            }

            //Notify observers of the emergency devices assigned to each LSI.
            if (worldConfigExtraction.World.LSIs.Count > 1)
            {//single unit systems with normal and emergency config blocks will not be stored and will all show as normal configuration
                // With one LSI or none, nothing is published, which matches the skipped assignment
                // collection above.
                foreach (LSI lsi in emergencyConfig.LSIs)
                {
                    List<HardwareDevice> devicesForLSI = emergencyConfig.GetDevices(lsi);
                    EmergencySubsystemEventArgs e=new EmergencySubsystemEventArgs(lsi, devicesForLSI);
                    // Raises one event per LSI, carrying the devices assigned to it.
                    ObserverService.OnEmergencySystemChanged(this,e);
                }
            }
            
        }

        /// <summary>
        /// Creates or locates the device described by a root block by dispatching on its device
        /// type. VO4e and the networked amplifier types share one handler, and a type with no case
        /// is ignored.
        /// </summary>
        private void ProcessRootBlock(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
        {
            switch (rootBlock.Device.DeviceType)
            {
               
                case DeviceType.DS4:
                    ProcessDS4Root(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.DS10:
                    ProcessDS10Root(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.WS4:
                    ProcessWS4Root(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.WS10:
                    ProcessWS10Root(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.MS1:
                    ProcessMS1Root(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.VO4e:
                case DeviceType.VA8600:
                case DeviceType.VA4030:
                case DeviceType.VA2060:
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    ProcessNetworkedAmplifierProcessorRoot(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.VO4:
                    ProcessVO4Root(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.VI6:
                    ProcessVI6Root(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.VI8:
                    ProcessVI8Root(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.WR1:
                    ProcessWR1Root(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.LSI:
                    ProcessLSIRoot(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.ANC:
                    ProcessANCRoot(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.GPIO1:
                    ProcessGPIO1Root(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.VoIP1:
                    ProcessVoIP1Root(worldConfigExtraction, rootBlock);
                    break;
                case DeviceType.POTS1:
                    ProcessPOTS1Root(worldConfigExtraction, rootBlock);
                    break;
            }
        }

        /// <summary>
        /// Applies a root block's full configuration: control handles first for every device type,
        /// then the device-specific handler. The amplifier and VO4e cases fetch their device object
        /// here and pass it in, while the other handlers receive only the extraction and the root
        /// block.
        /// </summary>
        private void ProcessConfigBlock(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot configBlock)
        {
            ProcessControlHandlesInRootConfigBlock(worldConfigExtraction, configBlock);
            DeviceType deviceType = configBlock.Device.DeviceType;
            switch (deviceType)
            {
               
                case DeviceType.DS4:
                    ProcessDS4Config(worldConfigExtraction, configBlock);
                    break;
                case DeviceType.DS10:
                    ProcessDS10Config(worldConfigExtraction, configBlock);
                    break;
               
                case DeviceType.WS4:
                    ProcessWS4Config(worldConfigExtraction, configBlock);
                    break;
                case DeviceType.WS10:
                    ProcessWS10Config(worldConfigExtraction, configBlock);
                    break;
                case DeviceType.MS1:
                    ProcessMS1Config(worldConfigExtraction, configBlock);
                    break;
                
                case DeviceType.VA8600:
                case DeviceType.VA4030:
                case DeviceType.VA2060:
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    // The amplifier lookup uses both the device type and the numeric id from the
                    // root block.
                    DeviceTypeId deviceTypeId = new DeviceTypeId(configBlock.Device.DeviceType, configBlock.Device.Id);
                    NetworkedAmplifierProcessor amp = GetWorldNetworkedAmplifierProcessor(worldConfigExtraction.World, deviceTypeId, true);                    
                    ProcessNetworkedAmplifierProcessorConfig(worldConfigExtraction, configBlock,amp);
                    break;
                // The braces scope vo to this case, because all sections of a C# switch share one
                // declaration space.
                case DeviceType.VO4e:
                    {
                        VO4e vo = GetWorldVO4e(worldConfigExtraction.World, configBlock.Device.Id, true);
                        ProcessVO4eConfig(worldConfigExtraction, configBlock, vo);
                    }
                    break;
                case DeviceType.VO4:
                    ProcessVO4Config(worldConfigExtraction, configBlock);
                    break;
                case DeviceType.VI6:
                    ProcessVI6Config(worldConfigExtraction, configBlock);
                    break;
                
                case DeviceType.VI8:
                    ProcessVI8Config(worldConfigExtraction, configBlock);
                    break;
                
                case DeviceType.WR1:
                    ProcessWR1Config(worldConfigExtraction, configBlock);
                    break;
                case DeviceType.LSI:
                    ProcessLSIConfig(worldConfigExtraction, configBlock);
                    break;
                case DeviceType.ANC:
                    ProcessANCConfig(worldConfigExtraction, configBlock);
                    break;
                case DeviceType.GPIO1:
                    ProcessGPIO1Config(worldConfigExtraction, configBlock);
                    break;
                case DeviceType.VoIP1:
                    ProcessVoIP1Config(worldConfigExtraction, configBlock);
                    break;
                case DeviceType.POTS1:
                    ProcessPOTS1Config(worldConfigExtraction, configBlock);
                    break;
            }
        }

        /// <summary>
        /// Copies the first description block found under this root block onto the device and marks
        /// it processed. Returning at once leaves any further description blocks unmarked.
        /// </summary>
        private void ProcessDescriptionsInRootConfigBlock(WorldConfigExtraction worldConfigExtraction, HardwareDevice device, ConfigBlockRoot rootBlock)
        {
            foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
            {
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DESCRIPTION)
                {
                    ConfigBlockDescription description = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDescription;
                    if (description != null)
                    {
                        device.Description = description.Description;
                        MarkAsProcessed(description);
                        return;
                    }
                }
            }
        }
    }
}
