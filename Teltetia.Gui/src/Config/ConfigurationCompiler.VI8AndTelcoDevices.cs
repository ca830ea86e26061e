/*
 * Builds the per-device configuration blocks for every VI8, VoIP1 and POTS1 in a world
 * compilation. Each block is registered with the compilation through AddWorldConfigBlock and also
 * recorded in a per-device guidList through AddToGuidList. A ConfigBlockRoot is created last for
 * each device from that list, so it lists every block the device owns. VoIP1 and POTS1 build their
 * line-specific blocks first and then call CreateTelcoDeviceConfigBlocks, which adds the shared
 * telco blocks and the root. Control input blocks are collected before call action lists are
 * built, so each call action can refer to its control input block's ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Resource;
using Teltetia.RIFF;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.Gui.Config
{
    public partial class ConfigurationCompiler
    {
        /// <summary>
        /// Creates the config blocks for all VI8s in the World.
        /// </summary>
        /// <param name="universe">The universe.</param>
        /// <param name="worldCompilation"></param>
        /// <param name="configId">Configuration ID.</param>
        private void CreateVI8ConfigBlocks(Universe universe, WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            // Create all the configuration blocks for each of the VI8's channel inputs
            // Create all the configuration blocks for each of the VI8's bundle inputs
            foreach (VI8 vi8 in worldCompilation.World.VI8s)
            {
                // Collects every block that belongs to this VI8. It is handed to the
                // ConfigBlockRoot at the end of the loop body, so any block meant for this device
                // must be added before the root is built.
                List<ConfigBlockBase> guidList = new List<ConfigBlockBase>();

                // The channel count is fixed at 8, so vi8.InputChannels must hold at least 8
                // entries or the indexer fails.
                for (int channelIndex = 0; channelIndex < 8; ++channelIndex)
                {
                    DeviceAudioInputChannel inputChannel = vi8.InputChannels[channelIndex];
                    // Channel numbers sent to the helper are 1-based bytes: index 0 becomes 1, and
                    // index 7 becomes 8.
                    CreateInputChannelConfigBlocks(worldCompilation, vi8.Id, DeviceType.VI8, Convert.ToByte(channelIndex + 1), inputChannel, guidList);

                    // NOTE: Because of the confability of assigning a Neighborhood/Zone to a Page Code,
                    // PC's are going to need to be handled rather uniquely...
                    ushort pageNo = 0;

                    // A normal page code wins over an emergency page code. If both are null,
                    // pageNo stays 0 and no page-code blocks are added for this channel.
                    if (inputChannel.PageCode != null)
                    {
                        pageNo = inputChannel.PageCode.PageNo;
                        AddConfigurationBlocksForPageCode(worldCompilation, guidList, inputChannel.PageCode);
                    }
                    else if (inputChannel.EmergencyPageCode != null)
                    {
                        // Emergency page numbers share the same ushort field as normal ones,
                        // shifted up by EmergencyPageCodeOffset. For a PageNo p, the stored value
                        // is p plus the offset, truncated to 16 bits by the cast. Unlike the
                        // normal path, the helper receives this shifted number rather than the
                        // page-code object.
                        pageNo = (ushort)(inputChannel.EmergencyPageCode.PageNo + (int)ConfigOffsets.EmergencyPageCodeOffset);

                        AddConfigurationBlocksForEmergencyPageCode(worldCompilation, guidList, pageNo);
                    }

                    // Carries the pageNo chosen above: 0, a normal page number, or an offset
                    // emergency page number.
                    ConfigBlockPagingInput pagingInput = new ConfigBlockPagingInput(
                        DeviceType.VI8,
                        vi8.Id,
                        inputChannel.ChannelNumber,
                        inputChannel.SourceType,
                        inputChannel.SignalPresent,
                        pageNo,
                        Project.IsTeltetiaReleaseVersion);
                    // Each block here is added both to the world and to this device's guidList, so
                    // the root can reference it.
                    AddWorldConfigBlock(worldCompilation, pagingInput);
                    AddToGuidList(guidList, pagingInput);

                    // Per-channel bundle block. The channel number is the item byte, and
                    // Convert.ToByte throws OverflowException if ChannelNumber lies outside 0 to
                    // 255.
                    ConfigBlockBundle configBlockBundleForInputChannel = new ConfigBlockBundle(inputChannel.Bundle, inputChannel.BundleChannel, DeviceType.VI8, vi8.Id, Convert.ToByte(inputChannel.ChannelNumber), Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, configBlockBundleForInputChannel);
                    AddToGuidList(guidList, configBlockBundleForInputChannel);
                }

                // Device-level bundle uses item 0 and bundle channel 1, which keeps it apart from
                // the per-channel bundle blocks numbered from 1.
                ConfigBlockBundle bundle = new ConfigBlockBundle(vi8.Bundle, 1, DeviceType.VI8, vi8.Id, 0, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, bundle);
                AddToGuidList(guidList, bundle);

                // Shared by the control input and control output helpers below, which both append
                // the zones they reference into it.
                List<ConfigStructureZoneInfo> zoneInfoList = new List<ConfigStructureZoneInfo>();

                // Inputs are processed before outputs, so zones found on inputs appear first in
                // the combined list.
                CreateDigitalControlInputBlocks(worldCompilation, guidList, zoneInfoList, vi8, vi8.ControlInputs);

                CreateControlOutputBlocksForADevice(worldCompilation, guidList, zoneInfoList, vi8, vi8.ControlOutputs);

                // A zone definition list is only emitted when at least one zone was collected; a
                // VI8 with no zone-bound controls gets none.
                if (zoneInfoList.Count > 0)
                {
                    // Keyed by the VI8's device type ID and built from the zones gathered by both
                    // helpers.
                    ConfigBlockZoneDefinitionList zoneDefinitionList = new ConfigBlockZoneDefinitionList(vi8.GetDeviceTypeId(), zoneInfoList, Project.IsTeltetiaReleaseVersion);
                    AddToGuidList(guidList, zoneDefinitionList);
                    AddWorldConfigBlock(worldCompilation, zoneDefinitionList);
                }

                // Device-wide VI8 settings: status monitoring, daisy chaining for SI and SO, and
                // which secondary PSU and network faults trigger an alarm.
                ConfigBlockVI8 vi8Block = new ConfigBlockVI8(
                    DeviceType.VI8,
                    vi8.Id,
                    vi8.StatusMonitoringEnabled,
                    vi8.SIDaisyChainingConfiguration,
                    vi8.SODaisyChainingConfiguration,
                    vi8.SecondaryPSUFaultTriggersAlarm,
                    vi8.SecondaryNetworkFaultTriggersAlarm,
                    Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, vi8Block);
                AddToGuidList(guidList, vi8Block);

                // Create config block which indicates if the VI8 is to be a part of the Emergency System, and if so, the status monitoring info
                bool isAnAlarmDevice = false;

                // The VI8 counts as an alarm device if any emergency control input, emergency
                // control output or emergency paging channel is configured. It also counts when
                // status monitoring is on and the world has at least one LSI.
                if (VI8Manager.IsConfiguredWithEmergencyControlInputEvents(vi8) ||
                    VI8Manager.IsConfiguredWithEmergencyControlOutputEvents(vi8) ||
                    VI8Manager.IsConfiguredWithEmergencyPagingInputChannels(vi8) ||
                    (vi8.StatusMonitoringEnabled && worldCompilation.World.LSIs.Count > 0))
                {
                    isAnAlarmDevice = true;
                }

                // The LSI16 is taken from the device's own emergency assignment, falling back to
                // the world master. If neither exists, lsi16ID stays 0.
                LSI lsi16OfInterest = worldCompilation.World.EmergencySystemConfiguration.GetLSI16ForDevice(vi8);

                if (lsi16OfInterest == null)
                {
                    lsi16OfInterest = LSI16Manager.GetMaster(worldCompilation.World);
                }

                byte lsi16ID = 0;
                if (lsi16OfInterest != null)
                {
                    lsi16ID = lsi16OfInterest.Id;
                }

                // Emitted for every VI8 whether or not it is an alarm device. The flag, the LSI16
                // ID and the world's MaxZoneId are stored in it.
                ConfigBlock60849 emergencyStatusMonitorConfigBlock = new ConfigBlock60849(
                    isAnAlarmDevice, 
                    DeviceType.VI8,
                    vi8.Id, 
                    lsi16ID,
                    vi8.World.MaxZoneId,
                    Project.IsTeltetiaReleaseVersion);
                // Registered with the world and recorded in guidList like the other per-device
                // blocks.
                AddWorldConfigBlock(worldCompilation, emergencyStatusMonitorConfigBlock);
                AddToGuidList(guidList, emergencyStatusMonitorConfigBlock);

                // Notify the config block generator that the Emergency System LSI16 Master needs to support emergency traffic
                if (isAnAlarmDevice)
                {
                    // Dereferences lsi16OfInterest and uses its type ID as the key into the
                    // compilation's shared MAC address blocks. An alarm device therefore needs a
                    // resolved LSI16 whose key is present. The block is shared, so it is only
                    // added to guidList and not to the world again.
                    ConfigBlockEmergencySubsystemMACAddress configBlockEmergencyMACAddress = worldCompilation.EmergencySubsystemMACAddressConfigBlocks[lsi16OfInterest.GetDeviceTypeId()];
                    AddToGuidList(guidList, configBlockEmergencyMACAddress);
                }

                // These shared or common blocks are appended to guidList only, so the root
                // references them without creating per-device copies.
                AddSystemPasswordBlock(guidList);
                AddDescriptionBlock(worldCompilation, vi8, DeviceType.VI8, guidList);
                // PageLimitConfigBlock is a single block owned by the compilation, and every
                // device's root points at the same instance.
                AddToGuidList(guidList, worldCompilation.PageLimitConfigBlock);
                AddGeneralTimeoutBlocks(guidList);
                AddPagingDeviceTimeoutBlocks(guidList);
                AddEmergencyPagingPriorityThresholdBlock(guidList);
                // Adds the device table size block for this VI8 to guidList.
                GenerateDeviceTableSizeConfigBlock(worldCompilation, DeviceType.VI8, vi8.Id, guidList);
                
                // Built last so guidList already holds every block gathered for this VI8.
                ConfigBlockRoot vi8Root = new ConfigBlockRoot(
                    configId,
                    vi8.Name,
                    DeviceType.VI8,
                    vi8.Id,
                    guidList,
                    Project.IsTeltetiaReleaseVersion);
                // Only the root is added here; its children were registered as they were created.
                AddWorldConfigBlock(worldCompilation, vi8Root);
            }
        }

        /// <summary>
        /// Creates the config blocks for all VoIP1s in the World.
        /// </summary>
        /// <param name="universe">Universe object.</param>
        /// <param name="worldCompilation"></param>
        /// <param name="configId">Configuration ID.</param>
        private void CreateVoIP1ConfigBlocks(Universe universe, WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            // Each VoIP1 gets its own guidList. The device-level blocks and the root are added
            // later by CreateTelcoDeviceConfigBlocks.
            foreach (VoIP1 voip1 in worldCompilation.World.VoIP1s)
            {
                // Collects this VoIP1's card and line blocks, then is passed to
                // CreateTelcoDeviceConfigBlocks, which adds more blocks and builds the root from
                // it.
                List<ConfigBlockBase> guidList = new List<ConfigBlockBase>();

                // Card blocks come first, then the per-line blocks.
                foreach (VoIP1Card card in voip1.Cards)
                {
                    CreateVoIP1CardConfigBlocks(voip1, card, worldCompilation, guidList);
                }

                foreach (VoIP1Line line in voip1.Lines)
                {
                    // Adds the generic line block for this line.
                    CreateVoIP1LineConfigBlock(voip1, line, worldCompilation, guidList);
                    // Adds the shared telco live-control blocks and then the VoIP1-only codec,
                    // tone and call feature blocks.
                    CreateVoIP1LineLiveControlConfigBlocks(voip1, line, worldCompilation, guidList);
                }

                // Must run after the line loops, because the root it builds takes guidList in
                // whatever state it is in at that point.
                CreateTelcoDeviceConfigBlocks(universe, worldCompilation, guidList, configId, voip1);
            }
        }

        /// <summary>
        /// Creates the config blocks for all POTS1s in the World.
        /// </summary>
        /// <param name="universe">Universe object.</param>
        /// <param name="worldCompilation"></param>
        /// <param name="configId">Configuration ID.</param>
        private void CreatePOTS1ConfigBlocks(Universe universe, WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            // POTS1 devices follow the same pattern as VoIP1: line blocks first, then the shared
            // telco blocks and the root.
            foreach (POTS1 pots1 in worldCompilation.World.POTS1s)
            {
                // Gathers the line blocks of this POTS1 before the telco helper adds device-level
                // blocks and the root.
                List<ConfigBlockBase> guidList = new List<ConfigBlockBase>();

                foreach (POTS1Line line in pots1.Lines)
                {
                    // Generic line settings plus the device country. HybridBalances is turned into
                    // an array for the block constructor.
                    ConfigBlockPOTS1Line pots1GenericLineBlock = new ConfigBlockPOTS1Line(
                        pots1.DeviceType,
                        pots1.Id,
                        line.LineNumber,
                        line.Enabled,
                        line.Name,
                        line.Description,
                        line.LineEchoCancellation,
                        line.CallerIdEnable,
                        line.AGCEnable,
                        line.AutoAnswer,
                        line.DTMFToneOffDuration,
                        line.DTMFToneOnDuration,
                        pots1.Country,
                        line.HybridBalances.ToArray(),
                        Project.IsTeltetiaReleaseVersion);
                    // Added to the world and to this device's guidList.
                    AddWorldConfigBlock(worldCompilation, pots1GenericLineBlock);
                    AddToGuidList(guidList, pots1GenericLineBlock);

                    // The `as` cast yields null if the line's live control is not a
                    // POTS1LineLiveControl, and the next statement then throws
                    // NullReferenceException on the first member read.
                    POTS1LineLiveControl pots1LiveControl = line.LiveControl as POTS1LineLiveControl;

                    // Holds ring tone level, local DTMF level, auto-answer ring count and
                    // auto-disconnect for this line.
                    ConfigBlockPOTS1GeneralLine pots1GeneralLineBlock = new ConfigBlockPOTS1GeneralLine(
                        pots1.DeviceType, 
                        pots1.Id,
                        line.LineNumber,
                        pots1LiveControl.RingToneLevel,
                        pots1LiveControl.LocalDtmfLevel,
                        pots1LiveControl.AutoAnswerRingCount,
                        pots1LiveControl.AutoDisconnect,
                        Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, pots1GeneralLineBlock);
                    AddToGuidList(guidList, pots1GeneralLineBlock);

                    // Adds the DSP blocks shared by all telco lines after the POTS1-specific ones.
                    CreateTelcoLineLiveControlConfigBlocks(pots1, line, worldCompilation, guidList);
                }

                // Called once per device, after every line has been processed.
                CreateTelcoDeviceConfigBlocks(universe, worldCompilation, guidList, configId, pots1);
            }
        }

        /// <summary>
        /// Creates the device config blocks for all telco devices in the World.
        /// </summary>
        /// <param name="universe">Universe object.</param>
        /// <param name="worldCompilation"></param>
        /// <param name="guidList"></param>
        /// <param name="configId">Configuration ID.</param>
        /// <param name="device"></param>
        private void CreateTelcoDeviceConfigBlocks(Universe universe, WorldCompilation worldCompilation, List<ConfigBlockBase> guidList, ConfigStructureConfigID configId, TelcoDevice device)
        {
            // Starts false. It becomes true either through an EmergencyPageCode control input or
            // through the ref call in the line loop.
            bool isDeviceConfiguredForEmergencySystem = false;

            // Device-wide telco settings: card quantity, which power supply faults trigger alarms,
            // and whether the secondary network port is enabled.
            ConfigBlockTelcoDevice configBlockTelcoDevice = new ConfigBlockTelcoDevice(
                device.DeviceType,
                device.Id,
                device.CardQty,
                device.PowerSupply1FaultTriggersAlarms,
                device.PowerSupply2FaultTriggersAlarms,
                device.SecondaryNetworkPortEnabled,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, configBlockTelcoDevice);
            AddToGuidList(guidList, configBlockTelcoDevice);

            // Filled with the control input blocks so that the call action lists built later can
            // look up each input's block ID.
            List<ConfigBlockControlInput> controlInputBlocks = new List<ConfigBlockControlInput>();
            // Must run before the line loop, because CreateTelcoLineCallActionListConfigBlock
            // matches call actions against controlInputBlocks.
            CreateControlInputBlocksForTelcoDevice(worldCompilation, guidList, controlInputBlocks, device, device.ControlInputs);

            // A telco device joins the emergency system if any of its control inputs uses the
            // EmergencyPageCode event type. Call actions on enabled lines can also set this flag, through
            // the ref parameter below.
            foreach (DeviceControlInput controlInput in device.ControlInputs)
            {
                if (controlInput.LogicEventType == LogicInputEventType.EmergencyPageCode)
                {
                    isDeviceConfiguredForEmergencySystem = true;
                    break;
                }
            }

            // One active-audio block per device, built before the per-line blocks.
            CreateTelcoDeviceActiveAudioFilesConfigBlock(device, worldCompilation, guidList);

            foreach (TelcoLine line in device.Lines)
            {
                // Passed by ref, so an enabled line with a EmergencyPageCode-triggered call action can
                // switch the device into the emergency system. This only sets the flag to true and
                // never clears it.
                CreateTelcoLineCallActionListConfigBlock(device, line, controlInputBlocks, worldCompilation, guidList, ref isDeviceConfiguredForEmergencySystem);
                // Voice prompts also pull in their audio file info and raw audio blocks.
                CreateTelcoLineVoicePromptListConfigBlock(universe, device, line, worldCompilation, guidList);
                // Pin groups also add their group definition blocks to guidList.
                CreateTelcoLinePinGroupListConfigBlock(universe, device, line, worldCompilation, guidList);

                // Preambles are fetched per line and compiled with that line's number and preamble
                // mode.
                SortedPreambleList preambles = PreambleManager.GetTelcoLinePreambles(line);
                CreatePreambleConfiguration(universe, worldCompilation, device, line.LineNumber, preambles, line.PreambleMode, guidList);

                // Per-line bundle block that uses the line number as the item, with bundle channel
                // 1.
                ConfigBlockBundle bundleBlock = new ConfigBlockBundle(line.Bundle, 1, device.DeviceType, device.Id, line.LineNumber, Project.IsTeltetiaReleaseVersion);
                AddToGuidList(guidList, bundleBlock);
                AddWorldConfigBlock(worldCompilation, bundleBlock);
            }

            // Same LSI16 lookup as for VI8: the device's own assignment first, then the world
            // master, and lsi16ID stays 0 when neither exists.
            LSI lsi16OfInterest = worldCompilation.World.EmergencySystemConfiguration.GetLSI16ForDevice(device);

            if (lsi16OfInterest == null)
            {
                lsi16OfInterest = LSI16Manager.GetMaster(worldCompilation.World);
            }

            byte lsi16ID = 0;
            if (lsi16OfInterest != null)
            {
                lsi16ID = lsi16OfInterest.Id;
            }

            // Always emitted, carrying the emergency flag that the control inputs and enabled call
            // actions have set.
            ConfigBlock60849 emergencyStatusMonitorConfigBlock = new ConfigBlock60849(
                isDeviceConfiguredForEmergencySystem, 
                device.DeviceType,
                device.Id, 
                lsi16ID,
                device.World.MaxZoneId,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, emergencyStatusMonitorConfigBlock);
            // Recorded in guidList so the root references it.
            AddToGuidList(guidList, emergencyStatusMonitorConfigBlock);

            if (isDeviceConfiguredForEmergencySystem)
            {
                // As in the VI8 path, a flagged device needs a resolved LSI16 whose type ID is a
                // key in EmergencySubsystemMACAddressConfigBlocks. The shared block is only
                // referenced, not registered again.
                ConfigBlockEmergencySubsystemMACAddress configBlockEmergencyMACAddress = worldCompilation.EmergencySubsystemMACAddressConfigBlocks[lsi16OfInterest.GetDeviceTypeId()];
                AddToGuidList(guidList, configBlockEmergencyMACAddress);
            }

            // From here on, the common blocks are appended to guidList; the page limit block is a
            // shared instance.
            AddDescriptionBlock(worldCompilation, device, device.DeviceType, guidList);

            GenerateDeviceTableSizeConfigBlock(worldCompilation, device.DeviceType, device.Id, guidList);
            AddToGuidList(guidList, worldCompilation.PageLimitConfigBlock);
            AddSystemPasswordBlock(guidList);
            AddGeneralTimeoutBlocks(guidList);
            AddEmergencyPagingPriorityThresholdBlock(guidList);
            // Adds the paging device timeout blocks to guidList.
            AddPagingDeviceTimeoutBlocks(guidList);
            
            // Built last so that the card, line and device blocks, including those added by the
            // caller before this method ran, are all in guidList.
            ConfigBlockRoot root = new ConfigBlockRoot(
                configId,
                device.Name,
                device.DeviceType,
                device.Id,
                guidList,
                Project.IsTeltetiaReleaseVersion);
            // Registers the root with the world.
            AddWorldConfigBlock(worldCompilation, root);
        }

        /// <summary>
        /// Emits one block listing the IDs of every active audio file on the device. If no audio is
        /// active, the array is empty and the block is still emitted.
        /// </summary>
        private void CreateTelcoDeviceActiveAudioFilesConfigBlock(TelcoDevice device, WorldCompilation worldCompilation, List<ConfigBlockBase> guidList)
        {
            // The list comes from the audio capacity validation rule, so the IDs reflect the files
            // that rule counts as active.
            List<AudioFile> allActiveAudio = ValidationRuleTelcoDeviceAudioCapacityLimit.GetActiveAudioFiles(device);
            uint[] activeAudioIdArray = new uint[allActiveAudio.Count];

            for (int audioIndex = 0; audioIndex < allActiveAudio.Count; audioIndex++)
            {
                AudioFile audio = allActiveAudio[audioIndex];
                // Each ID is derived from the file type and number by the same function used for
                // voice prompt audio IDs, so the two kinds of ID can be compared.
                activeAudioIdArray[audioIndex] = ConfigBlockAudioFile.CreateIdForAudioFile(audio.AudioFileType, audio.AudioFileNo);
            }

            // Keeps the order returned by GetActiveAudioFiles.
            ConfigBlockActiveAudioFiles configBlockActiveAudio = new ConfigBlockActiveAudioFiles(
                device.DeviceType,
                device.Id,
                activeAudioIdArray,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, configBlockActiveAudio);
            AddToGuidList(guidList, configBlockActiveAudio);
        }

        /// <summary>
        /// Adds the shared telco live-control blocks, then three VoIP1-only blocks for voice
        /// features, tones and call features.
        /// </summary>
        private void CreateVoIP1LineLiveControlConfigBlocks(VoIP1 voip1, VoIP1Line line, WorldCompilation worldCompilation, List<ConfigBlockBase> guidList)
        {
            // A live control of another type gives null here, and the first member access on it
            // below would throw.
            VoIP1LineLiveControl liveControl = (line.LiveControl as VoIP1LineLiveControl);

            // Create all of the config blocks for all the common aspects of the LineLiveControls
            CreateTelcoLineLiveControlConfigBlocks(voip1, line, worldCompilation, guidList);

            // One entry per codec, copied field by field in the order of liveControl.Codecs,
            // including disabled codecs with Enable false.
            List<ConfigStructureVoIP1LineCodec> codecList = new List<ConfigStructureVoIP1LineCodec>();

            foreach (VoIP1CodecInfo codecInfo in liveControl.Codecs)
            {
                ConfigStructureVoIP1LineCodec configStructureCodec = new ConfigStructureVoIP1LineCodec();
                configStructureCodec.Codec = codecInfo.Codec;
                configStructureCodec.Enable = codecInfo.Enable;
                configStructureCodec.MaxJitterBuffer = codecInfo.MaxJitterBuffer;
                configStructureCodec.MinJitterBuffer = codecInfo.MinJitterBuffer;
                codecList.Add(configStructureCodec);
            }

            // Holds voice activity detection settings and the codec list.
            ConfigBlockVoIP1LineVoiceFeatures voiceFeaturesLiveControlBlock = new ConfigBlockVoIP1LineVoiceFeatures(
                voip1.DeviceType,
                voip1.Id,
                line.LineNumber,
                liveControl.VadEnable,
                liveControl.VadThreshold,
                codecList,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, voiceFeaturesLiveControlBlock);
            AddToGuidList(guidList, voiceFeaturesLiveControlBlock);

            // Holds call progress tone level, DTMF timing and levels, local DTMF mute and the
            // out-of-band DTMF settings.
            ConfigBlockVoIP1LineTones tonesLiveControlBlock = new ConfigBlockVoIP1LineTones(
                voip1.DeviceType,
                voip1.Id,
                line.LineNumber,
                liveControl.CallProgressToneLevel,
                liveControl.DtmfOffTime,
                liveControl.DtmfOnTime,
                liveControl.DtmfViaSIPInfo,
                liveControl.LocalDtmfLevel,
                liveControl.LocalDtmfMute,
                liveControl.OutOfBandDtmfEnable,
                liveControl.OutOfBandDtmfPayload,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, tonesLiveControlBlock);
            AddToGuidList(guidList, tonesLiveControlBlock);

            // Holds auto-answer ring count, direct URL dialing and RFC 2543 style hold.
            ConfigBlockVoIP1LineCallFeatures callFeaturesLiveControlBlock = new ConfigBlockVoIP1LineCallFeatures(
                voip1.DeviceType,
                voip1.Id,
                line.LineNumber,
                liveControl.AutoAnswerRingCount,
                liveControl.DirectURLDialing,
                liveControl.RFC2543StyleHold,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, callFeaturesLiveControlBlock);
            AddToGuidList(guidList, callFeaturesLiveControlBlock);
        }

        /// <summary>
        /// Emits six DSP blocks that every telco line shares, each keyed by device type, device ID
        /// and line number.
        /// </summary>
        private void CreateTelcoLineLiveControlConfigBlocks(TelcoDevice device, TelcoLine line, WorldCompilation worldCompilation, List<ConfigBlockBase> guidList)
        {
            TelcoLineLiveControl liveControl = line.LiveControl;

            // The ratio, threshold, attack and release values are each cast to float to match the
            // block constructor.
            ConfigBlockFloatingPointDSPCompressorLimiterTesira compLimiterLiveControlBlock = new ConfigBlockFloatingPointDSPCompressorLimiterTesira(
                liveControl.CompLimitSoftKnee,
                liveControl.CompLimitEnable,
                (float)liveControl.CompLimitRatio,
                (float)liveControl.CompLimitThreshold,
                (float)liveControl.CompLimitAttack,
                (float)liveControl.CompLimitRelease,
                device.DeviceType,
                device.Id,
                line.LineNumber,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, compLimiterLiveControlBlock);
            AddToGuidList(guidList, compLimiterLiveControlBlock);

            // The line's biquad EQ settings are converted by ConvertToBiquadEqList before they go
            // into the IIR filter block.
            ConfigBlockDSPIIRFilter iirFilterLiveControlBlock = new ConfigBlockDSPIIRFilter(
                ConvertToBiquadEqList(liveControl.BiquadEqs),
                device.DeviceType,
                device.Id,
                line.LineNumber,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, iirFilterLiveControlBlock);
            AddToGuidList(guidList, iirFilterLiveControlBlock);

            // Input trim goes into a mic pre-gain block, and output trim into a level trim block.
            ConfigBlockDSPMicPreGain micTrimLiveControlBlock = new ConfigBlockDSPMicPreGain(
                liveControl.InputTrimLevel,
                device.DeviceType,
                device.Id,
                line.LineNumber,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, micTrimLiveControlBlock);
            AddToGuidList(guidList, micTrimLiveControlBlock);

            ConfigBlockDSPLevelTrim speakerTrimLiveControlBlock = new ConfigBlockDSPLevelTrim(
                liveControl.OutputTrimLevel,
                device.DeviceType,
                device.Id,
                line.LineNumber,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, speakerTrimLiveControlBlock);
            AddToGuidList(guidList, speakerTrimLiveControlBlock);

            // Preamble trim uses a fixed-point block, while prompt trim below uses its own prompt
            // trim block.
            ConfigBlockFixedPointDSPPreambleLevel prerecordTrimLiveControlBlock = new ConfigBlockFixedPointDSPPreambleLevel(
                liveControl.PreambleTrimLevel,
                device.DeviceType,
                device.Id,
                line.LineNumber,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, prerecordTrimLiveControlBlock);
            AddToGuidList(guidList, prerecordTrimLiveControlBlock);

            ConfigBlockDSPPromptTrim promptTrimLiveControlBlock = new ConfigBlockDSPPromptTrim(
                liveControl.PromptTrimLevel,
                device.DeviceType,
                device.Id,
                line.LineNumber,
                Project.IsTeltetiaReleaseVersion);
            // Like every block here, it is added to the world and to the device's guidList.
            AddWorldConfigBlock(worldCompilation, promptTrimLiveControlBlock);
            AddToGuidList(guidList, promptTrimLiveControlBlock);
        }

        /// <summary>
        /// Builds the line's PIN block from its pin groups and adds a group definition block for
        /// each group.
        /// </summary>
        private void CreateTelcoLinePinGroupListConfigBlock(Universe universe, TelcoDevice device, TelcoLine line, WorldCompilation worldCompilation, List<ConfigBlockBase> guidList) 
        {
            // Create config block for the configuration of the line's Pin Groups
            List<ConfigStructurePinGroup> pinGroupList = new List<ConfigStructurePinGroup>();
            foreach (PinGroup pinGroup in line.PinGroups)
            {
                // Stores each group's ID together with its PIN in numeric form.
                ConfigStructurePinGroup pinConfig = new ConfigStructurePinGroup(pinGroup.GroupId, pinGroup.PinCodeAsNumber);
                pinGroupList.Add(pinConfig);

                // Called once per pin group, so a line with N groups adds N group definition
                // blocks.
                AddGroupDefinitionBlockToGuidList(universe, pinGroup, guidList);
            }

            // The lockout duration is read from Project.Universe, not from the universe argument.
            ConfigBlockPins pinGroupListBlock = new ConfigBlockPins(
                device.DeviceType,
                device.Id,
                line.LineNumber,
                line.IsPinAccessEnabled,          
                pinGroupList, 
                Project.Universe.PagingStationLockoutDuration,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, pinGroupListBlock);
            AddToGuidList(guidList, pinGroupListBlock);
        }

        /// <summary>
        /// Builds the voice prompt list for one line and pulls in the audio data that the prompts
        /// refer to.
        /// </summary>
        private void CreateTelcoLineVoicePromptListConfigBlock(Universe universe, TelcoDevice device, TelcoLine line, WorldCompilation worldCompilation, List<ConfigBlockBase> guidList)
        {
            List<ConfigStructureVoicePrompt> voicePromptList = new List<ConfigStructureVoicePrompt>();
            foreach (VoicePrompt voicePrompt in line.VoicePrompts)
            {
                ConfigStructureVoicePrompt configVoicePrompt = new ConfigStructureVoicePrompt();
                configVoicePrompt.PromptName = voicePrompt.PromptName;
                configVoicePrompt.PromptNumber = voicePrompt.PromptNumber;
                // A prompt with no audio file keeps AudioFileId 0 and adds no audio blocks.
                configVoicePrompt.AudioFileId = 0;

                if (voicePrompt.AudioFile != null)
                {
                    // Same ID scheme as the active-audio block, derived from the file type and
                    // number.
                    configVoicePrompt.AudioFileId = ConfigBlockAudioFile.CreateIdForAudioFile(voicePrompt.AudioFile.AudioFileType, voicePrompt.AudioFile.AudioFileNo);
                    // Adds the audio file's info and raw data blocks to guidList.
                    AddAudioFileInfoAndRawAudioData(universe, worldCompilation, voicePrompt.AudioFile.AudioFileType, voicePrompt.AudioFile.AudioFileNo, guidList);
                }

                voicePromptList.Add(configVoicePrompt);
            }

            // One block per line, holding every prompt in line.VoicePrompts order.
            ConfigBlockVoicePromptList voicePromptBlock = new ConfigBlockVoicePromptList(
                    device.DeviceType,
                    device.Id,
                    line.LineNumber,
                    true,
                    10,
                    voicePromptList,
                    Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, voicePromptBlock);
            AddToGuidList(guidList, voicePromptBlock);
        }

        /// <summary>
        /// Creates the device's control input blocks, emits a zone list if any zones were found,
        /// and hands the control input blocks back through controlInputBlocks.
        /// </summary>
        private void CreateControlInputBlocksForTelcoDevice(WorldCompilation worldCompilation, List<ConfigBlockBase> guidList, List<ConfigBlockControlInput> controlInputBlocks, TelcoDevice device, BaseList<DeviceControlInput> controlInputs)
        {
            List<ConfigStructureZoneInfo> zoneInfoList = new List<ConfigStructureZoneInfo>();

            // Fills guidList with control input blocks and zoneInfoList with the zones they
            // reference.
            CreateControlInputBlocksForADevice(worldCompilation, guidList, zoneInfoList, device, controlInputs, false);

            // If the device has zones, add a block representing the devices zone list. 
            if (zoneInfoList.Count > 0)
            {
                // Same zone list pattern as the VI8 path, keyed by this device's type ID.
                ConfigBlockZoneDefinitionList zoneDefinitionList = new ConfigBlockZoneDefinitionList(device.GetDeviceTypeId(), zoneInfoList, Project.IsTeltetiaReleaseVersion);
                AddToGuidList(guidList, zoneDefinitionList);
                AddWorldConfigBlock(worldCompilation, zoneDefinitionList);
            }

            // Scans the whole guidList, so any ConfigBlockControlInput already in it is collected,
            // not only those added by the call above.
            foreach (ConfigBlockBase block in guidList)
            {
                ConfigBlockControlInput ctrlInputBlock = block as ConfigBlockControlInput;
                if (ctrlInputBlock != null)
                {
                    controlInputBlocks.Add(ctrlInputBlock);
                }
            }
        }

        /// <summary>
        /// Builds one call action list block per line and resolves each action's control input to a
        /// block ID. It also raises the caller's emergency flag when an enabled line uses an
        /// EmergencyPageCode input.
        /// </summary>
        private void CreateTelcoLineCallActionListConfigBlock(TelcoDevice device, TelcoLine line, List<ConfigBlockControlInput> controlInputBlocks, WorldCompilation worldCompilation, List<ConfigBlockBase> guidList, ref bool isPartOfEmergencySystem)
        {
            List<ConfigStructureCallAction> callActionList = new List<ConfigStructureCallAction>();
            foreach (CallAction callAction in line.CallActions)
            {
                ConfigStructureCallAction configCallAction = new ConfigStructureCallAction();
                configCallAction.Action = callAction.Action;
                // ActionId is cast to ushort, so values outside 0 to 65535 are truncated to their
                // low 16 bits.
                configCallAction.ActionId = (ushort)callAction.ActionId;
                configCallAction.PageEndingPromptEnable = callAction.IsPageEndingPromptEnabled;
                configCallAction.PageRecordedPromptEnable = callAction.IsPageRecordedPromptEnabled;
                configCallAction.PageNowPromptEnable = callAction.IsPageNowPromptEnabled;
                configCallAction.RepeatingPageAction = callAction.RepeatingPageAction;
                configCallAction.TransmitWhenHangUpEnable = callAction.IsTransmitPageAfterHangUp;

                // Actions with no control input keep the default ControlInputId and cannot affect
                // the emergency flag.
                if (callAction.ControlInput != null)
                {
                    // Matches on the channel number decoded from each block's specific ID. There
                    // is no break, so if several blocks match, the last one wins; if none match,
                    // ControlInputId keeps its default.
                    foreach (ConfigBlockControlInput controlBlock in controlInputBlocks)
                    {
                        if (ConfigBlockBase.GetDeviceItemFromSpecificId(controlBlock.GUID.BlockId.SpecificBlockId) == callAction.ControlInput.ChannelNumber)
                        {
                            configCallAction.ControlInputId = controlBlock.GUID.BlockId.Id;
                        }
                    }

                    // Was this telco device flagged as a participant in the emergency system ?
                    if (line.Enabled && (callAction.ControlInput.LogicEventType == LogicInputEventType.EmergencyPageCode))
                    {
                        // Only ever set to true here, so one qualifying action on any enabled line
                        // flags the whole device.
                        isPartOfEmergencySystem = true;
                    }
                }

                // Every action is added to the list, in line.CallActions order, whether or not its
                // control input was resolved.
                callActionList.Add(configCallAction);
            }

            // Also carries the welcome-prompt and continuous-actions switches for the line.
            ConfigBlockCallActionList callActionListBlock = new ConfigBlockCallActionList(
                device.DeviceType,
                device.Id,
                line.LineNumber,
                line.IsWelcomePromptEnabled,    
                line.IsContinuousActionsEnabled,
                callActionList,
                Project.IsTeltetiaReleaseVersion);

            AddWorldConfigBlock(worldCompilation, callActionListBlock);
            AddToGuidList(guidList, callActionListBlock);
        }
    }
}
