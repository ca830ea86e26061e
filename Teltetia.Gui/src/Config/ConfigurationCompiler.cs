/*
 * Builds the configuration blocks for a whole universe of worlds, in a fixed order of steps.
 * CompileConfig resets the per-run state and creates one WorldCompilation per world, keyed by
 * world id. It then writes CobraNet bundle numbers onto device, channel and line objects, and
 * builds the universe-wide blocks: system password, emergency priority threshold, audio files,
 * remote worlds, pin groups and timeouts. After that it builds each world's lists and finally each
 * world's device blocks. Universe-wide blocks are collected through AddUniversalConfigBlock and
 * per-world blocks through AddWorldConfigBlock. The caller's network audio results are kept in a
 * field and must hold an entry for every world and every VI6, because the allocation and VI6 steps
 * index them directly.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Network.Config;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Services;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Config
{
    public partial class ConfigurationCompiler
    {
        #region fields
        /// <summary>
        /// Set in CompileUniversalBlocksAndLists only when ConfigServerService.SystemPassword is
        /// not null; AddSystemPasswordBlock checks it for null before adding it to a list.
        /// </summary>
        private ConfigBlockSystemPassword systemPasswordConfigBlock = null;
        /// <summary>
        /// Rebuilt on every compile from the universe's EmergencyPriorityThreshold and added to the
        /// universal blocks.
        /// </summary>
        private ConfigBlockEmergencyPagingPriorityThreshold configBlockEmergencyPagingPriorityThreshold = null;
        /// <summary>
        /// Indexed first by World and then by VI6 device, both in AllocateCobraNetResources and
        /// CreateWorldVI6ConfigurationBlockList, so a missing world or device throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<World, ResultsOfNetworkAudioResourceCompilation> resultsOfNetworkAudioResourceCompilation;
        #endregion

        #region Public Fields
        /// <summary>
        /// Reset to false at the start of each CompileConfig call.
        /// </summary>
        public bool AbortCompile = false;
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns the live dictionary, keyed by world id, which CompileConfig clears and refills
        /// on each run.
        /// </summary>
        public Dictionary<byte, WorldCompilation> WorldCompilations { get { return worldCompilationList; } }
        /// <summary>
        /// Returns the live list, which CompileConfig clears on each run before the universal
        /// blocks are added again.
        /// </summary>
        public List<ConfigBlockBase> UniversalConfigBlocks { get { return universalConfigBlocks; } }
        #endregion

        #region Public Events
        /// <summary>
        /// Raised with a cumulative value out of 100. One compile reports 20, 40, 60, 80, 100 and
        /// then 100 again.
        /// </summary>
        public event ConfigProgressChangedEventHandler CompileProgressChanged;

        #endregion

        #region Public Compile Methods
        /// <summary>
        /// Runs the whole compile and reports progress after each stage. The stages must stay in
        /// this order. WorldCompilation entries must exist before the world and device steps look
        /// them up by id. Bundle allocation runs ahead of the lists, as its summary requires.
        /// </summary>
        public void CompileConfig(Universe universe, uint machineId, DateTime compileDateTime, string audioFileRepositoryPath, Dictionary<World, ResultsOfNetworkAudioResourceCompilation> resultsOfNetworkAudioResourceCompilation)
        {
            // Setup progress bar
            int progressBarPerStepAmountOf100 = 20;
            int progressBarValue = 0;

            this.resultsOfNetworkAudioResourceCompilation = resultsOfNetworkAudioResourceCompilation;
            AbortCompile = false;

            // Update progress
            progressBarValue += progressBarPerStepAmountOf100;
            // The first 20 is reported before any work has been done.
            OnCompileProgressChanged(progressBarValue);

            // Clear the world lists
            worldCompilationList.Clear();

            // Dictionary.Add throws ArgumentException if two worlds share an Id, so world ids must
            // be unique within the universe.
            foreach (World world in universe.Worlds)
            {
                // Each run creates fresh WorldCompilation objects, so blocks from an earlier
                // compile are not carried over into the per-world lists.
                worldCompilationList.Add(world.Id, new WorldCompilation(world));
            }

            // Need to clear this in case we compile multiple times
            this.universalConfigBlocks.Clear();

            // Kept in a field so later compile steps can read the repository path without it being
            // passed through each call.
            this.audioFileRepositoryPath = audioFileRepositoryPath;

            // Update progress
            progressBarValue += progressBarPerStepAmountOf100;
            OnCompileProgressChanged(progressBarValue);
            // The world value 0 given here is overwritten with each world's id in
            // CompileDevicesInUniverse before that world's devices are compiled.
            ConfigStructureConfigID configId = new ConfigStructureConfigID(0, universe.SourceMachine, universe.ProjectCreationTime, compileDateTime, Project.IsTeltetiaReleaseVersion, AssemblyInfoService.VersionNumber);

            // Update progress
            AllocateCobraNetResources();
            // With five steps of 20, this step reports 60. The next two steps report 80 and 100.
            progressBarValue += progressBarPerStepAmountOf100;
            OnCompileProgressChanged(progressBarValue);

            // Update progress
            CompileUniversalBlocksAndLists(universe);
            progressBarValue += progressBarPerStepAmountOf100;
            OnCompileProgressChanged(progressBarValue);

            // Update progress
            CompileWorldLists(universe);
            progressBarValue += progressBarPerStepAmountOf100;
            // This reports 100 before the device blocks are built. The explicit 100 after
            // CompileDevicesInUniverse marks the real end of the compile.
            OnCompileProgressChanged(progressBarValue);

            // Compile the devices
            CompileDevicesInUniverse(universe, configId);
            OnCompileProgressChanged(100);
        }

        /// <summary>
        /// Walks the worlds in the universe's order. For each world it looks up that world's
        /// WorldCompilation, stamps the shared configId with the world id, and calls the device
        /// block creators in a fixed sequence: MS1, then amplifiers, ANC, paging stations, logic
        /// units and finally the VoIP and POTS telco devices.
        /// </summary>
        private void CompileDevicesInUniverse(Universe universe, ConfigStructureConfigID configId)
        {
            foreach (World world in universe.Worlds)
            {
                WorldCompilation worldCompilation = worldCompilationList[world.Id];
                // The same configId is restamped for each world, so every block created in this
                // pass of the loop carries the current world's id.
                configId.World = world.Id;

                CreateMS1ConfigBlocks(universe, worldCompilation, configId);
                
                // Create Amplifier blocks
                CreateVO4ConfigBlocks(worldCompilation, configId);
                CreateVO4eConfigBlocks(worldCompilation, configId);
                CreateAmplifierConfigBlocks(worldCompilation, configId);
                // Adding depencies for ANC System
                CreateANCConfigBlocks(universe, worldCompilation, configId);
                
                // Create Paging Station blocks
                CreateDS4ConfigBlocks(universe, worldCompilation, configId);
                CreateDS10ConfigBlocks(universe, worldCompilation, configId);
                CreateWS4ConfigBlocks(universe, worldCompilation, configId);
                CreateWS10ConfigBlocks(universe, worldCompilation, configId);
                
                // Create Logic Units
                CreateLSIConfigBlocks(worldCompilation, configId);
                CreateVI6ConfigBlocks(universe, worldCompilation, configId);
                CreateVI8ConfigBlocks(universe, worldCompilation, configId);
                CreateWR1ConfigBlocks(worldCompilation, configId);
                CreateEWS4Blocks(worldCompilation, configId);
                CreateEWS10Blocks(worldCompilation, configId);
                CreateGPIO1ConfigBlocks(worldCompilation, configId);
                CreateVoIP1ConfigBlocks(universe, worldCompilation, configId);
                CreatePOTS1ConfigBlocks(universe, worldCompilation, configId); 
            }
        }

        /// <summary>
        /// This method should be executed before all other worldCompilation, to ensure that the CobraNet resources are allocated into the right buckets.
        /// </summary>
        private void AllocateCobraNetResources()
        {
            // CobraNet resourcs are shared across a set of Teltetia Cobra Net devices 
            foreach (World world in Project.Universe.Worlds)
            {
                // Allocate transmit CobraNet resources
                foreach (DS4 pagingStation in world.DS4s)
                {
                    // All four paging station types share one helper, and each station gets two
                    // bundles: one for its input channel and one for store-and-forward paging.
                    AllocatePagingStationCobraNetResource(pagingStation);
                }
                foreach (WS4 pagingStation in world.WS4s)
                {
                    AllocatePagingStationCobraNetResource(pagingStation);
                }
                foreach (DS10 pagingStation in world.DS10s)
                {
                    AllocatePagingStationCobraNetResource(pagingStation);
                }
                foreach (WS10 pagingStation in world.WS10s)
                {
                    AllocatePagingStationCobraNetResource(pagingStation);
                }

                // Every VI6 input is first reset to bundle 0 and channel 0. An input that no
                // transmitter carries therefore ends this pass with zeros rather than a value left
                // over from a previous compile.
                foreach (VI6 vi in world.VI6s)
                {
                    foreach (DeviceAudioInputChannel input in vi.InputChannels)
                    {
                        input.Bundle = 0;
                        input.BundleChannel = 0;
                    }

                    // The transmitters for this VI6 come from the caller's network audio results
                    // rather than from BundleAllocation.
                    foreach (ConfigStructureCobraNetTransmitter transmitter in resultsOfNetworkAudioResourceCompilation[world].BackgroundTransmitterConfigurationForWorld[vi])
                    {
                        // Transmitters with no channels in their bundle are skipped entirely.
                        if (transmitter.ChannelsInBundle > 0)
                        {
                            // Each position in the sub-map is a slot in the transmitter's bundle,
                            // and its value is the VI6 input channel number, with 0 meaning an
                            // empty slot. For example, a sub-map of {3, 0, 5} gives input 3
                            // BundleChannel 1 and input 5 BundleChannel 3, and slot 2 is skipped.
                            for (int transmitterIndex = 0; transmitterIndex < transmitter.SubMapForTransmitter.Length; ++transmitterIndex)
                            {
                                byte transmitterChannel = transmitter.SubMapForTransmitter[transmitterIndex];
                                if (transmitterChannel > 0)
                                {
                                    foreach (DeviceAudioInputChannel input in vi.InputChannels)
                                    {
                                        if (input.ChannelNumber == transmitterChannel)
                                        {
                                            input.Bundle = transmitter.Bundle;
                                            // BundleChannel is one-based, so the zero-based slot
                                            // index is shifted by one.
                                            input.BundleChannel = (byte)(transmitterIndex + 1);
                                            // Only the first input with a matching channel number
                                            // is assigned, and the remaining inputs are not
                                            // searched.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                // Allocate VA2060 transmit CobraNet resources.
                foreach (VA2060 amp in world.VA2060s)
                {
                    // All inputs of a VA2060 share the single bundle returned for that device, and
                    // the same holds for VA4030 below with a different third argument.
                    ushort bundle = BundleAllocation.GetAllocatedBundleNumber(amp.DeviceType, amp.Id, 1);

                    foreach (DeviceAudioInputChannel input in amp.InputChannels)
                    {
                        input.Bundle = bundle;
                    }
                }

                // Allocate VA4030 transmit CobraNet resources.
                foreach (VA4030 amp in world.VA4030s)
                {
                    ushort bundle = BundleAllocation.GetAllocatedBundleNumber(amp.DeviceType, amp.Id, 2);

                    foreach (DeviceAudioInputChannel input in amp.InputChannels)
                    {
                        input.Bundle = bundle;
                    }
                }

                //Allocate MS1 transmit CobraNet resources
                foreach (MS1 ms1 in world.MS1s)
                {
                    // An MS1 receives a single base bundle rather than per-channel bundles.
                    ms1.BaseBundle = BundleAllocation.GetAllocatedBundleNumber(ms1.DeviceType, ms1.Id, 0);
                }

                // Allocate VoIP transmit CobraNet resources
                foreach (VoIP1 poi in world.VoIP1s)
                {
                    // VoIP and POTS devices share one helper that gives each telephone line its
                    // own bundle.
                    AllocateTelcoDeviceCobraNetResource(poi);
                }
                foreach (POTS1 pot in world.POTS1s)
                {
                    AllocateTelcoDeviceCobraNetResource(pot);
                }

                //Allocate Instant-On SA-Paging transmit CobraNet resources for VI8'es
                ushort vi8count = 0;
                foreach (VI8 vi8 in world.VI8s)
                {
                    // The pool position comes from vi8count, which restarts at 0 for every world
                    // and is post-incremented. The first VI8 of each world therefore takes
                    // position 0, the second takes 1, and so on, in collection order rather than
                    // by device id.
                    vi8.Bundle = BundleAllocation.GetAllocatedInstantOnPagingBundleNumberFromPool(vi8.DeviceType, vi8count++);
                    //Alloc from general pool
                    foreach (DeviceAudioInputChannel input in vi8.InputChannels)
                    {
                        // Only analog inputs get a bundle from the general pool, keyed by the
                        // VI8's id and the input's BundleIndex. Inputs of other source types keep
                        // whatever Bundle they already had.
                        if (input.SourceType == InputChannelSourceTypes.Analog)
                        {
                            input.Bundle = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VI8, vi8.Id, input.BundleIndex);
                        }
                    }
                }
            }
        }

        private void AllocatePagingStationCobraNetResource(PagingStation ps)
        {
            // Both bundles are keyed by the station's type and id, with third arguments 0 and 1
            // keeping them distinct.
            ps.InputChannel.Bundle = BundleAllocation.GetAllocatedBundleNumber(ps.DeviceType, ps.Id, 0);
            ps.StoreAndForwardPagingBundle = BundleAllocation.GetAllocatedBundleNumber(ps.DeviceType, ps.Id, 1);
        }

        private void AllocateTelcoDeviceCobraNetResource(TelcoDevice device)
        {
            foreach (TelcoLine line in device.Lines)
            {
                line.Bundle = BundleAllocation.GetAllocatedBundleNumber(device.DeviceType, device.Id, (byte)(line.LineNumber - 1));
            }
        }
        
        /// <summary>
        /// Adds the universal blocks in this order: password (only when one is set), emergency
        /// priority threshold, audio files, remote worlds, pin groups, then timeouts.
        /// </summary>
        private void CompileUniversalBlocksAndLists(Universe universe)
        {
			if (ConfigServerService.SystemPassword != null)
			{
				systemPasswordConfigBlock = new ConfigBlockSystemPassword(ConfigServerService.SystemPassword, Project.IsTeltetiaReleaseVersion);
				AddUniversalConfigBlock(systemPasswordConfigBlock);
			}

			configBlockEmergencyPagingPriorityThreshold = new ConfigBlockEmergencyPagingPriorityThreshold(universe.EmergencyPriorityThreshold, Project.IsTeltetiaReleaseVersion);
			AddUniversalConfigBlock(configBlockEmergencyPagingPriorityThreshold);

            CompileUniverseLists(universe);
            CompileTimeouts(universe);
        }

        /// <summary>
        /// The audio file dictionary is rebuilt here, and GetAudioFilePathFromAudioFileNo can only
        /// resolve files that this step added during the current compile.
        /// </summary>
        private void CompileUniverseLists(Universe universe)
        {
            CreateAudioFileList(universe);
            CreateRemoteWorldList(universe);
            CreatePinGroupDefinitionLists(universe);
        }

        private void CreatePinGroupDefinitionLists(Universe universe)
        {
            // Cleared because the compiler can run more than once. Each pin group then yields one
            // block, held both in pinGroupDefinitionBlocks and in the universal list.
            pinGroupDefinitionBlocks.Clear();
            foreach (PinGroup pinGroup in universe.PinGroups)
            {
                ConfigBlockGroupDefinition config = new ConfigBlockGroupDefinition(pinGroup.GroupId, pinGroup.Name, pinGroup.Description, pinGroup.PinCodeAsNumber, Project.IsTeltetiaReleaseVersion);
                pinGroupDefinitionBlocks.Add(config);
                AddUniversalConfigBlock(config);
            }
        }

        private void CompileTimeouts(Universe universe)
        {
            // These lists are cleared because the compiler can be run again. The pin-group block
            // list is cleared in CreatePinGroupDefinitionLists for the same reason.
            generalTimeoutConfigBlocks.Clear();
            pagingDeviceTimeoutConfigBlocks.Clear();

            // The packet retry timeout is fixed at 3 and is the only block in
            // generalTimeoutConfigBlocks. Every other timeout goes into
            // pagingDeviceTimeoutConfigBlocks.
            ConfigBlockTimeOut onlineTimeout = new ConfigBlockTimeOut(TimeoutTypes.PacketRetry, 3, Project.IsTeltetiaReleaseVersion);
            generalTimeoutConfigBlocks.Add(onlineTimeout);
            AddUniversalConfigBlock(onlineTimeout);

            ConfigBlockTimeOut cancelTimeout = new ConfigBlockTimeOut(TimeoutTypes.CancelDelay, universe.CancelDelay, Project.IsTeltetiaReleaseVersion);
            pagingDeviceTimeoutConfigBlocks.Add(cancelTimeout);
            AddUniversalConfigBlock(cancelTimeout);

            ConfigBlockTimeOut maxPageTimeout = new ConfigBlockTimeOut(TimeoutTypes.PageDuration, universe.MaxPageLength, Project.IsTeltetiaReleaseVersion);
            pagingDeviceTimeoutConfigBlocks.Add(maxPageTimeout);
            AddUniversalConfigBlock(maxPageTimeout);

            ConfigBlockTimeOut storeTimeout = new ConfigBlockTimeOut(TimeoutTypes.StoreDuration, universe.StoreDuration, Project.IsTeltetiaReleaseVersion);
            pagingDeviceTimeoutConfigBlocks.Add(storeTimeout);
            AddUniversalConfigBlock(storeTimeout);

            //This timer setting is hardcoded.
            ConfigBlockTimeOut telcoAudioStreamTimeout = new ConfigBlockTimeOut(TimeoutTypes.PlaybackDuration, 1800, Project.IsTeltetiaReleaseVersion);
            pagingDeviceTimeoutConfigBlocks.Add(telcoAudioStreamTimeout);
            AddUniversalConfigBlock(telcoAudioStreamTimeout);

            // The MS1 store duration is kept separate from the general StoreDuration above, and
            // each is taken from its own universe value.
            ConfigBlockTimeOut ms1StoreTimeout = new ConfigBlockTimeOut(TimeoutTypes.MS1StoreDuration, universe.MS1StoreDuration, Project.IsTeltetiaReleaseVersion);
            pagingDeviceTimeoutConfigBlocks.Add(ms1StoreTimeout);
            AddUniversalConfigBlock(ms1StoreTimeout);
        }

        private void CreateRemoteWorldList(Universe universe)
        {
            // Every world in the universe is considered, including the one a device belongs to. A
            // world with no MS1 produces no block at all.
            remoteWorldConfigBlocks.Clear();

            foreach (World remoteWorld in universe.Worlds)
            {
                // See if this world even has MS1's
                if (remoteWorld.MS1s.Count > 0)
                {
                    List<ConfigStructureMS1IPAddress> ms1IPAddresses = new List<ConfigStructureMS1IPAddress>();

                    // Create the list of MS1s
                    foreach (MS1 device in remoteWorld.MS1s)
                    {
                        // The addresses keep the order of the world's MS1 collection.
                        ms1IPAddresses.Add(new ConfigStructureMS1IPAddress(device.ControlIPAddress));
                    }

                    // For a given remote world
                    ConfigBlockRemoteWorld config = new ConfigBlockRemoteWorld(remoteWorld.Id, remoteWorld.Name, remoteWorld.Description, ms1IPAddresses, Project.IsTeltetiaReleaseVersion);
                    remoteWorldConfigBlocks.Add(config);
                    AddUniversalConfigBlock(config);
                }
            }
        }

        private void CreateAudioFileList(Universe universe)
        {
            // Cleared for reruns, then filled with one entry per audio file. The key is built by
            // ConfigBlockAudioFile.CreateIdForAudioFile from the file's type and number, so a
            // duplicate type and number pair makes Dictionary.Add throw.
            audioFileConfigBlocks.Clear();

            foreach (AudioFile audioFile in universe.AudioFiles)
            {
                ConfigBlockAudioFile config = new ConfigBlockAudioFile(audioFile.AudioFileType, audioFile.AudioFileNo, audioFile.FilenameAndRelativePath, Project.IsTeltetiaReleaseVersion);
                audioFileConfigBlocks.Add(ConfigBlockAudioFile.CreateIdForAudioFile(audioFile.AudioFileType, audioFile.AudioFileNo), config);
                AddUniversalConfigBlock(config);
            }
        }

        private string GetAudioFilePathFromAudioFileNo(AudioFileTypes audioFileType, ushort audioFileNo)
        {
            // Uses the same key as CreateAudioFileList, and throws KeyNotFoundException for a type
            // and number pair that was not in universe.AudioFiles at this compile.
            return audioFileConfigBlocks[ConfigBlockAudioFile.CreateIdForAudioFile(audioFileType, audioFileNo)].FilenameAndRelativePath;
        }

        private void AddSystemPasswordBlock(List<ConfigBlockBase> guidList)
        {
            // The block is null when no system password was set at the time of the compile, and
            // then nothing is added.
            if (systemPasswordConfigBlock != null)
            {
                AddToGuidList(guidList, systemPasswordConfigBlock);
            }
        }

        /// <summary>
        /// For each world, adds the page limit, features and system mute text blocks, then calls
        /// the list builders in a fixed order. CreateEmergencyZoneToMessageMapping indexes
        /// EmergencyMessageConfigBlocks by message, so every message it meets must already have a
        /// block by the time it runs.
        /// </summary>
        private void CompileWorldLists(Universe universe)
        {
            foreach (World world in universe.Worlds)
            {
                WorldCompilation worldCompilation = worldCompilationList[world.Id];

                byte maximumRegularPages = world.NumberOfSimultaneousRegularPagesComputedAtLastCompile;
                byte maximumEmergencyPages = world.NumberOfSimultaneousRegularPagesComputedAtLastCompile;
                // Create the number of pages block for this world
                worldCompilation.PageLimitConfigBlock = new ConfigBlockPageLimit(maximumRegularPages, maximumEmergencyPages, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, worldCompilation.PageLimitConfigBlock);

                // Keyed by the WorldFeaturesType value cast to a byte, with two entries: the
                // maximum zone id and the link quality.
                Dictionary<byte, uint> features = new Dictionary<byte, uint>();
                features.Add((byte)WorldFeaturesType.ZoneSplitId, (uint)world.MaxZoneId);
                features.Add((byte)WorldFeaturesType.liveInterworldStreamingLinkQuality, (uint)world.LinkQuality);
                worldCompilation.FeaturesConfigBlock = new ConfigBlockWorldFeatures(world.Id, features, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, worldCompilation.FeaturesConfigBlock);

                // Create the set mute text for this world
                worldCompilation.SystemMuteTextConfigBlock = new ConfigBlockSystemMuteText(worldCompilation.World.SystemMuteText, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, worldCompilation.SystemMuteTextConfigBlock);

                CreateWorldPageCodeList(universe, worldCompilation);
                CreateWorldDeviceLists(worldCompilation);
                CreateZoneDeviceList(worldCompilation);
                CreateZoneBGMList(worldCompilation);
                CreateLogMessageServersList(worldCompilation);
                CreateControlHandleList(worldCompilation);
                CreateEmergencySubsystemMACAddressList(worldCompilation);
                CreateEmergencyMessageList(worldCompilation);
                CreateEmergencyZoneList(worldCompilation);
                CreateEmergencyPageCodeList(worldCompilation);
                CreateEmergencyZoneDeviceList(worldCompilation);
                CreateEmergencyZoneToMessageMapping(worldCompilation);
                // The ANC step runs after the emergency lists and before the Audia backgrounds and
                // VI6 blocks.
                CreateANCSourceListAndAllocateNetworkedAmplifierProcessorBundles(worldCompilation);
                CreateANCMonitoringDefinitions(worldCompilation);
   
                CreateWorldAudiaBackgroundsList(worldCompilation);
                CreateWorldVI6ConfigurationBlockList(worldCompilation);
            }
        }

        private void CreateWorldVI6ConfigurationBlockList(WorldCompilation worldCompilation)
        {
            // VI6 are physical inputs, so only need to build a list for rendevous with VI8
            foreach (VI6 device in worldCompilation.World.VI6s)
            {
                List<ConfigStructureCobraNetTransmitter> transmitters = resultsOfNetworkAudioResourceCompilation[worldCompilation.World].BackgroundTransmitterConfigurationForWorld[device];
                // Reads input channels 0 to 5 and transmitters 0 to 3 by index. A VI6 with fewer
                // than six inputs, or fewer than four transmitters in the results, throws
                // ArgumentOutOfRangeException.
                ConfigBlockVI6 config = new ConfigBlockVI6(DeviceType.VI6, device.Id, device.InputChannels[0].InputChannelType, device.InputChannels[1].InputChannelType, device.InputChannels[2].InputChannelType, device.InputChannels[3].InputChannelType, device.InputChannels[4].InputChannelType, device.InputChannels[5].InputChannelType, transmitters[0], transmitters[1], transmitters[2], transmitters[3], Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, config);
                // Keyed by GetDeviceTypeId, so two VI6 devices returning the same id make
                // Dictionary.Add throw.
                worldCompilation.VI6ConfigurationBlocks.Add(device.GetDeviceTypeId(), config);
            }
        }

        // The idea behind this method is to create a reverse reference so that each Emergency Message can find what 
        //  zones are associated with it
        private void CreateEmergencyZoneToMessageMapping(WorldCompilation worldCompilation)
        {
            // Check each LSI
            foreach (LSI lsi in worldCompilation.World.LSIs)
            {
                // Check each LSI Zone
                foreach (DeviceEmergencyZoneInput emergencyZoneInput in lsi.EmergencyZoneInputs)
                {
                    // Zone inputs without an emergency zone are skipped, and mute messages are
                    // never added, so they never appear in any zone's message set.
                    if (emergencyZoneInput.EmergencyZone != null && !emergencyZoneInput.EmergencyMessage.IsMuteMessage)
                    {
                        AddEmergencyMessageToListOfMessagesForEmergencyZone(worldCompilation, worldCompilation.EmergencyMessageConfigBlocks[emergencyZoneInput.EmergencyMessage], emergencyZoneInput.EmergencyZone);
                    }
                }

                // Check the LSI virtual inputs
                foreach (LSIInput virtualInput in lsi.VirtualInputs)
                {
                    // Only virtual inputs whose function is Alarm contribute a message, and mute
                    // messages are left out as for zone inputs.
                    if (virtualInput.Function == LSIInputFunctions.Alarm && !virtualInput.EmergencyMessage.IsMuteMessage)
                    {
                        AddEmergencyMessageToListOfMessagesForEmergencyZone(worldCompilation, worldCompilation.EmergencyMessageConfigBlocks[virtualInput.EmergencyMessage], virtualInput.EmergencyZone);
                    }
                }

                // Check the LSI IM16 option module
                if (lsi.OptionModule != null && lsi.OptionModule.OptionModuleType == LSIOptionModuleType.IM16)
                {
                    // The cast is guarded by the option module type check above, so only IM16
                    // modules reach it.
                    foreach (LSIInput input in ((IM16)lsi.OptionModule).Inputs)
                    {
                        if (input.Function == LSIInputFunctions.Alarm && !input.EmergencyMessage.IsMuteMessage)
                        {
                            AddEmergencyMessageToListOfMessagesForEmergencyZone(worldCompilation, worldCompilation.EmergencyMessageConfigBlocks[input.EmergencyMessage], input.EmergencyZone);
                        }
                    }
                }
            }

            // Check each GPIO
            foreach (GPIO1 gpio in worldCompilation.World.GPIO1s)
            {
                // Check each GPIO IM16G module
                IM16G gpio1_im16module = gpio.OptionModule as IM16G;
                // GPIO option modules that are not IM16G leave the as cast null and are skipped.
                if (gpio1_im16module != null)
                {
                    foreach (IM16GInput input in gpio1_im16module.Inputs)
                    {
                        LogicInputEventType inputLogicEventType = input.LogicEventType;
                        // Only user-input events are read as emergency zone alarm events; other
                        // event types contribute nothing.
                        if (inputLogicEventType == LogicInputEventType.UserInput)
                        {
                            EmergencyZoneAlarmLogicEvent emergencyZoneAlarmLogicEvent = input.LogicEvent as EmergencyZoneAlarmLogicEvent;
                            if (!emergencyZoneAlarmLogicEvent.EmergencyMessage.IsMuteMessage)
                            {
                                AddEmergencyMessageToListOfMessagesForEmergencyZone(worldCompilation, worldCompilation.EmergencyMessageConfigBlocks[emergencyZoneAlarmLogicEvent.EmergencyMessage], emergencyZoneAlarmLogicEvent.EmergencyZone);
                            }
                        }
                    }
                }
            }

            // Check each VI8
            foreach (VI8 vi8 in worldCompilation.World.VI8s)
            {
                // VI8 control inputs follow the same rule as the GPIO inputs: only user-input
                // events with a non-mute message are mapped.
                foreach (DigitalControlInput input in vi8.ControlInputs)
                {
                    if (input.LogicEventType == LogicInputEventType.UserInput)
                    {
                        EmergencyZoneAlarmLogicEvent emergencyZoneAlarmLogicEvent = input.LogicEvent as EmergencyZoneAlarmLogicEvent;
                        if (!emergencyZoneAlarmLogicEvent.EmergencyMessage.IsMuteMessage)
                        {
                            AddEmergencyMessageToListOfMessagesForEmergencyZone(worldCompilation, worldCompilation.EmergencyMessageConfigBlocks[emergencyZoneAlarmLogicEvent.EmergencyMessage], emergencyZoneAlarmLogicEvent.EmergencyZone);
                        }
                    }
                }
                    
            }
        }

        /// <summary>
        /// Groups emergency message blocks by zone id, creating the set on the zone's first
        /// message. Because each set is a HashSet, a block added again for the same zone is
        /// ignored. For example, two LSI inputs that both raise message M for zone 5 both look up
        /// the same block from EmergencyMessageConfigBlocks, so zone 5's set holds it once.
        /// </summary>
        private void AddEmergencyMessageToListOfMessagesForEmergencyZone(WorldCompilation worldCompilation, ConfigBlockEmergencyMessage emergencyMessageConfigBlock, EmergencyZone zone)
        {
            if (worldCompilation.EmergencyMessageBlocksAssociatedWithAnEmergencyZone.ContainsKey(zone.Id))
            {
                worldCompilation.EmergencyMessageBlocksAssociatedWithAnEmergencyZone[zone.Id].Add(emergencyMessageConfigBlock);
            }
            else
            {
                HashSet<ConfigBlockEmergencyMessage> emergencyMessagesAssociatedWithAnEmergencyZone = new HashSet<ConfigBlockEmergencyMessage>();
                emergencyMessagesAssociatedWithAnEmergencyZone.Add(emergencyMessageConfigBlock);
                worldCompilation.EmergencyMessageBlocksAssociatedWithAnEmergencyZone.Add(zone.Id, emergencyMessagesAssociatedWithAnEmergencyZone);
            }
        }

        private void CreateWorldAudiaBackgroundsList(WorldCompilation worldCompilation)
        {
            // Create messages and config blocks for eamsg source allocation
            foreach (CobraNetBackgroundInput audiaBackground in worldCompilation.World.CobraNetBackgroundInputs)
            {
                // Reads the first eight channels of each background input by index, so an input
                // with fewer than eight channels throws ArgumentOutOfRangeException.
                List<string> channelNames = new List<string>(8);
                List<bool> channelMuteStates = new List<bool>(8);
                for (int index = 0; index < 8; ++index)
                {
                    channelNames.Add(audiaBackground.InputChannels[index].Name);
                    // The names and Active flags fill two parallel lists in channel order, so
                    // index n in each list refers to the same channel.
                    channelMuteStates.Add(audiaBackground.InputChannels[index].Active);
                }

                ConfigBlockAudiaBackgroundInput configBlockAudiaBackground 
                    = new ConfigBlockAudiaBackgroundInput(audiaBackground.Name, audiaBackground.Description, audiaBackground.Bundle, channelNames, channelMuteStates, Project.IsTeltetiaReleaseVersion);
                // Each block is held both in AudiaBackgroundInputBlocks and in the world's general
                // block list.
                worldCompilation.AudiaBackgroundInputBlocks.Add(configBlockAudiaBackground);
                AddWorldConfigBlock(worldCompilation, configBlockAudiaBackground);
            }
        }
        #endregion
    }
}
