/*
 * Reports an error for each control handle in the world that no control-handle output logic event
 * refers to. Validate walks world.ControlHandles and, for each handle, scans the output events
 * that LogicEventManager returns for one whose ControlHandle equals that handle; the resulting
 * messages carry no resolver.
 */
namespace Teltetia.Gui.Config
{
    using System.Collections.Generic;
    using Teltetia.BusinessLayer.Managers;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Resource;

    public static class ValidationRuleControlHandleIsAssignedToOneOrMoreOutputs
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            // Inspect the logic event output list in the controller for all control handle defined
            // logic events.

            foreach (ControlHandle controlHandle in world.ControlHandles)
            {
                bool foundControlHandleAssignment = false;

                // The event list is fetched again for every control handle, so the work grows with
                // handles times events; the first match sets the flag and ends the scan.
                foreach (ControlHandleLogicEvent controlHandleLogicEvent in LogicEventManager.GetAllLogicOutputEventsOfTypeInWorld<ControlHandleLogicEvent>(world, LogicOutputEventType.ControlHandle))
                {
                    if (controlHandleLogicEvent.ControlHandle == controlHandle)
                    {
                        foundControlHandleAssignment = true;
                        break;
                    }
                }

                if (!foundControlHandleAssignment)
                {
                    messages.Add(new ValidationMessage(
                        ValidationMessageType.Error,
                        controlHandle,
                        Resources.IdErrControlHandleNotAssignedToOutput,
                        null));
                }
            }

            return messages;
        }
    }
}
