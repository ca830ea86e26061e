/*
 * These methods copy imported configuration blocks onto the device input objects of a World being
 * built. Each one fetches a block by GUID with GetConfigBlock and casts it to the expected block
 * type. It then marks the block with MarkAsProcessed and either assigns a new logic event to the
 * input or, when the input already carries an event of that type, edits the existing event in
 * place. ProcessUserAudioInputEventBlock and ProcessControlInputBlock each handle one GUID for a
 * DeviceControlInput. ProcessDigitalControlInput scans every GUID under a root block and applies
 * only those that belong to one digital channel. Zones, emergency zones and emergency messages are
 * obtained through the world's CreatingIfNecessary helpers as they are referenced.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Network.Config;
using Teltetia.Resource;
using Teltetia.TTS.VoicePackage;
using System.Linq;
using Teltetia.TTS.NurseCall;

namespace Teltetia.Gui.Config
{
    public partial class ConfigImporter
    {

        /// <summary>
        /// Applies a channel user-input block to a control input, setting its audio source channel,
        /// paging priority, background mode, signage flag and zones. If the GUID resolves to no
        /// block or to a block of another type, the `as` cast yields null and the input is left
        /// unchanged.
        /// </summary>
        private void ProcessUserAudioInputEventBlock(WorldConfigExtraction worldConfigExtraction, ConfigBlockGUIDStructure guid, World world, DeviceControlInput input)
        {
            ConfigBlockChannelUserInput userInputBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockChannelUserInput;
            if (userInputBlock != null)
            {
                MarkAsProcessed(userInputBlock);

                // The channel stays null when the block names no source device
                // (DeviceTypeId.Empty); the event is still assigned or updated with that null
                // channel.
                DeviceAudioInputChannel inputChannel = null;
                if (userInputBlock.InputSourceDeviceTypeId != DeviceTypeId.Empty)
                {
                    // InputChannelId is 1-based, so channel 1 maps to index 0. VI8 sources are
                    // resolved through the VI8 lookup; every other device type uses the VI6 lookup.
                    int inputChannelIndex = userInputBlock.InputChannelId - 1;
                    if (userInputBlock.InputSourceDeviceTypeId.DeviceType == DeviceType.VI8)
                    {
                        inputChannel = GetWorldVI8(world, userInputBlock.InputSourceDeviceTypeId.DeviceId, true).InputChannels[inputChannelIndex];
                    }
                    else
                    {
                        VI6 vi6 = GetWorldVI6(world, userInputBlock.InputSourceDeviceTypeId.DeviceId, true);
                        inputChannel = vi6.InputChannels[inputChannelIndex];
                    }
                }

                // A different current event type is replaced by a new UserInputLogicEvent.
                // Otherwise the existing event object is modified rather than replaced, and its
                // zone list is only added to, never cleared, so zones it already held are kept.
                if (input.LogicEventType != LogicInputEventType.UserInput)
                {
                    SortedZoneList zoneSet = new SortedZoneList();
                    // The Contains check collapses repeated zone numbers: block zones {3, 3, 5}
                    // give a list holding zones 3 and 5 once each.
                    foreach (byte zone in userInputBlock.Zones)
                    {
                        Zone thisZone = GetZoneReferenceCreatingIfNecessary(world, zone);
                        if (!zoneSet.Contains(thisZone))
                        {
                            zoneSet.Add(thisZone);
                        }
                    }
                    input.AssignEvent(LogicInputEventType.UserInput, new UserInputLogicEvent(inputChannel, userInputBlock.Priority, userInputBlock.BackgroundMode, zoneSet, userInputBlock.SignageEnabled, string.Empty));
                }
                else
                {
                    UserInputLogicEvent logicEvent = input.GetLogicEvent<UserInputLogicEvent>();
                    logicEvent.PagingPriority = userInputBlock.Priority;
                    logicEvent.BackGroundMode = userInputBlock.BackgroundMode;
                    logicEvent.SignageEnabled = userInputBlock.SignageEnabled;
                    // The block carries no signage text, so the text is reset to empty even when
                    // signage is enabled.
                    logicEvent.SignageText = string.Empty;
                    logicEvent.InputChannel = inputChannel;
                    foreach (byte zone in userInputBlock.Zones)
                    {
                        Zone thisZone = GetZoneReferenceCreatingIfNecessary(world, zone);
                        if (!logicEvent.Zones.Contains(thisZone))
                        {
                            logicEvent.Zones.Add(thisZone);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies a control-input block's channel, mode, step size, name, description and
        /// thresholds onto the input, then maps its event type to a logic event. For each event
        /// type, a change of type calls AssignEvent and the same type updates the current event.
        /// Event types other than the six handled here leave the input's current event untouched.
        /// </summary>
        private void ProcessControlInputBlock(WorldConfigExtraction worldConfigExtraction, ConfigBlockGUIDStructure guid, World world, DeviceControlInput input)
        {
            ConfigBlockControlInput controlInputBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockControlInput;
            if (controlInputBlock != null)
            {
                MarkAsProcessed(controlInputBlock);

                // The channel number is taken from the block's own specific id, not from the
                // caller.
                input.ChannelNumber = ConfigBlockBase.GetDeviceItemFromSpecificId(controlInputBlock.GUID.BlockId.SpecificBlockId);

                input.InputActionType = controlInputBlock.ControlMode;
                input.StepSize = (byte)controlInputBlock.StepSize;

                input.Name = controlInputBlock.ControlInputName;
                input.Description = controlInputBlock.ControlInputDescription;

                // Convert.ToByte throws an OverflowException for a numeric threshold outside 0 to
                // 255 rather than wrapping, which aborts the rest of this method.
                input.ThresholdLow = Convert.ToByte(controlInputBlock.ControlThreshold.Low);
                input.ThresholdHigh = Convert.ToByte(controlInputBlock.ControlThreshold.High);

                if (controlInputBlock.ControlInputEventType == LogicInputEventType.ControlHandle)
                {
                    // The handle is resolved before the type check so both the new-event and
                    // in-place branches use the same lookup.
                    ControlHandle controlHandle = GetControlHandle(world, controlInputBlock.EventId);
                    if (input.LogicEventType != LogicInputEventType.ControlHandle)
                    {
                        input.AssignEvent(LogicInputEventType.ControlHandle, new ControlHandleLogicEvent(controlHandle));
                    }
                    else
                    {
                        ControlHandleLogicEvent logicEvent = input.GetLogicEvent<ControlHandleLogicEvent>();
                        logicEvent.ControlHandle = controlHandle;
                    }

                }
                else if (controlInputBlock.ControlInputEventType == LogicInputEventType.None)
                {
                    if (input.LogicEventType != LogicInputEventType.None)
                    {
                        // A None event is stored as a null event object.
                        input.AssignEvent(LogicInputEventType.None, null);
                    }
                }
                else if (controlInputBlock.ControlInputEventType == LogicInputEventType.PageCode)
                {
                    // EventId is used as the page number; Convert.ToUInt16 throws if it is
                    // negative or above 65535.
                    PageCode pageCode = worldConfigExtraction.World.FindPageCodeByPageNo(Convert.ToUInt16(controlInputBlock.EventId));
                    if (input.LogicEventType != LogicInputEventType.PageCode)
                    {
                        input.AssignEvent(LogicInputEventType.PageCode, new PageCodeLogicEvent(pageCode));
                    }
                    else
                    {
                        PageCodeLogicEvent logicEvent = input.GetLogicEvent<PageCodeLogicEvent>();
                        logicEvent.PageCode = pageCode;
                    }
                }
                else if (controlInputBlock.ControlInputEventType == LogicInputEventType.PreRecordedPageCode)
                {
                    PageCode pageCode = null;
                    // EventId 0 means no stored page code: a new PageCode named Resources.IdUser
                    // is built locally instead of being looked up in the world.
                    if (controlInputBlock.EventId == 0)
                    {
                        pageCode = new PageCode { Name = Resources.IdUser };
                    }
                    else
                    {
                        pageCode = worldConfigExtraction.World.FindPageCodeByPageNo(Convert.ToUInt16(controlInputBlock.EventId));                    
                    }
                    
                    if (input.LogicEventType != LogicInputEventType.PreRecordedPageCode)
                    {
                        input.AssignEvent(LogicInputEventType.PreRecordedPageCode, new PageCodeLogicEvent(pageCode));
                    }
                    else
                    {
                        // Pre-recorded page codes reuse PageCodeLogicEvent, so the in-place branch
                        // reads the event as that class.
                        input.GetLogicEvent<PageCodeLogicEvent>().PageCode = pageCode;
                    }
                }
                else if (controlInputBlock.ControlInputEventType == LogicInputEventType.EmergencyPageCode)
                {
                    // EventId 0 again produces a locally built code named Resources.IdUser instead
                    // of a world lookup.
                    EmergencyPageCode emergencyPageCode = null;
                    if (controlInputBlock.EventId == 0)
                    {
                        emergencyPageCode = new EmergencyPageCode { Name = Resources.IdUser };
                    }
                    else
                    {
                        // Emergency event ids are stored shifted by
                        // ConfigOffsets.EmergencyPageCodeOffset, so the offset is subtracted to
                        // get the page number: an EventId equal to the offset plus 3 finds
                        // emergency page 3.
                        ushort pageNo = (ushort)(Convert.ToUInt16(controlInputBlock.EventId) - (int)ConfigOffsets.EmergencyPageCodeOffset);
                        emergencyPageCode = worldConfigExtraction.World.FindEmergencyPageCodeByPageNo(pageNo);
                    }

                    if (input.LogicEventType != LogicInputEventType.EmergencyPageCode)
                    {
                        input.AssignEvent(LogicInputEventType.EmergencyPageCode, new EmergencyPageCodeLogicEvent(emergencyPageCode));
                    }
                    else
                    {
                        input.GetLogicEvent<EmergencyPageCodeLogicEvent>().EmergencyPageCode = emergencyPageCode;
                    }
                }
                else if (controlInputBlock.ControlInputEventType == LogicInputEventType.SystemMute)
                {
                    // A system mute carries no data, so only a change of type reassigns.
                    if (input.LogicEventType != LogicInputEventType.SystemMute)
                    {
                        input.AssignEvent(LogicInputEventType.SystemMute, null);
                    }
                }
            }
        }


        /// <summary>
        /// Builds one digital input's settings by walking every GUID under the root block in list
        /// order. channelId is matched against block specific ids and input counts, while
        /// channelIndex selects the bit in the mask fields and the entry in a block's Inputs list.
        /// Each matching block calls AssignEvent or sets properties again, so a later matching
        /// block overrides what an earlier one set.
        /// </summary>
        private void ProcessDigitalControlInput(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock, DigitalControlInput input, ushort channelId, int channelIndex)
        {
            World world = worldConfigExtraction.World;
            // Found at most once per call and marked processed only after the loop, so every
            // digital-inputs block in the same call can read it.
            ConfigBlockContactClosure contactClosureBlock = null;
            for (int blockIndex = 0; blockIndex < rootBlock.GUIDs.Count; blockIndex++)
            {
                ConfigBlockGUIDStructure guid = rootBlock.GUIDs[blockIndex];
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_CONTROL_INPUT)
                {
                    ConfigBlockControlInput controlInputBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockControlInput;

                    //The GUID sorted List could have multiple configblockcontrol inputs for different channels. Make sure we're correctly
                    //setting assignments for only the correct channel
                    if (controlInputBlock == null || ConfigBlockBase.GetDeviceItemFromSpecificId(guid.BlockId.SpecificBlockId) != channelId)
                    {
                        continue;
                    }

                    MarkAsProcessed(controlInputBlock);

                    // Unlike ProcessControlInputBlock, every case here builds a fresh event
                    // instead of updating the current one. UserInput assigns nothing because the
                    // BLOCK_INCHAN_USER branch builds that event; unlisted event types leave the
                    // current event as it is.
                    switch (controlInputBlock.ControlInputEventType)
                    {
                        case LogicInputEventType.SignalPresent:
                            input.AssignEvent(LogicInputEventType.SignalPresent, new UnassignedLogicEvent());
                            break; 
                        case LogicInputEventType.ControlHandle:
                            ControlHandle controlHandle = GetControlHandle(worldConfigExtraction.World, controlInputBlock.EventId);
                            input.AssignEvent(LogicInputEventType.ControlHandle, new ControlHandleLogicEvent(controlHandle));
                            break;
  
                        case LogicInputEventType.PageCode:
                            PageCode pageCode = worldConfigExtraction.World.FindPageCodeByPageNo(Convert.ToUInt16(controlInputBlock.EventId));
                            input.AssignEvent(LogicInputEventType.PageCode, new PageCodeLogicEvent(pageCode));
                            break;

                        case LogicInputEventType.None:
                            input.AssignEvent(LogicInputEventType.None, null);
                            break;
                        case LogicInputEventType.ZoneState:
                            input.AssignEvent(LogicInputEventType.ZoneState, new UnassignedLogicEvent());
                            break;
                        case LogicInputEventType.UserInput:
                            break;
                    }

                    // Control modes other than these four leave ActiveState at its current value.
                    switch (controlInputBlock.ControlMode)
                    {
                        case ControlInputModes.BistableActiveHigh:
                            input.ActiveState = DigitalControlInputActiveLogicStates.High;
                            break;
                        case ControlInputModes.BistableActiveLow:
                            input.ActiveState = DigitalControlInputActiveLogicStates.Low;
                            break;
                        case ControlInputModes.ToggleActiveHigh:
                            input.ActiveState = DigitalControlInputActiveLogicStates.ToggleHigh;
                            break;
                        case ControlInputModes.ToggleActiveLow:
                            input.ActiveState = DigitalControlInputActiveLogicStates.ToggleLow;
                            break;
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VI8_INPUTS || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_CONTROL_INPUT_ZONES)
                {
                    ConfigBlockDigitalInputs controlInputBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDigitalInputs;

                    // Blocks listing fewer inputs than channelId cannot describe this channel: a
                    // block with 4 inputs is skipped when channelId is 5.
                    if (controlInputBlock == null || controlInputBlock.Inputs.Count < channelId)
                    {
                        continue;
                    }

                    // The contact-closure block is searched for only on the first digital-inputs
                    // block that gets past the skip check; if several exist, the last one in GUID
                    // order is kept.
                    if (contactClosureBlock == null)
                    {
                        foreach (ConfigBlockGUIDStructure closureGuid in rootBlock.GUIDs)
                        {
                            if (closureGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_CONTACTCLOSURE)
                            {
                                contactClosureBlock = GetConfigBlock(worldConfigExtraction, closureGuid) as ConfigBlockContactClosure;
                            }
                        }
                    }

                    // The block is marked processed only on the call whose channelId equals its
                    // input count. For an 8-input block, that is the call for channel 8, after
                    // every lower channel has read it.
                    if (controlInputBlock.Inputs.Count == channelId)
                    {
                        MarkAsProcessed(controlInputBlock);
                    }

                    //Apply the threshold setting

                    bool activeStateEnable = (controlInputBlock.Monitor & (1 << channelIndex)) > 0;

                    // Each mask holds one bit per channel at position channelIndex: channelIndex 2
                    // tests mask value 4, so a Threshold of 6 enables thresholds for indexes 1 and
                    // 2.
                    bool thresholdEnable = (controlInputBlock.Threshold & (1 << channelIndex)) > 0;

                    bool closureEnable = false;
                    if (contactClosureBlock != null)
                    {
                        closureEnable = (contactClosureBlock.ContactClosure & (1 << channelIndex)) > 0;                        
                    }
                    
                    //Monitor bit is ignored if we don't have thresholds
                    if (!thresholdEnable)
                    {
                        // A clear threshold bit gives TTL and a set one gives HighRange. The
                        // contact-closure check below runs afterwards and takes precedence over
                        // both.
                        input.LogicLevel = DigitalControlInputThresholdLevels.TTL;
                    }
                    else
                    {
                        if (activeStateEnable)
                        {
                            input.LogicLevel = DigitalControlInputThresholdLevels.HighRange;
                        }
                        else
                        {
                            input.LogicLevel = DigitalControlInputThresholdLevels.HighRange;
                        }
                    }

                    // A set contact-closure bit forces TTL even when the threshold bit is set.
                    if (closureEnable)
                    {
                        input.LogicLevel = DigitalControlInputThresholdLevels.TTL;
                    }


                    // Name and description are read by channelIndex, while the length check above
                    // compared against channelId.
                    input.Name = controlInputBlock.Inputs[channelIndex].Name;
                    input.Description = controlInputBlock.Inputs[channelIndex].Description;
                    input.ChannelNumber = channelId;

                    if (controlInputBlock.Inputs[channelIndex].Type == LSIInputs.ZoneAlarm)
                    {

                        // Only zone numbers above world.MaxZoneId are treated as emergency zones;
                        // lower numbers assign no event. Convert.ToByte throws for a zone number
                        // above 255.
                        if (controlInputBlock.Inputs[channelIndex].Zone > world.MaxZoneId)
                        {
                            byte zoneId = Convert.ToByte(controlInputBlock.Inputs[channelIndex].Zone);
                            EmergencyZone zone = GetEmergencyZoneReferenceCreatingIfNecessary(world, zoneId);

                            // An Announce state uses the world's mute message; a state of 256 or
                            // more is used as an emergency message id; any other state assigns
                            // nothing.
                            if (controlInputBlock.Inputs[channelIndex].State == EmergencyZoneStates.Announce)
                            {
                                input.AssignEvent(LogicInputEventType.EmergencyZoneAlarm, new EmergencyZoneAlarmLogicEvent(zone, world.EmergencyMessages.MuteMessage));
                            }
                            else if ((int)controlInputBlock.Inputs[channelIndex].State >= 256)
                            {
                                ushort emergencyMessageId = (ushort) controlInputBlock.Inputs[channelIndex].State;
                                EmergencyMessage emergencyMessage = GetEmergencyMessageReferenceCreatingIfNecessary(world, emergencyMessageId);
                                input.AssignEvent(LogicInputEventType.EmergencyZoneAlarm, new EmergencyZoneAlarmLogicEvent(zone, emergencyMessage));
                            }
                        }
                    }
                    else if (controlInputBlock.Inputs[channelIndex].Type == LSIInputs.ZoneReset)
                    {
                        // Resets follow the same rule: only zone numbers above MaxZoneId produce
                        // an event.
                        if (controlInputBlock.Inputs[channelIndex].Zone > world.MaxZoneId)
                        {
                            byte zoneId = Convert.ToByte(controlInputBlock.Inputs[channelIndex].Zone);
                            EmergencyZone zone = GetEmergencyZoneReferenceCreatingIfNecessary(world, zoneId);
                            input.AssignEvent(LogicInputEventType.EmergencyZoneReset, new EmergencyZoneResetLogicEvent(zone));
                        }
                    }
                    else if (controlInputBlock.Inputs[channelIndex].Type == LSIInputs.Fault)
                    {
                        // Fault inputs need no zone; the event carries only the input's FaultType.
                        input.AssignEvent(LogicInputEventType.EmergencyFault, new EmergencyFaultLogicEvent(controlInputBlock.Inputs[channelIndex].FaultType));
                    }
                }                
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_INCHAN_USER)
                {
                    // Setup user inputs 

                    ConfigBlockChannelUserInput userInputBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockChannelUserInput;
                    // A user-input block is applied only when its specific id names this channel.
                    if ( userInputBlock != null && ConfigBlockBase.GetDeviceItemFromSpecificId(guid.BlockId.SpecificBlockId) == channelId)
                    {
                        MarkAsProcessed(userInputBlock);

                        DeviceAudioInputChannel inputChannel = null;
                        if (userInputBlock.InputSourceDeviceTypeId != DeviceTypeId.Empty)
                        {

                            // Unlike ProcessUserAudioInputEventBlock, a source device that is
                            // neither VI6 nor VI8 leaves the channel null. InputChannelId is
                            // 1-based here as well.
                            if (userInputBlock.InputSourceDeviceTypeId.DeviceType == DeviceType.VI6)
                            {
                                inputChannel = GetWorldVI6(world, userInputBlock.InputSourceDeviceTypeId.DeviceId, true).InputChannels[userInputBlock.InputChannelId - 1];
                            }
                            else if (userInputBlock.InputSourceDeviceTypeId.DeviceType == DeviceType.VI8)
                            {
                                inputChannel = GetWorldVI8(world, userInputBlock.InputSourceDeviceTypeId.DeviceId, true).InputChannels[userInputBlock.InputChannelId - 1];
                            }
                        }

                        // The event and its zone list are always new, so any earlier user-input
                        // event on this input is replaced rather than merged.
                        UserInputLogicEvent logicEvent = new UserInputLogicEvent(inputChannel);
                        logicEvent.PagingPriority = userInputBlock.Priority;
                        logicEvent.BackGroundMode = userInputBlock.BackgroundMode;
                        logicEvent.SignageEnabled = userInputBlock.SignageEnabled;
                        logicEvent.SignageText = string.Empty;
                        logicEvent.InputChannel = inputChannel;
                        logicEvent.Zones = new SortedZoneList();
                        
                        foreach (byte zone in userInputBlock.Zones)
                        {
                            Zone thisZone = GetZoneReferenceCreatingIfNecessary(world, zone);

                            if (!logicEvent.Zones.Contains(thisZone))
                            {
                                logicEvent.Zones.Add(thisZone);
                            }
                        }

                        input.AssignEvent(LogicInputEventType.UserInput, logicEvent);
                    }

                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_ZONE_STATE_INPUT_EVENT)
                {
                    ConfigBlockZoneStateInputEvent stateInputBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockZoneStateInputEvent;
                    // A zone-state block is applied only when its specific id names this channel.
                    if (stateInputBlock != null && ConfigBlockBase.GetDeviceItemFromSpecificId(guid.BlockId.SpecificBlockId) == channelId)
                    {
                        MarkAsProcessed(stateInputBlock);

                        // The background source is resolved from the block's bundle and audio
                        // channel numbers, not from a device id.
                        IAudioInputChannel backgroundSource = world.FindAudioInputChannelByBundle(stateInputBlock.BundleNo, stateInputBlock.AudioChannelNo);
                        ZoneStateLogicEvent logicEvent = new ZoneStateLogicEvent(new SortedZoneList());
                        logicEvent.BgmMuteEnabled = stateInputBlock.BgmMuteEnabled;
                        logicEvent.PageInhibitEnabled = stateInputBlock.PageInhibitEnabled;
                        logicEvent.ZoneMuteEnabled = stateInputBlock.ZoneMuteEnabled;
                        logicEvent.AllowPageInhibitEnabled = stateInputBlock.AllowPageInhibitEnabled;
                        logicEvent.VolumeLevelEnabled = stateInputBlock.VolumeLevelEnabled;
                        logicEvent.BackgroundSource = backgroundSource;
                        logicEvent.VolumeLevel = stateInputBlock.VolumeLevel;
                        logicEvent.PageInhibit = stateInputBlock.PageInhibit;
                        logicEvent.BgmMuted = stateInputBlock.BgmMuted;
                        logicEvent.AllowPageInhibit = stateInputBlock.AllowPageInhibit;
                        logicEvent.ZoneMuted = stateInputBlock.ZoneMuted;
                        logicEvent.BackgroundSourceEnabled = stateInputBlock.BackgroundSourceEnabled;
        
                        // Zone numbers repeated in the block are added once, as in the user-input
                        // branch.
                        foreach (byte zone in stateInputBlock.Zones)
                        {
                            Zone thisZone = GetZoneReferenceCreatingIfNecessary(world, zone);
                            if (!logicEvent.Zones.Contains(thisZone))
                            {
                                logicEvent.Zones.Add(thisZone);
                            }
                        }

                        input.AssignEvent(LogicInputEventType.ZoneState, logicEvent);
                    }
                }
            }

            // The closure block is marked once, after all GUIDs are handled, whether or not this
            // channel's closure bit was set.
            if (contactClosureBlock != null)
            {
                MarkAsProcessed(contactClosureBlock);
            }
        }
    }
}
