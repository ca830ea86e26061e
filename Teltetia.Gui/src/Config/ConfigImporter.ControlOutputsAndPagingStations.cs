/*
 * Applies configuration blocks to the GUI model objects. A root block lists the GUIDs of its
 * blocks, and the code reads them into logic events on device control outputs, paging-station
 * settings (preambles, bundle, pins, aux port, preamble level, repeat-screen timeout), the world's
 * system mute text, a paging station's emergency flag and an LSI name. Every handler follows the
 * same path: walk rootBlock.GUIDs, filter by block type (and by channel for outputs), fetch the
 * block through GetConfigBlock, cast it, copy its values onto the model, then call
 * MarkAsProcessed. For paging stations the order is zones, page codes, the audio input channel,
 * then the station's own blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework;
using Teltetia.Framework.Logging;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Services;
using Teltetia.Gui.Views;
using Teltetia.Network;
using Teltetia.Network.Config;
using DevExpress.Utils;
using Teltetia.Gui.Base;
using DevExpress.XtraEditors;
using Teltetia.Gui.Controls;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Imports Teltetia configurations blocks from an external source (such as A Vo3 html logfile) creating output objects in the Teltetia database for GUI viewing only
    /// </summary>
    public partial class ConfigImporter
    {
        /// <summary>
        /// Configures one control output channel from every matching block in the root's GUID list.
        /// Each branch writes to the same output, so when several blocks match, a later GUID
        /// overwrites what an earlier one set. outputCollection and index are only passed on to the
        /// emergency-message handler. isVo4 only affects how the paging activity source is chosen.
        /// </summary>
        private void ProcessControlOutput(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock, DeviceControlOutput output, byte channelId,
            BaseList<DeviceControlOutput> outputCollection, int index, bool isVo4)
        {
            // The world is the lookup and creation target for control handles, zones, emergency
            // zones, page codes and LSIs below.
            World world = worldConfigExtraction.World;

            // check guids to find relationships
            foreach (ConfigBlockGUIDStructure configBlockGuidStructure in rootBlock.GUIDs)
            {
                // A legacy control output block is applied only when its OutputId index matches
                // the channel and its output type is Level. Matching GUIDs that fail this check
                // are neither applied nor marked processed.
                if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_CONTROL_OUTPUT_DEPRECATED13)
                {
                    if (ConfigBlockBase.GetDeviceChannelFromSpecificId(configBlockGuidStructure.BlockId.SpecificBlockId) == channelId)
                    {
                        ConfigBlockControlOutputLegacyV13 inputBlock = GetConfigBlock(worldConfigExtraction,configBlockGuidStructure) as ConfigBlockControlOutputLegacyV13;
                        if (inputBlock != null && inputBlock.OutputId.Index == channelId && inputBlock.OutputId.OutputType == ControlOutputType.Level)
                        {
                            ControlHandle target = GetControlHandle(world, inputBlock.HandleId);
                            // This pattern recurs throughout the file. A new event is assigned
                            // only when the output's current event type differs. Otherwise the
                            // existing event is updated in place, so fields not written here keep
                            // their values. GetLogicEvent<T> is only called after the type check
                            // has confirmed the event is of that kind.
                            if (output.LogicEventType != LogicOutputEventType.ControlHandle)
                            {
                                ControlHandleLogicEvent logicEvent = new ControlHandleLogicEvent(target);
                                output.AssignEvent(LogicOutputEventType.ControlHandle, logicEvent);
                            }
                            else
                            {
                                output.GetLogicEvent<ControlHandleLogicEvent>().ControlHandle = target;
                            }
                            // Pulse time and control mode are copied whether the event was
                            // replaced or updated.
                            output.PulseTime = inputBlock.Duration;
                            output.OutputActionType = inputBlock.ControlMode;
                            MarkAsProcessed(inputBlock);
                        }
                    }
                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_EMERGENCY_MESSAGES_OUTPUT_EVENT)
                {
                    if (ConfigBlockBase.GetDeviceChannelFromSpecificId(configBlockGuidStructure.BlockId.SpecificBlockId) == channelId)
                    {
                        // The channel filter has already been applied, so the handler receives
                        // only blocks for this output's channel.
                        ProcessEmergencyMessageControlOutputEvent(worldConfigExtraction, rootBlock, output, channelId, outputCollection, index, configBlockGuidStructure);
                    }

                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_EMERGENCY_INDICATOR_OUTPUT_EVENT_DEPRECATED16)
                {
                    if (ConfigBlockBase.GetDeviceChannelFromSpecificId(configBlockGuidStructure.BlockId.SpecificBlockId) == channelId)
                    {
                        // In the V16 legacy block, the LSI is always the world's master from
                        // LSI16Manager. The newer block further down carries its own LSI id
                        // instead.
                        ConfigBlockEmergencyIndicatorOutputEventsLegacyV16 block = GetConfigBlock(worldConfigExtraction, configBlockGuidStructure) as ConfigBlockEmergencyIndicatorOutputEventsLegacyV16;
                        if (block != null)
                        {
                            if (output.LogicEventType != LogicOutputEventType.EmergencyIndicator)
                            {
                                output.AssignEvent(LogicOutputEventType.EmergencyIndicator, new EmergencyIndicatorLogicEvent(block.EmergencyStatus, LSI16Manager.GetMaster(world)));
                            }
                            else
                            {
                                EmergencyIndicatorLogicEvent logicEvent = output.GetLogicEvent<EmergencyIndicatorLogicEvent>();
                                logicEvent.Status = block.EmergencyStatus;
                                logicEvent.LSI = LSI16Manager.GetMaster(world);
                            }
                        }
                        MarkAsProcessed(block);
                    }
                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_EMERGENCY_INDICATOR_OUTPUT_EVENT)
                {
                    //EmergencyIndicatorOutputEventsConfigurationBlockID
                    if (ConfigBlockBase.GetDeviceChannelFromSpecificId(configBlockGuidStructure.BlockId.SpecificBlockId) == channelId)
                    {
                        ConfigBlockEmergencyIndicatorOutputEvents block = GetConfigBlock(worldConfigExtraction, configBlockGuidStructure) as ConfigBlockEmergencyIndicatorOutputEvents;
                        if (block != null)
                        {
                            if (output.LogicEventType != LogicOutputEventType.EmergencyIndicator)
                            {
                                // The newer block names its LSI by id, and that id is resolved
                                // through world.FindLSIById.
                                output.AssignEvent(LogicOutputEventType.EmergencyIndicator, new EmergencyIndicatorLogicEvent(block.EmergencyStatus, world.FindLSIById(block.LSIId)));
                            }
                            else
                            {
                                EmergencyIndicatorLogicEvent logicEvent = output.GetLogicEvent<EmergencyIndicatorLogicEvent>();
                                logicEvent.Status = block.EmergencyStatus;
                                logicEvent.LSI = world.FindLSIById(block.LSIId);
                            }
                        }
                        MarkAsProcessed(block);
                    }
                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGING_ACTIVITY_OUTPUT_EVENT)
                {
                    if (ConfigBlockBase.GetDeviceChannelFromSpecificId(configBlockGuidStructure.BlockId.SpecificBlockId) == channelId)
                    {
                        // A paging activity block produces a PagingActivity event with either a
                        // zone or an emergency zone as its target, depending on the source chosen
                        // below.
                        ConfigBlockPagingActivityOutputEvent inputBlock = GetConfigBlock(worldConfigExtraction, configBlockGuidStructure) as ConfigBlockPagingActivityOutputEvent;
                        if (inputBlock != null)
                        {
                            //mark as being processed
                            MarkAsProcessed(inputBlock);
                            // determine paging activity source which the UI requires
                            // for VO4 'Device Internal' is set for destination chanel = 0, for the source device of 0 (device source) and source channel being the paging destination on the serial number
                            EmergencyZone emergencyZone = null;
                            Zone zone = null;

                            // The source starts as Device. Only the last branch of the chain below
                            // can change it.
                            PagingActivitySource pagingActivitySource = PagingActivitySource.Device;

                            // in Vo4 atleast, source channel could be a clever way to know what output trigger source this is 
                            // but we dont do that as it may not be consistant between hardware and migrated vo3 configs for all devices
                            if (isVo4 && inputBlock.SourceDeviceTypeId == DeviceTypeId.Empty && inputBlock.SourceChannelNumber == channelId)
                            {
                                pagingActivitySource = PagingActivitySource.Device;
                            }
                            else if (inputBlock.SourceDeviceTypeId != DeviceTypeId.Empty)
                            {
                                pagingActivitySource = PagingActivitySource.Device;
                            }
                            else if (inputBlock.EmergencyZoneId > 0)
                            {
                                pagingActivitySource = PagingActivitySource.EmergencyZone;
                            }

                            //find zone or emergency zone only for vo3
                            if (pagingActivitySource == PagingActivitySource.EmergencyZone)
                            {
                                if (inputBlock.EmergencyZoneId > 0)
                                {
                                    //if emergency zone id greater then MaxZoneID then we know its an Emergency Zone
                                    if (inputBlock.EmergencyZoneId > world.MaxZoneId)
                                    {
                                        byte emergencyZoneId = Convert.ToByte(inputBlock.EmergencyZoneId);
                                        emergencyZone = GetEmergencyZoneReferenceCreatingIfNecessary(world, emergencyZoneId);
                                    }
                                }
                            }
                            else if (pagingActivitySource == PagingActivitySource.Device)
                            {

                                // A ZoneId of 0 leaves zone null. The zone is otherwise created in
                                // the world if it is not already there.
                                if (inputBlock.ZoneId > 0)
                                {
                                    zone = GetZoneReferenceCreatingIfNecessary(world, inputBlock.ZoneId);
                                }
                            }

                            // Priority and UseEmergencyMessagePriority are set only when a new
                            // event is created. The in-place branch below leaves both at their
                            // current values.
                            if (output.LogicEventType != LogicOutputEventType.PagingActivity)
                            {
                                byte priority = inputBlock.Priority;
                                bool useEmergencyMessagePriority = false;
                                if (pagingActivitySource == PagingActivitySource.EmergencyZone)
                                {
                                    // Both checks apply only to an EmergencyZone source. With a
                                    // threshold T, a priority of T-1 keeps its value and sets the
                                    // emergency-message flag, while a priority of 4 is raised to
                                    // T. If T-1 happens to equal 4, both checks fire: the flag is
                                    // set and the priority becomes T.
                                    if (priority == Teltetia.BusinessLayer.Project.Universe.EmergencyPriorityThreshold - 1)
                                    {
                                        useEmergencyMessagePriority = true;
                                    }
                                    //if this was a message set (old version?) dont use it!
                                    if (priority == 4)
                                    {
                                        priority = Teltetia.BusinessLayer.Project.Universe.EmergencyPriorityThreshold;
                                    }
                                }
                                var pagingActivityEvent = new PagingActivityLogicEvent(priority);
                                pagingActivityEvent.UseEmergencyMessagePriority = useEmergencyMessagePriority;
                                // The block's source channel number becomes the event's audio
                                // channel, whichever source was chosen.
                                pagingActivityEvent.AudioChannelNumber = inputBlock.SourceChannelNumber;
                                pagingActivityEvent.Zone = zone;
                                pagingActivityEvent.EmergencyZone = emergencyZone;
                                pagingActivityEvent.PagingActivitySource = pagingActivitySource;
                                // The device type is copied even for an EmergencyZone source,
                                // where it is Empty by the chain above.
                                pagingActivityEvent.DeviceTypeId = inputBlock.SourceDeviceTypeId;
                                output.AssignEvent(LogicOutputEventType.PagingActivity, pagingActivityEvent);
                            }
                            else
                            {
                                var logicEvent = output.GetLogicEvent<PagingActivityLogicEvent>();
                                logicEvent.AudioChannelNumber = inputBlock.SourceChannelNumber;
                                logicEvent.Zone = zone;
                                logicEvent.EmergencyZone = emergencyZone;
                                logicEvent.PagingActivitySource = pagingActivitySource;
                                logicEvent.DeviceTypeId = inputBlock.SourceDeviceTypeId;
                            }
                        }
                    }
                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_CONTROL_OUTPUT)
                {
                    if (ConfigBlockBase.GetDeviceChannelFromSpecificId(configBlockGuidStructure.BlockId.SpecificBlockId) == channelId)
                    {
                        // The current control output block sets the output's identity and timing,
                        // then selects the event kind through OutputEventType.
                        ConfigBlockControlOutput inputBlock = GetConfigBlock(worldConfigExtraction, configBlockGuidStructure) as ConfigBlockControlOutput;
                        if (inputBlock != null)
                        {
                            MarkAsProcessed(inputBlock);

                            // Name, description, pulse time and control mode are always
                            // overwritten from this block.
                            output.Name = inputBlock.ControlOutputName;
                            output.Description = inputBlock.ControlOutputDescription;
                            output.PulseTime = inputBlock.Duration;
                            output.OutputActionType = inputBlock.ControlMode;

                            // Event types not listed in this switch leave the output's current
                            // event unchanged.
                            switch (inputBlock.OutputEventType)
                            {
                                case LogicOutputEventType.PageCode:
                                    // EventId packs two values. The low 16 bits hold the page
                                    // number and bits 16 to 23 hold the zone id; the top byte is
                                    // ignored. For example, EventId 0x00050012 gives pageNo 0x0012
                                    // (18) and zoneId 5.
                                    ushort pageNo = Convert.ToUInt16(inputBlock.EventId & 0x0000FFFF);
                                    byte zoneId = Convert.ToByte((inputBlock.EventId & 0x00FF0000) >> 16); // second byte is zone id

                                    // The zone is created in the world if missing. The page code
                                    // is only looked up by number.
                                    Zone zone = GetZoneReferenceCreatingIfNecessary(world, zoneId);
                                    PageCode pageCode = world.FindPageCodeByPageNo(pageNo);

                                    if (output.LogicEventType != LogicOutputEventType.PageCode)
                                    {
                                        output.AssignEvent(LogicOutputEventType.PageCode,
                                            new PageCodeZoneLogicEvent(pageCode, zone));
                                    }
                                    else
                                    {
                                        var logicEvent = output.GetLogicEvent<PageCodeZoneLogicEvent>();
                                        logicEvent.PageCode = pageCode; 
                                        logicEvent.Zone = zone;
                                    }
                                    break;
                                case LogicOutputEventType.ControlHandle:
                                    // For a control handle event, the whole EventId is used as the
                                    // handle id.
                                    ControlHandle controlHandle = world.FindControlHandleByHandleId(inputBlock.EventId);
                                    if (output.LogicEventType != LogicOutputEventType.ControlHandle)
                                    {
                                        output.AssignEvent(LogicOutputEventType.ControlHandle, 
                                            new ControlHandleLogicEvent(controlHandle));
                                    }
                                    else
                                    {
                                        var logicEvent = output.GetLogicEvent<ControlHandleLogicEvent>();
                                        logicEvent.ControlHandle = controlHandle; 
                                    }
                                    break;
                                // A None event always receives a fresh UnassignedLogicEvent, even
                                // when the output is already None.
                                case LogicOutputEventType.None:
                                    output.AssignEvent(LogicOutputEventType.None,
                                            new UnassignedLogicEvent());
                                    break;
                                // These four types get an UnassignedLogicEvent placeholder of the
                                // declared type. The emergency message and paging activity
                                // branches of the loop fill those two types from their own blocks.
                                case LogicOutputEventType.EmergencyMessage:
                                case LogicOutputEventType.SystemTrouble:
                                case LogicOutputEventType.PagingActivity:
                                case LogicOutputEventType.ChannelActive:
                                    output.AssignEvent(inputBlock.OutputEventType, new UnassignedLogicEvent());
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds or updates an EmergencyMessage event from one emergency message output event
        /// block. The block's emergency zone replaces any previous zone. Its message ids are
        /// resolved and added to the event's list without duplicates.
        /// </summary>
        private void ProcessEmergencyMessageControlOutputEvent(WorldConfigExtraction worldConfigExtraction,
            ConfigBlockRoot rootBlock, DeviceControlOutput output, byte channelId,
            BaseList<DeviceControlOutput> outputCollection, int index, ConfigBlockGUIDStructure configBlockGuidStructure)
        {
            World world = worldConfigExtraction.World;
            ConfigBlockEmergencyMessageOutputEvent inputBlock = GetConfigBlock(worldConfigExtraction, configBlockGuidStructure) as ConfigBlockEmergencyMessageOutputEvent;
            if (inputBlock != null)
            {

                MarkAsProcessed(inputBlock); //so we dont get a warning when we dont use this

                // The emergency zone is created in the world if absent. Convert.ToByte throws
                // OverflowException for ids above 255.
                EmergencyZone emergencyZone = GetEmergencyZoneReferenceCreatingIfNecessary(world, Convert.ToByte(inputBlock.EmergencyZoneId));
                if (output.LogicEventType != LogicOutputEventType.EmergencyMessage)
                {
                    // Each message id is resolved once, and an id of 1 maps to the world's mute
                    // message. For example, states [1, 7, 7] give [MuteMessage, message 7],
                    // because the Contains check drops the second 7.
                    List<EmergencyMessage> existingEmergencyMessages = new List<EmergencyMessage>();
                    foreach (ushort emergencyMessageId in inputBlock.EmergencyMessageStates)
                    {
                        EmergencyMessage emergencyMessage;
                        if (emergencyMessageId == 1) //mute message
                        {
                            emergencyMessage = world.EmergencyMessages.MuteMessage;
                        }
                        else
                        {
                            emergencyMessage = GetEmergencyMessageReferenceCreatingIfNecessary(world, emergencyMessageId);
                        }
                        if (!existingEmergencyMessages.Contains(emergencyMessage))
                        {
                            existingEmergencyMessages.Add(emergencyMessage);
                        }
                    }
                    output.AssignEvent(LogicOutputEventType.EmergencyMessage,
                        new EmergencyMessageLogicEvent(emergencyZone, existingEmergencyMessages));
                }
                else
                {
                    // When the output already has an EmergencyMessage event, messages are appended
                    // to its existing list and none are removed. Repeated blocks for the same
                    // channel therefore accumulate messages, while the zone is simply replaced.
                    EmergencyMessageLogicEvent logicEvent = output.GetLogicEvent<EmergencyMessageLogicEvent>();
                    logicEvent.EmergencyZone = emergencyZone;
                    foreach (ushort emergencyMessageId in inputBlock.EmergencyMessageStates)
                    {
                        EmergencyMessage emergencyMessage;
                        if (emergencyMessageId == 1) //mute message
                        {
                            emergencyMessage = world.EmergencyMessages.MuteMessage;
                        }
                        else
                        {
                            emergencyMessage = GetEmergencyMessageReferenceCreatingIfNecessary(world, emergencyMessageId);
                        }
                        if (!logicEvent.EmergencyMessages.Contains(emergencyMessage))
                        {
                            logicEvent.EmergencyMessages.Add(emergencyMessage);
                        }
                    }
                } 
            }
        }

        /// <summary>
        /// Applies a paging station's root block in a fixed order: shared zones and page codes,
        /// then the audio input channel, then the station-specific blocks.
        /// </summary>
        private void ProcessPagingStationRoot(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock, PagingStation device)
        {
            
            ProcessZonesInRootConfigBlock(worldConfigExtraction, rootBlock);
            ProcessPageCodesInRootConfigBlock(worldConfigExtraction, rootBlock);

            //Audio input processing affects the Station properties
            ProcessAudioInputChannel(worldConfigExtraction, rootBlock, device.InputChannel, device.InputChannel.ChannelNumber);

            // Station blocks are handled last, after zones, page codes and the input channel have
            // been processed.
            ProcessPagingStation(worldConfigExtraction, rootBlock, device);
        }

        /// <summary>
        /// Applies every station-level block listed in the root. Unlike control outputs, there is
        /// no channel filter, so each block of a handled type is considered.
        /// </summary>
        private void ProcessPagingStation(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock,
            PagingStation device)
        {
            // check guids to find relationships
            foreach (ConfigBlockGUIDStructure configBlockGuidStructure in rootBlock.GUIDs)
            {
                if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PREAMBLE_MAP)
                {
                    ConfigBlockPreambleMap block = GetConfigBlock(worldConfigExtraction,configBlockGuidStructure) as ConfigBlockPreambleMap;
                    if (block != null)
                    {
                        // The custom-preamble flag is world-wide, so each preamble map block
                        // overwrites it.
                        worldConfigExtraction.World.CustomPreambles = block.WorldUsesCustomPreambles;
                        device.PreambleMode = block.PreambleMode;

                        // Chooses which preamble list to rebuild. Universe mode targets the
                        // universe list. World mode targets the world list when the world uses
                        // custom preambles, and the universe list otherwise. Any other mode
                        // targets the device's own list. ProcessPreambleBlocks clears the chosen
                        // list first, so a Universe-mode station replaces the shared universe
                        // list.
                        if (block.PreambleMode == PreambleMode.Universe)
                        {
                            ProcessPreambleBlocks(block, Teltetia.BusinessLayer.Project.Universe.Preambles);
                        }
                        else if (block.PreambleMode == PreambleMode.World)
                        {
                            if (block.WorldUsesCustomPreambles)
                            {
                                ProcessPreambleBlocks(block, worldConfigExtraction.World.Preambles);
                            }
                            else
                            {
                                ProcessPreambleBlocks(block, Teltetia.BusinessLayer.Project.Universe.Preambles);
                            }
                        }
                        else
                        {
                            ProcessPreambleBlocks(block, device.Preambles);
                        }
                        MarkAsProcessed(block);
                    }
                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PREAMBLE_MAP_DEPRECATED15)
                {
                    ConfigBlockPreambleMapLegacyV15 block = GetConfigBlock(worldConfigExtraction,configBlockGuidStructure) as ConfigBlockPreambleMapLegacyV15;
                    if (block != null)
                    {
                        // Legacy preambles are appended to the device list without clearing it,
                        // and the mode is forced to Custom. An empty Preambles list leaves the
                        // mode as it was.
                        foreach (ConfigStructurePreambleLegacyV15 configStructurePreambleLegacyV15 in block.Preambles)
                        {
                            Preamble preamble = CreatePreambleFromLegacyPreambleConfigStructure(configStructurePreambleLegacyV15);
                            device.PreambleMode = PreambleMode.Custom;
                            device.Preambles.Add(preamble);
                        }
                        MarkAsProcessed(block);
                    }
                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_BUNDLE)
                {
                    ConfigBlockBundle block = GetConfigBlock(worldConfigExtraction,configBlockGuidStructure) as ConfigBlockBundle;
                    if (block != null)
                    {
                        // The bundle channel is set to the station's own input channel number.
                        device.InputChannel.Bundle = block.Bundle;
                        device.InputChannel.BundleChannel = device.InputChannel.ChannelNumber;
                        MarkAsProcessed(block);
                    }
                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PINS)
                {
                    ConfigBlockPins block = GetConfigBlock(worldConfigExtraction,configBlockGuidStructure) as ConfigBlockPins;
                    if (block != null)
                    {
                        // Pin groups from the block are merged into the station's existing groups.
                        ProcessPinGroupConfigStructures(block.PinGroups, device.PinGroups);
                        device.PinCodeEnabled = block.PinEnabled;

                        MarkAsProcessed(block);
                    }
                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PINS_DEPRECATEDV15)
                {
                    ConfigBlockPinsLegacy15 block = GetConfigBlock(worldConfigExtraction,configBlockGuidStructure) as ConfigBlockPinsLegacy15;
                    if (block != null)
                    {
                        ProcessPinGroupConfigStructures(block.PinGroups, device.PinGroups);
                        // The legacy pins block has no enable flag, so PIN code is always switched
                        // on when one is present.
                        device.PinCodeEnabled = true;

                        MarkAsProcessed(block);
                    }
                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PREAMBLE_LEVEL)
                {
                    ConfigBlockFixedPointDSPPreambleLevel block = GetConfigBlock(worldConfigExtraction,configBlockGuidStructure) as ConfigBlockFixedPointDSPPreambleLevel;
                    if (block != null)
                    {
                        device.InputChannel.PreambleGainTrim = block.Level;
                        MarkAsProcessed(block);
                    }
                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGING_STATION_AUX_PORT)
                {
                    ConfigBlockPagingStationAuxPort block = GetConfigBlock(worldConfigExtraction,configBlockGuidStructure) as ConfigBlockPagingStationAuxPort;
                    if (block != null)
                    {
                        device.AuxPortMode = block.AuxPortMode;
                        device.PTTSource = block.PTTSource;
                        device.AudioSource = block.AudioSource;
                        // The VAM1 page code is resolved by number from the world's page codes.
                        device.VAM1PageCode = worldConfigExtraction.World.FindPageCodeByPageNo(block.VM1PageCodeId);
                        device.VAM1PageCodeOption = block.VM1PageCodeOption;
                        device.SecurityLockingMethod = block.SecurityLockingMethod;

                        MarkAsProcessed(block);
                    }
                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_SYSTEM_MUTE_TEXT)
                {
                    // The system mute text is a world setting. Its block is skipped when
                    // CheckIfProcessed reports it for this GUID.
                    if (!CheckIfProcessed(configBlockGuidStructure))
                    {
                        ConfigBlockSystemMuteText block = GetConfigBlock(worldConfigExtraction,configBlockGuidStructure) as ConfigBlockSystemMuteText;
                        if (block != null)
                        {
                            worldConfigExtraction.World.SystemMuteText = block.SystemMuteText;
                            MarkAsProcessed(block);
                        }
                    }
                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_TIMEOUT)
                {
                    ConfigBlockTimeOut block = GetConfigBlock(worldConfigExtraction,configBlockGuidStructure) as ConfigBlockTimeOut;
                    // Only the revert-to-repeat-screen timeout for this station's device type is
                    // applied. Other timeout blocks are left unmarked.
                    if (block != null && block.DeviceTypeId == device.GetDeviceTypeId() &&
                        block.TimeoutId == TimeoutTypes.RevertToRepeatScreen)
                    {
                        device.RevertToRepeatScreenTimeout = block.Timeout;
                        MarkAsProcessed(block);
                    }
        
                }
            }

        }

        /// <summary>
        /// Maps each pin-group structure to its group definition and then, by that definition's
        /// name, to a PinGroup from PinGroupManager. Names with no matching group are skipped.
        /// Groups already in the list are not added twice. Existing entries are kept.
        /// </summary>
        private void ProcessPinGroupConfigStructures(List<ConfigStructurePinGroup> pinStructures, BaseList<PinGroup> pinGroups)
        {
            foreach (ConfigStructurePinGroup configStructurePinGroup in pinStructures)
            {

                ConfigBlockGroupDefinition groupDefProcessed = GetGroupDefinitionConfigurationBlock(configStructurePinGroup.GroupId);
                PinGroup pinGroup = PinGroupManager.FindPinGroupByName(groupDefProcessed.Name);
                if (pinGroup != null && !pinGroups.Contains(pinGroup))
                {
                    pinGroups.Add(pinGroup);
                }
            }
        }

        /// <summary>
        /// Rebuilds the given list from scratch. Clear runs first, so a map with no preambles
        /// leaves the list empty.
        /// </summary>
        private void ProcessPreambleBlocks(ConfigBlockPreambleMap preambleMapBlock, SortedPreambleList preambleList)
        {
            preambleList.Clear();
            foreach (ConfigStructurePreamble configStructurePreamble in preambleMapBlock.Preambles)
            {
                var preamble = new Preamble();
                preamble.MinPriority = configStructurePreamble.MinimumPriority;
                preamble.MaxPriority = configStructurePreamble.MaximumPriority;
                // The audio file is found through the filename and relative path derived from the
                // block's audio file id.
                preamble.AudioFile = AudioFileManager.FindAudioFileByFilenameAndRelativePath(
                    GetFilenameAndRelativePathForAudioFileId(configStructurePreamble.AudioFileId));
                preambleList.Add(preamble);
            }
        }

        /// <summary>
        /// A legacy preamble has a single priority, which becomes both ends of the range: priority
        /// 3 gives 3..3. Its audio file is resolved through AudioFileService status rather than
        /// AudioFileManager.
        /// </summary>
        private Preamble CreatePreambleFromLegacyPreambleConfigStructure(ConfigStructurePreambleLegacyV15 configStructurePreambleLegacyV15)
        {
            var preamble = new Preamble();
            preamble.MinPriority = configStructurePreambleLegacyV15.Priority;
            preamble.MaxPriority = configStructurePreambleLegacyV15.Priority;
            AudioFileStatus audioFileStatus = AudioFileService.GetAudioFileStatus(GetFilenameAndRelativePathForAudioFileId(configStructurePreambleLegacyV15.AudioFileId));
            preamble.AudioFile = AudioFileService.GetAudioFile(audioFileStatus);
            return preamble;
        }

        /// <summary>
        /// The first block of either 60849 type that casts successfully decides the result, and
        /// only that block is marked processed. Returns false when no such block is found.
        /// </summary>
        private bool IsEmergencyPagingStation(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot block)
        {
            foreach (ConfigBlockGUIDStructure configBlockGuidStructure in block.GUIDs)
            {
                if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_60849)
                {
                    ConfigBlock60849 configBlock60849 = GetConfigBlock(worldConfigExtraction, configBlockGuidStructure) as ConfigBlock60849;
                    if (configBlock60849 != null)
                    {
                        MarkAsProcessed(configBlock60849);
                        return configBlock60849.IsEmergencyDevice;
                    }
                }
                else if (configBlockGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_60849_DEPRECATED16)
                {
                    ConfigBlock60849Legacy16 configBlock60849Legacy16 = GetConfigBlock(worldConfigExtraction, configBlockGuidStructure) as ConfigBlock60849Legacy16;
                    if (configBlock60849Legacy16 != null)
                    {
                        MarkAsProcessed(configBlock60849Legacy16);
                        return configBlock60849Legacy16.IsEmergencyDevice;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Names the world's LSI16 for this root's device after the root block, then commits the
        /// change through UpdateCoreCommand.
        /// </summary>
        private void ProcessLSIRoot(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
        {
            World world = worldConfigExtraction.World;
            // The device id from the root block identifies which LSI16 in the world is fetched.
            LSI lsi = GetWorldLSI16(world, rootBlock.Device.Id, true);

            lsi.Name = rootBlock.Name;
            UpdateCoreCommand.Execute(lsi, true);
        }


    }
}
