/*
 * Maintains the control handles of a World and keeps references to them consistent. New handles
 * default to the scheduler input source. Adding or deleting a handle raises both the base
 * manager's entity events and the observer service's handle events. Deleting first walks each
 * listed device type's control inputs and outputs and every schedule event, clearing or dropping
 * references to the handle, and only then removes it from the world. Changing the input source
 * strips the references held by the other source. The static queries work out use and ownership
 * from schedule events and from LogicEventManager.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    public class ControlHandleManager : BaseManager
    {
        /// <summary>
        /// Returns a detached handle with no world and no id; the caller or CreateAndAssignId must
        /// attach it.
        /// </summary>
        public ControlHandle Create()
        {
            ControlHandle newControlHandle = new ControlHandle();
            newControlHandle.Name = Resources.IdNewControlHandle;
            newControlHandle.Description = Resources.IdNewControlHandle;
            newControlHandle.InputSource = ControlHandleInputSource.SchedulerVTP;
            return newControlHandle;
        }

        /// <summary>
        /// World is set before the id is assigned, but the handle is not put into
        /// world.ControlHandles here; AddControlHandleToWorld does that separately.
        /// </summary>
        public ControlHandle CreateAndAssignId(World world)
        {
            ControlHandle newControlHandle = Create();
            newControlHandle.World = world;
            IdManager.AssignNextAvailableId(newControlHandle);

            return newControlHandle;
        }

        /// <summary>
        /// There is no limit or duplicate check, so adding the same handle twice lists it twice.
        /// Both notifications fire only after the handle is in the list.
        /// </summary>
        public void AddControlHandleToWorld(World world, ControlHandle controlHandle)
        {
            world.ControlHandles.Add(controlHandle);
            OnEntityAdded(this, controlHandle);
            ObserverService.OnControlHandleAdded(this, controlHandle);
        }

        /// <summary>
        /// References from device logic events are cleared by setting ControlHandle to null, which
        /// leaves the logic event itself in place. Schedule event entries that point at the handle
        /// are removed outright. This clean-up runs even when the final Remove does not find the
        /// handle in the world, but the delete notifications fire only when it was there.
        /// </summary>
        public bool DeleteControlHandle(ControlHandle controlHandle)
        {
            foreach (VI6 vi6 in controlHandle.World.VI6s)
            {
                // VI6, VO4 and VO4e are scanned at fixed indexes 0 to 3 for both inputs and
                // outputs. Their ControlInputs and ControlOutputs must therefore hold at least
                // four entries.
                for (int x = 0; x < 4; x++)
                {
                    DeviceControlInput input = vi6.ControlInputs[x];

                    // The type tag is checked first. The as-cast and null test then skip any logic
                    // event whose object is not a ControlHandleLogicEvent.
                    if (input.LogicEventType == LogicInputEventType.ControlHandle)
                    {
                        ControlHandleLogicEvent evt = input.LogicEvent as ControlHandleLogicEvent;
                        if (evt != null && evt.ControlHandle == controlHandle)
                        {
                            evt.ControlHandle = null;
                        }
                    }
                }
                for (int x = 0; x < 4; x++)
                {
                    DeviceControlOutput output = vi6.ControlOutputs[x];

                    if (output.LogicEventType == LogicOutputEventType.ControlHandle)
                    {
                        ControlHandleLogicEvent evt = output.LogicEvent as ControlHandleLogicEvent;
                        if (evt != null && evt.ControlHandle == controlHandle)
                        {
                            evt.ControlHandle = null;
                        }
                    }
                }
            }
            foreach (VO4 vo4 in controlHandle.World.VO4s)
            {
                for (int x = 0; x < 4; x++)
                {
                    DeviceControlInput input = vo4.ControlInputs[x];

                    if (input.LogicEventType == LogicInputEventType.ControlHandle)
                    {
                        ControlHandleLogicEvent evt = input.LogicEvent as ControlHandleLogicEvent;
                        if (evt != null && evt.ControlHandle == controlHandle)
                        {
                            evt.ControlHandle = null;
                        }
                    }
                }
                for (int x = 0; x < 4; x++)
                {
                    DeviceControlOutput output = vo4.ControlOutputs[x];

                    if (output.LogicEventType == LogicOutputEventType.ControlHandle)
                    {
                        ControlHandleLogicEvent evt = output.LogicEvent as ControlHandleLogicEvent;
                        if (evt != null && evt.ControlHandle == controlHandle)
                        {
                            evt.ControlHandle = null;
                        }
                    }
                }
            }
            foreach (VO4e vo4e in controlHandle.World.VO4es)
            {
                for (int x = 0; x < 4; x++)
                {
                    DeviceControlInput input = vo4e.ControlInputs[x];

                    if (input.LogicEventType == LogicInputEventType.ControlHandle)
                    {
                        ControlHandleLogicEvent evt = input.LogicEvent as ControlHandleLogicEvent;
                        if (evt != null && evt.ControlHandle == controlHandle)
                        {
                            evt.ControlHandle = null;
                        }
                    }
                }
                for (int x = 0; x < 4; x++)
                {
                    DeviceControlOutput output = vo4e.ControlOutputs[x];

                    if (output.LogicEventType == LogicOutputEventType.ControlHandle)
                    {
                        ControlHandleLogicEvent evt = output.LogicEvent as ControlHandleLogicEvent;
                        if (evt != null && evt.ControlHandle == controlHandle)
                        {
                            evt.ControlHandle = null;
                        }
                    }
                }
            }
            foreach (GPIO1 gpio1 in controlHandle.World.GPIO1s)
            {
                // GPIO1 inputs live on an optional IM16G module. When the option module is absent
                // or of another type, no inputs are checked and only the 16 control outputs are
                // scanned.
                for (int x = 0; x < 16; x++)
                {
                    IM16G im = gpio1.OptionModule as IM16G;
                    if (im != null)
                    {
                        IM16GInput input = im.Inputs[x];

                        if (input.LogicEventType == LogicInputEventType.ControlHandle)
                        {
                            ControlHandleLogicEvent evt = input.LogicEvent as ControlHandleLogicEvent;
                            if (evt != null && evt.ControlHandle == controlHandle)
                            {
                                evt.ControlHandle = null;
                            }
                        }
                    }
                }
                for (int x = 0; x < 16; x++)
                {
                    DeviceControlOutput output = gpio1.ControlOutputs[x];

                    if (output.LogicEventType == LogicOutputEventType.ControlHandle)
                    {
                        ControlHandleLogicEvent evt = output.LogicEvent as ControlHandleLogicEvent;
                        if (evt != null && evt.ControlHandle == controlHandle)
                        {
                            evt.ControlHandle = null;
                        }
                    }
                }
            }
            foreach (VI8 vi8 in controlHandle.World.VI8s)
            {
                // VI8 is scanned over nine digital control inputs and five control outputs at
                // fixed indexes.
                for (int x = 0; x < 9; x++)
                {
                    DigitalControlInput input = vi8.ControlInputs[x];

                    if (input.LogicEventType == LogicInputEventType.ControlHandle)
                    {
                        ControlHandleLogicEvent evt = input.LogicEvent as ControlHandleLogicEvent;
                        if (evt != null && evt.ControlHandle == controlHandle)
                        {
                            evt.ControlHandle = null;
                        }
                    }
                }
                for (int x = 0; x < 5; x++)
                {
                    DeviceControlOutput output = vi8.ControlOutputs[x];

                    if (output.LogicEventType == LogicOutputEventType.ControlHandle)
                    {
                        ControlHandleLogicEvent evt = output.LogicEvent as ControlHandleLogicEvent;
                        if (evt != null && evt.ControlHandle == controlHandle)
                        {
                            evt.ControlHandle = null;
                        }
                    }
                }
            }
            // VoIP1 and POTS1 are scanned over all of their control inputs; their outputs are not
            // checked.
            foreach (VoIP1 voIP1 in controlHandle.World.VoIP1s)
            {
                foreach (DeviceControlInput input in voIP1.ControlInputs)
                {
                    if (input.LogicEventType == LogicInputEventType.ControlHandle)
                    {
                        ControlHandleLogicEvent evt = input.LogicEvent as ControlHandleLogicEvent;
                        if (evt != null && evt.ControlHandle == controlHandle)
                        {
                            evt.ControlHandle = null;
                        }
                    }
                }
            }
            foreach (POTS1 pots1 in controlHandle.World.POTS1s)
            {
                foreach (DeviceControlInput input in pots1.ControlInputs)
                {
                    if (input.LogicEventType == LogicInputEventType.ControlHandle)
                    {
                        ControlHandleLogicEvent evt = input.LogicEvent as ControlHandleLogicEvent;
                        if (evt != null && evt.ControlHandle == controlHandle)
                        {
                            evt.ControlHandle = null;
                        }
                    }
                }
            }
            foreach (ScheduleEvent scheduleEvent in controlHandle.World.ScheduleEvents)
            {
                ControlHandleEvent hmiEvent = scheduleEvent as ControlHandleEvent;
                if (hmiEvent != null)
                {
                    // Walking backwards keeps the remaining indexes valid after RemoveAt, so every
                    // entry for this handle is removed. With matches at 1 and 3, index 3 is
                    // removed first and index 1 still points at the same entry.
                    for (int x = hmiEvent.ControlHandleList.Count - 1; x >= 0; x--)
                    {
                        if (hmiEvent.ControlHandleList[x].ControlHandle == controlHandle)
                        {
                            hmiEvent.ControlHandleList.RemoveAt(x);
                        }
                    }
                }
            }

            // The return value reflects only this removal, not whether any references were cleared
            // above.
            bool success = controlHandle.World.ControlHandles.Remove(controlHandle);
            if (success)
            {
                OnEntityDeleted(this, controlHandle);
                ObserverService.OnControlHandleDeleted(this, controlHandle);
            }
            return success;
        }

        /// <summary>
        /// Only forwards to the observer service; no handle or world state is changed here.
        /// </summary>
        public void ControlHandleAvailabilityHasChanged(ControlHandle handle, HardwareDevice hardwareDevice, bool available)
        {
            ObserverService.OnControlHandleAvailabilityChanged(this, hardwareDevice, handle, available);
        }

        public void ChangeControlHandleInputSource(ControlHandle handle, ControlHandleInputSource newInputSource)
        {
            // Setting the current source again does nothing and sends no notification.
            if (handle.InputSource != newInputSource)
            {
                handle.InputSource = newInputSource;

                // When moving away from the scheduler source, each schedule event loses the first
                // entry for this handle found from the end. The world is reported updated once per
                // removal.
                if (newInputSource != ControlHandleInputSource.SchedulerVTP)
                {
                    foreach (ScheduleEvent scheduleEvent in handle.World.ScheduleEvents)
                    {
                        ControlHandleEvent hmiEvent = scheduleEvent as ControlHandleEvent;
                        if (hmiEvent != null)
                        {
                            for (int x = hmiEvent.ControlHandleList.Count - 1; x >= 0; x--)
                            {
                                if (hmiEvent.ControlHandleList[x].ControlHandle == handle)
                                {
                                    hmiEvent.ControlHandleList.RemoveAt(x);
                                    BaseManager.OnEntityUpdated(this, handle.World);
                                    // The break stops after one removal per schedule event, so a
                                    // second entry for the same handle in that event remains.
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (newInputSource != ControlHandleInputSource.ControlInput)
                {
                    // This branch is reached only when the new source is SchedulerVTP. Logic input
                    // events that still point at the handle have their reference cleared, but the
                    // events themselves remain.
                    foreach (ControlHandleLogicEvent logicEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<ControlHandleLogicEvent>(handle.World, LogicInputEventType.ControlHandle))
                    {
                        if (logicEvent.ControlHandle != null && logicEvent.ControlHandle == handle)
                        {
                            logicEvent.ControlHandle = null;
                        }
                    }
                }
                // Raised after the clean-up, once for each actual change of source.
                ObserverService.OnControlHandleInputSourceChanged(this, handle, newInputSource);
            }
        }

        /// <summary>
        /// Schedule events are checked first, and the method returns true at the first one that
        /// contains the handle. Otherwise the answer comes from the logic events, with
        /// ignoreOutputs and the ignored device's type id passed on. A default DeviceTypeId is
        /// passed when no device is to be ignored.
        /// </summary>
        public static bool IsControlHandleUsed(ControlHandle controlHandle, bool ignoreOutputs, HardwareDevice ignoreDevice)
        {
            foreach (ScheduleEvent scheduleEvent in controlHandle.World.ScheduleEvents)
            {
                if (scheduleEvent.EventType == ScheduleEventType.ControlHandle)
                {
                    ControlHandleEvent hmiEvent = scheduleEvent as ControlHandleEvent;
                    if (hmiEvent.DoesControlHandleEventContainControlHandle(controlHandle) == true)
                    {
                        return true;
                    }
                }
            }

            return LogicEventManager.IsControlHandleUsedByAnyLogicEvents(controlHandle, ignoreOutputs, ignoreDevice == null ? new DeviceTypeId() : ignoreDevice.GetDeviceTypeId());
        }

        /// <summary>
        /// Returns object because the owner's type depends on the source. For ControlInput it
        /// returns whatever LogicEventManager reports. For SchedulerVTP it returns the first
        /// schedule event that contains the handle. It returns null when no owner is found or for
        /// any other source value.
        /// </summary>
        public static object GetCurrentControlHandleOwner(ControlHandle handle)
        {
            switch (handle.InputSource)
            {
                case ControlHandleInputSource.ControlInput:
                    return LogicEventManager.GetCurrentControlHandleOwner(handle);
                case ControlHandleInputSource.SchedulerVTP:
                    foreach (ScheduleEvent scheduleEvent in handle.World.ScheduleEvents)
                    {
                        if (scheduleEvent.EventType == ScheduleEventType.ControlHandle)
                        {
                            ControlHandleEvent hmiEvent = scheduleEvent as ControlHandleEvent;
                            if (hmiEvent.DoesControlHandleEventContainControlHandle(handle) == true)
                            {
                                return hmiEvent;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            return null;
        }
    }
}
