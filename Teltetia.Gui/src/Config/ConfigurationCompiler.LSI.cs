/*
 * Turns every LSI in the world into a set of configuration blocks and wraps each LSI's set in its
 * own root block. Each block is usually passed both to AddWorldConfigBlock, which registers it on
 * the compilation, and to AddToGuidList, which collects it into the per-LSI list that the root
 * block later wraps. The method reads several lookups on the WorldCompilation (emergency messages,
 * subsystem MAC addresses, zone definitions and zone device lists), so those must already be
 * filled before it runs. AddEmergencyZoneToEmergencyZoneList gathers the zone definitions the
 * LSI's inputs and its peer devices refer to, drops repeats and adds the device to any lookup
 * failure message.
 */
namespace Teltetia.Gui.Config
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Teltetia.BusinessLayer.Managers;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Network.Config;

    public partial class ConfigurationCompiler
    {
        /// <summary>
        /// Builds and registers one ConfigBlockRoot per LSI. The order of the AddToGuidList calls
        /// below fixes the order of the child blocks inside that root. Lookups into the
        /// compilation's dictionaries can throw when an input refers to an emergency message or
        /// zone the compilation does not hold.
        /// </summary>
        private void CreateLSIConfigBlocks(WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            // Each pass is independent except for the shared compilation, whose
            // EmergencyMasterConfigBlock is overwritten on every pass that finds a master.
            foreach (LSI lsi in worldCompilation.World.LSIs)
            {
                // The as cast yields null both when no option module is fitted and when the module
                // is not an IM16, so every later use of im16 is guarded by a null check.
                IM16 im16 = lsi.OptionModule as IM16;

                // Collects only this LSI's child blocks and is handed to the root block at the end
                // of the pass.
                List<ConfigBlockBase> lsiConfigBlockList = new List<ConfigBlockBase>();

                this.AddDescriptionBlock(worldCompilation, lsi, DeviceType.LSI, lsiConfigBlockList);

                // get the LSI16 master
                LSI lsi16Master = LSI16Manager.GetMaster(worldCompilation.World);
                // Stays 0 when the world has no master, so the master ID block is still emitted,
                // carrying 0.
                byte lsi16MasterId = 0;
                if (lsi16Master != null)
                {
                    lsi16MasterId = lsi16Master.Id;
                }

                // LSI16 Master ID
                ConfigBlock60849 configBlockMasterLSI16Id = new ConfigBlock60849(
                    true,
                    DeviceType.LSI,
                    lsi.Id,
                    lsi16MasterId,
                    lsi.World.MaxZoneId,
                    Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
                // Registers the block on the compilation, and the next call also places it in this
                // LSI's list. The same two-step pattern repeats for most blocks below.
                this.AddWorldConfigBlock(worldCompilation, configBlockMasterLSI16Id);
                this.AddToGuidList(lsiConfigBlockList, configBlockMasterLSI16Id);

                // LSI16 Static IP address
                ConfigBlockIPAddress configBlockLSI16IPAddress = new ConfigBlockIPAddress(
                    DeviceType.LSI,
                    lsi.Id,
                    lsi.IpAddress,
                    lsi.SubnetMask,
                    lsi.DefaultGateway,
                    Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
                this.AddWorldConfigBlock(worldCompilation, configBlockLSI16IPAddress);
                this.AddToGuidList(lsiConfigBlockList, configBlockLSI16IPAddress);

                // LSI16 Inputs are 2 configuration blocks.
                // The first block is the function for provided control inputs, that are not on the option modules.
                // The second block is the function for the virtual control inputs, that are on the Option Module, if one is installed.

                // Provided control inputs.
                ConfigStructureLSIInputConfig[] lsiInputConfigArray = new ConfigStructureLSIInputConfig[8];
                // outputs are always set to clear fault and clear alarm
                lsiInputConfigArray[0] = new ConfigStructureLSIInputConfig(
                     null,
                     null,
                     LSIInputs.Fault,
                     EmergencyFaultTypes.TransmissionPath);
                // Slots 0 to 3 hold fixed functions that do not depend on the LSI's settings.
                // Slots 4 to 7 are filled by the loop below.
                lsiInputConfigArray[1] = new ConfigStructureLSIInputConfig(
                     null,
                     null,
                     LSIInputs.Fault,
                     EmergencyFaultTypes.PSUFault);
                lsiInputConfigArray[2] = new ConfigStructureLSIInputConfig(
                     null,
                     null,
                     LSIInputs.ZoneReset,
                     EmergencyFaultTypes.TransmissionPath);
                lsiInputConfigArray[3] = new ConfigStructureLSIInputConfig(
                     null,
                     null,
                     LSIInputs.ResetAll,
                     EmergencyFaultTypes.TransmissionPath);
                // Requires EmergencyZoneInputs to hold at least four entries. Input n lands in
                // slot n + 4, so input 2 fills slot 6.
                for (int index = 0; index < 4; index++)
                {
                    // update so that emergency input functions can specify the emergency message id, but non-emergency LSI functions retain
                    // the feature ID.
                    if (lsi.EmergencyZoneInputs[index].EmergencyZone != null)
                    {
                        byte emergencyZoneMessageID;
                        // A mute message is always encoded as state 1 and needs no lookup. Any
                        // other message must already be a key in EmergencyMessageConfigBlocks, or
                        // the indexer throws.
                        if (lsi.EmergencyZoneInputs[index].EmergencyMessage.IsMuteMessage)
                        {
                            emergencyZoneMessageID = 1;
                        }
                        else
                        {
                            // Takes the MessageId of the message block compiled for this message
                            // and casts it to byte before it is used as the zone state.
                            emergencyZoneMessageID = (byte)(worldCompilation.EmergencyMessageConfigBlocks[lsi.EmergencyZoneInputs[index].EmergencyMessage].MessageId);
                        }

                        // The zone number written is the zone Id shifted by MaxZoneId. For
                        // example, zone Id 3 with MaxZoneId 100 is written as 103.
                        lsiInputConfigArray[index + 4] = new ConfigStructureLSIInputConfig(
                            lsi.EmergencyZoneInputs[index].Name,
                            lsi.EmergencyZoneInputs[index].Description,
                            LSIInputs.ZoneAlarm,
                            (byte)(lsi.EmergencyZoneInputs[index].EmergencyZone.Id + worldCompilation.World.MaxZoneId),
                            (EmergencyZoneStates)emergencyZoneMessageID);
                    }
                    else
                    {
                        // An input with no zone keeps its name and description but is marked
                        // Unused.
                        lsiInputConfigArray[index + 4] = new ConfigStructureLSIInputConfig(
                            lsi.EmergencyZoneInputs[index].Name,
                            lsi.EmergencyZoneInputs[index].Description,
                            LSIInputs.Unused,
                            EmergencyFaultTypes.TransmissionPath);
                    }
                }

                // The block always carries exactly eight input entries, whatever the LSI has
                // configured.
                ConfigBlockLSIInputs configBlockLSIInputs = new ConfigBlockLSIInputs(
                    lsi.Id,
                    lsiInputConfigArray,
                    Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
                this.AddWorldConfigBlock(worldCompilation, configBlockLSIInputs);
                this.AddToGuidList(lsiConfigBlockList, configBlockLSIInputs);
                

                // Virtual Control Inputs
                if(lsi.IsAnEVariant)
                {
                    // Each of the four masks uses bit n for IM16 input n, and all start at zero.
                    // When no IM16 is fitted they stay zero.
                    ushort logicInputsActiveStateBitArray = 0, doNotMonitorBitArray = 0, digitalInputBitArray = 0, priorityMessageBitArray = 0;

                    // 16 lsi input commands total
                    // 16 on the IM16
                    lsiInputConfigArray = new ConfigStructureLSIInputConfig[16];
                    // When an IM16 is present, the loop requires its Inputs to hold at least 16
                    // entries.
                    for (int index = 0; index < 16; index++)
                    {
                        // Without an IM16, all 16 slots become Unused entries with no name, and
                        // the masks stay zero.
                        if (lsi.IsAnEVariant && im16 != null)
                        {
                            // fill the bit arrays.
                            if (im16.Inputs[index].LogicLevel != DigitalControlInputThresholdLevels.TTL)
                            {
                                // Set for every level except TTL, so this bit and the TTL bit
                                // below are mutually exclusive. The mask is passed as the IM16
                                // block's threshold.
                                logicInputsActiveStateBitArray |= (ushort)(1 << index);
                            }
                            if (im16.Inputs[index].LogicLevel == DigitalControlInputThresholdLevels.HighRange)
                            {
                                // HighRange inputs set this bit as well as the threshold bit,
                                // because HighRange is not TTL. For example, input 5 at HighRange
                                // sets 0x0020 in both masks.
                                doNotMonitorBitArray |= (ushort)(1 << index);
                            }
                            if (im16.Inputs[index].Function != LSIInputFunctions.Disabled && im16.Inputs[index].ActiveState == LSIInputActiveLogicStates.Low)
                            {
                                // Only enabled inputs count. An active-low input with function
                                // Disabled leaves this bit clear. The mask is passed as the IM16
                                // block's activeState.
                                priorityMessageBitArray |= (ushort)(1 << index);
                            }
                            if (im16.Inputs[index].LogicLevel == DigitalControlInputThresholdLevels.TTL)
                            {
                                // TTL inputs go only into this mask, which feeds the contact
                                // closure block rather than the IM16 inputs block. Input 0 at TTL
                                // sets 0x0001.
                                digitalInputBitArray |= (ushort)(1 << index);
                            }

                            // Maps the editor function to the device input code. The Alarm and
                            // Reset cases dereference EmergencyZone, so those inputs must have a
                            // zone assigned.
                            switch (im16.Inputs[index].Function)
                            {
                                case LSIInputFunctions.Fault:
                                    // Fault inputs pass their own fault Type instead of a zone and
                                    // a state.
                                    lsiInputConfigArray[index] = new ConfigStructureLSIInputConfig(
                                        im16.Inputs[index].Name,
                                        im16.Inputs[index].Description,
                                        LSIInputs.Fault,
                                        im16.Inputs[index].Type);
                                    break;
                                case LSIInputFunctions.Alarm:
                                    byte emergencyZoneMessageID;
                                    // Same message-to-state encoding as the fixed inputs: 1 for
                                    // mute, otherwise the compiled MessageId.
                                    if (im16.Inputs[index].EmergencyMessage.IsMuteMessage)
                                    {
                                        emergencyZoneMessageID = 1;
                                    }
                                    else
                                    {
                                        emergencyZoneMessageID = (byte)(worldCompilation.EmergencyMessageConfigBlocks[im16.Inputs[index].EmergencyMessage].MessageId);
                                    }
                                    lsiInputConfigArray[index] = new ConfigStructureLSIInputConfig(
                                        im16.Inputs[index].Name,
                                        im16.Inputs[index].Description,
                                        LSIInputs.ZoneAlarm,
                                        (byte)(im16.Inputs[index].EmergencyZone.Id + worldCompilation.World.MaxZoneId),
                                        (EmergencyZoneStates)emergencyZoneMessageID);
                                    break;
                                case LSIInputFunctions.Reset:
                                    // The reset targets the shifted zone number and always uses
                                    // state 0.
                                    lsiInputConfigArray[index] = new ConfigStructureLSIInputConfig(
                                        im16.Inputs[index].Name,
                                        im16.Inputs[index].Description,
                                        LSIInputs.ZoneReset,
                                        (byte)(im16.Inputs[index].EmergencyZone.Id + worldCompilation.World.MaxZoneId),
                                        (EmergencyZoneStates)0);
                                    break;
                                case LSIInputFunctions.SilenceAll:
                                    // Gives ResetAllSystem only when the input covers all system
                                    // zones and this LSI is the master. Any other combination
                                    // gives ResetAll.
                                    lsiInputConfigArray[index] = new ConfigStructureLSIInputConfig(
                                        im16.Inputs[index].Name,
                                        im16.Inputs[index].Description,
                                        im16.Inputs[index].AllSystemEmergencyZones && lsi.IsMaster ? LSIInputs.ResetAllSystem : LSIInputs.ResetAll,
                                        (byte)0,
                                        (EmergencyZoneStates)0);
                                    break;
                                case LSIInputFunctions.ResetAll:
                                    // Gives ResetAll only for an all-system input on the master.
                                    // Otherwise it gives ZoneReset with zone 0.
                                    lsiInputConfigArray[index] = new ConfigStructureLSIInputConfig(
                                        im16.Inputs[index].Name,
                                        im16.Inputs[index].Description,
                                        im16.Inputs[index].AllSystemEmergencyZones && lsi.IsMaster ? LSIInputs.ResetAll : LSIInputs.ZoneReset,
                                        (byte)0,
                                        (EmergencyZoneStates)0);
                                    break;
                                default:
                                    // Disabled and any unlisted function are written as Unused,
                                    // with zone 0 and state 0.
                                    lsiInputConfigArray[index] = new ConfigStructureLSIInputConfig(
                                        im16.Inputs[index].Name,
                                        im16.Inputs[index].Description,
                                        LSIInputs.Unused,
                                        (byte)0,
                                        (EmergencyZoneStates)0);
                                    break;
                            }
                        }
                        else
                        {
                            lsiInputConfigArray[index] = new ConfigStructureLSIInputConfig(
                                null,
                                null,
                                LSIInputs.Unused,
                                (byte)0,
                                (EmergencyZoneStates)0);
                        }
                    }

                    // The masks are renamed on the way in: the non-TTL mask becomes threshold, the
                    // HighRange mask becomes monitor, and the active-low mask becomes activeState.
                    ConfigBlockIM16Inputs configBlockIM16Inputs = new ConfigBlockIM16Inputs(
                        deviceType: lsi.DeviceType,
                        id: lsi.Id,
                        threshold: logicInputsActiveStateBitArray,
                        monitor: doNotMonitorBitArray,
                        activeState: priorityMessageBitArray,
                        inputs: lsiInputConfigArray,
                        generatedByReleaseBuild: Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);

                    this.AddWorldConfigBlock(worldCompilation, configBlockIM16Inputs);
                    this.AddToGuidList(lsiConfigBlockList, configBlockIM16Inputs);

                    // Carries the TTL mask, so the inputs treated as plain digital contacts are
                    // the ones marked here.
                    ConfigBlockContactClosure configBlockContactClosure = new ConfigBlockContactClosure(
                        lsi.DeviceType,
                        lsi.Id,
                        digitalInputBitArray,
                        Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
                    this.AddWorldConfigBlock(worldCompilation, configBlockContactClosure);
                    this.AddToGuidList(lsiConfigBlockList, configBlockContactClosure);
                }
                
                // LSI16 Device Queryable Emergency Zone Device Table
                List<ConfigStructureDevice> emergencyDeviceList = new List<ConfigStructureDevice>();
                // Only the type and Id of each device returned by GetEmergencyDeviceList are kept.
                // The list order is passed through unchanged.
                foreach (HardwareDevice device in GetEmergencyDeviceList(worldCompilation.World, lsi, true))
                {
                    emergencyDeviceList.Add(
                        new ConfigStructureDevice(device.DeviceType, device.Id));
                }
                ConfigBlockEmergencyDeviceList configBlockEmergencyDeviceList = new ConfigBlockEmergencyDeviceList(
                    lsi.DeviceType,
                    lsi.Id,
                    emergencyDeviceList,
                    Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);

                this.AddWorldConfigBlock(worldCompilation, configBlockEmergencyDeviceList);
                this.AddToGuidList(lsiConfigBlockList, configBlockEmergencyDeviceList);

                // LSI16 Virtual Control Inputs
                // virtual control inputs
                lsiInputConfigArray = new ConfigStructureLSIInputConfig[lsi.VirtualInputs.Count];
                // Parallel to the input array: entry n holds the channel of virtual input n. With
                // no virtual inputs, both arrays are empty and the block is still emitted.
                ushort[] channelNumberArray = new ushort[lsi.VirtualInputs.Count];
                for (int index = 0; index < lsi.VirtualInputs.Count; index++)
                {
                    LSIInput lsiInput = lsi.VirtualInputs[index];

                    // Same function mapping as the IM16 switch above, applied to the LSI's own
                    // virtual inputs.
                    switch (lsiInput.Function)
                    {
                        case LSIInputFunctions.Fault:
                            lsiInputConfigArray[index] = new ConfigStructureLSIInputConfig(
                                lsiInput.Name,
                                lsiInput.Description,
                                LSIInputs.Fault,
                                lsiInput.Type);
                            break;
                        case LSIInputFunctions.Alarm:
                            byte emergencyZoneMessageId;
                            if (lsiInput.EmergencyMessage.IsMuteMessage)
                            {
                                emergencyZoneMessageId = 1;
                            }
                            else
                            {
                                // Throws if the message was not compiled into
                                // EmergencyMessageConfigBlocks. Mute messages skip this lookup.
                                emergencyZoneMessageId = (byte)(worldCompilation.EmergencyMessageConfigBlocks[lsiInput.EmergencyMessage].MessageId);
                            }
                            lsiInputConfigArray[index] = new ConfigStructureLSIInputConfig(
                                lsiInput.Name,
                                lsiInput.Description,
                                LSIInputs.ZoneAlarm,
                                (byte)(lsiInput.EmergencyZone.Id + worldCompilation.World.MaxZoneId),
                                (EmergencyZoneStates)emergencyZoneMessageId);
                            break;
                        case LSIInputFunctions.Reset:
                            lsiInputConfigArray[index] = new ConfigStructureLSIInputConfig(
                                lsiInput.Name,
                                lsiInput.Description,
                                LSIInputs.ZoneReset,
                                (byte)(lsiInput.EmergencyZone.Id + worldCompilation.World.MaxZoneId),
                                (EmergencyZoneStates)0);
                            break;
                        case LSIInputFunctions.SilenceAll:
                            lsiInputConfigArray[index] = new ConfigStructureLSIInputConfig(
                                lsiInput.Name,
                                lsiInput.Description,
                                lsiInput.AllSystemEmergencyZones && lsi.IsMaster ? LSIInputs.ResetAllSystem : LSIInputs.ResetAll,
                                (byte)0,
                                (EmergencyZoneStates)0);
                            break;
                        case LSIInputFunctions.ResetAll:
                            lsiInputConfigArray[index] = new ConfigStructureLSIInputConfig(
                                lsiInput.Name,
                                lsiInput.Description,
                                lsiInput.AllSystemEmergencyZones && lsi.IsMaster ? LSIInputs.ResetAll : LSIInputs.ZoneReset,
                                (byte)0,
                                (EmergencyZoneStates)0);
                            break;
                        default:
                            lsiInputConfigArray[index] = new ConfigStructureLSIInputConfig(
                                lsiInput.Name,
                                lsiInput.Description,
                                LSIInputs.Unused,
                                (byte)0,
                                (EmergencyZoneStates)0);
                            break;
                    }
                    // The channel is cast to ushort for the block.
                    channelNumberArray[index] = (ushort)lsiInput.Channel;
                }
                ConfigBlockLSIVirtualInputs configBlockLSIVirtualInputs = new ConfigBlockLSIVirtualInputs(
                    lsi.Id,
                    channelNumberArray,
                    lsiInputConfigArray,
                    Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);

                this.AddWorldConfigBlock(worldCompilation, configBlockLSIVirtualInputs);
                this.AddToGuidList(lsiConfigBlockList, configBlockLSIVirtualInputs);

                // Connection names are sent only when TCP is enabled. Otherwise null is passed,
                // whatever ConnectionNames holds.
                ConfigBlockLSIRemoteInterface configBlockLSIRemoteInterface = new ConfigBlockLSIRemoteInterface(
                    lsi.Id,
                    lsi.RS232Enabled,
                    lsi.RS232IsLocal,
                    lsi.TCPEnabled,
                    lsi.TCPEnabled ? lsi.ConnectionNames.ToArray() : null,
                    Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);

                this.AddWorldConfigBlock(worldCompilation, configBlockLSIRemoteInterface);
                this.AddToGuidList(lsiConfigBlockList, configBlockLSIRemoteInterface);

                // Per-device features
                Dictionary<byte, uint> featureValueDictionary = new Dictionary<byte, uint>();
                // Keys are feature numbers. Dictionary.Add throws on a repeated key, so each
                // feature number can be set only once.
                featureValueDictionary.Add(0, lsi.EnableRemoteSystemFaultReset ? 1u : 0u);

                // Feature 2 is 1 only when system fault reset is enabled, this LSI is the master
                // and the world has more than one LSI. A lone LSI always gets 0.
                featureValueDictionary.Add(2, (uint)((lsi.EnableSystemFaultReset && lsi.IsMaster && lsi.World.LSIs.Count > 1) ? 1 : 0));

                // features 3 and 4 are not assigned to LSI16 devices.

                uint poeFaultVal = 0;
                // The PoE value is a two-bit mask: PoE1 adds 1 and PoE2 adds 2. Both enabled gives
                // 3, and neither gives 0.
                if (lsi.EnablePoE2FaultAlarm)
                {
                    poeFaultVal += 2;
                }
                if (lsi.EnablePoE1FaultAlarm)
                {
                    poeFaultVal += 1;
                }

                // Stored as feature 1, after feature 2.
                featureValueDictionary.Add(1, poeFaultVal);

                ConfigBlockDeviceFeatures configBlockDeviceFeatures = new ConfigBlockDeviceFeatures(lsi.Id, lsi.DeviceType, featureValueDictionary, Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
                this.AddWorldConfigBlock(worldCompilation, configBlockDeviceFeatures);
                this.AddToGuidList(lsiConfigBlockList, configBlockDeviceFeatures);
                
                // Device specific outputs
                ConfigBlockLSIOutputs configBlockLSIOutputs = new ConfigBlockLSIOutputs(
                    lsi.Id,
                    (byte)LSIOutputs.Fault,
                    (byte)LSIOutputs.FaultResetInput,
                    (byte)LSIOutputs.PSUFault,
                    (byte)LSIOutputs.Sounder,
                    (byte)LSIOutputs.VoiceAlarm,
                    (byte)LSIOutputs.TXPathFault,
                    (byte)LSIOutputs.ProtectionFault,
                    Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
                this.AddWorldConfigBlock(worldCompilation, configBlockLSIOutputs);
                this.AddToGuidList(lsiConfigBlockList, configBlockLSIOutputs);

                // The master block is left out when the world has no master. The same master block
                // is built again for each device and replaces the one stored on the compilation.
                DeviceTypeId lsi16MasterDeviceTypeId = default(DeviceTypeId);
                if (lsi16Master != null)
                {
                    // When there is no master, lsi16MasterDeviceTypeId keeps its default value. It
                    // is only read in the non-master branch below, which also requires a master.
                    lsi16MasterDeviceTypeId = lsi16Master.GetDeviceTypeId();
                    worldCompilation.EmergencyMasterConfigBlock = new ConfigBlockEmergencyMaster(
                        lsi16MasterDeviceTypeId,
                        lsi.UserName,
                        lsi.Password,
                        Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
                    this.AddWorldConfigBlock(worldCompilation, worldCompilation.EmergencyMasterConfigBlock);
                    this.AddToGuidList(lsiConfigBlockList, worldCompilation.EmergencyMasterConfigBlock);
                }

                // Expects the compilation to already hold a MAC address block keyed by this LSI's
                // DeviceTypeId.
                ConfigBlockEmergencySubsystemMACAddress configBlockLSI16EmergencySubsystemMACAddress =
                    worldCompilation.EmergencySubsystemMACAddressConfigBlocks[lsi.GetDeviceTypeId()];
                this.AddWorldConfigBlock(worldCompilation, configBlockLSI16EmergencySubsystemMACAddress);
                this.AddToGuidList(lsiConfigBlockList, configBlockLSI16EmergencySubsystemMACAddress);

                // non-master lsi16 config blocks here.
                if (!lsi.IsMaster && lsi16Master != null)
                {
                    ConfigBlockEmergencySubsystemMACAddress configBlockMasterLSI16EmergencySubsystemMACAddress =
                        worldCompilation.EmergencySubsystemMACAddressConfigBlocks[lsi16MasterDeviceTypeId];

                    this.AddWorldConfigBlock(worldCompilation, configBlockMasterLSI16EmergencySubsystemMACAddress);
                    this.AddToGuidList(lsiConfigBlockList, configBlockMasterLSI16EmergencySubsystemMACAddress);
                }

                // CC Emergency Zone List
                List<ConfigStructureEmergencyZoneDefinition> emergencyZondeDefinitionList = new List<ConfigStructureEmergencyZoneDefinition>();

                // handle the connection input emergency zones
                foreach (DeviceEmergencyZoneInput input in lsi.EmergencyZoneInputs)
                {
                    // The input itself is passed along only so that a failed lookup can name it in
                    // the exception message.
                    AddEmergencyZoneToEmergencyZoneList(worldCompilation, emergencyZondeDefinitionList, input.EmergencyZone, lsi, input);
                }
                // handle the IM16 emergency zones
                if (im16 != null)
                {
                    foreach (LSIInput input in im16.Inputs)
                    {
                        AddEmergencyZoneToEmergencyZoneList(worldCompilation, emergencyZondeDefinitionList, input.EmergencyZone, lsi, input);
                    }
                }
                // handle the virtual inputs emergency zones
                foreach (LSIInput lsiInput in lsi.VirtualInputs)
                {
                    AddEmergencyZoneToEmergencyZoneList(worldCompilation, emergencyZondeDefinitionList, lsiInput.EmergencyZone, lsi, lsiInput);
                }

                // IM16G recipient emergency zones
                foreach (GPIO1 gpio1 in worldCompilation.World.GPIO1s)
                {
                    // With one LSI or none, every GPIO1 is included. With several, only GPIO1s
                    // that the emergency system configuration assigns to this LSI are included.
                    if (lsi.World.LSIs.Count <= 1 || lsi.World.EmergencySystemConfiguration.GetLSI16ForDevice(gpio1) == lsi)  // filter out any devices that we know cannot communicate directly with this LSI
                    {
                        // GPIO1s without an IM16G option module contribute nothing.
                        IM16G im16g = gpio1.OptionModule as IM16G;
                        if (im16g != null)
                        {
                            foreach (IM16GInput im16gInput in im16g.Inputs)
                            {
                                switch (im16gInput.LogicEventType)
                                {
                                    case LogicInputEventType.EmergencyZoneAlarm:
                                        // Relies on LogicEventType agreeing with the event's
                                        // runtime type. A mismatch makes the cast null, and
                                        // reading EmergencyZone then throws.
                                        EmergencyZoneAlarmLogicEvent emergencyZoneAlarmLogicEvent = im16gInput.LogicEvent as EmergencyZoneAlarmLogicEvent;
                                        AddEmergencyZoneToEmergencyZoneList(worldCompilation, emergencyZondeDefinitionList, emergencyZoneAlarmLogicEvent.EmergencyZone, gpio1, im16gInput);
                                        break;
                                    case LogicInputEventType.EmergencyZoneReset:
                                        EmergencyZoneResetLogicEvent emergencyZoneResetLogicEvent = im16gInput.LogicEvent as EmergencyZoneResetLogicEvent;
                                        AddEmergencyZoneToEmergencyZoneList(worldCompilation, emergencyZondeDefinitionList, emergencyZoneResetLogicEvent.EmergencyZone, gpio1, im16gInput);
                                        break;
                                }
                            }
                        }
                    }
                }

                // VI8 recipient emergency zones
                foreach (VI8 vi8 in worldCompilation.World.VI8s)
                {
                    // Uses the same LSI filter as the GPIO1 loop.
                    if (lsi.World.LSIs.Count <= 1 || lsi.World.EmergencySystemConfiguration.GetLSI16ForDevice(vi8) == lsi)  // filter out any devices that we know cannot communicate directly with this LSI
                    {
                        // Only alarm and reset events add zones. Other event types are ignored.
                        foreach (DigitalControlInput im16gInput in vi8.ControlInputs)
                        {
                            switch(im16gInput.LogicEventType)
                            {
                                case LogicInputEventType.EmergencyZoneAlarm:
                                    EmergencyZoneAlarmLogicEvent emergencyZoneAlarmLogicEvent = im16gInput.LogicEvent as EmergencyZoneAlarmLogicEvent;
                                    AddEmergencyZoneToEmergencyZoneList(worldCompilation, emergencyZondeDefinitionList, emergencyZoneAlarmLogicEvent.EmergencyZone, vi8, im16gInput);
                                    break;
                                case LogicInputEventType.EmergencyZoneReset:
                                    EmergencyZoneResetLogicEvent emergencyZoneResetLogicEvent = im16gInput.LogicEvent as EmergencyZoneResetLogicEvent;
                                    AddEmergencyZoneToEmergencyZoneList(worldCompilation, emergencyZondeDefinitionList, emergencyZoneResetLogicEvent.EmergencyZone, vi8, im16gInput);
                                    break;
                            }
                        }
                    }
                }

                // Keyed by the LSI's DeviceTypeId, unlike several earlier blocks that take the
                // type and Id separately.
                ConfigBlockEmergencyZoneDefinitionList configBlockEmergencyZoneDefinitionList = new ConfigBlockEmergencyZoneDefinitionList(
                    lsi.GetDeviceTypeId(),
                    emergencyZondeDefinitionList,
                    Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
                this.AddWorldConfigBlock(worldCompilation, configBlockEmergencyZoneDefinitionList);
                this.AddToGuidList(lsiConfigBlockList, configBlockEmergencyZoneDefinitionList);

                // Emergency Zone Device Lists
                foreach (ConfigBlockEmergencyZoneDeviceList configBlockEmergencyZoneDeviceList in worldCompilation.EmergencyZoneDeviceListConfigBlocks.Values)
                {
                    this.AddToGuidList(lsiConfigBlockList, configBlockEmergencyZoneDeviceList);
                }

                // Adjacent Emergency Paging Stations
                List<DeviceTypeId> adjacentEmergencyStationList = new List<DeviceTypeId>();
                // The list holds at most one station and is empty when none is set. The block is
                // still emitted when it is empty.
                if (lsi.AdjacentEmergencyPagingStation != null)
                {
                    adjacentEmergencyStationList.Add(lsi.AdjacentEmergencyPagingStation.GetDeviceTypeId());
                }
                ConfigBlockAdjacentEmergencyPagingStations configBlockAdjacentEmergencyPagingStations = new ConfigBlockAdjacentEmergencyPagingStations(
                    adjacentEmergencyStationList,
                    Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
                this.AddWorldConfigBlock(worldCompilation, configBlockAdjacentEmergencyPagingStations);
                this.AddToGuidList(lsiConfigBlockList, configBlockAdjacentEmergencyPagingStations);

                // Emergency message blocks are included only when a remote interface (RS232 or
                // TCP) is enabled. They go into the list only, without AddWorldConfigBlock.
                if (lsi.RS232Enabled || lsi.TCPEnabled)
                {
                    // Emergency Messages
                    foreach (ConfigBlockEmergencyMessage configBlockEmergencyMessage in worldCompilation.EmergencyMessageConfigBlocks.Values)
                    {
                        AddToGuidList(lsiConfigBlockList, configBlockEmergencyMessage);
                    }
                }

                if (lsi.IsAnEVariant)
                {
                    // LSI16e Indicator Groups
                    // for each indicator channel, add each the device type id to the group.
                    List<List<DeviceTypeId>> indicatorGroups = new List<List<DeviceTypeId>>();
                    // Creates 15 empty groups for indicator channels 2 to 16. Group index is
                    // channel minus 2, so channel 2 is index 0 and channel 16 is index 14.
                    for (byte i = 2; i <= 16; i++)
                    {
                        indicatorGroups.Add(new List<DeviceTypeId>());
                    }

                    foreach (LSI16eIndicatorAssignment assignment in lsi.LSI16eIndicatorAssignments)
                    {
                        // An assignment whose IndicatorChannel lies outside 2 to 16 makes the list
                        // indexer throw.
                        List<DeviceTypeId> assignmentList = indicatorGroups[assignment.IndicatorChannel - 2];

                        foreach (DeviceIndicatedByAnLSI16eIndicator indicatedDevice in assignment.AssignedDevices)
                        {
                            // A device assigned twice to the same channel is added twice, because
                            // nothing checks for repeats.
                            assignmentList.Add(indicatedDevice.Device.GetDeviceTypeId());
                        }
                    }

                    ConfigBlockLSI16eIndicatorGroups configBlockLSI16eIndicatorGroups = new ConfigBlockLSI16eIndicatorGroups(
                        lsi.GetDeviceTypeId(),
                        indicatorGroups,
                        Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
                    this.AddWorldConfigBlock(worldCompilation, configBlockLSI16eIndicatorGroups);
                    this.AddToGuidList(lsiConfigBlockList, configBlockLSI16eIndicatorGroups);
                }

                // LSI16 Input/Output Comm Settings
                this.AddGeneralTimeoutBlocks(lsiConfigBlockList);

                // LSI16 Emergency Paging Priority Threshold
                this.AddEmergencyPagingPriorityThresholdBlock(lsiConfigBlockList);

                // LSI16 Max Emergency Memory Allocation
                this.GenerateDeviceTableSizeConfigBlock(worldCompilation, DeviceType.LSI, lsi.Id, lsiConfigBlockList);

                // add the system password convention block for the LSI16

                this.AddSystemPasswordBlock(lsiConfigBlockList);

                // Built after every child block has been collected, so the root holds the complete
                // list in the order the blocks were added.
                ConfigBlockRoot configBlockRootLsi16 = new ConfigBlockRoot(
                    configId: configId,
                    name: lsi.Name,
                    deviceType: DeviceType.LSI,
                    id: lsi.Id,
                    blocks: lsiConfigBlockList,
                    generatedByReleaseBuild: Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
                this.AddWorldConfigBlock(worldCompilation, configBlockRootLsi16);
            }
        }


        /// <summary>
        /// Adds the compiled definition for a zone at most once, ignoring a null zone and any zone
        /// with Id 0 or below. Repeats are detected with List.Contains on the stored definition
        /// objects, which costs a linear scan per call.
        /// </summary>
        private static void AddEmergencyZoneToEmergencyZoneList(WorldCompilation worldCompilation, List<ConfigStructureEmergencyZoneDefinition> emergencyZoneList, EmergencyZone emergencyZone, HardwareDevice device, object item)
        {
            try
            {
                // Zone Id 0 never reaches the dictionary lookup, so it cannot throw.
                if (emergencyZone != null && emergencyZone.Id > 0)
                {
                    // Throws KeyNotFoundException when the zone was not compiled into
                    // EmergencyZoneDefinitionDictionary. The handler below catches it.
                    ConfigStructureEmergencyZoneDefinition emergencyZoneConfig = worldCompilation.EmergencyZoneDefinitionDictionary[emergencyZone.Id];
                    if (!emergencyZoneList.Contains(emergencyZoneConfig))
                    {
                        emergencyZoneList.Add(emergencyZoneConfig);
                    }
                }
            }
            catch (KeyNotFoundException ex)
            {
                // Rethrows as a plain Exception whose message names the device's DeviceTypeId and
                // the ToString text of the input that referred to the missing zone.
                throw new Exception(ex.Message + " caused with " + device.GetDeviceTypeId().ToString() + " on: " + item.ToString(), ex.InnerException);
            }
        }
    }
}
