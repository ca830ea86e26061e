/*
 * Validates the emergency setup of one world's LSIs and returns every problem as an error message,
 * or an empty list. Any LSI at all requires a master, and all other checks run only with two or
 * more LSIs. For each LSI, a first pass over its subsystem devices (the LSI included) gathers the
 * zones they control or indicate and the devices with no emergency function, and a second pass
 * checks audio outputs and GPIO1 indicators against that. Amplifier processors and control devices
 * that use emergency features without an LSI are then flagged, and finally zones claimed by more
 * than one LSI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.Devices;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleMasterSlaveLSIPerWorld
    {
        /// <summary>
        /// True only for a NetworkedAmplifierProcessor in Seven2One failover mode whose Primary is
        /// set, and both device passes and the amplifier-processor check skip such devices. Any
        /// other device, including a Seven2One processor with no Primary, is validated.
        /// </summary>
        private static bool IgnoreValidation(HardwareDevice device)
        {
            if(device is NetworkedAmplifierProcessor)
            { 
                NetworkedAmplifierProcessor ampProc = device as NetworkedAmplifierProcessor;

                if(ampProc.FailoverMode == AmplifierFailoverMode.Seven2One && ampProc.Primary != null)
                { 
                    return true;
                }
            }

            return false;
        }

        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // Needs only one LSI: if LSI16Manager finds no master, a single world-level error with
            // no resolver is added.
            if(world.LSIs.Count > 0)
            { 
                if(LSI16Manager.GetMaster(world) == null)
                { 
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                    world,
                                                                    Resources.IdErrLSIMasterDeviceNotSet,
                                                                    null,
                                                                    null);
                    validationMessages.Add(validationMessage);
                }
            }

            // Every check below requires at least two LSIs, so a world with one LSI is checked
            // only for its master.
            if (world.LSIs.Count > 1)
            { 
                // Holds, per LSI, the distinct zones taken from its subsystem devices' control
                // outputs, page codes and control inputs. It outlives the per-LSI loop and is read
                // at the end to detect zones shared by several LSIs.
                Dictionary<LSI, List<EmergencyZone>> lsiEmgZoneDict = new Dictionary<LSI, List<EmergencyZone>>();

                // check entire emergency system setup...
                foreach (LSI masterLSI in world.LSIs)
                {
                    // Starts with every zone assigned to the LSI itself, and zones from subsystem
                    // devices are appended below without removing duplicates. The list then
                    // decides both the empty-subsystem error and which output zones count as
                    // covered.
                    List<EmergencyZone> lsiExpecetedZoneList = EmergencyZoneManager.GetAssignedDeviceEmergencyZoneList(masterLSI, EmergencyZoneManager.AssignmentFilter.All);

                    List<HardwareDevice> devices = world.EmergencySystemConfiguration.GetDevices(masterLSI);

                    // Add the LSI as a device for this list
                    devices.Add(masterLSI);
                    
                    // Collects devices of this subsystem that drive no zone and show no emergency
                    // indicator or event; they are reported after both passes.
                    List<HardwareDevice> devicesWithoutEmergenyFunctions = new List<HardwareDevice>();

                    // First pass: for each non-ignored device, collects its controlling zones and
                    // records it if it has no emergency function.
                    foreach (HardwareDevice device in devices)
                    {
                        if(IgnoreValidation(device) == false)
                        { 
                            List<EmergencyZone> deviceEmergencyZones = new List<EmergencyZone>();

                            bool amplifierOverride = false;
                            
                            // GPIO1 and LSI supply zones from control outputs and page codes, and
                            // VI8 from control outputs and control inputs. VoIP1, POTS1 and any
                            // other type supply none here.
                            if (device.DeviceType == DeviceType.GPIO1 ||
                                device.DeviceType == DeviceType.LSI)
                            {
                                // these types can have emg zones assigned as either tx or indicating emg device
                                deviceEmergencyZones.AddRange(EmergencyZoneManager.GetAssignedDeviceEmergencyZoneList(device, EmergencyZoneManager.AssignmentFilter.ControlOutputs));
                                deviceEmergencyZones.AddRange(EmergencyZoneManager.GetAssignedDeviceEmergencyZoneList(device, EmergencyZoneManager.AssignmentFilter.PageCodes));
                            }

                            // Zones on the audio outputs of VoIP1, POTS1 or LSI devices only set
                            // amplifierOverride, which spares the device the no-function check
                            // below. Those zones are not added to the expected list, and one
                            // zone-bearing output is enough to set the flag.
                            if (device.DeviceType == DeviceType.VoIP1 ||
                                device.DeviceType == DeviceType.POTS1 ||
                                device.DeviceType == DeviceType.LSI)
                            { 
                                amplifierOverride = EmergencyZoneManager.GetAssignedDeviceEmergencyZoneList(device, EmergencyZoneManager.AssignmentFilter.Outputs).Count > 0;
                            }

                            if (device.DeviceType == DeviceType.VI8)
                            {
                                deviceEmergencyZones.AddRange(EmergencyZoneManager.GetAssignedDeviceEmergencyZoneList(device, EmergencyZoneManager.AssignmentFilter.ControlOutputs));
                                deviceEmergencyZones.AddRange(EmergencyZoneManager.GetAssignedDeviceEmergencyZoneList(device, EmergencyZoneManager.AssignmentFilter.ControlInputs));
                            }

                            // create map in case the device's indicator emgs are different
                            if(lsiEmgZoneDict.ContainsKey(masterLSI) == false)
                            { 
                                lsiEmgZoneDict.Add(masterLSI, new List<EmergencyZone>());
                            }
                            // A zone is added only if the LSI's list lacks it, so a zone shared by
                            // two devices of one subsystem appears once.
                            foreach(EmergencyZone zone in deviceEmergencyZones)
                            { 
                                if(lsiEmgZoneDict[masterLSI].Contains(zone) == false)
                                { 
                                    lsiEmgZoneDict[masterLSI].Add(zone);
                                }
                            }

                            if (deviceEmergencyZones.Count > 0)
                            {
                                // We need to check if any zones we find on this device are in our list, signifying an LSI
                                // will control it.
                                lsiExpecetedZoneList.AddRange(deviceEmergencyZones);
                            }
                            else if(device is PagingStation == false &&
                                    device is NetworkedAmplifierProcessor == false &&
                                    amplifierOverride == false)
                            { 
                                // check if device has an emergency page code going from it
                                bool hasEmergencyPageCode = true;
                                // Reached only for a device with no collected zones that is
                                // neither a PagingStation nor a NetworkedAmplifierProcessor and
                                // has no emergency zones on its outputs. The flag starts true,
                                // meaning no function found. It is cleared when any of the
                                // device's emergency indicators names an LSI, or when an emergency
                                // event is assigned to a control input.
                                foreach(KeyValuePair<int, EmergencyIndicatorLogicEvent> emIndicator in EmergencyIndicatorManager.GetAllEmergencyIndicators(device))
                                { 
                                    if(emIndicator.Value.LSI != null)
                                    {
                                        hasEmergencyPageCode = false;
                                        break;
                                    }
                                }

                                // The event lookup runs only while the flag is still set, so it is
                                // skipped once an indicator has already cleared it.
                                if(hasEmergencyPageCode && LogicEventManager.IsEmergencyEventAssignedToControlInput(device))
                                { 
                                    hasEmergencyPageCode = false;
                                }

                                // A device still flagged is recorded once, even if it occurs more
                                // than once in the device list.
                                if(hasEmergencyPageCode && devicesWithoutEmergenyFunctions.Contains(device) == false)
                                {
                                    devicesWithoutEmergenyFunctions.Add(device);
                                }
                            }
                        }  
                    }

                    // Example: if the LSI's own lookups return nothing and its other devices are
                    // only VoIP1s and POTS1s, which never add zones, the list stays empty and a
                    // non-master LSI gets this error.
                    if(lsiExpecetedZoneList.Count == 0 && masterLSI.IsMaster == false) // skip validation for primary LSI, as it's probably controlling these devices
                    {
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                        masterLSI,
                                                        string.Format(Resources.IdNoEmergerncyZoneUsedInLSIEmergencySubSystem, masterLSI.Name),
                                                        null,
                                                        ManualResolver);
                        validationMessages.Add(validationMessage);
                    }

                    // now that we have a list of every emg zone assigned/indicated/controlled by this LSI...
                    // find the emg audio output devices assigned to the LSI, and make sure we have indicating emgs assigned
                    // for all the emg zones.

                    List<GPIO1> gpio1DevicesWithIndicators = new List<GPIO1>();

                    // Second pass over the same devices: each non-ignored Output-family device
                    // must have zones, all of them found in lsiExpecetedZoneList. Each non-ignored
                    // GPIO1 is gathered for the indicator check.
                    foreach (HardwareDevice device in devices)
                    {
                        if(IgnoreValidation(device) == false)
                        { 
                            // check audio outputs...
                            if (device.GetDeviceFamily() == DeviceFamily.Output)
                            {
                                List<EmergencyZone> assignedEmgZones = EmergencyZoneManager.GetAssignedDeviceEmergencyZoneList(device, EmergencyZoneManager.AssignmentFilter.All);
                                // Example: an output assigned zones A and B, where only A appears
                                // on the LSI or on a subsystem device's control side, gets one
                                // error, naming B and the LSI. An output with no zones gets the
                                // generic not-using-a-zone error instead.
                                if (assignedEmgZones.Count > 0)
                                {
                                    foreach (EmergencyZone assignedEmgZone in assignedEmgZones)
                                    {
                                        if (lsiExpecetedZoneList.Contains(assignedEmgZone) == false)
                                        {
                                            // create a new specific validation here for when a device's audio outputs are assigned emergency zones that do not have
                                            // entries in any outputs (i.e.: there's no indicating device or multicast control)
                                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                            device,
                                                                            string.Format(Resources.IdEmergenzyZoneIsNotUsedInAnyInputOfTheEmergencySubSystem, assignedEmgZone.Name, masterLSI.Name),
                                                                            null,
                                                                            ManualResolver);
                                            validationMessages.Add(validationMessage);
                                        }
                                    }
                                }
                                else
                                {
                                    // create a new specific validation here for when a device is not assigned any emergency zones in any outputs
                                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                        device,
                                                                        Resources.IdDeviceEmergencySubSystemNotUsingEmergencyZone,
                                                                        null,
                                                                        ManualResolver);
                                    validationMessages.Add(validationMessage);
                                }
                            }

                            if(device.DeviceType == DeviceType.GPIO1)
                            { 
                                // The list is local to this LSI, so a GPIO1 belonging to another
                                // LSI's subsystem is never in it.
                                gpio1DevicesWithIndicators.Add(device as GPIO1);
                            }
                        }
                    }

                    // Check emergency indicators are only on GPIO1s in the same emg sub-system
                    if (masterLSI.IsAnEVariant)
                    {
                        // For e-variant LSIs, each GPIO1 named in an indicator assignment must be
                        // a non-ignored device of this subsystem. One error is added per offending
                        // entry, so a stray GPIO1 listed on two cards gives two errors; entries
                        // with no device or of other types are skipped.
                        foreach(LSI16eIndicatorAssignment card in masterLSI.LSI16eIndicatorAssignments)
                        { 
                            foreach(DeviceIndicatedByAnLSI16eIndicator device in card.AssignedDevices)
                            {
                                if(device.Device != null && device.Device.DeviceType == DeviceType.GPIO1 &&
                                    gpio1DevicesWithIndicators.Contains(device.Device) == false)
                                { 
                                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                        masterLSI,
                                                                        Resources.IdLSIUsesGPIO1IndicatorOutsideEmergencySubSystem,
                                                                        null,
                                                                        ManualResolver);
                                    validationMessages.Add(validationMessage);
                                }
                            }
                        }
                    }

                    // Each recorded device gets its own error, with the resolver opening that
                    // device.
                    if(devicesWithoutEmergenyFunctions.Count > 0)
                    { 
                        // create a new specific validation here for when a device in the Emgs sub-system is not assigned emergency zones or a emergency page code 
                        foreach (HardwareDevice device in devicesWithoutEmergenyFunctions)
                        {
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                device,
                                                                Resources.IdEmergencyInputDeviceWithNoEmergencyFunctionAssigned,
                                                                null,
                                                                ManualResolver);
                            validationMessages.Add(validationMessage);
                        }
                    }
                }
                
                    // Runs once per world, after all LSIs. A non-ignored amplifier processor other
                    // than a VO4e that has any emergency zone but no LSI in the emergency
                    // configuration is an error.
                    foreach(NetworkedAmplifierProcessor ampProc in world.GetNetworkedAmplifierProcessors())
                    {
                        if(IgnoreValidation(ampProc) == false)
                        { 
                            if (ampProc.DeviceType != DeviceType.VO4e)
                            { 
                                // only check Amp Proc as they are excluded from zone validation
                                if(EmergencyZoneManager.GetAssignedDeviceEmergencyZoneList(ampProc, EmergencyZoneManager.AssignmentFilter.All).Count > 0 &&
                                    world.EmergencySystemConfiguration.GetLSI16ForDevice(ampProc) == null)
                                { 
                                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                        ampProc, 
                                                        Resources.IdDeviceUsesEmergencyZoneNeedToBeAssignedToAnLSI, 
                                                        null,
                                                        ManualResolver);
                                    validationMessages.Add(validationMessage);
                                }
                            }
                        }
                    }

                    // check control types...
                    List<HardwareDevice> deviceList = new List<HardwareDevice>();

                    // All VI8, POTS1, VoIP1 and GPIO1 devices of the world are checked here,
                    // whether or not they belong to an LSI subsystem.
                    deviceList.AddRange(world.VI8s);
                    deviceList.AddRange(world.POTS1s);
                    deviceList.AddRange(world.VoIP1s);
                    deviceList.AddRange(world.GPIO1s);

                    foreach (HardwareDevice device in deviceList)
                    {
                        bool deviceUsesZones = false;
                        bool deviceUsesEmgType = false;
                        bool deviceUsesEmgEvent = false;

                        // Zone use and emergency-type use are derived per type. GPIO1 takes zone
                        // use from control outputs or page codes and type use from outputs; VoIP1
                        // and POTS1 take them from control inputs and outputs. A VI8 sets neither,
                        // so only its emergency event can fail it.
                        if (device.DeviceType == DeviceType.GPIO1 ||
                            device.DeviceType == DeviceType.LSI)
                        {
                            // these types can have emg zones assigned as either tx or indicating emg device
                            deviceUsesZones = EmergencyZoneManager.GetAssignedDeviceEmergencyZoneList(device, EmergencyZoneManager.AssignmentFilter.ControlOutputs).Count > 0;
                            deviceUsesZones |= EmergencyZoneManager.GetAssignedDeviceEmergencyZoneList(device, EmergencyZoneManager.AssignmentFilter.PageCodes).Count > 0;
                            deviceUsesEmgType = EmergencyZoneManager.GetAssignedDeviceEmergencyZoneList(device, EmergencyZoneManager.AssignmentFilter.Outputs).Count > 0;

                        }
                        else if (device.DeviceType == DeviceType.VoIP1 || 
                            device.DeviceType == DeviceType.POTS1)
                        {
                            deviceUsesZones = EmergencyZoneManager.GetAssignedDeviceEmergencyZoneList(device, EmergencyZoneManager.AssignmentFilter.ControlInputs).Count > 0;
                            deviceUsesEmgType = EmergencyZoneManager.GetAssignedDeviceEmergencyZoneList(device, EmergencyZoneManager.AssignmentFilter.Outputs).Count > 0;
                        }

                        deviceUsesEmgEvent = LogicEventManager.IsEmergencyEventAssignedToControlInput(device);

                        // Only devices with no LSI in the emergency configuration are reported: at
                        // most one of the zone and page-code errors, the zone error winning, plus
                        // a separate event error. Example: a GPIO1 with zones on both control
                        // outputs and audio outputs, and an emergency event on a control input,
                        // gets two errors.
                        if (world.EmergencySystemConfiguration.GetLSI16ForDevice(device) == null)
                        {
                            // this is independent of master/primary and slave/backup
                            if (deviceUsesZones)
                            {
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                        device,
                                                        Resources.IdDeviceUsesEmergencyZoneNeedToBeAssignedToAnLSI,
                                                        null,
                                                        ManualResolver);
                                validationMessages.Add(validationMessage);
                            }
                            else if (deviceUsesEmgType)
                            {
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                        device,
                                                        Resources.IdDeviceUsesEmergencyPageCodeNeedToBeAssignedToAnLSI,
                                                        null,
                                                        ManualResolver);
                                validationMessages.Add(validationMessage);
                            }

                            if(deviceUsesEmgEvent)
                            { 
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                        device,
                                                        Resources.IdDeviceUsesEmergencyEventNeedToBeAssignedToAnLSI,
                                                        null,
                                                        ManualResolver);
                                validationMessages.Add(validationMessage);
                            }
                        }
                    }

                // Check emergency zones are used in Emgs sub-system in only a single LSI
                List<EmergencyZone> zonesChecked = new List<EmergencyZone>();

                // zonesChecked makes each distinct zone report at most once. On first sight the
                // zone is looked up in every LSI's list, and two or more owners give one error on
                // the zone itself, with no resolver. Example: zone Z held by LSI 1 and LSI 2 is
                // checked while walking LSI 1, yields one error, and is skipped under LSI 2.
                foreach (KeyValuePair<LSI, List<EmergencyZone>> lsiMappedZones in lsiEmgZoneDict)
                {
                    foreach (EmergencyZone ez in lsiMappedZones.Value)
                    {
                        List<LSI> masters = new List<LSI>();

                        if (zonesChecked.Contains(ez) == false)
                        { 
                            foreach (KeyValuePair<LSI, List<EmergencyZone>> mappedZone in lsiEmgZoneDict)
                            {
                                if (mappedZone.Value.Contains(ez))
                                {
                                    masters.Add(mappedZone.Key);
                                }
                            }

                            if (masters.Count > 1)
                            {
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                    ez,
                                                    string.Format(Resources.IdEmergencyZoneIsAssignedToMultipleEmergencySubSystems, ez.Name),
                                                    null,
                                                    null);
                                validationMessages.Add(validationMessage);
                            }

                            zonesChecked.Add(ez);
                        }
                    }
                }
            }

            // Empty when the world has no LSIs, or when it has a master and every other check
            // passes.
            return validationMessages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            // Opens the property dialog of the message's entity as is, which for these messages is
            // an LSI, a hardware device or an amplifier processor.
            Teltetia.Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
