/*
 * Reads the configuration blocks listed under one LSI root block and copies them into the world
 * model. The LSI-specific setup is in ProcessLSIConfig, which walks the root block's child GUIDs
 * once, in order, and dispatches on each block type. Depending on the type, a block's values go
 * onto the LSI itself, its emergency zone inputs, a new IM16 option module, its virtual inputs,
 * its indicator groups or the emergency system's device list. Zones and messages named by number
 * are resolved through shared helpers, and many of the handled blocks are passed to
 * MarkAsProcessed. Zone definition lists in three formats are applied by overloads, a separate
 * routine sets up a VO4 device from its root block, and each routine ends by running
 * UpdateCoreCommand on what it changed.
 */
using System;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Config {
    public partial class ConfigImporter {

        /// <summary>
        /// Resolves this root block's LSI16, applies descriptions, then handles each child GUID in
        /// list order, so a later block of the same kind overwrites an earlier one's values; for
        /// example, two IP address blocks leave the second block's address on the LSI. Block types
        /// without a branch are skipped. If GetConfigBlock returns a block of another type than the
        /// branch expects, the cast yields null and that GUID is ignored.
        /// </summary>
        private void ProcessLSIConfig(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock) {
            var world = worldConfigExtraction.World;
            var lsi16 = this.GetWorldLSI16(world, rootBlock.Device.Id, true);
            this.ProcessDescriptionsInRootConfigBlock(worldConfigExtraction, lsi16, rootBlock);
            // Found only when the first IM16 inputs block is handled, then reused by any later
            // IM16 block. It has no branch of its own, so it is passed to MarkAsProcessed after
            // the loop, once per call.
            ConfigBlockContactClosure contactClosureConfigBlock = null;
            foreach (var guid in rootBlock.GUIDs) {
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_EMERG_MASTER) {
                    var emergLSIMasterCB = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockEmergencyMaster;
                    if (emergLSIMasterCB != null) {
                        // The master is looked up by the device id stored in the block and can be
                        // an LSI other than this one, while the username and password are stored
                        // on this LSI.
                        Manager.LSI16.SetMaster(world.FindLSIById(emergLSIMasterCB.MasterDevice.DeviceId));
                        lsi16.UserName = emergLSIMasterCB.Username;
                        lsi16.Password = emergLSIMasterCB.Password;
                        this.MarkAsProcessed(emergLSIMasterCB);
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_IPADDRESS) {
                    var ipConfigBlock = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockIPAddress;
                    if (ipConfigBlock != null) {
                        lsi16.IpAddress = ipConfigBlock.IPAddress;
                        lsi16.SubnetMask = ipConfigBlock.NetMask;
                        lsi16.DefaultGateway = ipConfigBlock.Gateway;
                        this.MarkAsProcessed(ipConfigBlock);
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_ADJACENT_EPS) {
                    var apsConfigBlock = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockAdjacentEmergencyPagingStations;
                    if (apsConfigBlock != null) {
                        // Every station that resolves overwrites the previous assignment, so the
                        // last resolvable device in the list wins, and ids that do not resolve
                        // leave the earlier choice in place.
                        foreach (var deviceTypeId in apsConfigBlock.Devices) {
                            var adjacentPagingStation = this.GetWorldPagingStation(world, deviceTypeId, true, true);
                            if (adjacentPagingStation != null) {
                                lsi16.AdjacentEmergencyPagingStation = adjacentPagingStation;
                            }
                        }
                        this.MarkAsProcessed(apsConfigBlock);
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_LSI_INPUTS) {
                    var inputsCB = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockLSIInputs;
                    if (inputsCB != null) {
                        // Only ZoneAlarm inputs are copied here. Inputs of any other type are
                        // passed over, but the whole block is still passed to MarkAsProcessed.
                        for (int i = 0; i < inputsCB.Inputs.Count; i++) {
                            if (inputsCB.Inputs[i].Type == LSIInputs.ZoneAlarm) {
                                // Inputs reaching this branch are indexed four places ahead of
                                // EmergencyZoneInputs, so input 4 maps to zone input 0. An
                                // Emergency input at an index below 4 gives a negative index. An
                                // empty slot at i - 4 is created here before Name and Description
                                // are set.
                                if (lsi16.EmergencyZoneInputs[i - 4] == null) {
                                    lsi16.EmergencyZoneInputs[i - 4] = new DeviceEmergencyZoneInput();
                                }
                                lsi16.EmergencyZoneInputs[i - 4].Name = inputsCB.Inputs[i].Name;
                                lsi16.EmergencyZoneInputs[i - 4].Description = inputsCB.Inputs[i].Description;
                                // The zone is linked only when its number is above
                                // world.MaxZoneId; lower numbers leave the input's EmergencyZone
                                // as it was. Convert.ToByte throws OverflowException for a zone
                                // number above 255.
                                if (inputsCB.Inputs[i].Zone > world.MaxZoneId) {
                                    var zoneIdx = Convert.ToByte(inputsCB.Inputs[i].Zone);
                                    var zone = this.GetEmergencyZoneReferenceCreatingIfNecessary(world, zoneIdx);
                                    lsi16.EmergencyZoneInputs[i - 4].EmergencyZone = zone;
                                }
                                // A state of 256 or more is read as an emergency message number
                                // and resolved to a message. A state below 256 other than Mute
                                // leaves the input's message unchanged.
                                if ((int)inputsCB.Inputs[i].State >= 256) {
                                    var messageIdx = (UInt16)inputsCB.Inputs[i].State;
                                    var message = this.GetEmergencyMessageReferenceCreatingIfNecessary(world, messageIdx);
                                    lsi16.EmergencyZoneInputs[i - 4].EmergencyMessage = message;
                                } else if (inputsCB.Inputs[i].State == EmergencyZoneStates.Mute) {
                                    // Mute links the world's shared mute message rather than a
                                    // numbered one.
                                    lsi16.EmergencyZoneInputs[i - 4].EmergencyMessage = world.EmergencyMessages.MuteMessage;
                                }
                            }
                        }
                        this.MarkAsProcessed(inputsCB);
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DEPRECATED_EDS_INPUT_ZONES) {
                    var zoneCb = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockLegacyEDSInputZones;
                    if (zoneCb != null) {
                        // Unlike the inputs block above, this block's index i maps straight to
                        // EmergencyZoneInputs[i], with no offset of four.
                        for (int i = 0; i < zoneCb.Zones.Length; i++) {
                            if (zoneCb.Zones[i] > world.MaxZoneId) {
                                var zoneIdx = Convert.ToByte(zoneCb.Zones[i]);
                                var zone = this.GetEmergencyZoneReferenceCreatingIfNecessary(world, zoneIdx);
                                // This block can name more zones than the list holds, so the list
                                // grows until it holds index i. This also fills any gap left by
                                // skipped zones (at or below MaxZoneId) at the list end.
                                while (i >= lsi16.EmergencyZoneInputs.Count) {
                                    lsi16.EmergencyZoneInputs.Add(new DeviceEmergencyZoneInput());
                                }
                                lsi16.EmergencyZoneInputs[i].EmergencyZone = zone;
                            }
                        }
                        this.MarkAsProcessed(zoneCb);
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_IM16_INPUTS) {
                    var inputsCB = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockIM16Inputs;
                    if (inputsCB != null) {
                        // Scans every GUID of the root block, not only the ones after this one, so
                        // the contact closure block is found wherever it sits in the list. If
                        // several are present, the last one in the list is kept.
                        if (contactClosureConfigBlock == null) {
                            foreach (var innerGuid in rootBlock.GUIDs) {
                                if (innerGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_CONTACTCLOSURE) {
                                    contactClosureConfigBlock = this.GetConfigBlock(worldConfigExtraction, innerGuid) as ConfigBlockContactClosure;
                                }
                            }
                        }
                        // Each IM16 inputs block installs a fresh IM16 as the option module,
                        // replacing any earlier one, and flags the LSI as an E variant. om.Inputs
                        // is indexed up to inputsCB.Inputs.Count - 1, so the new module must have
                        // at least that many inputs.
                        var om = new IM16();
                        lsi16.OptionModule = om;
                        lsi16.IsAnEVariant = true;
                        for (var i = 0; i < inputsCB.Inputs.Count; i++) {
                            // Bit i of Monitor, Threshold, ContactClosure and ActiveState each
                            // describe input i. For example, a Monitor value of 0x5 marks inputs 0
                            // and 2 as monitored.
                            var isMonitored = ((inputsCB.Monitor & (1 << i)) > 0);
                            var isUsingThreshold = ((inputsCB.Threshold & (1 << i)) > 0);
                            var thresholdState = false;
                            if (contactClosureConfigBlock != null) {
                                thresholdState = ((contactClosureConfigBlock.ContactClosure & (1 << i)) > 0);
                            }
                            var isActive = ((inputsCB.ActiveState & (1 << i)) > 0);
                            // With the threshold bit set, the level is HighRangeMonitored if the
                            // monitor bit is also set, otherwise ContactClosure. With the
                            // threshold bit clear, it is HighRange. For input 0 with Threshold bit
                            // 1 and Monitor bit 1, the result is HighRangeMonitored.
                            om.Inputs[i].LogicLevel = (isUsingThreshold) ? ((isMonitored) ? DigitalControlInputThresholdLevels.HighRangeMonitored : DigitalControlInputThresholdLevels.ContactClosure) : DigitalControlInputThresholdLevels.HighRange;
                            // A set contact closure bit overrides the choice above. So Threshold
                            // bit 0, Monitor bit 1 and ContactClosure bit 1 gives ContactClosure,
                            // not HighRange.
                            if (thresholdState) {
                                om.Inputs[i].LogicLevel = DigitalControlInputThresholdLevels.ContactClosure;
                            }
                            // A set ActiveState bit makes the input active low, and a clear bit
                            // makes it active high.
                            om.Inputs[i].ActiveState = (isActive) ? LSIInputActiveLogicStates.Low : LSIInputActiveLogicStates.High;
                            om.Inputs[i].InputType = LSIInputType.IM16;
                            om.Inputs[i].Name = inputsCB.Inputs[i].Name;
                            om.Inputs[i].Description = inputsCB.Inputs[i].Description;
                            // Channels are numbered from one, so input 0 becomes channel 1 and
                            // input 15 becomes channel 16.
                            om.Inputs[i].Channel = i + 1;
                            // Input types without a case keep the defaults of the new IM16 input,
                            // apart from the fields set above.
                            switch (inputsCB.Inputs[i].Type) {
                                case LSIInputs.ZoneAlarm:
                                case LSIInputs.ZoneSilence:
                                    om.Inputs[i].Function = ((inputsCB.Inputs[i].Type == LSIInputs.ZoneAlarm) ? LSIInputFunctions.Alarm : LSIInputFunctions.Alarm);
                                    if (inputsCB.Inputs[i].Zone > world.MaxZoneId) {
                                        var zoneIdx = Convert.ToByte(inputsCB.Inputs[i].Zone);
                                        var zone = this.GetEmergencyZoneReferenceCreatingIfNecessary(world, zoneIdx);
                                        om.Inputs[i].EmergencyZone = zone;
                                    }
                                    if ((int)inputsCB.Inputs[i].State >= 256) {
                                        var messageIdx = (UInt16)inputsCB.Inputs[i].State;
                                        var message = this.GetEmergencyMessageReferenceCreatingIfNecessary(world, messageIdx);
                                        om.Inputs[i].EmergencyMessage = message;
                                    } else if (inputsCB.Inputs[i].State == EmergencyZoneStates.Mute) {
                                        om.Inputs[i].EmergencyMessage = world.EmergencyMessages.MuteMessage;
                                    }
                                    break;
                                // Only Fault inputs get a fault type and the Fault function. Every
                                // other handled case uses the Alarm function.
                                case LSIInputs.Fault:
                                    om.Inputs[i].Function = LSIInputFunctions.Fault;
                                    om.Inputs[i].Type = inputsCB.Inputs[i].FaultType;
                                    break;
                                // ZoneReset and ControlInput set AllSystemEmergencyZones to false,
                                // while SilenceAll and ResetAll set it to true.
                                case LSIInputs.ZoneReset:
                                    om.Inputs[i].Function = LSIInputFunctions.Alarm;
                                    om.Inputs[i].AllSystemEmergencyZones = false;
                                    break;
                                case LSIInputs.ControlInput:
                                    om.Inputs[i].Function = LSIInputFunctions.Alarm;
                                    om.Inputs[i].AllSystemEmergencyZones = false;
                                    break;
                                case LSIInputs.SilenceAll:
                                    om.Inputs[i].Function = LSIInputFunctions.Alarm;
                                    om.Inputs[i].AllSystemEmergencyZones = true;
                                    break;
                                case LSIInputs.ResetAll:
                                    om.Inputs[i].Function = LSIInputFunctions.Alarm;
                                    om.Inputs[i].AllSystemEmergencyZones = true;
                                    break;
                            }
                        }
                        this.MarkAsProcessed(inputsCB);
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VIRTUAL_INPUTS) {
                    var virtualInputsCB = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockLSIVirtualInputs;
                    if (virtualInputsCB != null) {
                        // The virtual input list is emptied and then refilled with one new
                        // LSIInput per block input before any field is set. The LSI therefore ends
                        // with exactly the block's count, and no earlier virtual input survives.
                        lsi16.VirtualInputs.Clear();
                        BaseList<LSIInput> vInputs;
                        for (int i = 0; i < virtualInputsCB.Inputs.Count; i++) {
                            lsi16.VirtualInputs.Add(new LSIInput());
                        }
                        vInputs = lsi16.VirtualInputs;
                        for (var i = 0; i < virtualInputsCB.Inputs.Count; i++) {
                            // The channel comes from InputChannelNumbers at the same index instead
                            // of i + 1 as for IM16, so that list must have at least Inputs.Count
                            // entries.
                            vInputs[i].Channel = virtualInputsCB.InputChannelNumbers[i];
                            vInputs[i].InputType = LSIInputType.Virtual;
                            vInputs[i].Name = virtualInputsCB.Inputs[i].Name;
                            vInputs[i].Description = virtualInputsCB.Inputs[i].Description;
                            // Same type-to-function mapping as the IM16 inputs above, including
                            // the zone and message resolution for ZoneAlarm and ZoneSilence.
                            switch (virtualInputsCB.Inputs[i].Type) {
                                case LSIInputs.ZoneAlarm:
                                case LSIInputs.ZoneSilence:
                                    vInputs[i].Function = ((virtualInputsCB.Inputs[i].Type == LSIInputs.ZoneAlarm) ? LSIInputFunctions.Alarm : LSIInputFunctions.Alarm);
                                    if (virtualInputsCB.Inputs[i].Zone > world.MaxZoneId) {
                                        var zoneIdx = Convert.ToByte(virtualInputsCB.Inputs[i].Zone);
                                        var zone = this.GetEmergencyZoneReferenceCreatingIfNecessary(world, zoneIdx);
                                        vInputs[i].EmergencyZone = zone;
                                    }
                                    if ((int)virtualInputsCB.Inputs[i].State >= 256) {
                                        var messageIdx = (UInt16)virtualInputsCB.Inputs[i].State;
                                        var message = this.GetEmergencyMessageReferenceCreatingIfNecessary(world, messageIdx);
                                        vInputs[i].EmergencyMessage = message;
                                    } else if (virtualInputsCB.Inputs[i].State == EmergencyZoneStates.Mute) {
                                        vInputs[i].EmergencyMessage = world.EmergencyMessages.MuteMessage;
                                    }
                                    break;
                                case LSIInputs.Fault:
                                    vInputs[i].Function = LSIInputFunctions.Fault;
                                    vInputs[i].Type = virtualInputsCB.Inputs[i].FaultType;
                                    break;
                                case LSIInputs.ZoneReset:
                                    vInputs[i].Function = LSIInputFunctions.Alarm;
                                    vInputs[i].AllSystemEmergencyZones = false;
                                    break;
                                case LSIInputs.ControlInput:
                                    vInputs[i].Function = LSIInputFunctions.Alarm;
                                    vInputs[i].AllSystemEmergencyZones = false;
                                    break;
                                case LSIInputs.SilenceAll:
                                    vInputs[i].Function = LSIInputFunctions.Alarm;
                                    vInputs[i].AllSystemEmergencyZones = true;
                                    break;
                                case LSIInputs.ResetAll:
                                    vInputs[i].Function = LSIInputFunctions.Alarm;
                                    vInputs[i].AllSystemEmergencyZones = true;
                                    break;
                            }
                        }
                        this.MarkAsProcessed(virtualInputsCB);
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DEPRECATED_V16_LSI16_REMOTE_INTERFACE) {
                    var remoteInterfaceCb = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockLSIRemoteInterfaceLegacyV16;
                    if (remoteInterfaceCb != null) {
                        lsi16.RS232Enabled = remoteInterfaceCb.RS232Enabled;
                        // This block format has no local or remote flag for RS232, so RS232 is
                        // recorded as local for it.
                        lsi16.RS232IsLocal = true;
                        lsi16.TCPEnabled = remoteInterfaceCb.TCPEnabled;
                        lsi16.ConnectionNames = remoteInterfaceCb.Names;
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_LSI16_REMOTE_INTERFACE) {
                    var remoteInterfaceCb = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockLSIRemoteInterface;
                    if (remoteInterfaceCb != null) {
                        lsi16.RS232Enabled = remoteInterfaceCb.RS232Enabled;
                        // The newer format carries the RS232 local flag itself. Otherwise the same
                        // four settings are copied as in the branch above.
                        lsi16.RS232IsLocal = remoteInterfaceCb.RS232IsLocal;
                        lsi16.TCPEnabled = remoteInterfaceCb.TCPEnabled;
                        lsi16.ConnectionNames = remoteInterfaceCb.Names;
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DEVICE_FEATURES) {
                    var deviceFeaturesCb = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDeviceFeatures;
                    if (deviceFeaturesCb != null) {
                        // Settings are read by feature key, and a missing key leaves that setting
                        // unchanged. Key 0 enables remote system fault reset when nonzero, and key
                        // 2 does the same for system fault reset.
                        var features = deviceFeaturesCb.Features;
                        if (features.ContainsKey(0)) {
                            lsi16.EnableRemoteSystemFaultReset = features[0] > 0 ? true : false;
                        }
                        if (features.ContainsKey(1)) {
                            // Key 1 is a bit field: bit 0x01 enables the PoE1 fault alarm and bit
                            // 0x02 the PoE2 fault alarm. A value of 3 enables both, and 2 enables
                            // only PoE2.
                            lsi16.EnablePoE2FaultAlarm = (features[1] & 0x02) > 0 ? true : false;
                            lsi16.EnablePoE1FaultAlarm = (features[1] & 0x01) > 0 ? true : false;
                        }
                        if (features.ContainsKey(2)) {
                            lsi16.EnableSystemFaultReset = features[2] > 0 ? true : false;
                        }
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_EMERG_ZONEDEF_LIST) {
                    var emergencyZoneDefBlock = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockEmergencyZoneDefinitionList;
                    if (emergencyZoneDefBlock != null) {
                        // The overload is chosen by the block's static type, so the current format
                        // and the V12 format below each reach their own handler.
                        this.ProcessEmergencyZoneDefinitionBlock(worldConfigExtraction, emergencyZoneDefBlock);
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DEPRECATED_V12_EMERG_ZONEDEF_LIST) {
                    var emergencyZoneDefBlock = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockEmergencyZoneDefinitionListLegacyV12;
                    if (emergencyZoneDefBlock != null) {
                        this.ProcessEmergencyZoneDefinitionBlock(worldConfigExtraction, emergencyZoneDefBlock);
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_LSI16e_INDICATOR_GROUPS) {
                    var indicatorCb = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockLSI16eIndicatorGroups;
                    if (indicatorCb != null) {
                        // Assignments are rebuilt from scratch. Group slot ids start at 2 and
                        // advance for every mapping, including empty ones that add no assignment.
                        // So with an empty second mapping, the first and third mappings get slots
                        // 2 and 4.
                        lsi16.LSI16eIndicatorAssignments.Clear();
                        byte newIndicatorSlotId = 2;
                        foreach (var deviceList in indicatorCb.IndicatorMappings) {
                            if (deviceList.Count > 0) {
                                var assignment = new LSI16eIndicatorAssignment(lsi16, newIndicatorSlotId);
                                // Within a group, device slot ids start at 1 and follow the order
                                // of the device list.
                                byte newDeviceIndicatorSlotId = 1;
                                foreach (var deviceId in deviceList) {
                                    assignment.AssignedDevices.Add(new DeviceIndicatedByAnLSI16eIndicator(newDeviceIndicatorSlotId, this.GetWorldGPIO1(world, deviceId.DeviceId, true)));
                                    newDeviceIndicatorSlotId++;
                                }
                                lsi16.LSI16eIndicatorAssignments.Add(assignment);
                            }
                            newIndicatorSlotId++;
                        }
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_EMERG_DEVICE_LIST) {
                    var deviceListCb = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockEmergencyDeviceList;
                    if (deviceListCb != null) {
                        foreach (var deviceListEntry in deviceListCb.Devices) {
                            // Devices that cannot be found, and any LSI, are skipped. Every other
                            // found device is added to the emergency system configuration under
                            // this LSI.
                            var device = world.FindHardwareDeviceFromDeviceTypeId(deviceListEntry.DeviceTypeId);
                            if ((device != null) && (device.DeviceType != DeviceType.LSI)) {
                                world.EmergencySystemConfiguration.AddDevice(lsi16, device);
                            }
                        }
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_60849) {
                    var masterCountdownTimeBlock = this.GetConfigBlock(worldConfigExtraction, guid) as ConfigBlock60849;
                    if (masterCountdownTimeBlock != null) {
                        // The block is passed to MarkAsProcessed before the check, so it counts as
                        // handled even when it names another LSI.
                        this.MarkAsProcessed(masterCountdownTimeBlock);
                        // This LSI becomes master only if the block carries its id and it is not
                        // already master, which avoids setting the same master twice.
                        if ((masterCountdownTimeBlock.LSIId == lsi16.Id) && (lsi16.IsMaster == false)) {
                            Manager.LSI16.SetMaster(lsi16);
                        }
                    }
                }
            }
            if (contactClosureConfigBlock != null) {
                this.MarkAsProcessed(contactClosureConfigBlock);
            }
            // Runs once after all blocks, so the single update carries every change made to the
            // LSI above.
            UpdateCoreCommand.Execute(lsi16, true);
        }

        /// <summary>
        /// Handles the current zone definition format. For each entry, the zone number is converted
        /// to a byte, which throws above 255, and then resolved. Its name, phased evacuation delay
        /// and description are copied, and an update runs for each zone. The block is passed to
        /// MarkAsProcessed only after all zones are handled.
        /// </summary>
        private void ProcessEmergencyZoneDefinitionBlock(WorldConfigExtraction worldConfigExtraction, ConfigBlockEmergencyZoneDefinitionList emergZoneDefBlock) {
            var world = worldConfigExtraction.World;
            foreach (var emergencyZoneDef in emergZoneDefBlock.EmergencyZones) {
                var zoneIdx = Convert.ToByte(emergencyZoneDef.Zone);
                var zone = this.GetEmergencyZoneReferenceCreatingIfNecessary(world, zoneIdx);
                zone.Name = emergencyZoneDef.Name;
                // The delay is narrowed to ushort, so the zone's field is limited to the range 0
                // to 65535.
                zone.PhasedEvacDelay = (ushort)emergencyZoneDef.PhasedEvacuationDelay;
                zone.Description = emergencyZoneDef.Description;
                UpdateCoreCommand.Execute(zone, true);
            }
            this.MarkAsProcessed(emergZoneDefBlock);
        }

        /// <summary>
        /// Handles the V12 format. It copies the same fields as the current format except the
        /// description, so a zone keeps whatever description it already had.
        /// </summary>
        private void ProcessEmergencyZoneDefinitionBlock(WorldConfigExtraction worldConfigExtraction, ConfigBlockEmergencyZoneDefinitionListLegacyV12 emergZoneDefBlock) {
            var world = worldConfigExtraction.World;
            foreach (var emergencyZoneDef in emergZoneDefBlock.EmergencyZones) {
                var zoneIdx = Convert.ToByte(emergencyZoneDef.Zone);
                var zone = this.GetEmergencyZoneReferenceCreatingIfNecessary(world, zoneIdx);
                zone.Name = emergencyZoneDef.Name;
                zone.PhasedEvacDelay = (ushort)emergencyZoneDef.PhasedEvacuationDelay;
                UpdateCoreCommand.Execute(zone, true);
            }
            this.MarkAsProcessed(emergZoneDefBlock);
        }

        /// <summary>
        /// Handles the V11 format. It sets the same two fields as the V12 overload, name and phased
        /// evacuation delay, with one update per zone and MarkAsProcessed after the loop.
        /// </summary>
        private void ProcessEmergencyZoneDefinitionBlock(WorldConfigExtraction worldConfigExtraction, ConfigBlockEmergencyZoneDefinitionListLegacyV11 emergZoneDefBlock) {
            var world = worldConfigExtraction.World;
            foreach (var emergencyZoneDef in emergZoneDefBlock.EmergencyZones) {
                var zoneIdx = Convert.ToByte(emergencyZoneDef.Zone);
                var zone = this.GetEmergencyZoneReferenceCreatingIfNecessary(world, zoneIdx);
                zone.Name = emergencyZoneDef.Name;
                zone.PhasedEvacDelay = (ushort)emergencyZoneDef.PhasedEvacuationDelay;
                UpdateCoreCommand.Execute(zone, true);
            }
            this.MarkAsProcessed(emergZoneDefBlock);
        }

        /// <summary>
        /// Resolves the VO4 for the root block's device, names it after the root block and switches
        /// its CobraNet output off before updating it. No child GUIDs of the root block are read
        /// here.
        /// </summary>
        private void ProcessVO4Root(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock) {
            var world = worldConfigExtraction.World;
            var vo4 = this.GetWorldVO4(world, rootBlock.Device.Id, true);
            vo4.Name = rootBlock.Name;
            vo4.CobraNetOutputEnabled = false;
            UpdateCoreCommand.Execute(vo4, true);
        }

    }
}
