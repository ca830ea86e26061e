/*
 * Imports the VoIP1 and POTS1 telco device blocks of a parsed configuration into the world model.
 * For each device a root block sets its name and a config block fills in its lines, cards, control
 * inputs, call actions, prompts, PINs, preambles and DSP live-control values. Both device types
 * share ProcessTelcoDeviceConfig, which walks the root block's GUID list twice: first to gather
 * control-input blocks, then to apply line and device blocks. Each block that is applied is marked
 * as processed, and every root or config pass ends by running UpdateCoreCommand on the device.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Network.Config;

using Config = Teltetia.Network.Config;

namespace Teltetia.Gui.Config
{
	public partial class ConfigImporter
	{
        #region Private VoIP1 Methods
        /// <summary>
        /// Applies only the root-level name to the VoIP1 found for the root block's device id, then
        /// commits the change with UpdateCoreCommand.
        /// </summary>
        private void ProcessVoIP1Root(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
        {
            World world = worldConfigExtraction.World;

            // The true argument is passed the same way in every lookup in this file, whether the
            // pass is root or config.
            VoIP1 voip1 = GetWorldVoIP1(world, rootBlock.Device.Id, true);
            voip1.Name = rootBlock.Name;

            Teltetia.BusinessLayer.Commands.UpdateCoreCommand.Execute(voip1, true);
        }

        /// <summary>
        /// Rebuilds a VoIP1's cards and lines from scratch, links each line to a card, and commits
        /// the result.
        /// </summary>
        private void ProcessVoIP1Config(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
        {
            World world = worldConfigExtraction.World;

            VoIP1 voip1 = GetWorldVoIP1(world, rootBlock.Device.Id, true);
            // Cards and lines are cleared before the shared pass. Any line created while applying
            // live-control or common blocks is then new, and earlier imports leave no stale
            // entries.
            voip1.Cards.Clear();
            voip1.Lines.Clear();

            // This runs before the card and line blocks below, so lines may already exist, created
            // by number, when ProcessVoIP1LineConfigBlock is reached.
            ProcessTelcoDeviceConfig(worldConfigExtraction, rootBlock, world, voip1);

            foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
            {
                // The live card block type goes to the same handler as the plain card block type.
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VOIP1_CARD || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VOIP1_CARD_LIVE)
                {
                    ProcessVoIP1CardConfigBlock(worldConfigExtraction, guid, voip1);
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VOIP1_LINE || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VOIP1_LINE_VOICE ||
                    guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VOIP1_LINE_TONES || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VOIP1_LINE_CALL)
                {
                    // Four line block types (plain, voice, tones and call) are all sent to the one
                    // line handler.
                    ProcessVoIP1LineConfigBlock(worldConfigExtraction, guid, voip1);
                }
            }

            // Sorting by number puts card and line positions in numeric order whatever order the
            // GUIDs arrived in, which the pairing loop below relies on.
            voip1.Cards.Sort(delegate(VoIP1Card x, VoIP1Card y) { return x.CardNumber.CompareTo(y.CardNumber); });
            voip1.Lines.Sort(delegate(TelcoLine x, TelcoLine y) { return x.LineNumber.CompareTo(y.LineNumber); });
            // Each card takes two consecutive sorted lines. Positions 0 and 1 map to card 0, and 2
            // and 3 to card 1. Four lines therefore need at least two cards in the list, or the
            // index is out of range.
            for (int i = 0; i < voip1.Lines.Count; i++)
            {
                ((VoIP1Line)voip1.Lines[i]).VoIPCard = voip1.Cards[i / 2];
            }

            // The commit happens only after cards and lines are fully linked.
            Teltetia.BusinessLayer.Commands.UpdateCoreCommand.Execute(voip1, true);
        }
        #endregion

        /// <summary>
        /// Same as ProcessVoIP1Root but for a POTS1: only the name is copied before the commit.
        /// </summary>
        private void ProcessPOTS1Root(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
        {
            World world = worldConfigExtraction.World;

            POTS1 pots1 = GetWorldPOTS1(world, rootBlock.Device.Id, true);
            pots1.Name = rootBlock.Name;

            Teltetia.BusinessLayer.Commands.UpdateCoreCommand.Execute(pots1, true);
        }

        /// <summary>
        /// Unlike the VoIP1 path, lines are not cleared here. Line blocks write into existing
        /// entries by position, so the device's line list must already hold a line at each position
        /// a block refers to.
        /// </summary>
        private void ProcessPOTS1Config(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
        {
            World world = worldConfigExtraction.World;

            POTS1 pots1 = GetWorldPOTS1(world, rootBlock.Device.Id, true);

            // Handles descriptions, zones, page codes, control inputs and the per-line common and
            // DSP blocks before the POTS-specific blocks below.
            ProcessTelcoDeviceConfig(worldConfigExtraction, rootBlock, world, pots1);

            foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
            {
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_POTS1_LINE)
                {
                    ConfigBlockPOTS1Line potsLineBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockPOTS1Line;
                    if (potsLineBlock != null)
                    {
                        MarkAsProcessed(potsLineBlock);

                        // Channels in the block id start at 1 and list positions start at 0.
                        // Channel 1 maps to Lines[0], so the list is expected to be ordered by
                        // line number.
                        int lineIndex = ConfigBlockBase.GetDeviceChannelFromSpecificId(guid.BlockId.SpecificBlockId) - 1;
                        POTS1Line pots1Line = pots1.Lines[lineIndex] as POTS1Line;

                        // Enable, name, description, echo cancellation, caller ID, AGC, auto
                        // answer and the DTMF on/off durations are copied field for field onto the
                        // line.
                        pots1Line.Enabled = potsLineBlock.Enable;
                        pots1Line.Name = potsLineBlock.Name;
                        pots1Line.Description = potsLineBlock.Description;

                        pots1Line.LineEchoCancellation = potsLineBlock.LineEchoCancellation;
                        pots1Line.CallerIdEnable = potsLineBlock.CallerIdEnable;
                        pots1Line.AGCEnable = potsLineBlock.AgcEnable;
                        pots1Line.AutoAnswer = potsLineBlock.AutoAnswer;
                        pots1Line.DTMFToneOffDuration = potsLineBlock.DtmfToneOffDuration;
                        pots1Line.DTMFToneOnDuration = potsLineBlock.DtmfToneOnDuration;
                        // Country is a device-wide setting but comes from each line block, so the
                        // last POTS1 line block in GUID order decides it.
                        pots1.Country = potsLineBlock.Country;

                        // Copies only as many balances as both lists hold. With 3 in the block and
                        // 2 on the line, entries 0 and 1 are copied and the third is ignored.
                        // Neither list is resized.
                        for (int i = 0; i < potsLineBlock.HybridBalances.Count && i < pots1Line.HybridBalances.Count; i++)
                        {
                            pots1Line.HybridBalances[i] = potsLineBlock.HybridBalances[i];
                        }
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_POTS1_GENERAL_LINE)
                {
                    // The general-line block holds live-control settings rather than line
                    // configuration, so it writes to the line's LiveControl, cast to the
                    // POTS1-specific type.
                    ConfigBlockPOTS1GeneralLine potsLineBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockPOTS1GeneralLine;
                    if (potsLineBlock != null)
                    {
                        MarkAsProcessed(potsLineBlock);

                        // Uses the same channel-minus-one mapping as the line block above, so
                        // channel 2 addresses Lines[1].
                        int lineIndex = ConfigBlockBase.GetDeviceChannelFromSpecificId(guid.BlockId.SpecificBlockId) - 1;
                        POTS1LineLiveControl pots1LineLiveControl = pots1.Lines[lineIndex].LiveControl as POTS1LineLiveControl;
                        pots1LineLiveControl.LocalDtmfLevel = potsLineBlock.LocalDTMFToneLevel;
                        pots1LineLiveControl.RingToneLevel = potsLineBlock.RingToneLevel;

                        // Auto-answer ring count and auto-disconnect are copied next to the local
                        // DTMF and ring tone levels.
                        pots1LineLiveControl.AutoAnswerRingCount = potsLineBlock.AutoAnswerRingCount;
                        pots1LineLiveControl.AutoDisconnect = potsLineBlock.AutoDisconnect;
                    }
                }
            }
            // One commit for the whole POTS1 after all its line blocks are applied.
            Teltetia.BusinessLayer.Commands.UpdateCoreCommand.Execute(pots1, true);
        }

        #region Private Telco Device Processing

        /// <summary>
        /// Shared import pass for any TelcoDevice. It first applies descriptions, zones and page
        /// codes from the root block. It then rebuilds control inputs, then applies device-level,
        /// DSP live-control and per-line common blocks, and finally orders the control inputs.
        /// </summary>
        void ProcessTelcoDeviceConfig(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock, World world, TelcoDevice device)
        {
            ProcessDescriptionsInRootConfigBlock(worldConfigExtraction, device, rootBlock);
            ProcessZonesInRootConfigBlock(worldConfigExtraction, rootBlock);
            ProcessPageCodesInRootConfigBlock(worldConfigExtraction, rootBlock);

            // Control inputs are rebuilt from the blocks on every import, so earlier entries are
            // dropped first.
            device.ControlInputs.Clear();

            // Collects the control-input blocks seen in the first loop. Call action lists in the
            // second loop look up their control input by block id in this list.
            List<ConfigBlockControlInput> controlInputBlocks = new List<ConfigBlockControlInput>();

            // We only want AM, AP, and VCs
            foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
            {
                // Control, paging and virtual input blocks must all be gathered before any call
                // action list is handled, which is why this is a separate loop over the same GUIDs
                // rather than one combined pass.
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_CONTROL_INPUT || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGING_INPUT ||
                    guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VIRTUAL_INPUTS)
                {
                    // Gets the shared list so control-input blocks handled here are visible to
                    // later call-action lookups.
                    ProcessTelcoDeviceVirtualControlInputBlock(worldConfigExtraction, guid, world, device, controlInputBlocks);
                }
            }

            foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
            {
                // The telco device block carries device-wide settings: card count, the two power
                // supply alarm flags and whether the secondary network port is enabled.
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_TELCO_DEVICE)
                {
                    ConfigBlockTelcoDevice telcoDeviceBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockTelcoDevice;
                    if (telcoDeviceBlock != null)
                    {
                        device.CardQty = telcoDeviceBlock.CardQty;
                        device.PowerSupply1FaultTriggersAlarms = telcoDeviceBlock.PowerSupply1FaultTriggersAlarm;
                        device.PowerSupply2FaultTriggersAlarms = telcoDeviceBlock.PowerSupply2FaultTriggersAlarm;
                        device.SecondaryNetworkPortEnabled = telcoDeviceBlock.SecondaryNetworkPortEnable;

                        MarkAsProcessed(telcoDeviceBlock);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM_TESIRA ||
                    guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FILTER_IIR_SS ||
                    guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_MICPRE_GAIN ||
                    guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_LEVELTRIM ||
                    guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PREAMBLE_LEVEL ||
                    guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_PROMPTTRIM)
                {
                    ProcessTelcoDeviceLiveControlBlock(worldConfigExtraction, guid, device);
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_CALL_ACTION_LIST ||
                    guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VOICE_PROMPT_LIST ||
                    guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PINS ||
                    guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PREAMBLE_MAP ||
                    guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_BUNDLE)
                {
                    ProcessTelcoDeviceCommonConfigBlock(worldConfigExtraction, guid, device, controlInputBlocks);
                }
            }

            // Orders control inputs by channel number. The call-action lookup before this point
            // matches by channel number, not position, so it does not depend on this order.
            device.ControlInputs.Sort(delegate(DeviceControlInput x, DeviceControlInput y) { return x.ChannelNumber.CompareTo(y.ChannelNumber); });
        }

        /// <summary>
        /// Applies one per-line configuration block to the line whose number equals the channel
        /// encoded in the block id. If that line does not exist yet, a line of the device's type is
        /// created and added.
        /// </summary>
        void ProcessTelcoDeviceCommonConfigBlock(WorldConfigExtraction worldConfigExtraction, ConfigBlockGUIDStructure guid,
            TelcoDevice device, List<ConfigBlockControlInput> controlInputBlocks)
        {
            // The channel here is compared directly with LineNumber, which starts at 1, unlike the
            // POTS1 path that subtracts one to get a list index.
            byte channelNum = ConfigBlockBase.GetDeviceChannelFromSpecificId(guid.BlockId.SpecificBlockId);

            TelcoLine telcoLine = null;
            foreach (TelcoLine tempLine in device.Lines)
            {
                if (tempLine.LineNumber == channelNum)
                {
                    telcoLine = tempLine;
                    break;
                }
            }

            // A line is created only for VoIP1 or POTS1 devices. It is given its device and number
            // before being added, so later blocks for the same channel find it by number.
            if (telcoLine == null)
            {
                if (device.DeviceType == Teltetia.Devices.DeviceType.VoIP1)
                {
                    telcoLine = new VoIP1Line();
                }
                else if (device.DeviceType == Teltetia.Devices.DeviceType.POTS1)
                {
                    telcoLine = new POTS1Line();
                }
                telcoLine.HardwareDevice = device;
                telcoLine.LineNumber = channelNum;
                device.Lines.Add(telcoLine);
            }

            // Welcome prompt and continuous actions flags are set on the line, then its call
            // actions are rebuilt from the block's list in order.
            if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_CALL_ACTION_LIST)
            {
                ConfigBlockCallActionList callActionListBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockCallActionList;
                if (callActionListBlock != null)
                {
                    MarkAsProcessed(callActionListBlock);

                    telcoLine.IsWelcomePromptEnabled = callActionListBlock.WelcomePromptEnable;
                    telcoLine.IsContinuousActionsEnabled = callActionListBlock.ContinuousActionsEnable;

                    telcoLine.CallActions.Clear();
                    foreach (ConfigStructureCallAction structure in callActionListBlock.CallActions)
                    {
                        CallAction callAction = new CallAction();
                        callAction.Action = structure.Action;
                        callAction.ActionId = structure.ActionId;
                        callAction.IsPageEndingPromptEnabled = structure.PageEndingPromptEnable;
                        callAction.IsPageRecordedPromptEnabled = structure.PageRecordedPromptEnable;
                        callAction.IsPageNowPromptEnabled = structure.PageNowPromptEnable;
                        callAction.RepeatingPageAction = structure.RepeatingPageAction;
                        callAction.IsTransmitPageAfterHangUp = structure.TransmitWhenHangUpEnable;

                        // Zero means no control input. It stays zero when no gathered block's id
                        // matches the structure's ControlInputId, and then the call action keeps
                        // no ControlInput.
                        ushort controlInputNum = 0;
                        foreach (ConfigBlockControlInput controlInput in controlInputBlocks)
                        {
                            if (controlInput.GUID.BlockId.Id == structure.ControlInputId)
                            {
                                // The control input's item number from its specific id is the
                                // bridge between the block id that the call action stores and the
                                // ChannelNumber of the model's DeviceControlInput.
                                controlInputNum = ConfigBlockBase.GetDeviceItemFromSpecificId(controlInput.GUID.BlockId.SpecificBlockId);
                                break;
                            }
                        }

                        if (controlInputNum != 0)
                        {
                            // Links the model object whose channel number equals that item number.
                            // If none matches, ControlInput stays unset, just as with a zero
                            // number.
                            foreach (DeviceControlInput controlInput in device.ControlInputs)
                            {
                                if (controlInput.ChannelNumber == controlInputNum)
                                {
                                    callAction.ControlInput = controlInput;
                                    break;
                                }
                            }
                        }

                        telcoLine.CallActions.Add(callAction);
                    }
                }
            }
            else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VOICE_PROMPT_LIST)
            {
                ConfigBlockVoicePromptList voicePromptListBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockVoicePromptList;
                if (voicePromptListBlock != null)
                {
                    MarkAsProcessed(voicePromptListBlock);

                    // Prompts are rebuilt in block order. Each audio file is found by turning the
                    // block's audio file id into a file name and relative path, then searching the
                    // audio file manager with it.
                    telcoLine.VoicePrompts.Clear();
                    foreach (ConfigStructureVoicePrompt structure in voicePromptListBlock.VoicePrompts)
                    {
                        VoicePrompt voicePrompt = new VoicePrompt();
                        voicePrompt.PromptName = structure.PromptName;
                        voicePrompt.PromptNumber = structure.PromptNumber;
                        voicePrompt.AudioFile = Teltetia.BusinessLayer.Managers.AudioFileManager.FindAudioFileByFilenameAndRelativePath(GetFilenameAndRelativePathForAudioFileId(structure.AudioFileId));
                        telcoLine.VoicePrompts.Add(voicePrompt);
                    }
                }
            }
            else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PINS)
            {
                ConfigBlockPins pinsBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockPins;
                if (pinsBlock != null)
                {
                    MarkAsProcessed(pinsBlock);
                    // PIN access is a single flag. The PIN groups are converted by
                    // ProcessPinGroupConfigStructures into the line's own PinGroups collection.
                    telcoLine.IsPinAccessEnabled = pinsBlock.PinEnabled;
                    ProcessPinGroupConfigStructures(pinsBlock.PinGroups, telcoLine.PinGroups);
                    return;
                }
            }
            else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PREAMBLE_MAP)
            {
                ConfigBlockPreambleMap preambleMapBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockPreambleMap;
                if (preambleMapBlock != null)
                {
                    MarkAsProcessed(preambleMapBlock);

                    // The world-wide custom-preambles flag is taken from this line's block, so the
                    // last preamble map imported sets it for the whole world.
                    worldConfigExtraction.World.CustomPreambles = preambleMapBlock.WorldUsesCustomPreambles;
                    telcoLine.PreambleMode = preambleMapBlock.PreambleMode;

                    // The mode picks where preambles are written. Universe mode uses the project
                    // universe. World mode uses the world's own list only when the world uses
                    // custom preambles, and otherwise falls back to the universe. Any other mode
                    // stores them on the line.
                    if (preambleMapBlock.PreambleMode == Teltetia.Devices.PreambleMode.Universe)
                    {
                        ProcessPreambleBlocks(preambleMapBlock, Teltetia.BusinessLayer.Project.Universe.Preambles);
                    }
                    else if (preambleMapBlock.PreambleMode == Teltetia.Devices.PreambleMode.World)
                    {
                        if (preambleMapBlock.WorldUsesCustomPreambles)
                        {
                            ProcessPreambleBlocks(preambleMapBlock, worldConfigExtraction.World.Preambles);
                        }
                        else
                        {
                            ProcessPreambleBlocks(preambleMapBlock, Teltetia.BusinessLayer.Project.Universe.Preambles);
                        }
                    }
                    else // preambles for this line
                    {
                        ProcessPreambleBlocks(preambleMapBlock, telcoLine.Preambles);
                    }
                }
            }
            else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_BUNDLE)
            {
                ConfigBlockBundle bundleBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockBundle;
                if (bundleBlock != null)
                {
                    MarkAsProcessed(bundleBlock);
                    // The bundle value is assigned to the line unchanged.
                    telcoLine.Bundle = bundleBlock.Bundle;
                }
            }
        }

        /// <summary>
        /// Applies one DSP block to the live control of the line matching the block's channel. It
        /// uses the same find-or-create rule as the common block handler, so a DSP block can be the
        /// first thing to create a line.
        /// </summary>
        void ProcessTelcoDeviceLiveControlBlock(WorldConfigExtraction worldConfigExtraction, ConfigBlockGUIDStructure guid, TelcoDevice device)
        {
            byte channelNum = ConfigBlockBase.GetDeviceChannelFromSpecificId(guid.BlockId.SpecificBlockId);

            TelcoLine telcoLine = null;
            foreach (TelcoLine tempLine in device.Lines)
            {
                if (tempLine.LineNumber == channelNum)
                {
                    telcoLine = tempLine;
                    break;
                }
            }

            if (telcoLine == null)
            {
                if (device.DeviceType == Teltetia.Devices.DeviceType.VoIP1)
                {
                    telcoLine = new VoIP1Line();
                }
                else if (device.DeviceType == Teltetia.Devices.DeviceType.POTS1)
                {
                    telcoLine = new POTS1Line();
                }
                telcoLine.HardwareDevice = device;
                telcoLine.LineNumber = channelNum;
                device.Lines.Add(telcoLine);
            }

            // All branches below write into this one live-control object owned by the line.
            TelcoLineLiveControl liveControl = telcoLine.LiveControl;

            if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM_TESIRA)
            {
                ConfigBlockFloatingPointDSPCompressorLimiterTesira dspCompressorLimiterBlock =
                    GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockFloatingPointDSPCompressorLimiterTesira;
                if (dspCompressorLimiterBlock != null)
                {
                    MarkAsProcessed(dspCompressorLimiterBlock);

                    // Soft knee, enable, ratio, threshold, attack and release are copied one to
                    // one from the block.
                    liveControl.CompLimitSoftKnee = dspCompressorLimiterBlock.SoftKnee;
                    liveControl.CompLimitEnable = dspCompressorLimiterBlock.Enabled;
                    liveControl.CompLimitRatio = dspCompressorLimiterBlock.Ratio;
                    liveControl.CompLimitThreshold = dspCompressorLimiterBlock.Threshold;
                    liveControl.CompLimitAttack = dspCompressorLimiterBlock.Attack;
                    liveControl.CompLimitRelease = dspCompressorLimiterBlock.Release;
                }
            }
            else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FILTER_IIR_SS)
            {
                ConfigBlockDSPIIRFilter dspRoomEQBlock =
                    GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPIIRFilter;
                if (dspRoomEQBlock != null)
                {
                    MarkAsProcessed(dspRoomEQBlock);

                    // The room EQ bands are replaced as a whole. Each band is copied into a new
                    // DeviceBiquadEq in block order: active flag, frequency, gain, order, type and
                    // Q.
                    liveControl.BiquadEqs.Clear();
                    foreach (Teltetia.Devices.DspStructures.BiquadEq biquadEq in dspRoomEQBlock.EqList)
                    {
                        DeviceBiquadEq bq = new DeviceBiquadEq();
                        bq.IsActive = biquadEq.IsActive;
                        bq.Frequency = biquadEq.Frequency;
                        bq.Gain = biquadEq.Gain;
                        bq.Order = biquadEq.Order;
                        bq.Type = biquadEq.Type;
                        bq.Q = biquadEq.Q;
                        liveControl.BiquadEqs.Add(bq);
                    }
                }
            }
            else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_MICPRE_GAIN)
            {
                ConfigBlockDSPMicPreGain micPreGainBlock =
                    GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPMicPreGain;
                if (micPreGainBlock != null)
                {
                    MarkAsProcessed(micPreGainBlock);
                    // Mic pre gain becomes the line's input trim, converted to float.
                    liveControl.InputTrimLevel = (float)micPreGainBlock.Gain;
                }
            }
            else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_LEVELTRIM)
            {
                ConfigBlockDSPLevelTrim dspLevelTrimBlock =
                    GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPLevelTrim;
                if (dspLevelTrimBlock != null)
                {
                    MarkAsProcessed(dspLevelTrimBlock);
                    // Level trim becomes the output trim, converted to float.
                    liveControl.OutputTrimLevel = (float)dspLevelTrimBlock.Trim;
                }
            }
            else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PREAMBLE_LEVEL)
            {
                ConfigBlockFixedPointDSPPreambleLevel preambleLevelBlock =
                    GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockFixedPointDSPPreambleLevel;
                if (preambleLevelBlock != null)
                {
                    MarkAsProcessed(preambleLevelBlock);
                    // The preamble level block sets the preamble trim. Its Level is converted to
                    // float, as with the other trims.
                    liveControl.PreambleTrimLevel = (float)preambleLevelBlock.Level;
                }
            }
            else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_PROMPTTRIM)
            {
                ConfigBlockDSPPromptTrim dspPromptTrimBlock =
                    GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPPromptTrim;
                if (dspPromptTrimBlock != null)
                {
                    MarkAsProcessed(dspPromptTrimBlock);
                    // Prompt trim is stored as float like the other trim levels.
                    liveControl.PromptTrimLevel = (float)dspPromptTrimBlock.Trim;
                }
            }
        }

        #endregion
	}
}
