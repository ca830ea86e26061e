/*
 * Builds the configuration blocks for every VO4 unit in the world, and the control input and
 * output blocks that any hardware device can carry. Each VO4 gets its own guidList, which collects
 * the blocks for that device in precedence order and is finally wrapped in a ConfigBlockRoot.
 * Blocks created here are registered with the WorldCompilation through AddWorldConfigBlock and
 * linked through AddToGuidList. Shared blocks already held in WorldCompilation dictionaries, such
 * as zone device lists, BGM lists, control handles, page codes and emergency messages, are only
 * linked. The helpers receive guidList and the per-device zone info list and add to them, so the
 * order of calls decides the order of blocks. Some helpers also write back into the project's
 * logic event objects, changing their DeviceTypeId or Priority.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Teltetia.Core;
using Teltetia.Network;
using Teltetia.AudioFiles;
using Teltetia.Network.Config;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer;
using Teltetia.Core.Xml;

using Teltetia.TTS.NurseCall;

using Teltetia.Compression;

namespace Teltetia.Gui.Config
{
    public partial class ConfigurationCompiler
    {
        // This Method creates config blocks in the precedence order.  The order of blocks as controlling precedence and is used by reset for non-config 
        // settings and logic fallback actions 
        private void CreateImpedanceMonitoringConfigBlocks(WorldCompilation worldCompilation, DeviceType deviceType, byte deviceId, DeviceAudioOutputChannel channel, List<ConfigBlockBase> guidList)
        {
            // A channel with no impedance monitoring data gets no impedance blocks at all: no main
            // block, no band blocks and no scheduled test block, and guidList is left unchanged.
            if (channel.ImpedanceMonitoringData != null)
            {
                ImpedanceMonitoringData impedanceMonitoringData = channel.ImpedanceMonitoringData;

                // The channel-level block is built and linked before any band block, so in
                // guidList it comes ahead of the bands it governs, following the precedence order
                // that the method comment relies on.
                ConfigBlockImpedanceMonitoring configBlockImpedanceMonitoring =
                    new ConfigBlockImpedanceMonitoring(deviceType,
                                                       deviceId,
                                                       channel.ChannelNumber,
                                                       impedanceMonitoringData.EnableMonitoring,
                                                       impedanceMonitoringData.EnableAlarms,
                                                       impedanceMonitoringData.AveragingLengthInSamples,
                                                       impedanceMonitoringData.SpeakerType,
                                                       impedanceMonitoringData.AdvancedSettings,
                                                       impedanceMonitoringData.AssistedCommissioning,
                                                       impedanceMonitoringData.CommissioningEnable,
                                                       Project.IsTeltetiaReleaseVersion);
                // Every new block goes through this pair of calls: AddWorldConfigBlock registers
                // it with the whole compilation, and AddToGuidList links it into this device's
                // root list. A block that is only registered would not be reached from the
                // device's root.
                this.AddWorldConfigBlock(worldCompilation, configBlockImpedanceMonitoring);
                this.AddToGuidList(guidList, configBlockImpedanceMonitoring);

                // Collects each band's tone generator level in band order, so entry i always
                // belongs to band i. The scheduled test block below reads these by position, and
                // the count of entries picks which kind of scheduled test block is built.
                List<float> toneGeneratorLevel = new List<float>();

                // Create individual monitoring band configuration blocks.
                for (int bandNo = 0; bandNo < impedanceMonitoringData.Bands.Count; bandNo++)
                {
                    // Bands are indexed from 0, and the same loop index is cast to byte as the
                    // band number in the band block. The first band is band 0 and the fourth is
                    // band 3.
                    ImpedanceMonitoringBandData bandData = impedanceMonitoringData.Bands[bandNo];
                    // The level is recorded whether or not the band is enabled, so disabled bands
                    // still take a slot in the level list and still count toward the band total.
                    toneGeneratorLevel.Add(bandData.ToneGeneratorLevel);

                    // One band block per entry in Bands, each keyed by device type, device id,
                    // channel number and band number, so every band of every channel has its own
                    // block.
                    ConfigBlockImpedanceMonitoringBand configBlockImpedanceMonitoringBand =
                        new ConfigBlockImpedanceMonitoringBand(deviceType,
                                                               deviceId,
                                                               channel.ChannelNumber,
                                                               (byte)bandNo,
                                                               bandData.Enabled,
                                                               bandData.CentreFrequency,
                                                               bandData.BandWidth,
                                                               bandData.NominalImpedance,
                                                               bandData.Tolerance,
                                                               Project.IsTeltetiaReleaseVersion);
                    // Band blocks are appended to guidList in ascending band order, after the
                    // channel-level block.
                    this.AddWorldConfigBlock(worldCompilation, configBlockImpedanceMonitoringBand);
                    this.AddToGuidList(guidList, configBlockImpedanceMonitoringBand);
                }
                
                //Create scheduled test block
                int size = toneGeneratorLevel.Count;
                // The number of bands chooses the scheduled test format. Three bands give the
                // original block with three tone levels, and four bands give the V2 block with a
                // fourth level. Any other count, for example 0, 2 or 5, creates no scheduled test
                // block, although the main and band blocks above are still created.
                switch (size)
                {
                    // Three-band case: toneGeneratorLevel[0] to [2] fill the three tone level
                    // arguments. The literal values marked as fixed defaults are passed as they
                    // stand, not taken from the monitoring data.
                    case 3:
                        ConfigBlockImpedanceMonitoringScheduledTest configBlockImpedanceMonitoringScheduledTest =
                            new ConfigBlockImpedanceMonitoringScheduledTest(deviceType,
                                                                            deviceId,
                                                                            channel.ChannelNumber,
                                                                            impedanceMonitoringData.ScheduleEnable,
                                                                            impedanceMonitoringData.ScheduleOccurrence,
                                                                            impedanceMonitoringData.ScheduleDays,
                                                                            impedanceMonitoringData.ScheduleStartTime,
                                                                            impedanceMonitoringData.ScheduleFinishTime,
                                                                            impedanceMonitoringData.ScheduleRepeatHours,
                                                                            impedanceMonitoringData.ScheduleRepeatMinutes,
                                                                            impedanceMonitoringData.SchedulePinkNoiseLevel,
                                                                            toneGeneratorLevel[0],
                                                                            toneGeneratorLevel[1],
                                                                            toneGeneratorLevel[2],
                                                                            0,                          // Fixed Default
                                                                            300,                        // Fixed Default
                                                                            impedanceMonitoringData.StimulusSource,
                                                                            impedanceMonitoringData.BackgroundEffect,
                                                                            impedanceMonitoringData.SuspendForHighPriorityAudio,
                                                                            impedanceMonitoringData.ProgramAudioFirst,
                                                                            150,                      // Fixed Default
                                                                            Project.IsTeltetiaReleaseVersion);
                        // The scheduled test block is linked last, after all band blocks.
                        this.AddWorldConfigBlock(worldCompilation, configBlockImpedanceMonitoringScheduledTest);
                        this.AddToGuidList(guidList, configBlockImpedanceMonitoringScheduledTest);
                        break;
                    // Four-band case: the same schedule fields as the three-band case, plus
                    // toneGeneratorLevel[3], go into the V2 block type.
                    case 4:
                        ConfigBlockImpedanceMonitoringV2ScheduledTest configBlockImpedanceMonitoringV2ScheduledTest =
                            new ConfigBlockImpedanceMonitoringV2ScheduledTest(deviceType,
                                                                deviceId,
                                                                channel.ChannelNumber,
                                                                impedanceMonitoringData.ScheduleEnable,
                                                                impedanceMonitoringData.ScheduleOccurrence,
                                                                impedanceMonitoringData.ScheduleDays,
                                                                impedanceMonitoringData.ScheduleStartTime,
                                                                impedanceMonitoringData.ScheduleFinishTime,
                                                                impedanceMonitoringData.ScheduleRepeatHours,
                                                                impedanceMonitoringData.ScheduleRepeatMinutes,
                                                                impedanceMonitoringData.SchedulePinkNoiseLevel,
                                                                toneGeneratorLevel[0],
                                                                toneGeneratorLevel[1],
                                                                toneGeneratorLevel[2],
                                                                toneGeneratorLevel[3],
                                                                0,                          // Fixed Default
                                                                300,                        // Fixed Default
                                                                impedanceMonitoringData.StimulusSource,
                                                                impedanceMonitoringData.BackgroundEffect,
                                                                impedanceMonitoringData.SuspendForHighPriorityAudio,
                                                                impedanceMonitoringData.ProgramAudioFirst,
                                                                150,  // Fixed Default
                                                                Project.IsTeltetiaReleaseVersion);
                        // As in the three-band case, the V2 scheduled test block is registered and
                        // linked after the band blocks.
                        this.AddWorldConfigBlock(worldCompilation, configBlockImpedanceMonitoringV2ScheduledTest);
                        this.AddToGuidList(guidList, configBlockImpedanceMonitoringV2ScheduledTest);
                        break;
                }
            }
        }

        // This Method creates config blocks in the precedence order.  The order of blocks as controlling precedence and is also used by reset for 
        // non-config settings and logic fallback actions.
        private void CreateVO4ConfigBlocks(WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            // Foreach VO4 unit in world
            foreach (VO4 vo4 in worldCompilation.World.VO4s)
            {
                // A fresh list for each VO4, so each ConfigBlockRoot links only the blocks
                // gathered while this unit was processed. Shared blocks taken from
                // WorldCompilation can still appear in the lists of several units.
                List<ConfigBlockBase> guidList = new List<ConfigBlockBase>();
                // Gathers the zone info structures for zones this unit touches. The output channel
                // helper and the control IO helpers add to it, and after both have run it becomes
                // the content of this unit's ConfigBlockZoneDefinitionList.
                List<ConfigStructureZoneInfo> localZoneInfo = new List<ConfigStructureZoneInfo>();
                List< ConfigStructureEmergencyZoneDefinition> localEmergencyZoneDefinition =
                    new List<ConfigStructureEmergencyZoneDefinition>();

                // Create the root (which includes the device description block)
                this.AddDescriptionBlock(worldCompilation, vo4, DeviceType.VO4, guidList);

                // Create the control IO configuration blocks
                List<byte> zonesWithLocalInputInCreationOrder = new List<byte>();
                // Passed to the output channel helper with the other per-device lists, so that
                // helper can record into it while it processes each channel.
                List<byte> localBGMOutputIds = new List<byte>();

                // Holds one priority per output channel, in channel order. The value is 0 when the
                // matching control output has no paging activity event.
                List<byte> priorityList = new List<byte>();

                // Pairs output channel n with ControlOutputs[n] by position. The loop therefore
                // needs ControlOutputs to have at least as many entries as OutputChannels,
                // otherwise the indexer throws.
                int outputEventListIndex = 0;
                // Bundle indexes start at 1 and move on once per channel that has local CobraNet
                // input enabled, even if no bundle block is made for that channel. For example, if
                // channels 0, 1 and 2 are enabled but channel 1's zone has no local input, blocks
                // are made with indexes 1 and 3 only.
                byte bundleIndex = 1;
                
                // A single bundle number, fetched with a last argument of 1, is shared by every
                // per-channel bundle block created in the loop. The unit-level bundle block
                // further down uses a separate number fetched with 0.
                ushort bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VO4, vo4.Id, 1);

                // Create configuration blocks for audio output channels
                foreach (DeviceAudioOutputChannel channel in vo4.OutputChannels)
                {
                    // The per-device lists are handed to the channel helper so it can add to them.
                    // zonesWithLocalInputInCreationOrder and localZoneInfo are read after this
                    // loop, so whatever the helper records there shapes the zone device list links
                    // and the zone definition list.
                    CreateOutputChannelConfigBlocks(worldCompilation,
                                                    vo4.Id,
                                                    0,
                                                    DeviceType.VO4,
                                                    channel,
                                                    null,
                                                    guidList,
                                                    null,
                                                    zonesWithLocalInputInCreationOrder,
                                                    localZoneInfo,
                                                    localBGMOutputIds,
                                                    localEmergencyZoneDefinition,
                                                    true,
                                                    true,
                                                    false
                                                   );

                    // Add Device DSP output sensitivity
                    ConfigBlockDSPOutputSensitivity configBlockDSPOutputSensitivity =
                        new ConfigBlockDSPOutputSensitivity(channel.OutputSensitivity,
                                                            DeviceType.VO4,
                                                            vo4.Id,
                                                            channel.ChannelNumber,
                                                            Project.IsTeltetiaReleaseVersion);
                    // The DSP output sensitivity block for each channel is linked right after that
                    // channel's own blocks, so per-channel blocks stay together in guidList.
                    this.AddWorldConfigBlock(worldCompilation, configBlockDSPOutputSensitivity);
                    this.AddToGuidList(guidList, configBlockDSPOutputSensitivity);

                    //Get priority
                    byte priority = 0;
                    // Looks for a paging activity event on the control output at the same position
                    // as this channel. A null result means the output carries some other event
                    // type, and the priority stays 0.
                    PagingActivityLogicEvent pagingActivityLogicEvent =
                        vo4.ControlOutputs[outputEventListIndex].GetLogicEvent<PagingActivityLogicEvent>();
                    if (pagingActivityLogicEvent != null)
                    {
                        priority = pagingActivityLogicEvent.Priority;
                    }
                    // One priority is added for every channel, so priorityList always ends with
                    // the same length as OutputChannels.
                    priorityList.Add(priority);
                    // The index advances for every channel, whether or not a paging event was
                    // found, so channels and control outputs stay aligned by position.
                    outputEventListIndex++;

                    // Only channels with local CobraNet input take part in bundle indexing.
                    // Channels without it neither create a bundle block nor move bundleIndex.
                    if (channel.LocalCobraNetInputEnabled)
                    {
                        // A per-channel bundle block is created only when the channel has a zone
                        // and that zone is flagged for local input. A null zone or a zone without
                        // LocalInput still uses up the index.
                        if ((channel.Zone != null) && (channel.Zone.LocalInput))
                        {
                            // The sender channel is 1-based: channel number 0 becomes sender
                            // channel 1. Convert.ToByte throws OverflowException if the result is
                            // above 255.
                            byte senderChannel = Convert.ToByte(channel.ChannelNumber + 1);
                            // All per-channel bundle blocks share bundleNumber and differ by
                            // bundleIndex and sender channel.
                            ConfigBlockBundle configBlockBundleTx =
                                new ConfigBlockBundle(bundleNumber,
                                                      bundleIndex,
                                                      DeviceType.VO4,
                                                      vo4.Id,
                                                      senderChannel,
                                                      Project.IsTeltetiaReleaseVersion);
                            this.AddWorldConfigBlock(worldCompilation, configBlockBundleTx);
                            this.AddToGuidList(guidList, configBlockBundleTx);
                        }

                        // Incremented outside the zone check, so the next enabled channel always
                        // gets the next index even when this channel produced no block.
                        bundleIndex++;
                    }
                }

                // Add new ConfigBlockZoneDeviceList (which needs to be added to the VO4a LUT AFTER the new
                // ConfigBlockBundles are created above (because we need the bundle index in our local table(s)).
                foreach (byte zoneId in zonesWithLocalInputInCreationOrder)
                {
                    // These shared zone device list blocks live in WorldCompilation and are only
                    // linked here, not registered again. They are looked up by zone id in the
                    // order the zones were recorded by the channel helper.
                    this.AddToGuidList(guidList, worldCompilation.ZoneDeviceListConfigBlocks[zoneId]);
                }

                // Add LoCAL specific configuration blocks for receiver
                this.CreateControlIOConfigBlocksForADevice(worldCompilation,
                                                           configId,
                                                           guidList,
                                                           localZoneInfo,
                                                           vo4,
                                                           vo4.ControlInputs,
                                                           vo4.ControlOutputs
                                                          );

                //Create cobraNet config block
                ushort bundleNumberTx = 0;
                // If CobraNet output is disabled, the bundle number stays 0, but the unit-level
                // bundle block below is still created and linked, just with bundle number 0.
                if (vo4.CobraNetOutputEnabled)
                {
                    bundleNumberTx = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VO4, vo4.Id, 0);
                }


                // Unit-level bundle block with index 1 and sender channel 1 as literals. It is
                // appended after the control IO blocks and before the zone definition list.
                ConfigBlockBundle configBlockBundle =
                    new ConfigBlockBundle(bundleNumberTx,
                                          1,
                                          DeviceType.VO4,
                                          vo4.Id,
                                          1,
                                          Project.IsTeltetiaReleaseVersion);
                // Registered and linked like the other blocks. Its position after the control IO
                // blocks fixes where it sits in the precedence order.
                this.AddWorldConfigBlock(worldCompilation, configBlockBundle);
                this.AddToGuidList(guidList, configBlockBundle);

                // Add new ConfigBlockZoneDefinitionList
                ConfigBlockZoneDefinitionList configBlockZoneDefinitionList =
                    new ConfigBlockZoneDefinitionList(new DeviceTypeId(DeviceType.VO4, vo4.Id),
                                                      localZoneInfo,
                                                      Project.IsTeltetiaReleaseVersion);
                // The zone definition list is the last device-specific block added before the
                // shared blocks and settings.
                this.AddWorldConfigBlock(worldCompilation, configBlockZoneDefinitionList);
                this.AddToGuidList(guidList, configBlockZoneDefinitionList);
                
                // Only in a world with no MS1 devices are the compilation's audio background input
                // blocks linked into each VO4's list. When any MS1 exists, none of them are linked
                // here.
                if (worldCompilation.World.MS1s.Count == 0)
                {
                    //Create an AudiaBackgroundInput configuration block with a single ConfigBlockZoneDeviceList entry
                    foreach (ConfigBlockAudiaBackgroundInput configBlockAudiaBackgroundInput in worldCompilation.AudiaBackgroundInputBlocks)
                    {
                        // These background input blocks are shared from WorldCompilation, so they
                        // are only linked here and not registered again.
                        this.AddToGuidList(guidList, configBlockAudiaBackgroundInput);
                    }
                }

               //Create general timeout config blocks
                AddGeneralTimeoutBlocks(guidList);

                //Add emergency priority threshold config block
                AddEmergencyPagingPriorityThresholdBlock(guidList);

                //Add device table size
                GenerateDeviceTableSizeConfigBlock(worldCompilation, DeviceType.VO4, vo4.Id, guidList);

                // The timeout, emergency threshold, device table size and password blocks are
                // appended after all device-specific blocks, so they come last in the root's
                // precedence order.
                AddSystemPasswordBlock(guidList);

                // Add new ConfigBlockRoot (which links together all of the other configuration blocks in guidList
                ConfigBlockRoot configBlockRoot =
                    new ConfigBlockRoot(configId,
                                        vo4.Name,
                                        DeviceType.VO4,
                                        vo4.Id,
                                        guidList,
                                        Project.IsTeltetiaReleaseVersion);
                // The root is registered with the compilation but not added to guidList, because
                // it is the container that links every block gathered in guidList. It has to be
                // created after the list is complete.
                this.AddWorldConfigBlock(worldCompilation, configBlockRoot);
            }
        }

        /// <summary>
        /// Inputs are handled before outputs, so input blocks come ahead of output blocks in
        /// guidList. Inputs from this path are always marked physical, which means their channel
        /// number is recorded as the physical input number.
        /// </summary>
        private void CreateControlIOConfigBlocksForADevice(WorldCompilation worldCompilation,
                                                           ConfigStructureConfigID configId,
                                                           List<ConfigBlockBase> guidList,
                                                           List<ConfigStructureZoneInfo> localZoneInfoBlocks,
                                                           HardwareDevice device,
                                                           BaseList<DeviceControlInput> controlInputs,
                                                           BaseList<DeviceControlOutput> controlOutputs
                                                          )
        {
            // *NOTE* We have this method here in the ConfigCompiler because devices can be of
            //        multiple types with each type having different ControlIOType but the same LogicEventName.

            // Create local AP control input configuration blocks
            CreateControlInputBlocksForADevice(worldCompilation,
                                               guidList,
                                               localZoneInfoBlocks,
                                               device,
                                               controlInputs,
                                               true
                                              );

            // Create local AP control output configuration blocks
            CreateControlOutputBlocksForADevice(worldCompilation,
                                                guidList,
                                                localZoneInfoBlocks,
                                                device,
                                                controlOutputs
                                               );
        }


        /// <summary>
        /// Walks each control output and builds blocks for whichever logic events it carries,
        /// working out a logicEventId for the final ConfigBlockControlOutput. It also adds any
        /// zones it uses to localZoneInfoBlocks and tracks whether page code zone events occur.
        /// </summary>
        private void CreateControlOutputBlocksForADevice(WorldCompilation worldCompilation,
                                                         List<ConfigBlockBase> guidList,
                                                         List<ConfigStructureZoneInfo> localZoneInfoBlocks,
                                                         HardwareDevice device,
                                                         BaseList<DeviceControlOutput> controlOutputs)
        {
            // *NOTE* We have this method here in the ConfigCompiler because devices can be of
            //        multiple types with each type having different ControlIOType but the same LogicEventName.

            bool pageCodeZoneEventInUse = false;

            // Blocks are produced in the order the outputs appear in controlOutputs, so that order
            // also decides their order in guidList.
            foreach (DeviceControlOutput controlOutput in controlOutputs)
            {
                // An output with event type None is skipped entirely, with no ControlOutput block
                // and no linked shared blocks.
                if (controlOutput.LogicEventType != LogicOutputEventType.None)
                {
                    // Starts at 0. Each event kind found below overwrites it in turn: control
                    // handle, paging activity, emergency indicator, emergency message, page code
                    // zone, and finally the GPIO1 override. If several apply, the last one wins.
                    UInt32 logicEventId = 0;

                    // The output's control handle event, if present, supplies logicEventId and
                    // links the matching handle block.
                    ControlHandleLogicEvent controlHandleLogicEvent =
                        controlOutput.GetLogicEvent<ControlHandleLogicEvent>();
                    // An event with no ControlHandle assigned is ignored here, leaving
                    // logicEventId at its earlier value.
                    if ((controlHandleLogicEvent != null) && (controlHandleLogicEvent.ControlHandle != null))
                    {
                        // Here the handle's own id becomes the event id, not a block id.
                        logicEventId = controlHandleLogicEvent.ControlHandle.HandleId;
                        // The handle id minus the user handle offset gives the position in
                        // ControlHandleConfigBlocks. For example, a handle id equal to the offset
                        // plus 3 picks entry 3. An id below the offset would give a negative
                        // position.
                        this.AddToGuidList(guidList, worldCompilation.ControlHandleConfigBlocks[(int)logicEventId - (int)ControlHandleIdOffset.UserControlHandle]);
                    }

                    // The output's paging activity event, if present, leads to a dedicated output
                    // event block. The zone and emergency zone for that block are found according
                    // to the event's source.
                    PagingActivityLogicEvent pagingActivityLogicEvent =
                        controlOutput.GetLogicEvent<PagingActivityLogicEvent>();
                    if (pagingActivityLogicEvent != null)
                    {
                        // A zone id of 0 and an emergency zone id of 0 mean none. They stay 0
                        // unless a source below finds a zone.
                        byte zoneId = 0;
                        byte emergencyZoneId = 0;
                        // Starts as the event's own audio channel. Only the AudioOutput source
                        // replaces it with the output's channel number.
                        byte audioChannelNumber = pagingActivityLogicEvent.AudioChannelNumber;

                        // The source decides where the zone comes from: this device's output
                        // channel, the event's zone or emergency zone, or a channel on another
                        // device named by DeviceTypeId.
                        switch (pagingActivityLogicEvent.PagingActivitySource)
                        {
                            // The output's 1-based channel number picks the matching output
                            // channel on this device, so channel 1 maps to OutputChannels[0]. Only
                            // VO4 and VO4e are handled. On any other device type, zoneId stays 0.
                            case PagingActivitySource.AudioOutput:
                                VO4 vo4 = device as VO4;
                                if (vo4 != null)
                                {
                                    int channelIndex = controlOutput.ChannelNumber - 1;
                                    if (vo4.OutputChannels[channelIndex].Zone != null)
                                    {
                                        zoneId = vo4.OutputChannels[channelIndex].Zone.Id;
                                        // The audio channel is replaced only when a zone is found.
                                        // A channel with no zone keeps the event's own channel
                                        // number.
                                        audioChannelNumber = controlOutput.ChannelNumber;
                                    }
                                }

                                // This check runs even after a VO4 match. A device that is both
                                // types would take the VO4e zone.
                                VO4e vo4e = device as VO4e;
                                if (vo4e != null)
                                {
                                    int channelIndex = controlOutput.ChannelNumber - 1;
                                    if (vo4e.OutputChannels[channelIndex].Zone != null)
                                    {
                                        zoneId = vo4e.OutputChannels[channelIndex].Zone.Id;
                                        audioChannelNumber = controlOutput.ChannelNumber;
                                    }
                                }
                                break;
                            // Zone source: the zone id comes straight from the event's zone.
                            case PagingActivitySource.Zone:
                                zoneId = pagingActivityLogicEvent.Zone.Id;

                                //Setting device Id so that AP configuration block can find  the right VO4 index
                                pagingActivityLogicEvent.DeviceTypeId = DeviceTypeId.Empty;
                                break;
                            // Emergency zone source: takes the emergency zone id, which is shifted
                            // into the emergency range further down, and clears the event's
                            // DeviceTypeId as the Zone case does.
                            case PagingActivitySource.EmergencyZone:
                                emergencyZoneId = pagingActivityLogicEvent.EmergencyZone.Id;

                                //Setting device Id so that AP configuration block can find  the right VO4 index
                                pagingActivityLogicEvent.DeviceTypeId = DeviceTypeId.Empty;
                                // When the event is set to use the emergency message priority, its
                                // Priority is overwritten on the event object, one step below the
                                // universe threshold. For example, a threshold of 10 gives
                                // priority 9. Because the cast is unchecked by default, a
                                // threshold of 0 would wrap to 255.
                                if (
                                    pagingActivityLogicEvent.UseEmergencyMessagePriority
                                    )
                                {
                                    // lower priority value is higher precedence
                                    pagingActivityLogicEvent.Priority = (byte)(Project.Universe.EmergencyPriorityThreshold - 1);
                                }
                                break;
                            // Any other source uses the event's DeviceTypeId to find another
                            // device. An empty id, or an id that matches no device, leaves both
                            // zone ids at 0.
                            default:
                                if (pagingActivityLogicEvent.DeviceTypeId != DeviceTypeId.Empty)
                                {
                                    HardwareDevice hardwareDevice =
                                        worldCompilation.World.FindHardwareDeviceFromDeviceTypeId(
                                            pagingActivityLogicEvent.DeviceTypeId);
                                    if (hardwareDevice != null)
                                    {
                                        NetworkedAmplifierProcessor amplifierProcessor =
                                            hardwareDevice as NetworkedAmplifierProcessor;
                                        // The event's audio channel is treated as 1-based, so
                                        // channel 2 selects OutputChannels[1] on whichever device
                                        // type matches.
                                        int channelIndex = pagingActivityLogicEvent.AudioChannelNumber - 1;
                                        // Only an amplifier processor supplies an emergency zone.
                                        // The VO4 and VO4e branches below set only the ordinary
                                        // zone.
                                        if (amplifierProcessor != null)
                                        {
                                            Zone zone = amplifierProcessor.OutputChannels[channelIndex].Zone;
                                            if (zone != null)
                                            {
                                                zoneId = zone.Id;
                                            }

                                            EmergencyZone emergencyZone =
                                                amplifierProcessor.OutputChannels[channelIndex].EmergencyZone;
                                            if (emergencyZone != null)
                                            {
                                                emergencyZoneId = emergencyZone.Id;
                                            }
                                        }

                                        VO4 vo4b = hardwareDevice as VO4;
                                        if (vo4b != null)
                                        {
                                            Zone zone = vo4b.OutputChannels[channelIndex].Zone;
                                            if (zone != null)
                                            {
                                                zoneId = zone.Id;
                                            }
                                        }

                                        VO4e vo4eb = hardwareDevice as VO4e;
                                        if (vo4eb != null)
                                        {
                                            Zone zone = vo4eb.OutputChannels[channelIndex].Zone;
                                            if (zone != null)
                                            {
                                                zoneId = zone.Id;
                                            }
                                        }
                                    }
                                }
                                break;
                        }

                        // Emergency zone ids are moved above the ordinary zone range by adding
                        // MaxZoneId. For example, with MaxZoneId 64, emergency zone 2 becomes 66.
                        // A value of 0 is left as 0, meaning none.
                        if (emergencyZoneId > 0)
                        {
                            emergencyZoneId += worldCompilation.World.MaxZoneId;
                        }

                        //Add zone data and device if Id is not 0
                        if (zoneId > 0)
                        {
                            // The zone's shared device list and BGM list blocks are linked by zone
                            // id. Linking the same block again for another output depends on how
                            // AddToGuidList handles duplicates.
                            this.AddToGuidList(guidList, worldCompilation.ZoneDeviceListConfigBlocks[zoneId]);
                            this.AddToGuidList(guidList, worldCompilation.ZoneBGMListConfigBlocks[zoneId]);

                            // The zone info is added only if it is not already in the list, so a
                            // zone used by several outputs appears once in the device's zone
                            // definition list.
                            ConfigStructureZoneInfo localZoneInfoBlockForThisEvent = worldCompilation.ZoneIdNameAndDefaultStateDictionary[zoneId];
                            if (!localZoneInfoBlocks.Contains(localZoneInfoBlockForThisEvent))
                            {
                                localZoneInfoBlocks.Add(localZoneInfoBlockForThisEvent);
                            }
                        }

                        // Create blocks
                    
                        ConfigBlockPagingActivityOutputEvent configBlockPagingActivityOutputEvent =
                            new ConfigBlockPagingActivityOutputEvent(device.DeviceType,
                                                                     device.Id,
                                                                     controlOutput.ChannelNumber,
                                                                     zoneId,
                                                                     pagingActivityLogicEvent.Priority,
                                                                     emergencyZoneId,
                                                                     pagingActivityLogicEvent.DeviceTypeId,
                                                                     audioChannelNumber,
                                                                     Project.IsTeltetiaReleaseVersion);
                        // One paging activity output event block per output. Its values include
                        // the possibly overwritten Priority and the DeviceTypeId cleared above.
                        this.AddWorldConfigBlock(worldCompilation, configBlockPagingActivityOutputEvent);
                        this.AddToGuidList(guidList, configBlockPagingActivityOutputEvent);

                        // For paging activity outputs, the event id is the new block's id. This
                        // replaces any control handle id set earlier.
                        logicEventId = configBlockPagingActivityOutputEvent.GUID.BlockId.Id;
                    }

                    // The output's emergency indicator event, if present, gets its own output
                    // event block, keyed by the indicator status and the LSI id.
                    EmergencyIndicatorLogicEvent emergencyIndicatorLogicEvent =
                        controlOutput.GetLogicEvent<EmergencyIndicatorLogicEvent>();
                    if (emergencyIndicatorLogicEvent != null)
                    {
                        ConfigBlockEmergencyIndicatorOutputEvents configBlockEmergencyIndicatorOutputEvents =
                            new ConfigBlockEmergencyIndicatorOutputEvents(device.DeviceType,
                                                                          device.Id,
                                                                          controlOutput.ChannelNumber,
                                                                          emergencyIndicatorLogicEvent.Status,
                                                                          emergencyIndicatorLogicEvent.LSI.Id,
                                                                          Project.IsTeltetiaReleaseVersion);
                        this.AddWorldConfigBlock(worldCompilation, configBlockEmergencyIndicatorOutputEvents);
                        this.AddToGuidList(guidList, configBlockEmergencyIndicatorOutputEvents);

                        // Emergency indicator outputs take the new indicator block's id as their
                        // event id.
                        logicEventId = configBlockEmergencyIndicatorOutputEvents.GUID.BlockId.Id;

                        // Add subsystem configuration block
                        this.AddToGuidList(guidList,
                                           worldCompilation.EmergencySubsystemMACAddressConfigBlocks[
                                               emergencyIndicatorLogicEvent.LSI.GetDeviceTypeId()]);
                    }

                    // The output's emergency message event, if present, becomes one output event
                    // block that lists all of the event's messages by id.
                    EmergencyMessageLogicEvent emergencyMessageLogicEvent =
                        controlOutput.GetLogicEvent<EmergencyMessageLogicEvent>();
                    if (emergencyMessageLogicEvent != null)
                    {
                        // Has one slot per message, in the event's order, so position i in the
                        // block matches EmergencyMessages[i].
                        ushort[] emergencyMessageIds = new ushort[emergencyMessageLogicEvent.EmergencyMessages.Count];
                        for (int index = 0; index < emergencyMessageLogicEvent.EmergencyMessages.Count; index++)
                        {
                            // Mute entries are written as 1 instead of being looked up. Every
                            // other message must have an entry in EmergencyMessageConfigBlocks,
                            // otherwise the lookup throws.
                            if (
                                emergencyMessageLogicEvent.EmergencyMessages[index].IsMuteMessage
                                )
                            {
                                emergencyMessageIds[index] = 1;
                            }
                            else
                            {
                                ConfigBlockEmergencyMessage configBlockEmergencyMessage =
                                worldCompilation.EmergencyMessageConfigBlocks[
                                    emergencyMessageLogicEvent.EmergencyMessages[index]];

                                emergencyMessageIds[index] = configBlockEmergencyMessage.MessageId;
                            }
                        }

                        // The emergency zone id is moved by MaxZoneId, as in the paging case. For
                        // example, with MaxZoneId 64, emergency zone 3 becomes 67. Convert.ToByte
                        // throws if the sum is above 255.
                        ConfigBlockEmergencyMessageOutputEvent configBlockEmergencyMessageOutputEvent =
                            new ConfigBlockEmergencyMessageOutputEvent(device.DeviceType,
                                                                       device.Id,
                                                                       controlOutput.ChannelNumber,
                                                                       Convert.ToByte(emergencyMessageLogicEvent.
                                                                                          EmergencyZone.Id +
                                                                                      worldCompilation.World.MaxZoneId),
                                                                       emergencyMessageIds,
                                                                       Project.IsTeltetiaReleaseVersion);
                        this.AddWorldConfigBlock(worldCompilation, configBlockEmergencyMessageOutputEvent);
                        this.AddToGuidList(guidList, configBlockEmergencyMessageOutputEvent);

                        // Emergency message outputs take the new block's id as their event id.
                        logicEventId = configBlockEmergencyMessageOutputEvent.GUID.BlockId.Id;
                    }


                    // The output's page code zone event, if present, creates no block of its own.
                    // Its event id is computed from the page number and zone id.
                    PageCodeZoneLogicEvent pageCodeZoneLogicEvent =
                        controlOutput.GetLogicEvent<PageCodeZoneLogicEvent>();
                    if (pageCodeZoneLogicEvent != null)
                    {
                        // Tells the code after the loop to link every page code, because the
                        // computed event id refers to page code blocks that must be present in
                        // this device's list.
                        pageCodeZoneEventInUse = true;
                        logicEventId =
                            ConfigBlockControlOutput.GetPageCodeZoneEventId(pageCodeZoneLogicEvent.PageCode.PageNo,
                                                                            pageCodeZoneLogicEvent.Zone.Id);
                        // A zone id of 0 links no zone blocks and adds no zone info. The computed
                        // event id is still used.
                        if (pageCodeZoneLogicEvent.Zone.Id > 0)
                        {
                            this.AddToGuidList(guidList,
                                               worldCompilation.ZoneDeviceListConfigBlocks[
                                                   pageCodeZoneLogicEvent.Zone.Id]);
                            this.AddToGuidList(guidList,
                                               worldCompilation.ZoneBGMListConfigBlocks[
                                                   pageCodeZoneLogicEvent.Zone.Id]);

                            // Zone info is deduplicated in the same way as in the paging case, so
                            // each zone appears in the definition list only once.
                            ConfigStructureZoneInfo localZoneInfoBlockForThisEvent =
                                worldCompilation.ZoneIdNameAndDefaultStateDictionary[
                                    pageCodeZoneLogicEvent.Zone.Id];
                            if (!localZoneInfoBlocks.Contains(localZoneInfoBlockForThisEvent))
                            {
                                localZoneInfoBlocks.Add(localZoneInfoBlockForThisEvent);
                            }
                        }
                    }

                    // if the Device is an escort unit and the output event type identifies it as a time of day output event
                    // then set the logicEventId to the controlOutput.LogicOutputEventType
                    if (device.DeviceType == DeviceType.GPIO1)
                    {
                        // On GPIO1 devices, these four fault and alarm event types use the enum
                        // value itself as the event id, replacing any id set by the event handling
                        // above.
                        switch (controlOutput.LogicEventType)
                        {
                            case LogicOutputEventType.BarrierGatewayFault:
                            case LogicOutputEventType.SystemTrouble:
                            case LogicOutputEventType.AudioSystemFault:
                            case LogicOutputEventType.SystemInAlarm:
                                logicEventId = (uint)controlOutput.LogicEventType;
                                break;
                        }
                    }

                    // Every output that is not None ends with one ControlOutput block, whatever
                    // events it had. logicEventId is 0 if no handler set it.
                    ConfigBlockControlOutput configBlockControlOutput =
                        new ConfigBlockControlOutput(device.DeviceType,
                                                     device.Id,
                                                     controlOutput.ChannelNumber,
                                                     logicEventId,
                                                     controlOutput.LogicEventType,
                                                     controlOutput.OutputActionType,
                                                     controlOutput.PulseTime,
                                                     controlOutput.Name,
                                                     controlOutput.Description,
                                                     Project.IsTeltetiaReleaseVersion);
                    // The ControlOutput block is linked after any event blocks it refers to, so
                    // those come first in guidList.
                    this.AddWorldConfigBlock(worldCompilation, configBlockControlOutput);
                    this.AddToGuidList(guidList, configBlockControlOutput);
                }
            }

            // Runs once after the loop, so page code blocks are appended a single time, after all
            // output blocks, however many outputs used page code zone events.
            if (pageCodeZoneEventInUse)
            {
                // Add all the page codes (since/if pageCodeZoneEventInUse is set to true then at least one zone event id PageCode unique index will point to it
                // so it needs to exist).
                foreach (PageCode pageCode in worldCompilation.World.PageCodes)
                {
                    // Every page code in the world is added, not just the ones referenced, because
                    // the event id only encodes a page number and a zone.
                    this.AddConfigurationBlocksForPageCode(worldCompilation, guidList, pageCode);
                }
            }
        }

        /// <summary>
        /// Builds a ControlInput block for each input that has an event type other than None. The
        /// matching helper for the input's logic event supplies logicEventId and links the blocks
        /// it needs.
        /// </summary>
        private void CreateControlInputBlocksForADevice(WorldCompilation worldCompilation,
                                                        List<ConfigBlockBase> guidList,
                                                        List<ConfigStructureZoneInfo> localZoneInfoBlocks,
                                                        HardwareDevice device,
                                                        BaseList<DeviceControlInput> controlInputs,
                                                        bool isPhysicalControlInput)
        {
            // *NOTE* We have this method here in the ConfigCompiler because devices can be of
            //        multiple types with each type having different ControlIOType but the same LogicEventName.

            foreach (DeviceControlInput controlInput in controlInputs)
            {
                // Inputs with event type None produce nothing.
                if (controlInput.LogicEventType != LogicInputEventType.None)
                {
                    // Set by whichever of the helpers below matches. If several events are
                    // present, the last matching helper's result wins, and 0 remains if none
                    // matches.
                    UInt32 logicEventId = 0;

                    ControlHandleLogicEvent controlHandleLogicEvent =
                        controlInput.GetLogicEvent<ControlHandleLogicEvent>();
                    // A control handle event with no handle assigned is ignored.
                    if ((controlHandleLogicEvent != null) && (controlHandleLogicEvent.ControlHandle != null))
                    {
                        logicEventId =
                            CreateConfigurationBlocksForAControlHandleControlInputEvent(worldCompilation,
                                                               guidList,
                                                               controlHandleLogicEvent);
                    }

                    PageCodeLogicEvent pageCodeLogicEvent =
                        controlInput.GetLogicEvent<PageCodeLogicEvent>();
                    // A page code event without a page code is skipped. A user-supplied paging
                    // event returns 0 from its helper.
                    if ((pageCodeLogicEvent != null) && (pageCodeLogicEvent.PageCode != null))
                    {
                        logicEventId =
                            CreateConfigurationBlocksForAPageCodeControlInputEvent(worldCompilation,
                                                               guidList,
                                                               pageCodeLogicEvent);
                    }
                    EmergencyPageCodeLogicEvent emergencyCodeLogicEvent =
                        controlInput.GetLogicEvent<EmergencyPageCodeLogicEvent>();
                    // Skipped when no emergency page code is set. As with page codes, the
                    // user-supplied case returns 0.
                    if ((emergencyCodeLogicEvent != null) && (emergencyCodeLogicEvent.EmergencyPageCode != null))
                    {
                        logicEventId =
                            CreateConfigurationBlocksForAnEmergencyCodeControlInputEvent(worldCompilation,
                                                               guidList,
                                                               emergencyCodeLogicEvent);
                    }

                    ZoneStateLogicEvent zoneStateLogicEvent =
                        controlInput.GetLogicEvent<ZoneStateLogicEvent>();
                    // The zone state helper also receives the zone info list, so it can add the
                    // zones it uses to the device's zone definitions.
                    if (zoneStateLogicEvent != null)
                    {
                        logicEventId =
                            CreateConfigurationBlocksForAZoneStateControlInputEvent(worldCompilation,
                                                               guidList,
                                                               localZoneInfoBlocks,
                                                               device,
                                                               controlInput.ChannelNumber,
                                                               zoneStateLogicEvent);
                    }

                    UserInputLogicEvent userInputLogicEvent =
                        controlInput.GetLogicEvent<UserInputLogicEvent>();
                    // User input events get a channel routing block, and the id of that block
                    // becomes the event id.
                    if (userInputLogicEvent != null)
                    {
                        logicEventId = CreateConfigurationBlocksForAUserInputControlInputEvent(worldCompilation,
                                                                       guidList,
                                                                       device,
                                                                       controlInput.ChannelNumber,
                                                                       userInputLogicEvent);
                    }

                    // A physical input records its own channel number as the physical input
                    // number. A non-physical input records 0.
                    byte physicalControlInputNo = isPhysicalControlInput ? (byte)controlInput.ChannelNumber : (byte)0;

                    // If these range and threshold values are floating-point, Convert.ToUInt32
                    // rounds to the nearest whole number with ties going to even, so 2.5 becomes
                    // 2. A negative value throws OverflowException.
                    ConfigBlockControlInput configBlockControlInput =
                        new ConfigBlockControlInput(device.DeviceType,
                                                    device.Id,
                                                    controlInput.ChannelNumber,
                                                    physicalControlInputNo,
                                                    logicEventId,
                                                    controlInput.LogicEventType,
                                                    controlInput.InputActionType,
                                                    Convert.ToUInt32(controlInput.RangeMin),
                                                    Convert.ToUInt32(controlInput.RangeMax),
                                                    Convert.ToUInt32(controlInput.ThresholdLow),
                                                    Convert.ToUInt32(controlInput.ThresholdHigh),
                                                    Convert.ToUInt32(controlInput.StepSize),
                                                    controlInput.Name,
                                                    controlInput.Description,
                                                    Project.IsTeltetiaReleaseVersion);
                    // The input block is linked after the event blocks the helpers linked, so
                    // referenced blocks come first in guidList.
                    this.AddWorldConfigBlock(worldCompilation, configBlockControlInput);
                    this.AddToGuidList(guidList, configBlockControlInput);
                }
            }
        }

        private uint CreateConfigurationBlocksForAControlHandleControlInputEvent(
            WorldCompilation worldCompilation,
            List<ConfigBlockBase> guidList,
            ControlHandleLogicEvent controlHandleLogicEvent)
        {
            // Links the shared handle block at the handle id minus the user handle offset, the
            // same lookup the output path uses. No new block is created.
            this.AddToGuidList(guidList, worldCompilation.ControlHandleConfigBlocks[(int)controlHandleLogicEvent.ControlHandle.HandleId - (int)ControlHandleIdOffset.UserControlHandle]);

            // Returns the handle id itself, not a block id, matching what the output path records
            // for control handle events.
            return controlHandleLogicEvent.ControlHandle.HandleId;
        }

        /// <summary>
        /// Links the page code blocks, the message server block and the page duration timeout. It
        /// returns the page code's block id, or 0 when the event is user-supplied.
        /// </summary>
        private uint CreateConfigurationBlocksForAPageCodeControlInputEvent(WorldCompilation worldCompilation,
                                                                                List<ConfigBlockBase> guidList,
            PageCodeLogicEvent pageCodeLogicEvent)
        {

            // Stays 0 for user-supplied events, because no single page code applies to them.
            uint id = 0;

            // Check to see if this logic is for a user supplied page code and if yes then
            // add all the page code configuration blocks
            if (LogicEventManager.IsUserSuppliedPagingEvent(pageCodeLogicEvent))
            {
                // A user-supplied event can select any page code at run time, so the blocks for
                // every page code in the world are linked.
                foreach (PageCode pageCode in worldCompilation.World.PageCodes)
                {
                    this.AddConfigurationBlocksForPageCode(worldCompilation, guidList,
                        pageCode);
                }
            }
            else
            {
                // A fixed page code links only its own blocks.
                this.AddConfigurationBlocksForPageCode(worldCompilation, guidList,
                    pageCodeLogicEvent.PageCode);

                // Read after AddConfigurationBlocksForPageCode, using the page number as the key.
                // A page number missing from PageCodeConfigBlocks throws here.
                id = worldCompilation.PageCodeConfigBlocks[pageCodeLogicEvent.PageCode.PageNo].GUID.BlockId.Id;
            }

            // Create the message server configuration block
            this.AddToGuidList(guidList,
                               worldCompilation.MessageServersConfigBlock);

            // Add paging timeout config block
            foreach (ConfigBlockTimeOut timeoutConfigBlock in pagingDeviceTimeoutConfigBlocks)
            {
                // Links the first timeout block whose id is PageDuration and then stops, so at
                // most one timeout block is linked. If none matches, none is linked.
                if (timeoutConfigBlock.TimeoutId == TimeoutTypes.PageDuration)
                {
                    this.AddToGuidList(guidList, timeoutConfigBlock);
                    break;
                }
            }

            return id;
        }

        /// <summary>
        /// Works like the page code path, but for emergency page codes. Page numbers are moved by
        /// the emergency offset, and no message server block is linked.
        /// </summary>
        private uint CreateConfigurationBlocksForAnEmergencyCodeControlInputEvent(WorldCompilation worldCompilation,
                                                                                List<ConfigBlockBase> guidList,
            EmergencyPageCodeLogicEvent emergencyCodeLogicEvent)
        {

            // Stays 0 for user-supplied emergency events.
            uint id = 0;

            // Check to see if this logic is for a user supplied page code and if yes then
            // add all the page code configuration blocks
            if (LogicEventManager.IsUserSuppliedPagingEvent(emergencyCodeLogicEvent))
            {
                foreach (EmergencyPageCode emergencyPageCode in worldCompilation.World.EmergencyPageCodes)
                {
                    // Emergency page code ids are the page number plus the emergency page code
                    // offset, cast to ushort, so they do not clash with ordinary page code ids.
                    // The cast wraps if the sum exceeds 65535.
                    ushort emergencyCodeId = (ushort)(emergencyPageCode.PageNo + (int)ConfigOffsets.EmergencyPageCodeOffset);
                    this.AddConfigurationBlocksForEmergencyPageCode(worldCompilation, guidList,
                        emergencyCodeId);
                }
            }
            else
            {
                // A fixed emergency code uses the same offset id for linking its blocks and for
                // the lookup below, so the two must match.
                ushort emergencyCodeId = (ushort)(emergencyCodeLogicEvent.EmergencyPageCode.PageNo + (int)ConfigOffsets.EmergencyPageCodeOffset);
                this.AddConfigurationBlocksForEmergencyPageCode(worldCompilation, guidList,
                    emergencyCodeId);


                // Looked up by the offset id, not the raw page number. A missing key throws.
                id = worldCompilation.EmergencyPageCodeConfigBlocks[emergencyCodeId].GUID.BlockId.Id;
            }

            // Add paging timeout config block
            foreach (ConfigBlockTimeOut timeoutConfigBlock in pagingDeviceTimeoutConfigBlocks)
            {
                // Same first-match rule as the page code path: at most one PageDuration timeout
                // block is linked.
                if (timeoutConfigBlock.TimeoutId == TimeoutTypes.PageDuration)
                {
                    this.AddToGuidList(guidList, timeoutConfigBlock);
                    break;
                }
            }

            return id;
        }

        /// <summary>
        /// Builds a user channel routing block from the event's zones, input channel and paging
        /// priority, and returns that block's id as the event id.
        /// </summary>
        private uint CreateConfigurationBlocksForAUserInputControlInputEvent(WorldCompilation worldCompilation,
                                                                                List<ConfigBlockBase> guidList,
            HardwareDevice device, ushort channelNumber, UserInputLogicEvent userInputLogicEvent)
        {

            // Create user channel routing configuration block
            byte[] zoneIds = new byte[userInputLogicEvent.Zones.Count];

            // Copies the zone ids in the event's order. An event with no zones produces an empty
            // array, and the block is still created.
            for (int index = 0; index < userInputLogicEvent.Zones.Count; index++)
            {
                zoneIds[index] = userInputLogicEvent.Zones[index].Id;
            }

            // The source device is identified through the input channel's hardware device. The
            // literal zero arguments are passed as they stand.
            ConfigBlockChannelUserInput configBlockChannelUserInput =
                new ConfigBlockChannelUserInput(device.DeviceType,
                                                device.Id,
                                                channelNumber,
                                                userInputLogicEvent.InputChannel.ChannelNumber,
                                                userInputLogicEvent.PagingPriority,
                                                zoneIds,
                                                userInputLogicEvent.InputChannel.HardwareDevice.GetDeviceTypeId(),
                                                0, 
                                                userInputLogicEvent.BackGroundMode, 
                                                0, 
                                                userInputLogicEvent.SignageEnabled,
                                                Project.IsTeltetiaReleaseVersion);
            // The block is registered with the compilation and linked into this device's list
            // before its id is returned.
            this.AddWorldConfigBlock(worldCompilation, configBlockChannelUserInput);
            this.AddToGuidList(guidList, configBlockChannelUserInput);

            // The caller stores this block id as the input's logicEventId.
            return configBlockChannelUserInput.GUID.BlockId.Id;
        }
    }
}
