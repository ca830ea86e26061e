/*
 * Works out which emergency zones each hardware device refers to, and whether a zone is in use
 * anywhere in its world. GetAssignedDeviceEmergencyZoneList switches on the device type and joins
 * the results of the private GetDeviceEmergencyZoneList overloads. Each overload scans one kind of
 * collection, such as control outputs, inputs, page codes or audio channels, and is gated by an
 * AssignmentFilter through PassFilter. DeviceUsesEmergencyZone tests membership in that list, and
 * GetEmergencySubSystemLSI runs that test for every LSI to pick the LSI a device belongs to. The
 * methods shown are static and keep nothing between calls.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
    public class EmergencyZoneManager : BaseManager
    {
        /// <summary>
        /// Selects which kind of source the zone collectors read; All accepts every kind. Each
        /// overload checks one value, and the control-input overloads split their entries between
        /// PageCodes and ControlInputs.
        /// </summary>
        public enum AssignmentFilter
        {
            Outputs,
            PageCodes,
            ControlInputs,
            ControlOutputs,
            VirtualInputs,
            All
        };

        /// <summary>
        /// Runs three checks in order: LSIs, then GPIO1s, then alarm logic events. It returns true
        /// at the first hit, so later checks run only when earlier ones find nothing.
        /// </summary>
        public static bool IsEmergencyZoneUsed(EmergencyZone emergencyZone)
        {
            if (IsEmergencyZoneUsedByLSIs(emergencyZone))
            {
                return true;
            }

            if (IsEmergencyZoneUsedByGPIO1s(emergencyZone))
            {
                return true;
            }

            if (IsEmergencyZoneAssignedToAnyEmergencyZoneAlarmLogicEvents(emergencyZone))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Walks every LSI in the zone's world and hands the per-device test to LSI16Manager. A
        /// null zone returns false without looking at any device.
        /// </summary>
        public static bool IsEmergencyZoneUsedByLSIs(EmergencyZone emergencyZone)
        {
            if (emergencyZone != null)
            {
                foreach (LSI lsi in emergencyZone.World.LSIs)
                {
                    if (LSI16Manager.IsEmergencyZoneUsed(emergencyZone, lsi))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same shape as the LSI check, but walks the world's GPIO1 devices and delegates to
        /// GPIO1Manager. A null zone gives false.
        /// </summary>
        public static bool IsEmergencyZoneUsedByGPIO1s(EmergencyZone emergencyZone)
        {
            if (emergencyZone != null)
            {
                foreach (GPIO1 gpio1 in emergencyZone.World.GPIO1s)
                {
                    if (GPIO1Manager.IsEmergencyZoneUsed(emergencyZone, gpio1))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reads emergencyZone.World without a null check, so the zone must not be null here. It
        /// compares each EmergencyZoneAlarm input event's zone with the given zone using ==.
        /// </summary>
        public static bool IsEmergencyZoneAssignedToAnyEmergencyZoneAlarmLogicEvents(EmergencyZone emergencyZone)
        {
            foreach (EmergencyZoneAlarmLogicEvent emergencyZoneAlarmLogicEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<EmergencyZoneAlarmLogicEvent>(emergencyZone.World, LogicInputEventType.EmergencyZoneAlarm))
            {
                if (emergencyZoneAlarmLogicEvent.EmergencyZone == emergencyZone)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when the caller asked for All or for exactly this category. For example, filter
        /// PageCodes with item ControlInputs gives false, so that collector returns an empty list.
        /// </summary>
        private static bool PassFilter(AssignmentFilter filter, AssignmentFilter item)
        {
            return filter == AssignmentFilter.All || filter == item;                
        }

        /// <summary>
        /// Collects zones only under the ControlOutputs category. An output counts only when its
        /// event type is EmergencyMessage and its event is an EmergencyMessageLogicEvent with a
        /// zone set. Repeated zones are kept.
        /// </summary>
        private static List<EmergencyZone> GetDeviceEmergencyZoneList(BaseList<DeviceControlOutput> controlOutputs, AssignmentFilter filter)
        {
            List<EmergencyZone> list = new List<EmergencyZone>();

            if (PassFilter(filter, EmergencyZoneManager.AssignmentFilter.ControlOutputs))
            {
                // Check for EmergencyZone assignment.
                for (int i = 0; i < controlOutputs.Count; i++)
                {
                    // Both the declared event type and the runtime event class must agree. An
                    // output typed EmergencyMessage whose event has a different class is skipped
                    // by the null check below.
                    if (controlOutputs[i].LogicEventType == LogicOutputEventType.EmergencyMessage)
                    {
                        EmergencyMessageLogicEvent emergencyMessage = controlOutputs[i].LogicEvent as EmergencyMessageLogicEvent;
                        if (emergencyMessage != null)
                        {
                            if (emergencyMessage.EmergencyZone != null)
                            {
                                list.Add(emergencyMessage.EmergencyZone);
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Option-module inputs are filed under ControlInputs. Alarm and reset events both count as
        /// using their zone, and duplicates are not removed.
        /// </summary>
        private static List<EmergencyZone> GetDeviceEmergencyZoneList(BaseList<IM16GInput> im16Inputs, AssignmentFilter filter)
        {
            List<EmergencyZone> list = new List<EmergencyZone>();

            if (PassFilter(filter, AssignmentFilter.ControlInputs))
            {
                for (int i = 0; i < im16Inputs.Count; i++)
                {
                    if (im16Inputs[i].LogicEventType == LogicInputEventType.EmergencyZoneAlarm)
                    {
                        EmergencyZoneAlarmLogicEvent emergencyAlarm = im16Inputs[i].LogicEvent as EmergencyZoneAlarmLogicEvent;
                        if (emergencyAlarm != null)
                        {
                            if (emergencyAlarm.EmergencyZone != null)
                            {
                                list.Add(emergencyAlarm.EmergencyZone);
                            }
                        }
                    }
                    else if (im16Inputs[i].LogicEventType == LogicInputEventType.EmergencyZoneReset)
                    {
                        EmergencyZoneResetLogicEvent emergencyReset = im16Inputs[i].LogicEvent as EmergencyZoneResetLogicEvent;
                        if (emergencyReset != null)
                        {
                            if (emergencyReset.EmergencyZone != null)
                            {
                                list.Add(emergencyReset.EmergencyZone);
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Splits each input by event class. Page-code events are gathered under PageCodes and are
        /// de-duplicated with Contains. Alarm and reset events are gathered under ControlInputs and
        /// are added without that check, so a zone already listed from a page code can appear
        /// again. The device argument is needed only to reach the world's page codes.
        /// </summary>
        private static List<EmergencyZone> GetDeviceEmergencyZoneList(BaseList<DeviceControlInput> controlInputs, AssignmentFilter filter, HardwareDevice device)
        {
            List<EmergencyZone> list = new List<EmergencyZone>();

            for (int i = 0; i < controlInputs.Count; i++)
            {
                EmergencyPageCodeLogicEvent pageCodeLE = controlInputs[i].LogicEvent as EmergencyPageCodeLogicEvent;
                if (pageCodeLE != null)
                {
                    if (PassFilter(filter, AssignmentFilter.PageCodes))
                    {
                        // When LogicEventManager treats the event as user-supplied, every zone of
                        // every emergency page code in the device's world is counted, not only the
                        // event's own page code.
                        if (LogicEventManager.IsUserSuppliedPagingEvent(pageCodeLE))
                        {
                            foreach (EmergencyPageCode pageCode in device.World.EmergencyPageCodes)
                            {
                                foreach (EmergencyZone zone in pageCode.EmergencyZones)
                                {
                                    // Contains is a linear search, so a zone shared by several
                                    // page codes is listed once. For example, codes {Z1,Z2} and
                                    // {Z2,Z3} give Z1,Z2,Z3.
                                    if (!list.Contains(zone))
                                    {
                                        list.Add(zone);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Reads the event's EmergencyPageCode without a null check, so a
                            // page-code event must carry a page code here.
                            foreach (EmergencyZone zone in pageCodeLE.EmergencyPageCode.EmergencyZones)
                            {
                                if (!list.Contains(zone))
                                {
                                    list.Add(zone);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (PassFilter(filter, AssignmentFilter.ControlInputs))
                    {
                        // Alarm is tried first; the reset cast runs only when the event is not an
                        // alarm event. Events of any other class add nothing.
                        EmergencyZoneAlarmLogicEvent emergencyAlarm = controlInputs[i].LogicEvent as EmergencyZoneAlarmLogicEvent;
                        if (emergencyAlarm != null)
                        {
                            if (emergencyAlarm.EmergencyZone != null)
                            {
                                list.Add(emergencyAlarm.EmergencyZone);
                            }
                        }
                        else
                        {
                            EmergencyZoneResetLogicEvent emergencyReset = controlInputs[i].LogicEvent as EmergencyZoneResetLogicEvent;
                            if (emergencyReset != null)
                            {
                                if (emergencyReset.EmergencyZone != null)
                                {
                                    list.Add(emergencyReset.EmergencyZone);
                                }
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Same split as the telco control-input collector, but there is no user-supplied case and
        /// no de-duplication.
        /// </summary>
        private static List<EmergencyZone> GetDeviceEmergencyZoneList(BaseList<DigitalControlInput> controlInputs, AssignmentFilter filter)
        {
            List<EmergencyZone> list = new List<EmergencyZone>();

            for (int i = 0; i < controlInputs.Count; i++)
            {
                EmergencyPageCodeLogicEvent pageCodeLE = controlInputs[i].LogicEvent as EmergencyPageCodeLogicEvent;
                if (pageCodeLE != null)
                {
                    if (PassFilter(filter, AssignmentFilter.PageCodes))
                    {
                        // Every zone of the page code is appended. Two inputs that share page code
                        // {Z1} therefore add Z1 twice.
                        foreach (EmergencyZone zone in pageCodeLE.EmergencyPageCode.EmergencyZones)
                        {
                            list.Add(zone);
                        }
                    }
                }
                else
                {
                    if (PassFilter(filter, AssignmentFilter.ControlInputs))
                    {
                        EmergencyZoneAlarmLogicEvent emergencyAlarm = controlInputs[i].LogicEvent as EmergencyZoneAlarmLogicEvent;
                        if (emergencyAlarm != null)
                        {
                            if (emergencyAlarm.EmergencyZone != null)
                            {
                                list.Add(emergencyAlarm.EmergencyZone);
                            }
                        }
                        else
                        {
                            EmergencyZoneResetLogicEvent emergencyReset = controlInputs[i].LogicEvent as EmergencyZoneResetLogicEvent;
                            if (emergencyReset != null)
                            {
                                if (emergencyReset.EmergencyZone != null)
                                {
                                    list.Add(emergencyReset.EmergencyZone);
                                }
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// These inputs hold a zone directly rather than through a logic event. Only non-null zones
        /// are taken, under ControlInputs.
        /// </summary>
        private static List<EmergencyZone> GetDeviceEmergencyZoneList(BaseList<DeviceEmergencyZoneInput> controlInputs, AssignmentFilter filter)
        {
            List<EmergencyZone> list = new List<EmergencyZone>();

            if (PassFilter(filter, AssignmentFilter.ControlInputs))
            {
                for (int i = 0; i < controlInputs.Count; i++)
                {
                    if (controlInputs[i].EmergencyZone != null)
                    {
                        list.Add(controlInputs[i].EmergencyZone);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Virtual inputs are filed under their own VirtualInputs category. Only the Alarm and
        /// Reset functions count; an input with any other function is ignored even when it has a
        /// zone set.
        /// </summary>
        private static List<EmergencyZone> GetDeviceEmergencyZoneList(BaseList<LSIInput> virtualInputs, AssignmentFilter filter)
        {
            List<EmergencyZone> list = new List<EmergencyZone>();

            if (PassFilter(filter, AssignmentFilter.VirtualInputs))
            {
                for (int i = 0; i < virtualInputs.Count; i++)
                {
                    if (virtualInputs[i].Function == LSIInputFunctions.Alarm ||
                        virtualInputs[i].Function == LSIInputFunctions.Reset)
                    {
                        if (virtualInputs[i].EmergencyZone != null)
                        {
                            list.Add(virtualInputs[i].EmergencyZone);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Audio input channels count under PageCodes. Each channel that has an emergency page code
        /// contributes all of that code's zones in order, duplicates included.
        /// </summary>
        private static List<EmergencyZone> GetDeviceEmergencyZoneList(BaseList<DeviceAudioInputChannel> inputChannels, AssignmentFilter filter)
        {
            List<EmergencyZone> list = new List<EmergencyZone>();

            if (PassFilter(filter, AssignmentFilter.PageCodes))
            {
                // Check for EmergencyZone assignment.
                for (int i = 0; i < inputChannels.Count; i++)
                {
                    // Emergency Page Codes
                    if (inputChannels[i].EmergencyPageCode != null)
                    {
                        for (int j = 0; j < inputChannels[i].EmergencyPageCode.EmergencyZones.Count; j++)
                        {
                            list.Add(inputChannels[i].EmergencyPageCode.EmergencyZones[j]);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Output channels are the only source read under the Outputs category. Each channel
        /// contributes at most its one assigned zone.
        /// </summary>
        private static List<EmergencyZone> GetDeviceEmergencyZoneList(SortedDeviceAudioOutputChannelList outputChannels, AssignmentFilter filter)
        {
            List<EmergencyZone> list = new List<EmergencyZone>();

            if (PassFilter(filter, AssignmentFilter.Outputs))
            {
                // Check for EmergencyZone assignment.
                for (int i = 0; i < outputChannels.Count; i++)
                {
                    // Emergency Zones
                    if (outputChannels[i].EmergencyZone != null)
                    {
                        list.Add(outputChannels[i].EmergencyZone);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Device page-code entries wrap an EmergencyPageCode. Entries whose wrapped code is null
        /// are skipped, and the others contribute every zone.
        /// </summary>
        private static List<EmergencyZone> GetDeviceEmergencyZoneList(BaseList<DeviceEmergencyPageCode> pageCodes, AssignmentFilter filter)
        {
            List<EmergencyZone> list = new List<EmergencyZone>();

            if (PassFilter(filter, AssignmentFilter.PageCodes))
            {
                // Check for EmergencyZone assignment.
                for (int i = 0; i < pageCodes.Count; i++)
                {
                    if (pageCodes[i].EmergencyPageCode != null)
                    {
                        // Emergency Zones
                        for (int j = 0; j < pageCodes[i].EmergencyPageCode.EmergencyZones.Count; j++)
                        {
                            list.Add(pageCodes[i].EmergencyPageCode.EmergencyZones[j]);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Same as the wrapped version, but the list holds page codes directly, so null entries are
        /// skipped.
        /// </summary>
        private static List<EmergencyZone> GetDeviceEmergencyZoneList(BaseList<EmergencyPageCode> pageCodes, AssignmentFilter filter)
        {
            List<EmergencyZone> list = new List<EmergencyZone>();

            if (PassFilter(filter, AssignmentFilter.PageCodes))
            {
                // Check for EmergencyZone assignment.
                for (int i = 0; i < pageCodes.Count; i++)
                {
                    if (pageCodes[i] != null)
                    {
                        // Emergency Zones
                        for (int j = 0; j < pageCodes[i].EmergencyZones.Count; j++)
                        {
                            list.Add(pageCodes[i].EmergencyZones[j]);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// This will return the LSI device that the device is to be assigned to for its assigned Emergency Zone.
        /// </summary>
        /// <param name="device"></param>
        public static LSI GetEmergencySubSystemLSI(HardwareDevice device, LSI assignedLSI, bool canUseDifferentEmergencyZone)
        {
            // Tracks the last LSI in world order with IsMaster set. It stays null when no LSI is
            // master and is the final fallback.
            LSI masterLSI = null;

            List<LSI> usedLSIs = new List<LSI>();
            bool hasMaster = false;
            bool foundAssignedLSI = false;

            List<EmergencyZone> assignedEmergencyZones = GetAssignedDeviceEmergencyZoneList(device);

            // Determine the use of LSIs by Emergency Zones
            foreach (LSI lsi in device.World.LSIs)
            {
                if (lsi.IsMaster)
                {
                    masterLSI = lsi;
                }
                // An LSI is added once for each of the device's zones it shares, so usedLSIs can
                // hold the same LSI several times; only its first entry matters.
                foreach(EmergencyZone emergencyZone in assignedEmergencyZones)
                {
                    // DeviceUsesEmergencyZone rebuilds the LSI's full zone list on every call, so
                    // this loop does that work once per LSI for each of the device's zones.
                    if (DeviceUsesEmergencyZone(lsi, emergencyZone))
                    {
                        usedLSIs.Add(lsi);

                        if (lsi.IsMaster)
                        {
                            hasMaster = true;
                        }

                        if (assignedLSI != null && lsi == assignedLSI)
                        {
                            foundAssignedLSI = true;
                        }
                    }
                }
            }

            // If a different Emergency Zone is permitted use it!
            if (canUseDifferentEmergencyZone)
            {
                // With the flag set, a supplied assignedLSI is returned as is. Without one, the
                // first matching LSI is returned, but only if no matching LSI is master; otherwise
                // control falls through to the master.
                if (assignedLSI == null)
                {
                    if (usedLSIs.Count > 0 && !hasMaster)
                    {
                        return usedLSIs[0];
                    }
                }
                else
                {
                    return assignedLSI;
                }
            }
            else
            {
                // Use the assigned Emergency ZoneLSI
                if (foundAssignedLSI)
                {
                    return assignedLSI;
                }

                // No matches found - use a non master lsi
                if (usedLSIs.Count > 0 && !hasMaster)
                {
                    return usedLSIs[0];
                }

                // A controller with no zones keeps its given LSI instead of being moved to the
                // master.
                if (assignedEmergencyZones.Count == 0 &&
                    device.GetDeviceFamily() == DeviceFamily.Controller &&
                    assignedLSI != null)
                {
                    return assignedLSI;
                }
            }

            // Can be null when the world has no master LSI.
            return masterLSI;
        }


        /// <summary>
        /// This will return all Emergency Zones used by the device
        /// </summary>
        /// <param name="device"></param>
        public static List<EmergencyZone> GetAssignedDeviceEmergencyZoneList(HardwareDevice device, AssignmentFilter filter = AssignmentFilter.All)
        {
            // Zones are appended in the order the collections are queried below. The result can
            // repeat a zone, and it is empty for device types that have no case.
            List<EmergencyZone> emergencyZoneList = new List<EmergencyZone>();

            DeviceType type = device.DeviceType;
            switch (type)
            {
                case DeviceType.VoIP1:
                case DeviceType.POTS1:
                    // Relies on DeviceType matching the object's class. A mismatch makes the cast
                    // null and the next member access throws.
                    TelcoDevice teleVoIPDevice = device as TelcoDevice;
                    // Control Inputs
                    emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(teleVoIPDevice.ControlInputs, filter, device));
                    break;
                case DeviceType.LSI:
                    // For an LSI, its own emergency zone inputs are read first, then the inputs of
                    // an IM16 option module if present, then its virtual inputs.
                    LSI lsi = device as LSI;
                    emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(lsi.EmergencyZoneInputs, filter));
                    // The option module is optional, and only an IM16 module adds inputs here.
                    if (lsi.OptionModule != null)
                    {
                        // Option Module inputs
                        IM16 im16 = lsi.OptionModule as IM16;
                        if (im16 != null)
                        {
                            emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(im16.Inputs, filter));
                        }
                    }

                    // Virtual Inputs
                    emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(lsi.VirtualInputs, filter));
                    break;
                // Wall stations contribute zones only through their emergency page codes.
                case DeviceType.WS10:
                    WS10 ws10 = device as WS10;
                    emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(ws10.EmergencyPageCodes, filter));
                    break;
                case DeviceType.WS4:
                    WS4 ws4 = device as WS4;
                    emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(ws4.EmergencyPageCodes, filter));
                    break;
                case DeviceType.VI6:
                    VI6 vi6 = device as VI6;
                    emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(vi6.ControlOutputs, filter));
                    break;
                // VI8 adds its audio input channels, control outputs and control inputs, in that
                // order.
                case DeviceType.VI8:
                    VI8 vi8 = device as VI8;
                    emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(vi8.InputChannels, filter));
                    emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(vi8.ControlOutputs, filter));
                    emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(vi8.ControlInputs, filter));
                    break;
                case DeviceType.GPIO1:
                    GPIO1 gpio1 = device as GPIO1;
                    emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(gpio1.ControlOutputs, filter));

                    // Only an IM16G option module is read; any other module, or none, adds
                    // nothing.
                    IM16G im16g = gpio1.OptionModule as IM16G;
                    if (im16g != null)
                    {
                        emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(im16g.Inputs, filter));
                    }
                    break;
                case DeviceType.VO4:
                case DeviceType.VO4e:
                case DeviceType.VA2060:
                case DeviceType.VA4030:
                case DeviceType.VA8600:
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    // The amplifier cast is null-checked, so a device of these types that is not a
                    // NetworkedAmplifierProcessor adds no output zones. VO4 and VO4e also add
                    // their control outputs.
                    NetworkedAmplifierProcessor ampProcessor = device as NetworkedAmplifierProcessor;
                    if (ampProcessor != null)
                    {
                        emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(ampProcessor.OutputChannels, filter));
                    }

                    if (device.DeviceType == DeviceType.VO4e)
                    {
                        VO4e vo4e = device as VO4e;
                        emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(vo4e.ControlOutputs, filter)); // old Vo4
                    }

                    if (device.DeviceType == DeviceType.VO4)
                    {
                        VO4 vo4 = device as VO4;
                        emergencyZoneList.AddRange(GetDeviceEmergencyZoneList(vo4.ControlOutputs, filter)); // old Vo4
                    }
                    break;
                // These types add no zones. Any DeviceType without a case also leaves the switch
                // with an empty list, since there is no default.
                case DeviceType.ANC:
                case DeviceType.MS1:
                case DeviceType.DS4:
                case DeviceType.DS10:
                case DeviceType.WR1:
                case DeviceType.TTS1:
                case DeviceType.ELD:
                case DeviceType.GUI:
                case DeviceType.NONE:
                    break;
            }

            return emergencyZoneList;
        }

        /// <summary>
        /// This Method will indicate whether a device uses an Emergency Zoneor not.
        /// </summary>
        /// <param name="emergencyZone"></param>
        /// <param name="device"></param>
        public static bool DeviceUsesEmergencyZone(HardwareDevice device, EmergencyZone emergencyZone)
        {
            // Uses the All filter, so every category counts. The match is a linear search using
            // ==, and an empty list gives false.
            List<EmergencyZone> emergencyZones = GetAssignedDeviceEmergencyZoneList(device);
            foreach (EmergencyZone zone in emergencyZones)
            {
                if (zone == emergencyZone)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
