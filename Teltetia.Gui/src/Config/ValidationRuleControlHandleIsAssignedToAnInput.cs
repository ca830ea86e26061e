namespace Teltetia.Gui.Config
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Teltetia.BusinessLayer.Managers;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Resource;

    public static class ValidationRuleControlHandleIsAssignedToAnInput
    {
        /// <summary>
        /// Errors are produced for telco input events whose control handle has no call action, for
        /// control-input handles that no digital input event drives, and for touch-panel handles
        /// when the project has no MS1.
        /// </summary>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();
            List<ControlHandle> controlHandlesUsedByInputDriveEvents = new List<ControlHandle>();

            // Get all control handle driving events for this project and put them in this list.

            foreach (KeyValuePair<ControlHandleLogicEvent, HardwareDevice> driveEventInfo in LogicEventManager.GetAllLogicInputEventDetailsOfTypeInWorld<ControlHandleLogicEvent>(world, LogicInputEventType.ControlHandle))
            {
                // Events with no control handle are left out of the set, but the telco check below
                // still runs for them.
                if (driveEventInfo.Key.ControlHandle != null
                    && !controlHandlesUsedByInputDriveEvents.Contains(driveEventInfo.Key.ControlHandle))
                {
                    // This set must be complete before the second loop, which tests each
                    // control-input handle against it.
                    controlHandlesUsedByInputDriveEvents.Add(driveEventInfo.Key.ControlHandle);
                }

                // Check to make sure all telco driven events have their control handle assigned to a telco call action
                // (answer, offhook, redial, hang up, flash, cancel).

                if (TelcoDeviceManager<TelcoDevice>.IsTelcoDevice(driveEventInfo.Value))
                {
                    TelcoDevice telcoDevice = driveEventInfo.Value as TelcoDevice;
                    if (!TelcoDeviceManager<TelcoDevice>.IsControlHandleAssignedToCallAction(telcoDevice, driveEventInfo.Key.ControlHandle))
                    {
                        // This constructor overload passes the resolver with no null argument
                        // before it, unlike the other messages here, and the text is a literal
                        // rather than a resource.
                        messages.Add(new ValidationMessage(
                            ValidationMessageType.Error,
                            telcoDevice,
                            string.Format("Control Handle '{0}' input event must be assigned a call action.", driveEventInfo.Key.ControlHandle != null ? driveEventInfo.Key.ControlHandle.Name : string.Empty),
                            ManualResolver));
                    }
                }
            }

            // Check to see each control handle created has at least one driving event when the control handle
            // is supposed to have a driving event.

            foreach (ControlHandle controlHandle in world.ControlHandles)
            {
                // A control input event must be assigned to all such control handles.

                if (controlHandle.InputSource == ControlHandleInputSource.ControlInput)
                {
                    // A control-input handle counts as driven if any digital input event anywhere
                    // in the world references it.
                    if (!controlHandlesUsedByInputDriveEvents.Contains(controlHandle))
                    {
                        messages.Add(new ValidationMessage(
                            ValidationMessageType.Error,
                            controlHandle,
                            Resources.IdErrControlInputDrivenControlHandleMustBeAssignedToControlInput,
                            null));
                    }
                }

                // An MS1 must exist for a control handle scheduler event to be valid.

                else if (controlHandle.InputSource == ControlHandleInputSource.SchedulerVTP)
                {
                    // For touch-panel handles only the existence of some MS1 is checked, not any
                    // link between the handle and it.
                    if (world.MS1s.Count == 0)
                    {
                        messages.Add(new ValidationMessage(
                            ValidationMessageType.Error,
                            controlHandle,
                            Resources.IdErrSchedulerVTPDrivenControlHandleRequiresAnMS1,
                            null));
                    }
                }
            }

            return messages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
