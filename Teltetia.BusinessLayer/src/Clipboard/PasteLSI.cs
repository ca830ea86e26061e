/*
 * Pastes LSI configuration onto another LSI. It copies network addresses, credentials, serial and
 * TCP options, and fault flags. Emergency zone inputs, virtual inputs and, for E variants, IM16
 * option module inputs and indicator assignments are copied too, and each input's zone and message
 * are re-resolved against the target's World, with the World's mute message used when no message
 * resolves. On a full paste (not paste special) the emergency subsystem devices on the clipboard
 * are also pasted. References to those devices are then remapped through a dictionary keyed by the
 * source device's DeviceTypeId. Finally, indicator assignments are trimmed to devices present in
 * the target World. The two public Update methods apply the same remapping from lists of devices
 * pasted elsewhere.
 */
using System.Collections.Generic;
using System.Linq;
using Teltetia.BusinessLayer.Factories;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class PasteLSI : PasteHardwareDevice<LSI>
    {
        private readonly CopyDeviceEmergencyZoneInput copyDeviceEmergencyZoneInput;
        private readonly CopyLSIInput copyLSIInput;
        private readonly CopyLSI16eIndicatorAssignment copyLSI16eIndicatorAssignment;
        private readonly EmergencyMessageResolver emergencyMessageResolver;
        private readonly EmergencyZoneResolver emergencyZoneResolver;

        /// <summary>
        /// Only the configuration settings context is offered for LSI pasting.
        /// </summary>
        public PasteLSI() : base(Manager.LSI16, PasteContexts.ConfigurationSettings)
        {
            copyDeviceEmergencyZoneInput = new CopyDeviceEmergencyZoneInput();
            copyLSIInput = new CopyLSIInput();
            copyLSI16eIndicatorAssignment = new CopyLSI16eIndicatorAssignment();
            emergencyMessageResolver = new EmergencyMessageResolver();
            emergencyZoneResolver = new EmergencyZoneResolver();
        }

        // LSI16e Indicator Assignment mappings
        public void UpdateLSI16eIndicatorAssignments(LSI source, LSI target, List<GPIO1> gpios)
        {
            // Keys are the pasted GPIO1s' own DeviceTypeIds. Dictionary.Add throws if two GPIO1s
            // in the list share a key.
            Dictionary<Devices.DeviceTypeId, HardwareDevice> pastedDevices = new Dictionary<Devices.DeviceTypeId, HardwareDevice>();
            foreach (GPIO1 g in gpios)
            {
                pastedDevices.Add(g.GetDeviceTypeId(), g);
            }

            // The source and target must have the same number of indicator assignments.
            if (source.LSI16eIndicatorAssignments.Count != target.LSI16eIndicatorAssignments.Count ||
                Enumerable.Range(0, source.LSI16eIndicatorAssignments.Count).Any(i =>
                    source.LSI16eIndicatorAssignments[i].AssignedDevices.Count > target.LSI16eIndicatorAssignments[i].AssignedDevices.Count))
            {
                // Besides differing counts, a recopy also happens when any source assignment holds
                // more devices than the target assignment at the same index. This gives the
                // remapping loop below target slots to write into.
                CopyLSI16eIndicatorAssignment copyCrossPoints = new CopyLSI16eIndicatorAssignment();
                copyCrossPoints.Copy(source.LSI16eIndicatorAssignments, target.LSI16eIndicatorAssignments);
            }

            for (int p = 0; p < source.LSI16eIndicatorAssignments.Count; p++)
            {
                for (int b = 0; b < source.LSI16eIndicatorAssignments[p].AssignedDevices.Count; b++)
                {
                    // Null entries and devices not found among the pasted GPIO1s are passed over,
                    // so the target keeps whatever device it already had at that slot.
                    if (source.LSI16eIndicatorAssignments[p].AssignedDevices[b] != null &&
                        pastedDevices.ContainsKey(source.LSI16eIndicatorAssignments[p].AssignedDevices[b].Device.GetDeviceTypeId()))
                    {
                        GPIO1 destination = pastedDevices[source.LSI16eIndicatorAssignments[p].AssignedDevices[b].Device.GetDeviceTypeId()] as GPIO1;
                        target.LSI16eIndicatorAssignments[p].AssignedDevices[b].Device = destination;
                    }
                }
            }
        }

        /// <summary>
        /// Same remapping as the indicator assignments, but for the single adjacent paging station.
        /// It is replaced only when its DeviceTypeId matches one of the supplied paging stations.
        /// </summary>
        public void UpdateLSIAdjacentEmergencyPagingStation(LSI source, LSI target, List<PagingStation> pagingStations)
        {
            Dictionary<Devices.DeviceTypeId, HardwareDevice> pastedDevices = new Dictionary<Devices.DeviceTypeId, HardwareDevice>();
            foreach (PagingStation p in pagingStations)
            {
                pastedDevices.Add(p.GetDeviceTypeId(), p);
            }

            if (source.AdjacentEmergencyPagingStation != null &&
                pastedDevices.ContainsKey(source.AdjacentEmergencyPagingStation.GetDeviceTypeId()))
            {
                target.AdjacentEmergencyPagingStation = pastedDevices[source.AdjacentEmergencyPagingStation.GetDeviceTypeId()] as PagingStation;
            }
        }

        protected override void PasteConfigurationSettings(LSI source, LSI target, bool isPasteSpecial)
        {
            // Each address is rebuilt from its bytes, so the target holds its own IPAddress
            // objects rather than the source's.
            target.IpAddress = new System.Net.IPAddress(source.IpAddress.GetAddressBytes());
            target.SubnetMask = new System.Net.IPAddress(source.SubnetMask.GetAddressBytes());
            target.DefaultGateway = new System.Net.IPAddress(source.DefaultGateway.GetAddressBytes());
            target.HasLocalUPS = source.HasLocalUPS;

            if (source.AdjacentEmergencyPagingStation != null)
            {
                // The station is looked up in the target's World by the source station's Id and
                // type. A full paste can later replace it with the freshly pasted station.
                target.AdjacentEmergencyPagingStation = target.World.FindPagingStationByPagingStationId(source.AdjacentEmergencyPagingStation.Id,
                    source.AdjacentEmergencyPagingStation.DeviceType);
            }
            else
            {
                target.AdjacentEmergencyPagingStation = null;
            }

            target.UserName = source.UserName;
            target.Password = source.Password;
            target.RS232Enabled = source.RS232Enabled;
            target.RS232IsLocal = source.RS232IsLocal;
            target.TCPEnabled = source.TCPEnabled;

            // System Faults
            target.EnableRemoteSystemFaultReset = source.EnableRemoteSystemFaultReset;

            // The system fault reset flag is taken only by a master target; a non-master target
            // keeps its own value.
            if (target.IsMaster)
            {
                target.EnableSystemFaultReset = source.EnableSystemFaultReset;
            }

            target.EnablePoE1FaultAlarm = source.EnablePoE1FaultAlarm;
            target.EnablePoE2FaultAlarm = source.EnablePoE2FaultAlarm;

            // Paste special keeps the target's variant, so later E-variant steps run only when the
            // target was already one.
            if (!isPasteSpecial)
            {
                target.IsAnEVariant = source.IsAnEVariant;
            }

            // Zone inputs are copied first and then each is re-resolved, since the copied zone and
            // message may belong to the source's World.
            copyDeviceEmergencyZoneInput.Copy(source.EmergencyZoneInputs, target.EmergencyZoneInputs);
            foreach (DeviceEmergencyZoneInput dezi in target.EmergencyZoneInputs)
            {
                dezi.EmergencyZone = emergencyZoneResolver.Resolve(dezi.EmergencyZone, target.World);
                dezi.EmergencyMessage = emergencyMessageResolver.Resolve(dezi.EmergencyMessage, target.World);

                if (dezi.EmergencyMessage == null)
                {
                    dezi.EmergencyMessage = target.World.EmergencyMessages.MuteMessage;
                }
            }

            // Clearing first makes the target's connection names an exact replacement of the
            // source's, not a merge.
            target.ConnectionNames.Clear();
            foreach (string item in source.ConnectionNames)
            {
                target.ConnectionNames.Add(item);
            }

            copyLSIInput.Copy(source.VirtualInputs, target.VirtualInputs);

            // Need to resolve emergency zones and messages after pasting.
            foreach (LSIInput input in target.VirtualInputs)
            {
                input.EmergencyZone = emergencyZoneResolver.Resolve(input.EmergencyZone, target.World);
                input.EmergencyMessage = emergencyMessageResolver.Resolve(input.EmergencyMessage, target.World);

                // When Pasting Special only one L16 or not mastering do not want to allow All System.
                if (!PasteManager.pastingWorld)
                {
                    if (target.World.LSIs.Count == 1 || !target.IsMaster)
                    {
                        input.AllSystemEmergencyZones = false;
                    }
                }

                if (input.EmergencyMessage == null)
                {
                    input.EmergencyMessage = target.World.EmergencyMessages.MuteMessage;
                }
            }

            // Both devices must be E variants; on paste special the target's variant was left
            // unchanged, so a non-E target skips the option module and indicator assignments.
            if (source.IsAnEVariant && target.IsAnEVariant)
            {
                IM16 im16 = source.OptionModule as IM16;
                if (im16 != null)
                {
                    // A fresh IM16 replaces the target's option module only when the source has
                    // one; otherwise the target's module is left untouched.
                    IM16 im16Option = new IM16();
                    copyLSIInput.Copy(im16.Inputs, im16Option.Inputs);
                    target.OptionModule = im16Option;

                    // Need to resolve emergency zones and messages after pasting.
                    foreach (LSIInput input in im16Option.Inputs)
                    {
                        // When Pasting Special only one L16 or not mastering do not want to allow All System.
                        if (!PasteManager.pastingWorld)
                        {
                            if (target.World.LSIs.Count == 1 || !target.IsMaster)
                            {
                                input.AllSystemEmergencyZones = false;
                            }
                        }

                        input.EmergencyZone = emergencyZoneResolver.Resolve(input.EmergencyZone, target.World);
                        input.EmergencyMessage = emergencyMessageResolver.Resolve(input.EmergencyMessage, target.World);

                        if (input.EmergencyMessage == null)
                        {
                            input.EmergencyMessage = target.World.EmergencyMessages.MuteMessage;
                        }
                    }
                }

                // Assignments are copied here, still pointing at the source's devices; later steps
                // remap or prune them.
                copyLSI16eIndicatorAssignment.Copy(source.LSI16eIndicatorAssignments, target.LSI16eIndicatorAssignments);
            }

            if (!isPasteSpecial)
            {
                // When a whole World is being pasted, pasted devices keep their source Ids;
                // otherwise they get whatever Ids pasting assigns.
                Dictionary<Devices.DeviceTypeId, HardwareDevice> pastedDevices = 
                    PasteEmergencySystemDevices(target, PasteManager.pastingWorld);

                // This overrides the World lookup done earlier whenever the adjacent station was
                // itself just pasted.
                if (source.AdjacentEmergencyPagingStation != null &&
                pastedDevices.ContainsKey(source.AdjacentEmergencyPagingStation.GetDeviceTypeId()))
                {
                    target.AdjacentEmergencyPagingStation = pastedDevices[source.AdjacentEmergencyPagingStation.GetDeviceTypeId()] as PagingStation;
                }

                // Same slot-by-slot remapping as UpdateLSI16eIndicatorAssignments, this time using
                // the devices pasted just above.
                for (int p = 0; p < source.LSI16eIndicatorAssignments.Count; p++)
                {
                    for (int b = 0; b < source.LSI16eIndicatorAssignments[p].AssignedDevices.Count; b++)
                    {
                        if (source.LSI16eIndicatorAssignments[p].AssignedDevices[b] != null &&
                            pastedDevices.ContainsKey(source.LSI16eIndicatorAssignments[p].AssignedDevices[b].Device.GetDeviceTypeId()))
                        {
                            GPIO1 destination = pastedDevices[source.LSI16eIndicatorAssignments[p].AssignedDevices[b].Device.GetDeviceTypeId()] as GPIO1;
                            target.LSI16eIndicatorAssignments[p].AssignedDevices[b].Device = destination;
                        }
                    }
                }

                // The emergency indicators tied to the copied LSI in its own World are cloned onto
                // the target, with pastedDevices used to remap their references.
                LSI original = ClipboardManager.Original as LSI;
                if (original != null)
                {
                    List<HardwareDevice> indicators = original.World.EmergencySystemConfiguration.GetDevices(original);
                    foreach (HardwareDevice indicator in indicators)
                    {
                        EmergencyIndicatorManager.CloneEmergencyIndicator(indicator, original, target, pastedDevices);
                    }
                }
            }

            if (source.IsAnEVariant && target.IsAnEVariant)
            {
                // Walking backwards lets RemoveAt drop entries without skipping the next one. For
                // example, with three assignments, removing index 2 leaves indexes 0 and 1 still
                // to visit.
                for (int p = target.LSI16eIndicatorAssignments.Count - 1; p >= 0; p--)
                {
                    LSI16eIndicatorAssignment assignment = target.LSI16eIndicatorAssignments[p];

                    // remove assigned devices that don't have a L16 target
                    for (int x = assignment.AssignedDevices.Count - 1; x >= 0; x--)
                    {
                        // Each assigned device is rebound to the GPIO1 with the same Id in the
                        // target's World; any Id not found there is removed.
                        GPIO1 device = target.World.FindGPIO1ById(assignment.AssignedDevices[x].Device.Id);
                        if (device == null)
                        {
                            assignment.AssignedDevices.RemoveAt(x);
                            continue;
                        }

                        assignment.AssignedDevices[x].Device = device;
                    }

                    // remove indicator if it has no target
                    if (assignment.AssignedDevices.Count == 0)
                    {
                        target.LSI16eIndicatorAssignments.RemoveAt(p);
                    }
                }
            }
        }

        /// <summary>
        /// LSI has no audio or live control settings, so this override does nothing.
        /// </summary>
        protected override void PasteAudioAndLiveControlSettings(LSI source, LSI target)
        {
        }

        /// <summary>
        /// Returns an empty dictionary when the clipboard holds no emergency subsystem item.
        /// Otherwise it maps each source device's DeviceTypeId to the device pasted into the
        /// target's World.
        /// </summary>
        private Dictionary<Devices.DeviceTypeId, HardwareDevice> PasteEmergencySystemDevices(LSI target, bool cloneIds)
        {
            Dictionary<Devices.DeviceTypeId, HardwareDevice> pastedDevices = new Dictionary<Devices.DeviceTypeId, HardwareDevice>();

            EmergencySubSystemPasteItem item = GetPasteItem<EmergencySubSystemPasteItem>(ClipboardManager.PasteItems);
            if (item != null)
            {
                // This notification and the finished notification after the loop bracket the whole
                // batch of device pastes.
                ObserverService.OnPastingCoreDevicesForEmergencySubSystem(this, target);

                List<HardwareDevice> addedDevices = new List<HardwareDevice>();
                foreach (HardwareDevice device in item.EmergencyDevices)
                {
                    // ELD devices and chassis-failover secondaries are never pasted directly; a
                    // secondary is picked up through its primary further down.
                    if (device.DeviceType == Devices.DeviceType.ELD)
                        continue;

                    NetworkedAmplifierProcessor amplifier = device as NetworkedAmplifierProcessor;
                    if (amplifier != null && NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(amplifier) && NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover(amplifier))
                        continue;

                    // Devices the target World cannot take are skipped without error and left out
                    // of the returned map.
                    if (DeviceFactory.CanAdd(target.World, device))
                    {
                        HardwareDevice paste = CopyFactory.Create(device).Copy();
                        if (cloneIds)
                        {
                            paste.Id = device.Id;
                        }

                        // The copy is pasted into the target World, and the object returned by
                        // Paste is the one recorded from here on.
                        paste = PasteFactory.Create(paste.DeviceType).Paste(paste, target.World);

                        addedDevices.Add(paste);
                        pastedDevices.Add(device.GetDeviceTypeId(), paste);

                        NetworkedAmplifierProcessor networkedAmplifierProcessor = paste as NetworkedAmplifierProcessor;
                        if (networkedAmplifierProcessor != null && 
                            NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(amplifier) && 
                            networkedAmplifierProcessor.Secondary != null)
                        {
                            // The secondary goes into the emergency configuration but not into the
                            // returned map.
                            addedDevices.Add(networkedAmplifierProcessor.Secondary as HardwareDevice);
                        }
                    }
                }

                ObserverService.OnPasteFinishedCoreDevicesForEmergencySubSystem(this);

                if (addedDevices.Count > 0)
                {
                    // The target LSI is registered in the emergency configuration before any
                    // device is attached under it.
                    if (!target.World.EmergencySystemConfiguration.Contains(target))
                    {
                        target.World.EmergencySystemConfiguration.AddDevice(target);
                    }

                    for (int i = 0; i < addedDevices.Count; i++)
                    {
                        target.World.EmergencySystemConfiguration.AddDevice(target, addedDevices[i]);
                    }

                    var args = new EmergencySubsystemEventArgs(target, addedDevices);
                    // Observers are told about the change only when at least one device was
                    // actually added.
                    ObserverService.OnEmergencySystemChanged(this, args);
                }
            }

            return pastedDevices;
        }
    }
}
