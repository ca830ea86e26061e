using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Network.Config;
using Teltetia.Network;

namespace Teltetia.Gui.Config
{
    public partial class ConfigurationCompiler
    {
        /// <summary>
        /// Transmit (formerly Target) bundles are for each 2 ANC program sources, i.e. 0, 1, 2, 3 for a XAV8 which has 8 program sources
        /// The Transmit bundle corresponding with the ANC program source for the input to a monitoring ANC is the monitor bundle.
        /// </summary>
        /// <param name="networkedAmplifierProcessor"></param>
        /// <returns></returns>
        private ushort[] GetANCTransmitterBundlesForNetworkedAmplifierBundles(NetworkedAmplifierProcessor networkedAmplifierProcessor)
        {
            // The array length is the number of ANC transmit bundles the device can use, one per
            // pair of program sources. The bundle lookup in the caller indexes it by channel pair,
            // so the length must cover the highest channel pair that can run ANC.
            ushort[] bundles;

            switch (networkedAmplifierProcessor.DeviceType)
            {
                /// XAV2
                case DeviceType.VA2060:
                    {
                        bundles = new ushort[1];

                        bundles[0] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 0);

                        break;
                    }


                /// XAV4
                case DeviceType.VA4030:
                    {
                        bundles = new ushort[2];

                        bundles[0] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 0);
                        bundles[1] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 1);

                        break;
                    }


                /// XAV 8
                case DeviceType.VA8600:
                    {
                        bundles = new ushort[4];

                        bundles[0] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 0);
                        bundles[1] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 1);
                        bundles[2] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 2);
                        bundles[3] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 3);

                        break;
                    }


                /// X16PA
                case DeviceType.VA8150CV:
                    {
                        bundles = new ushort[4];

                        bundles[0] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 0);
                        bundles[1] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 1);
                        bundles[2] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 2);
                        bundles[3] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 3);

                        break;
                    }


                /// X16PAD
                case DeviceType.VA4300CV:
                    {
                        // The array holds four slots but only indexes 0 and 1 are filled, so slots
                        // 2 and 3 stay 0. A program source whose channel maps to index 2 or 3 gets
                        // bundle number 0.
                        bundles = new ushort[4];

                        bundles[0] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 0);
                        bundles[1] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 1);

                        break;
                    }


                /// VO4e
                case DeviceType.VO4e:
                    {
                        bundles = new ushort[2];

                        bundles[0] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 0);
                        bundles[1] = BundleAllocation.GetAllocatedBundleNumber(networkedAmplifierProcessor.DeviceType, networkedAmplifierProcessor.Id, 1);

                        break;
                    }


                // Any amplifier type without a case here throws NotSupportedException. A new
                // amplifier type needs a case before ANC can be compiled for it.
                default:
                    {
                        throw new NotSupportedException("No other devices are supported for ANC!");
                    }
            }


            return bundles;
        }


        /// <summary>
        /// We need to update the list of Bundles usable for transmitting audio data to the Amplifer via the Network module. These should be sorted in such a way such that they
        /// are stored in the order in how the Network Module will allocate them for ANC processing. This means that we should make a list of program sources with assigned ANC
        /// with ordering of the program sources from 0 to 7 (0 being the last and 7 being the first (0 and 1 are left as default values).
        /// Complication arises with X16PA devices since they involve 8 program sources with only 4 bundles.. In this case channels (0,1) (2,3) and (4,5) (6,7) will use
        /// same bundle except that second one will use second bundle channel instead of first.
        /// </summary>
        /// <remarks>
        /// Note that bundles are 1 based in VC2.
        /// </remarks>
        /// <param name="worldCompilation">WorldCompilation object</param>
        private void CreateANCSourceListAndAllocateNetworkedAmplifierProcessorBundles(WorldCompilation worldCompilation)
        {
            // Only primary amplifiers get bundle assignments. A secondary reuses its primary's
            // bundle and channel in CreateANCMonitoringDefinitions.
            foreach (NetworkedAmplifierProcessor networkedAmplifierProcessor in worldCompilation.World.GetPrimaryNetworkedAmplifierProcessors())
            {
                var deviceTypeId = networkedAmplifierProcessor.GetDeviceTypeId();
            
                //cycle through program sources from last to first and find first channel using ANC
                List<ANCProgramSource> ancProgramSourceList = NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(networkedAmplifierProcessor);

                // The source list is stored only when it is non-empty.
                // CreateANCMonitoringDefinitions looks up ANCProgramSourceList by the amplifier's
                // key, so an ANC whose amplifier produced no sources makes that lookup throw
                // KeyNotFoundException.
                if (ancProgramSourceList.Count > 0)
                {
                    //Add a mapping as to the channel using ANC for each program source, and also assign ANC bundle number and bundle channel to be used for transmitting audio to Network module
                    /// first get a list of available ANC transmitter bundles for this amplifier
                    ushort[] ancTransmitterBundles = GetANCTransmitterBundlesForNetworkedAmplifierBundles(networkedAmplifierProcessor);

                    /// next we need to assign bundles and bundle channels to be used for each program source
                    for (int i = 0; i < ancProgramSourceList.Count; i++)
                    {
                        ANCProgramSource ancProgramSource = ancProgramSourceList[i];

                        // Sources not performing ANC get no bundle assignment. They still stay in
                        // the stored list, so they keep their positions for the neighbour checks.
                        if (ancProgramSource.LowestOutputChannel.PerformANC)
                        {
                            // get channel bundle partner channel
                            byte ancProgramSourcePartnerChannel = ANCProgramSource.GetChannelsBundlePartnerChannel(ancProgramSource.LowestOutputChannel.ChannelNumber);

                            // verify that channel bundle partner is also using ANC - if so then we need to use the second bundle channel 
                            bool shouldUseBundleChannel1 = false;

                            // The partner check looks only at the next list entry, so it assumes
                            // the list keeps the two channels of a pair next to each other. If the
                            // generated ordering changes, a pair can end up sharing one bundle
                            // channel.
                            if ((i != ancProgramSourceList.Count - 1) && ancProgramSourceList[i + 1].LowestOutputChannel.PerformANC && ancProgramSourceList[i + 1].LowestOutputChannel.ChannelNumber == ancProgramSourcePartnerChannel)
                            {
                                shouldUseBundleChannel1 = true;
                            }

                            // verify that we are not second channel in pair since if first channel in pair used ANC we have already assigned a bundle to it
                            if (!shouldUseBundleChannel1 && i > 0 && ancProgramSourceList[i - 1].LowestOutputChannel.PerformANC && ancProgramSourceList[i - 1].LowestOutputChannel.ChannelNumber == ancProgramSourcePartnerChannel)
                            {
                                shouldUseBundleChannel1 = true;
                            }

                            // calculate the bundle number
                            ushort ancTransmittingBundleToBeUsedByTheAmplifier = ancTransmitterBundles[(ancProgramSource.LowestOutputChannel.ChannelNumber - 1) / 2];

                            // determine which ANC Bundle Channel this Program Source's corresponding Bundle should be assigned to in the AMPLIFIER (bundles are to be interleaved L R and not L L R R)
                            var ancTransmittingBundleChannelToBeUsedByTheAmplifier = (byte) 0;

                            // Only the even channel of a pair moves to bundle channel 1, and only
                            // when its partner also performs ANC. Channel 4 with channel 3 on ANC
                            // gets bundle channel 1, channel 3 stays on 0, and channel 4 alone
                            // stays on 0.
                            if (shouldUseBundleChannel1 && ancProgramSource.LowestOutputChannel.ChannelNumber % 2 == 0)
                            {
                                ancTransmittingBundleChannelToBeUsedByTheAmplifier = 1;
                            }

                            //create BundleAssignment object and add it to BundleAssignments
                            var bundleAssignment = new BundleAssignment(ancProgramSource, ancTransmittingBundleToBeUsedByTheAmplifier, ancTransmittingBundleChannelToBeUsedByTheAmplifier);
                            // Dictionary.Add throws if the same program source is assigned twice.
                            // Each source must therefore appear only once across all amplifiers.
                            worldCompilation.ANCBundleAssignments.Add(ancProgramSource, bundleAssignment);
                        }
                    }

                    // Add throws on a duplicate device type id, so this method runs once per
                    // compilation.
                    worldCompilation.ANCProgramSourceList.Add(deviceTypeId, ancProgramSourceList);
                }
            }
        }
        

        /// <summary>
        /// This must run after CreateANCSourceListAndAllocateNetworkedAmplifierProcessorBundles,
        /// because it reads both ANCProgramSourceList and ANCBundleAssignments.
        /// </summary>
        private void CreateANCMonitoringDefinitions(WorldCompilation worldCompilation)
        {
            foreach (var anc in worldCompilation.World.ANCs)
            {
                var deviceTypeId = anc.NetworkedAmplifierProcessor.GetDeviceTypeId();

                //find the Program Source associated with this ANC
                ANCProgramSource ancProgramSource = null;
                // The match compares channel objects by reference. If no source matches,
                // ancProgramSource stays null and the dictionary lookup below throws
                // ArgumentNullException.
                foreach (var programSource in worldCompilation.ANCProgramSourceList[deviceTypeId])
                {
                    if (programSource.LowestOutputChannel == anc.SourceChannel)
                    {
                        ancProgramSource = programSource;
                        break;
                    }
                }

                //Get ANC Bundle assignment info for ProgramSource i.e. Bundle and BundleChannel
                var bundleAssignment = worldCompilation.ANCBundleAssignments[ancProgramSource];

                //Initialize ConfigBlockANC
                var ancMonitoringDefinition = new ConfigBlockANCMonitoringDefinition(
                                                    deviceTypeId,
                                                    ancProgramSource.LowestOutputChannel.ChannelNumber,
                                                    bundleAssignment.Bundle,
                                                    bundleAssignment.BundleChannel,
                                                    anc.MinimumCompensation,
                                                    anc.MaximumCompensation,
                                                    Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion
                                                    );

                //add to world config blocks
                AddWorldConfigBlock(worldCompilation, ancMonitoringDefinition);

                // This collects the primary definition and, if there is one, the secondary
                // definition, keyed by the ANC device itself. Every amplifier this ANC drives can
                // then be found from the ANC.
                List<ConfigBlockANCMonitoringDefinition> ancMonitorDefs = new List<ConfigBlockANCMonitoringDefinition>();
                ancMonitorDefs.Add(ancMonitoringDefinition);

                // Several ANCs can sit on one amplifier, so the per-amplifier list is created on
                // first use and appended to after that.
                if (!worldCompilation.AmplifierANCMonitoringDefinitions.ContainsKey(deviceTypeId))
                {
                    worldCompilation.AmplifierANCMonitoringDefinitions.Add(deviceTypeId, new List<ConfigBlockANCMonitoringDefinition>());
                }

                worldCompilation.AmplifierANCMonitoringDefinitions[deviceTypeId].Add(ancMonitoringDefinition);

                // Check for a secondary amplifier, if present add a definition as well.
                if(anc.NetworkedAmplifierProcessor.Secondary != null)
                {
                    // Create the config block.
                    var secondaryDeivceTypeId = anc.NetworkedAmplifierProcessor.Secondary.GetDeviceTypeId();
                    // The secondary amplifier gets the same channel, bundle and bundle channel as
                    // its primary. Only the device type id differs.
                    var ancMonitoringDefinition2 = new ConfigBlockANCMonitoringDefinition(
                                                    secondaryDeivceTypeId,
                                                    ancProgramSource.LowestOutputChannel.ChannelNumber,
                                                    bundleAssignment.Bundle,
                                                    bundleAssignment.BundleChannel,
                                                    anc.MinimumCompensation,
                                                    anc.MaximumCompensation,
                                                    Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);

                    AddWorldConfigBlock(worldCompilation, ancMonitoringDefinition2);
                    ancMonitorDefs.Add(ancMonitoringDefinition2);

                    if (!worldCompilation.AmplifierANCMonitoringDefinitions.ContainsKey(secondaryDeivceTypeId))
                    {
                        worldCompilation.AmplifierANCMonitoringDefinitions.Add(secondaryDeivceTypeId, new List<ConfigBlockANCMonitoringDefinition>());
                    }

                    worldCompilation.AmplifierANCMonitoringDefinitions[secondaryDeivceTypeId].Add(ancMonitoringDefinition2);
                }

                // Manage the all the amplifiers associated with this ANC.
                worldCompilation.ANCMonitoringDefinitions.Add(anc.GetDeviceTypeId(), ancMonitorDefs);
            }
        }


        /// <summary>
        /// Sequence numbers follow the enumeration order of the LSIs, starting at 0. Reordering the
        /// LSIs changes which MAC address each one gets.
        /// </summary>
        private void CreateEmergencySubsystemMACAddressList(WorldCompilation worldCompilation)
        {
            byte sequenceNumber = 0x00;

            //get Emergency Subsystem MAC address list
            foreach (var lsi in worldCompilation.World.LSIs)
            {
                //Create new block with Id of LSI and its corresponding emergency sybsystem MAC address
                worldCompilation.EmergencySubsystemMACAddressConfigBlocks.Add(
                    lsi.GetDeviceTypeId(), 
                    new ConfigBlockEmergencySubsystemMACAddress(
                        lsi.DeviceType, 
                        lsi.Id, 
                        BundleAllocation.GetEmergencySubsystemMACAddress(sequenceNumber),
                        Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion
                        )
                    );

                // Because the counter is a byte, it wraps back to 0 after 256 LSIs, and addresses
                // would then repeat.
                sequenceNumber++;
            }
        }
        
        /// <summary>
        /// The mute message gets no id and no block. The others are numbered from 256 upward in
        /// enumeration order, so the first non-mute message gets 256, the next 257, and so on.
        /// </summary>
        private void CreateEmergencyMessageList(WorldCompilation worldCompilation)
        {
            //message Id's start at 256
            ushort messageId = 256;

            //get Emergency Messages
            foreach (var emergencyMessage in worldCompilation.World.EmergencyMessages)
            {
                ///skip mute
                if (emergencyMessage != worldCompilation.World.EmergencyMessages.MuteMessage)
                {
                    //cycle through all emergency message audio files to create a list of audio file ids (id is combination of AudioFileType and AudioFileNo)
                    List<uint> audioFileIdList = new List<uint>();

                    foreach (var emergencyMessageAudioFile in emergencyMessage.EmergencyMessageAudioFiles)
                    {
                        uint audioFileId = 0;

                        // A positive pause length makes this entry a silence file whose number is
                        // the pause in seconds. The ushort cast cuts off any length above 65535.
                        if (emergencyMessageAudioFile.PauseDurationInSeconds > 0)
                        {
                            audioFileId = ConfigBlockAudioFile.CreateIdForAudioFile(AudioFileTypes.Pause, (ushort) emergencyMessageAudioFile.PauseDurationInSeconds);
                        }
                        else
                        {
                            audioFileId = ConfigBlockAudioFile.CreateIdForAudioFile(emergencyMessageAudioFile.AudioFile.AudioFileType, emergencyMessageAudioFile.AudioFile.AudioFileNo);
                        }
                        
                        audioFileIdList.Add(audioFileId);
                    }

                    //create emergency message config block containing assigned MessageId, MessageName, and list of audio file ids
                    var ewMessageConfigBlock = new ConfigBlockEmergencyMessage(
                                                    messageId, 
                                                    emergencyMessage.Name, 
                                                    audioFileIdList,
                                                    Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);

                    worldCompilation.EmergencyMessageConfigBlocks.Add(emergencyMessage, ewMessageConfigBlock);

                    //add to world config blocks
                    AddWorldConfigBlock(worldCompilation, ewMessageConfigBlock);

                    //Assigned Id to EmergencyMessage to make it easier to find the message config block using assigned Id
                    emergencyMessage.MessageId = messageId;

                    //update the Emergency Message in the database since Message Id has been assigned
                    UpdateCoreCommand.Execute(emergencyMessage, true);

                    //increment the messageId
                    messageId++;
                }
            }
        }
        
        /// <summary>
        /// Handle ids are assigned as 1000 plus the handle's position, and the device lists are
        /// indexed by HandleId - 1000. Handle 1000 uses list 0, and handle 1003 uses list 3.
        /// </summary>
        private void CreateControlHandleList(WorldCompilation worldCompilation)
        {
            //create control handle list if any control handles are defined
            if (worldCompilation.World.ControlHandles.Count > 0)
            {
                // create a list of lists of config structure devices - one for each control handle
                List<List<ConfigStructureDevice>> deviceLists = new List<List<ConfigStructureDevice>>(worldCompilation.World.ControlHandles.Count);

                // The list count is the same as the handle count, so each handle's HandleId - 1000
                // is a valid index.
                for (int i = 0; i < worldCompilation.World.ControlHandles.Count; i++)
                {
                    deviceLists.Add(new List<ConfigStructureDevice>());
                }

                // create a list of control handle config blocks - one for each control handle
                worldCompilation.ControlHandleConfigBlocks = new List<ConfigBlockControlHandle>(worldCompilation.World.ControlHandles.Count);

                //set Ids for control handles. this is done now so that we do not have to worry about database ids which may not start from 0
                uint handleId = (uint)ControlHandleIdStartingValues.Control;

                // Ids are reassigned before any device is scanned. A handle referenced by a device
                // but missing from World.ControlHandles keeps an old id and can index past the end
                // of the lists.
                foreach (var controlHandle in worldCompilation.World.ControlHandles)
                {
                    controlHandle.HandleId = handleId;

                    //update the control handle in the database since Handle Id has been assigned
                    UpdateCoreCommand.Execute(controlHandle, true);

                    handleId++;
                } 

                // iterate through each device capable of containing control handles and record the device if it uses this control handle
                // do VI6's

                foreach (VI6 vi6 in worldCompilation.World.VI6s)
                {
                    ConfigStructureDevice deviceConfigStructure = new ConfigStructureDevice(DeviceType.VI6, vi6.Id);

                    // Control Outputs
                    foreach (DeviceControlOutput controlOutput in vi6.ControlOutputs)
                    {
                        if (controlOutput.LogicEventType == LogicOutputEventType.ControlHandle)
                        {
                            ControlHandleLogicEvent controlHandle = controlOutput.GetLogicEvent<ControlHandleLogicEvent>();

                            if (controlHandle.ControlHandle != null)
                            {
                                // Each output widens the handle's output type to the largest range
                                // among the outputs that use it. Inputs do not affect it.
                                ResolveControlHandleOutputType(controlHandle.ControlHandle, controlOutput.OutputType);

                                // get the list times the control handle id from the panel - this is the list of devices which reference this control handle
                                List<ConfigStructureDevice> deviceList = deviceLists[(int)controlHandle.ControlHandle.HandleId - (int)ControlHandleIdOffset.UserControlHandle];

                                // Contains stops a device that uses the same handle on several
                                // outputs from being listed twice. This depends on how
                                // ConfigStructureDevice defines equality.
                                if (!deviceList.Contains(deviceConfigStructure))
                                {
                                    deviceList.Add(deviceConfigStructure);
                                }
                            }
                        }
                    }

                    // Control Inputs
                    foreach (var controlInput in vi6.ControlInputs)
                    {
                        if (controlInput.LogicEventType == LogicInputEventType.ControlHandle)
                        {
                            ControlHandleLogicEvent controlHandle = controlInput.GetLogicEvent<ControlHandleLogicEvent>();

                            AddDeviceUsingControlHandleToDeviceListFromControlHandleLogicEvent(deviceLists, deviceConfigStructure, controlHandle);
                        }
                    }
                }

                // do VI8's
                foreach (VI8 vi8 in worldCompilation.World.VI8s)
                {
                    ConfigStructureDevice deviceConfigStructure = new ConfigStructureDevice(DeviceType.VI8, vi8.Id);

                    // Control Outputs
                    foreach (DeviceControlOutput controlOutput in vi8.ControlOutputs)
                    {
                        if (controlOutput.LogicEventType == LogicOutputEventType.ControlHandle)
                        {
                            ControlHandleLogicEvent controlHandle = controlOutput.GetLogicEvent<ControlHandleLogicEvent>();
                            
                            if (controlHandle.ControlHandle != null)
                            {
                                ResolveControlHandleOutputType(controlHandle.ControlHandle, controlOutput.OutputType);

                                // get the list times the control handle id from the panel - this is the list of devices which references this control handle
                                List<ConfigStructureDevice> deviceList = deviceLists[(int)controlHandle.ControlHandle.HandleId - (int)ControlHandleIdOffset.UserControlHandle];

                                if (!deviceList.Contains(deviceConfigStructure))
                                {
                                    deviceList.Add(deviceConfigStructure);
                                }
                            }
                        }
                    }

                    // Digital Control Inputs - analog not supported
                    foreach (DigitalControlInput controlInput in vi8.ControlInputs)
                    {
                        if (controlInput.LogicEventType == LogicInputEventType.ControlHandle)
                        {
                            ControlHandleLogicEvent controlHandle = controlInput.GetLogicEvent<ControlHandleLogicEvent>();

                            AddDeviceUsingControlHandleToDeviceListFromControlHandleLogicEvent(deviceLists, deviceConfigStructure, controlHandle);
                        }
                    }
                }


                // do VO4s
                foreach (VO4 vo4 in worldCompilation.World.VO4s)
                {
                    ConfigStructureDevice deviceConfigStructure = new ConfigStructureDevice(DeviceType.VO4, vo4.Id);

                    // Control Outputs - no secondary VO4
                    foreach (DeviceControlOutput controlOutput in vo4.ControlOutputs)
                    {
                        if(controlOutput.LogicEventType == LogicOutputEventType.ControlHandle)
                        {
                            ControlHandleLogicEvent controlHandle = controlOutput.GetLogicEvent<ControlHandleLogicEvent>();

                            if (controlHandle.ControlHandle != null)
                            {
                                ResolveControlHandleOutputType(controlHandle.ControlHandle, controlOutput.OutputType);

                                AddDeviceUsingControlHandleToDeviceListFromControlHandleLogicEvent(deviceLists, deviceConfigStructure, controlHandle);
                            }
                        }
                    }

                    // Control Inputs
                    foreach (var controlInput in vo4.ControlInputs)
                    {
                        if (controlInput.LogicEventType == LogicInputEventType.ControlHandle)
                        {
                            ControlHandleLogicEvent controlHandle = controlInput.GetLogicEvent<ControlHandleLogicEvent>();

                            AddDeviceUsingControlHandleToDeviceListFromControlHandleLogicEvent(deviceLists, deviceConfigStructure, controlHandle);
                        }
                    }
                }

                // do VO4e's
                foreach (VO4e vo4e in worldCompilation.World.GetListOfPrimaryVO4es())
                {
                    // Without a secondary, the id stays 0. That structure is only added to a list
                    // when a secondary exists.
                    byte secondaryId = 0;

                    if (vo4e.Secondary != null)
                    {
                        secondaryId = vo4e.Secondary.Id;
                    }
                    ConfigStructureDevice deviceConfigStructureSecondary = new ConfigStructureDevice(DeviceType.VO4e, secondaryId);

                    ConfigStructureDevice deviceConfigStructurePrimary = new ConfigStructureDevice(DeviceType.VO4e, vo4e.Id);

                    // Control Outputs - the message state and fault bit are handled by the primary and the the secondary is used by the non-fault bits
                    foreach (DeviceControlOutput controlOutput in vo4e.ControlOutputs)
                    {
                        if (controlOutput.LogicEventType == LogicOutputEventType.ControlHandle)
                        {
                            ControlHandleLogicEvent controlHandle = controlOutput.GetLogicEvent<ControlHandleLogicEvent>();

                            if (controlHandle.ControlHandle != null)
                            {
                                ResolveControlHandleOutputType(controlHandle.ControlHandle, controlOutput.OutputType);

                                AddDeviceUsingControlHandleToDeviceListFromControlHandleLogicEvent(deviceLists, deviceConfigStructurePrimary, controlHandle);

                                // if the there is a secondary VO4 - it also needs the list to reference this one for the other outputs
                                if (vo4e.Secondary != null)
                                {
                                    AddDeviceUsingControlHandleToDeviceListFromControlHandleLogicEvent(deviceLists, deviceConfigStructureSecondary, controlHandle);
                                }
                            }
                        }
                    }

                    // Control Inputs
                    foreach (var controlInput in vo4e.ControlInputs)
                    {
                        if (controlInput.LogicEventType == LogicInputEventType.ControlHandle)
                        {
                            ControlHandleLogicEvent controlHandle = controlInput.GetLogicEvent<ControlHandleLogicEvent>();

                            AddDeviceUsingControlHandleToDeviceListFromControlHandleLogicEvent(deviceLists, deviceConfigStructurePrimary, controlHandle);
                        }
                    }
                }

                // do GPIO's
                foreach (GPIO1 gpio1 in worldCompilation.World.GPIO1s)
                {
                    ConfigStructureDevice deviceConfigStructure = new ConfigStructureDevice(DeviceType.GPIO1, gpio1.Id);

                    // Control Outputs
                    foreach (DeviceControlOutput controlOutput in gpio1.ControlOutputs)
                    {
                        if (controlOutput.LogicEventType == LogicOutputEventType.ControlHandle)
                        {
                            ControlHandleLogicEvent controlHandle = controlOutput.GetLogicEvent<ControlHandleLogicEvent>();

                            if (controlHandle.ControlHandle != null)
                            {
                                ResolveControlHandleOutputType(controlHandle.ControlHandle, controlOutput.OutputType);

                                AddDeviceUsingControlHandleToDeviceListFromControlHandleLogicEvent(deviceLists, deviceConfigStructure, controlHandle);
                            }
                        }
                    }

                    // The as cast gives null when the option module is absent or not an IM16G, and
                    // its inputs are then skipped.
                    var im16G = gpio1.OptionModule as IM16G;

                    // Control Inputs
                    // control handles on inputs are only supported on the IM16G - so we cast it here.  The inputs are only examined
                    // when the option module is an IM16G.
                    if (im16G != null)
                    foreach (IM16GInput controlInput in im16G.Inputs)
                    {
                        // A null or non-handle logic event gives null here, which the helper
                        // ignores.
                        ControlHandleLogicEvent controlHandle = controlInput.LogicEvent as ControlHandleLogicEvent;

                        AddDeviceUsingControlHandleToDeviceListFromControlHandleLogicEvent(deviceLists, deviceConfigStructure, controlHandle);
                    }
                }

                // create control handle config blocks
                foreach (var controlHandle in worldCompilation.World.ControlHandles)
                {
                    var configBlockControlHandle = new ConfigBlockControlHandle(
                                                       controlHandle.HandleId,
                                                       controlHandle.Name,
                                                       deviceLists[(int)controlHandle.HandleId - (int)ControlHandleIdOffset.UserControlHandle],
                                                       controlHandle.InitialValue,
                                                       (byte)controlHandle.InputSource,
                                                       Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion,
                                                       controlHandle.Description);

                    worldCompilation.ControlHandleConfigBlocks.Add(configBlockControlHandle);

                    // add to world config blocks
                    AddWorldConfigBlock(worldCompilation, configBlockControlHandle);
                }
            }
        }


        /// <summary>
        /// This function adds a device to a control device list depending upon whether the device is using the logic event
        /// associated with the device.  If the event is using the control handle associated with the control device list,
        /// then the device will be added to the list.  
        /// 
        /// This function has no return value.  It is intended that the caller will pass in the device lists.
        /// It is assumed that the caller understands that the logic parameters might be null.
        /// </summary>
        /// <param name="deviceLists">
        /// A list of device lists.  Each device list is a collection of devices using a specific control handle.
        /// </param>
        /// <param name="device">
        /// The device to be added.  This is not necessarily part of the controlHandleLogicEvent.  It is the device
        /// that is subscribing.
        /// </param>
        /// <param name="controlHandleLogicEvent">
        /// The logic event.
        /// </param>
        private static void AddDeviceUsingControlHandleToDeviceListFromControlHandleLogicEvent(List<List<ConfigStructureDevice>> deviceLists, ConfigStructureDevice device, ControlHandleLogicEvent controlHandleLogicEvent)
        {
            // A null event or an event with no handle is skipped, so callers can pass the result
            // of an as cast straight in.
            if (null != controlHandleLogicEvent && null != controlHandleLogicEvent.ControlHandle)
            {
                // get the list times the control handle id from the panel - this is the list of devices which references this control handle
                List<ConfigStructureDevice> deviceList = deviceLists[(int)controlHandleLogicEvent.ControlHandle.HandleId - (int)ControlHandleIdOffset.UserControlHandle];

                if (!deviceList.Contains(device))
                {
                    deviceList.Add(device);
                }
            }
        }


        /// <summary>
        /// A number of different device types may use a control handle.  The control output type of the greatest range will be selected as
        /// the control handle output range of the control handle.
        /// </summary>
        /// <param name="controlHandle">
        /// The control handle that will generate the range values.
        /// </param>
        /// <param name="controlOutputType">
        /// The control output type.
        /// </param>
        private void ResolveControlHandleOutputType(ControlHandle controlHandle, ControlOutputType controlOutputType)
        {
            // Ensure that the controls are not null
            if (null != controlHandle)
            {
                // Establish the range of the existing control handle.
                uint controlHandleOutputTypeRange = ControlIoWrapper.GetCtrlOutputMaximumRangeValue(controlHandle.ControlHandleOutputType) -
                                                    ControlIoWrapper.GetCtrlOutputMinimumRangeValue(controlHandle.ControlHandleOutputType);

                // Get the range for the control output type.
                uint controlOutputTypeRange = ControlIoWrapper.GetCtrlOutputMaximumRangeValue(controlOutputType) - ControlIoWrapper.GetCtrlOutputMinimumRangeValue(controlOutputType);

                // Strictly greater means that when two ranges are equal, the output type already
                // chosen stays.
                if (controlOutputTypeRange > controlHandleOutputTypeRange)
                {
                    // The output type is the new value as it has a greater range.
                    controlHandle.ControlHandleOutputType = controlOutputType;
                }
            }
            // if no logic event or control handle is attached, then delta can be whatever is selected.
        }
    }
}
