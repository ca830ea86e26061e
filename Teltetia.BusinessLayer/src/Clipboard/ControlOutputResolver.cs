/*
 * Re-binds the logic event of a pasted control output to objects in the target device's world, and
 * sets the event to None when it cannot be kept. Resolve runs the base resolve and clears the
 * VO4-only event types on other devices. It then tests for one event class at a time through
 * GetLogicEvent and sends the first match to its helper. The helpers replace pasted references
 * with world objects found by id or page number, and they return whether the event is still
 * complete. A false result makes Resolve assign LogicOutputEventType.None.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class ControlOutputResolver : DeviceEntityResolver<DeviceControlOutput>
    {
        /// <summary>
        /// Static, so every ControlOutputResolver shares this one instance.
        /// </summary>
        private static EmergencyMessageResolver emergencyMessageResolver = new EmergencyMessageResolver();

        public override void Resolve(DeviceControlOutput item, HardwareDevice hardwareDevice)
        {
            base.Resolve(item, hardwareDevice);

            // These four event types are kept only on VO4 devices. Elsewhere they are cleared
            // before the event-specific checks below.
            if (hardwareDevice.DeviceType != DeviceType.VO4)
            {
                if (item.LogicEventType == LogicOutputEventType.ChannelActive ||
                    item.LogicEventType == LogicOutputEventType.BarrierGatewayFault ||
                    item.LogicEventType == LogicOutputEventType.SystemTrouble ||
                    item.LogicEventType == LogicOutputEventType.PagingActivity)
                {
                    item.AssignEvent(LogicOutputEventType.None, null);
                }
            }

            // Only the first event class that GetLogicEvent returns is checked, because the nested
            // else branches make the four checks exclusive.
            ControlHandleLogicEvent controlHandleLogicEvent = item.GetLogicEvent<ControlHandleLogicEvent>();
            if (controlHandleLogicEvent != null)
            {
                // A failed helper sets the event to None, while a successful one leaves its
                // rewritten references in place.
                if (!ResolveControlHandleControlOutput(controlHandleLogicEvent, hardwareDevice.World))
                {
                    item.AssignEvent(LogicOutputEventType.None, null);
                }
            }
            else
            {
                PageCodeZoneLogicEvent pageCodeZoneLogicEvent = item.GetLogicEvent<PageCodeZoneLogicEvent>();
                if (pageCodeZoneLogicEvent != null)
                {
                    if (!ResolvePageCodeControlOutput(pageCodeZoneLogicEvent, hardwareDevice.World))
                    {
                        item.AssignEvent(LogicOutputEventType.None, null);
                    }
                }
                else
                {
                    EmergencyMessageLogicEvent emergencyMessageLogicEvent = item.GetLogicEvent<EmergencyMessageLogicEvent>();
                    if (emergencyMessageLogicEvent != null)
                    {
                        if (!ResolveEmergencyMessageControlOutput(emergencyMessageLogicEvent, hardwareDevice.World))
                        {
                            item.AssignEvent(LogicOutputEventType.None, null);
                        }
                    }
                    else
                    {
                        PagingActivityLogicEvent pagingActivityLogicEvent = item.GetLogicEvent<PagingActivityLogicEvent>();
                        if (pagingActivityLogicEvent != null)
                        {
                            if (!ResolvePagingActivityControlOutput(pagingActivityLogicEvent, hardwareDevice, item.ChannelNumber))
                            {
                                item.AssignEvent(LogicOutputEventType.None, null);
                            }
                        }
                    }
                }
            }
        }

        private static bool ResolveControlHandleControlOutput(ControlHandleLogicEvent controlHandleLogicEvent, World world)
        {
            if (controlHandleLogicEvent.ControlHandle != null)
            {
                // The handle is found again by HandleId, and one whose input source is not
                // SchedulerVTP is dropped. Unlike control inputs, no usage check is made.
                controlHandleLogicEvent.ControlHandle = world.FindControlHandleByHandleId(controlHandleLogicEvent.ControlHandle.HandleId);
                if (controlHandleLogicEvent.ControlHandle != null && controlHandleLogicEvent.ControlHandle.InputSource != ControlHandleInputSource.SchedulerVTP)
                {
                    controlHandleLogicEvent.ControlHandle = null;
                }
            }
            return controlHandleLogicEvent.ControlHandle != null;
        }

        private static bool ResolvePageCodeControlOutput(PageCodeZoneLogicEvent pageCodeZoneLogicEvent, World world)
        {
            if (pageCodeZoneLogicEvent.PageCode != null)
            {
                pageCodeZoneLogicEvent.PageCode = world.FindPageCodeByPageNo(pageCodeZoneLogicEvent.PageCode.PageNo);
            }
            if (pageCodeZoneLogicEvent.Zone != null)
            {
                pageCodeZoneLogicEvent.Zone = world.FindZoneById(pageCodeZoneLogicEvent.Zone.Id);
                // The zone is dropped when the page code exists but does not include it, and the
                // event needs both. Example: page code 4 has zones 1 and 2 and the pasted zone is
                // 3, so the zone becomes null and the method returns false.
                if (pageCodeZoneLogicEvent.Zone != null && pageCodeZoneLogicEvent.PageCode != null && !pageCodeZoneLogicEvent.PageCode.Zones.Contains(pageCodeZoneLogicEvent.Zone))
                {
                    pageCodeZoneLogicEvent.Zone = null;
                }
            }
            return pageCodeZoneLogicEvent.PageCode != null && pageCodeZoneLogicEvent.Zone != null;
        }

        private static bool ResolveEmergencyMessageControlOutput(EmergencyMessageLogicEvent emergencyMessageLogicEvent, World world)
        {                       
            if (emergencyMessageLogicEvent.EmergencyZone != null)
            {
                // The emergency zone is found again by id. Without it, or without a message list,
                // the method returns false.
                emergencyMessageLogicEvent.EmergencyZone = world.FindEmergencyZoneById(emergencyMessageLogicEvent.EmergencyZone.Id);
            }

            if (emergencyMessageLogicEvent.EmergencyZone != null && emergencyMessageLogicEvent.EmergencyMessages != null)
            {
                // The message list is resolved through the shared resolver before the assignment
                // check.
                emergencyMessageResolver.Resolve(emergencyMessageLogicEvent.EmergencyMessages, world, true);

                // Walks backwards so that RemoveAt does not shift the entries still to visit.
                // Example: with 3 messages, index 2 is removed and then indices 1 and 0 are
                // checked at unchanged positions.
                for (int index = emergencyMessageLogicEvent.EmergencyMessages.Count - 1; index >= 0; index--)
                {
                    var emergencyMessage = emergencyMessageLogicEvent.EmergencyMessages[index];
                    // A message stays only if EmergencyMessageManager reports it assigned,
                    // together with this zone, to an emergency input. At least one message must
                    // remain.
                    if (!Teltetia.BusinessLayer.Managers.EmergencyMessageManager.IsEmergencyZoneAndMessageAssignedToEmergencyInput(emergencyMessageLogicEvent.EmergencyZone, emergencyMessage))
                    {
                        emergencyMessageLogicEvent.EmergencyMessages.RemoveAt(index);
                    }
                }

                return emergencyMessageLogicEvent.EmergencyMessages.Count > 0;
            }
            return false;
        }

        private static bool ResolvePagingActivityControlOutput(PagingActivityLogicEvent pagingActivityLogicEvent, HardwareDevice targetDevice, byte channelNumber)
        {
            // Each source kind checks a different reference. An unlisted kind, or AudioOutput on a
            // target that is not a VO4, returns false.
            if (pagingActivityLogicEvent.PagingActivitySource == PagingActivitySource.EmergencyZone)
            {
                if (pagingActivityLogicEvent.EmergencyZone != null)
                {
                    pagingActivityLogicEvent.EmergencyZone = targetDevice.World.FindEmergencyZoneById(pagingActivityLogicEvent.EmergencyZone.Id);
                }
                return pagingActivityLogicEvent.EmergencyZone != null;
            }
            else if (pagingActivityLogicEvent.PagingActivitySource == PagingActivitySource.Zone)
            {
                if (pagingActivityLogicEvent.Zone != null)
                {
                    pagingActivityLogicEvent.Zone = targetDevice.World.FindZoneById(pagingActivityLogicEvent.Zone.Id);
                }
                return pagingActivityLogicEvent.Zone != null;
            }
            else if (pagingActivityLogicEvent.PagingActivitySource == PagingActivitySource.Device)
            {
                bool success = false;
                // For a device source, the device is found by DeviceTypeId and the id is rewritten
                // from the found device, while a miss sets it to Empty. Success also needs the
                // event's audio output channel to have a zone or an emergency zone.
                if (pagingActivityLogicEvent.DeviceTypeId != DeviceTypeId.Empty)
                {
                    HardwareDevice hardwareDevice = targetDevice.World.FindHardwareDeviceFromDeviceTypeId(pagingActivityLogicEvent.DeviceTypeId);
                    if (hardwareDevice != null)
                    {
                        pagingActivityLogicEvent.DeviceTypeId = hardwareDevice.GetDeviceTypeId();

                        DeviceAudioOutputChannel deviceAudioOutputChannel = pagingActivityLogicEvent.GetDeviceAudioOutputChannel(targetDevice.World);
                        if (deviceAudioOutputChannel != null)
                        {
                            success = deviceAudioOutputChannel.Zone != null || deviceAudioOutputChannel.EmergencyZone != null;
                        }
                    }
                    else
                    { 
                        pagingActivityLogicEvent.DeviceTypeId = DeviceTypeId.Empty;
                    }
                }
                // An Empty id on entry gives false with no lookup.
                return pagingActivityLogicEvent.DeviceTypeId != DeviceTypeId.Empty && success;
            }
            else if (pagingActivityLogicEvent.PagingActivitySource == PagingActivitySource.AudioOutput && targetDevice.DeviceType == DeviceType.VO4)
            {
                // channelNumber is treated as 1-based, so channel 1 reads OutputChannels[0].
                int outputIndex = channelNumber - 1;

                VO4 targetDeviceVO4 = targetDevice as VO4;
                if (targetDeviceVO4 != null)
                {
                    // True when that output channel of the VO4 has a zone assigned.
                    return targetDeviceVO4.OutputChannels[outputIndex].Zone != null;
                }
            }            
            return false;
        }
    }
}
