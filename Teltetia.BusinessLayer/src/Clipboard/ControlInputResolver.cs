/*
 * Re-binds the logic event of a pasted control input to objects of the target world, and sets the
 * event to None when it cannot be rebuilt. Both Resolve overloads first store the hardware device
 * in a field. ResolveLogicEvent then picks a helper by the event's runtime type. Each helper swaps
 * pasted references for world objects found by id, page number, bundle or channel, using the zone,
 * emergency zone and emergency message resolvers this class owns. A helper returns true only when
 * the event still has everything it needs.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class ControlInputResolver : DeviceEntityResolver<DeviceControlInput>
    {
        private readonly ZoneResolver zoneResolver;
        private readonly EmergencyMessageResolver emergencyMessageResolver;
        /// <summary>
        /// Set by each Resolve overload before any helper runs, so it holds the device of the
        /// latest call. ResolveControlHandleLogicEvent passes it to the usage check.
        /// </summary>
        private HardwareDevice hardwareDevice;
        private readonly EmergencyZoneResolver emergencyZoneResolver;

        public ControlInputResolver()
        {
            zoneResolver = new ZoneResolver();
            emergencyMessageResolver = new EmergencyMessageResolver();
            emergencyZoneResolver = new EmergencyZoneResolver();
        }

        public override void Resolve(DeviceControlInput item, HardwareDevice hardwareDevice)
        {
            // The base resolve runs before the event is checked, and an input with no logic event
            // is left as it is.
            base.Resolve(item, hardwareDevice);

            this.hardwareDevice = hardwareDevice;

            if (item.LogicEvent != null && !ResolveLogicEvent(item.LogicEventType, item.LogicEvent, hardwareDevice.World))
            {
                item.AssignEvent(LogicInputEventType.None, null);
            }
        }

        /// <summary>
        /// Variant for digital inputs: it does not call the base resolve, and it takes the world as
        /// its own argument instead of reading it from the device.
        /// </summary>
        public void Resolve(DigitalControlInput item, World world, HardwareDevice hardwareDevice)
        {
            this.hardwareDevice = hardwareDevice;

            if (item.LogicEvent != null && !ResolveLogicEvent(item.LogicEventType, item.LogicEvent, world))
            {
                item.AssignEvent(LogicInputEventType.None, null);
            }
        }

        /// <summary>
        /// Dispatches on the event's runtime type to one helper. An event of any type not listed
        /// returns false, so the caller clears it.
        /// </summary>
        private bool ResolveLogicEvent(LogicInputEventType logicEventType, LogicEventBase logicEvent, World world)
        {
            if (logicEvent is ControlHandleLogicEvent controlHandleLogicEvent)
            {
                return ResolveControlHandleLogicEvent(controlHandleLogicEvent, world);
            }

            if (logicEvent is PageCodeLogicEvent pageCodeLogicEvent)
            {
                return ResolvePageCodeLogicEvent(logicEventType, pageCodeLogicEvent, world);
            }

            if (logicEvent is UserInputLogicEvent userInputLogicEvent)
            {
                return ResolveUserInputLogicEvent(userInputLogicEvent, world);
            }

            if (logicEvent is ZoneStateLogicEvent zoneStateLogicEvent)
            {
                return ResolveZoneStateLogicEvent(zoneStateLogicEvent, world);
            }

            if (logicEvent is EmergencyZoneAlarmLogicEvent emergencyZoneAlarmLogicEvent)
            {
                return ResolveEmergencyZoneAlarmLogicEvent(emergencyZoneAlarmLogicEvent, world);
            }

            if (logicEvent is EmergencyZoneResetLogicEvent emergencyZoneResetLogicEvent)
            {
                return ResolveEmergencyZoneResetLogicEvent(emergencyZoneResetLogicEvent, world);
            }

            // A fault event carries nothing to look up, so it is kept unchanged.
            if (logicEvent is EmergencyFaultLogicEvent)
            {
                return true;
            }

            if (logicEvent is EmergencyPageCodeLogicEvent emergencyCodeLogicEvent)
            {
                return ResolveEmergencyPageCodeLogicEvent(emergencyCodeLogicEvent, world);
            }

            return false;
        }

        private bool ResolveUserInputLogicEvent(UserInputLogicEvent userInputLogicEvent, World world)
        {
            // Only an analog input channel is looked up again, by device type, device id and
            // unique channel id, and a channel of any other source type is kept as pasted. A found
            // channel that is not a paging channel is dropped.
            if (userInputLogicEvent.InputChannel != null && userInputLogicEvent.InputChannel.SourceType == InputChannelSourceTypes.Analog)
            {
                userInputLogicEvent.InputChannel = world.FindAudioInputChannel(userInputLogicEvent.InputChannel.DeviceTypeId.DeviceType,
                    userInputLogicEvent.InputChannel.DeviceTypeId.DeviceId, userInputLogicEvent.InputChannel.UniqueChannelId);
                if (userInputLogicEvent.InputChannel != null && userInputLogicEvent.InputChannel.InputChannelType != InputChannelType.Paging)
                {
                    userInputLogicEvent.InputChannel = null;
                }
            }

            if (userInputLogicEvent.Zones != null)
            {
                // The count tested below is read from this same zone list after the zone resolver
                // has run on it.
                zoneResolver.ResolveWithBackgroundChannelCheck(userInputLogicEvent.Zones, world);
            }
            // Success needs a channel and at least one zone.
            return userInputLogicEvent.InputChannel != null && userInputLogicEvent.Zones.Count > 0;
        }

        private bool ResolveZoneStateLogicEvent(ZoneStateLogicEvent zoneStateLogicEvent, World world)
        {
            if (zoneStateLogicEvent.BackgroundSource != null)
            {
                // Analog sources are found by device and channel id, and other sources by bundle
                // and bundle channel. A miss leaves the source null.
                if (zoneStateLogicEvent.BackgroundSource.SourceType == InputChannelSourceTypes.Analog)
                {
                    zoneStateLogicEvent.BackgroundSource = world.FindAudioInputChannel(zoneStateLogicEvent.BackgroundSource.DeviceTypeId.DeviceType,
                        zoneStateLogicEvent.BackgroundSource.DeviceTypeId.DeviceId, zoneStateLogicEvent.BackgroundSource.UniqueChannelId);
                }
                else
                {
                    zoneStateLogicEvent.BackgroundSource = world.FindAudioInputChannelByBundle(zoneStateLogicEvent.BackgroundSource.Bundle,
                        zoneStateLogicEvent.BackgroundSource.BundleChannel);
                }
            }

            if (zoneStateLogicEvent.Zones != null)
            {
                zoneResolver.ResolveWithBackgroundChannelCheck(zoneStateLogicEvent.Zones, world);
            }

            // With the background source enabled, the source must resolve and every zone must list
            // it among its background channels. Example: the source is found and there are zones A
            // and B, but B lacks it, so the loop returns false at B.
            if (zoneStateLogicEvent.BackgroundSourceEnabled)
            {
                if (zoneStateLogicEvent.BackgroundSource == null)
                {
                    return false;
                }

                foreach (Zone zone in zoneStateLogicEvent.Zones)
                {
                    if (!zone.BackgroundChannels.Contains(zoneStateLogicEvent.BackgroundSource))
                    {
                        return false;
                    }
                }
            }
            return zoneStateLogicEvent.Zones.Count > 0;
        }

        private bool ResolveControlHandleLogicEvent(ControlHandleLogicEvent controlHandleLogicEvent, World world)
        {
            if (controlHandleLogicEvent.ControlHandle != null)
            {
                // The handle is looked up again by HandleId and stored even when the method then
                // returns false.
                controlHandleLogicEvent.ControlHandle = world.FindControlHandleByHandleId(controlHandleLogicEvent.ControlHandle.HandleId);
                if (controlHandleLogicEvent.ControlHandle != null)
                {
                    // A handle is accepted only if its input source is SchedulerVTP and
                    // ControlHandleManager.IsControlHandleUsed, called with true and the stored
                    // device, returns false. Every other case ends in false.
                    if (controlHandleLogicEvent.ControlHandle.InputSource == ControlHandleInputSource.SchedulerVTP)
                    {
                        if (!Teltetia.BusinessLayer.Managers.ControlHandleManager.IsControlHandleUsed(controlHandleLogicEvent.ControlHandle, true, hardwareDevice))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        
        private static bool ResolvePageCodeLogicEvent(LogicInputEventType logicEventType, PageCodeLogicEvent pageCodeLogicEvent, World world)
        {                       
            if (pageCodeLogicEvent.PageCode != null)
            {
                // A page code found by PageNo is kept, except that a PreRecordedPageCode event
                // needs one marked as a recorded announcement.
                PageCode pageCode = world.FindPageCodeByPageNo(pageCodeLogicEvent.PageCode.PageNo);
                if (pageCode != null)
                {
                    if (logicEventType == LogicInputEventType.PreRecordedPageCode && !pageCode.IsRecordedAnnouncement)
                    {
                        // Can't select a PageCode to start a non-recorded message.                        
                        pageCode = null;
                    }
                }
                else
                {
                    // A number missing from the world is kept as pasted only for a PageCode event
                    // that LogicEventManager treats as user-supplied paging, and only when the
                    // world has at least one page code. Example: page 57 is absent and the world
                    // has 3 codes, so a user-supplied PageCode event keeps 57.
                    if (logicEventType == LogicInputEventType.PageCode && Teltetia.BusinessLayer.Managers.LogicEventManager.IsUserSuppliedPagingEvent(pageCodeLogicEvent) && world.PageCodes.Count > 0)
                    {
                        // Live paging allows any PageCode number.
                        pageCode = pageCodeLogicEvent.PageCode;
                    }
                    else
                    { 
                        pageCode = null;
                    }
                }
                pageCodeLogicEvent.PageCode = pageCode;
            }
            // A page code that was null on entry also gives false.
            return pageCodeLogicEvent.PageCode != null;
        }

        private bool ResolveEmergencyPageCodeLogicEvent(EmergencyPageCodeLogicEvent emergencyCodeLogicEvent, World world)
        {
            if (emergencyCodeLogicEvent.EmergencyPageCode != null)
            {
                // Unlike the normal page code helper, there is no event-type check. A code found
                // by PageNo is always accepted, and a missing one is kept only for user-supplied
                // paging when the world has emergency page codes.
                EmergencyPageCode emergencyPageCode = world.FindEmergencyPageCodeByPageNo(emergencyCodeLogicEvent.EmergencyPageCode.PageNo);
                if (emergencyPageCode == null)
                {
                    if (Teltetia.BusinessLayer.Managers.LogicEventManager.IsUserSuppliedPagingEvent(emergencyCodeLogicEvent) && world.EmergencyPageCodes.Count > 0)
                    {
                        // Manual Paging allows any page code number.
                        emergencyPageCode = emergencyCodeLogicEvent.EmergencyPageCode;
                    }
                    else
                    { 
                        emergencyPageCode = null;
                    }
                }
                emergencyCodeLogicEvent.EmergencyPageCode = emergencyPageCode;
            }
            return emergencyCodeLogicEvent.EmergencyPageCode != null;
        }

        private bool ResolveEmergencyZoneAlarmLogicEvent(EmergencyZoneAlarmLogicEvent emergencyZoneAlarmLogicEvent, World world)
        {
            // Zone and message are each resolved through their own resolver, and the event
            // survives only when both come back non-null.
            if (emergencyZoneAlarmLogicEvent.EmergencyZone != null)
            {
                emergencyZoneAlarmLogicEvent.EmergencyZone = emergencyZoneResolver.Resolve(emergencyZoneAlarmLogicEvent.EmergencyZone, world);
            }

            if (emergencyZoneAlarmLogicEvent.EmergencyMessage != null)
            {
                emergencyZoneAlarmLogicEvent.EmergencyMessage = emergencyMessageResolver.Resolve(emergencyZoneAlarmLogicEvent.EmergencyMessage, world);
            }

            return emergencyZoneAlarmLogicEvent.EmergencyZone != null && emergencyZoneAlarmLogicEvent.EmergencyMessage != null;
        }

        private bool ResolveEmergencyZoneResetLogicEvent(EmergencyZoneResetLogicEvent emergencyZoneResetLogicEvent, World world)
        {
            // A reset event needs only its emergency zone to resolve.
            if (emergencyZoneResetLogicEvent.EmergencyZone != null)
            {
                emergencyZoneResetLogicEvent.EmergencyZone = emergencyZoneResolver.Resolve(emergencyZoneResetLogicEvent.EmergencyZone, world);
            }
            return emergencyZoneResetLogicEvent.EmergencyZone != null;
        }
    }
}
