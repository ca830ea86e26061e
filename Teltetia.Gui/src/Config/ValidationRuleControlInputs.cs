/*
 * Checks the control inputs of the devices in a World and collects ValidationMessage errors for
 * each problem found. Validate walks the World's VI6, VI8, VO4, primary VO4e, GPIO1, VoIP1 and
 * POTS1 collections, numbering each device's inputs from 1. For every input it makes two checks.
 * ValidateControlInputLogicEvent checks the settings of the logic event assigned to the input.
 * ValidateActiveState rejects toggle modes on event types that do not support toggling. Every
 * message names the offending device and carries ManualResolver, which opens that entity's
 * property dialog so the user can correct it.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleControlInputs
    {
        /// <summary>
        /// Returns a new list ordered by device collection, then device, then input; it is empty
        /// when nothing fails. Inputs on VI6, VI8, VO4, VO4e and GPIO1 may be left unassigned,
        /// while VoIP1 and POTS1 inputs must have an event type, so those two loops pass false as
        /// the last argument.
        /// </summary>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> retVal = new List<ValidationMessage>();
            ValidationMessage msg;
            int inputNumber;

            foreach (VI6 vi6 in world.VI6s)
            {
                // The counter restarts for each device, so the first input of every device is
                // reported as input 1, matching a 1-based label rather than a position in the
                // whole World.
                inputNumber = 1;
                foreach (DeviceControlInput input in vi6.ControlInputs)
                {
                    retVal.AddRange(ValidateControlInputLogicEvent(vi6, input.LogicEventType, input.LogicEvent, inputNumber, true));
                    // The event check and the active-state check are independent, so one input can
                    // contribute several messages from the first call plus one from this call.
                    msg = ValidateActiveState(vi6, input.LogicEventType, input.InputActionType, inputNumber);
                    if (msg != null)
                        retVal.Add(msg);
                    inputNumber++;
                }
            }

            foreach (VI8 vi8 in world.VI8s)
            {
                inputNumber = 1;
                // VI8 inputs expose ActiveState of type DigitalControlInputActiveLogicStates
                // instead of InputActionType, which selects the second ValidateActiveState
                // overload.
                foreach (DigitalControlInput input in vi8.ControlInputs)
                {
                    retVal.AddRange(ValidateControlInputLogicEvent(vi8, input.LogicEventType, input.LogicEvent, inputNumber, true));
                    msg = ValidateActiveState(vi8, input.LogicEventType, input.ActiveState, inputNumber);
                    if (msg != null)
                        retVal.Add(msg);
                    inputNumber++;
                }
            }

            foreach (VO4 vo4 in world.VO4s)
            {
                inputNumber = 1;
                foreach (DeviceControlInput input in vo4.ControlInputs)
                {
                    retVal.AddRange(ValidateControlInputLogicEvent(vo4, input.LogicEventType, input.LogicEvent, inputNumber, true));
                    msg = ValidateActiveState(vo4, input.LogicEventType, input.InputActionType, inputNumber);
                    if (msg != null)
                        retVal.Add(msg);
                    inputNumber++;
                }
            }

            // Only primary VO4e units are walked here; a primary with a Secondary set is the
            // failover case that ValidateControlInputLogicEvent rejects for control-handle events.
            foreach (VO4e vo4e in world.GetListOfPrimaryVO4es())
            {
                inputNumber = 1;
                foreach (DeviceControlInput input in vo4e.ControlInputs)
                {
                    retVal.AddRange(ValidateControlInputLogicEvent(vo4e, input.LogicEventType, input.LogicEvent, inputNumber, true));
                    msg = ValidateActiveState(vo4e, input.LogicEventType, input.InputActionType, inputNumber);
                    if (msg != null)
                        retVal.Add(msg);
                    inputNumber++;
                }
            }

            foreach (GPIO1 gpio1 in world.GPIO1s)
            {
                inputNumber = 1;
                // GPIO1 inputs are read from the device's option module treated as an IM16G, and
                // numbered the same way as the other devices' inputs.
                foreach (IM16GInput input in (gpio1.OptionModule as IM16G).Inputs)
                {
                    retVal.AddRange(ValidateControlInputLogicEvent(gpio1, input.LogicEventType, input.LogicEvent, inputNumber, true));
                    msg = ValidateActiveState(gpio1, input.LogicEventType, input.ActiveState, inputNumber);
                    if (msg != null)
                        retVal.Add(msg);
                    inputNumber++;
                }
            }

            foreach (VoIP1 voip1 in world.VoIP1s)
            {
                inputNumber = 1;
                foreach (DeviceControlInput input in voip1.ControlInputs)
                {
                    // Passing false makes an input with event type None an error; that call then
                    // returns early, but ValidateActiveState below still runs for the same input.
                    retVal.AddRange(ValidateControlInputLogicEvent(voip1, input.LogicEventType, input.LogicEvent, inputNumber, false));
                    msg = ValidateActiveState(voip1, input.LogicEventType, input.InputActionType, inputNumber);
                    if (msg != null)
                        retVal.Add(msg);
                    inputNumber++;
                }
            }

            foreach (POTS1 pots1 in world.POTS1s)
            {
                inputNumber = 1;
                foreach (DeviceControlInput input in pots1.ControlInputs)
                {
                    retVal.AddRange(ValidateControlInputLogicEvent(pots1, input.LogicEventType, input.LogicEvent, inputNumber, false));
                    msg = ValidateActiveState(pots1, input.LogicEventType, input.InputActionType, inputNumber);
                    if (msg != null)
                        retVal.Add(msg);
                    inputNumber++;
                }
            }
            
            return retVal;
        }

        /// <summary>
        /// Returns null unless the event type does not support toggling and the mode is one of the
        /// two toggle modes. For example, ToggleActiveLow on a type for which IsToggleSupported is
        /// false yields one error, while the same mode on a supported type yields null.
        /// </summary>
        private static ValidationMessage ValidateActiveState(HardwareDevice device, LogicInputEventType logicEventType, ControlInputModes inputModes, int inputNumber)
        {
            if (!LogicEventManager.IsToggleSupported(logicEventType))
            {
                if (inputModes == ControlInputModes.ToggleActiveHigh || inputModes == ControlInputModes.ToggleActiveLow)
                {
                    // Builds the same prefix as ValidateControlInputLogicEvent, e.g. the
                    // IdControlInput text followed by " 3" for the third input, then appends the
                    // reason after a colon.
                    string error = string.Format("{0} {1}", Resources.IdControlInput, inputNumber);
                    string vmsg = string.Format("{0}: {1}", error, Resources.IdToggleStatesOnEmergencyEventsNotAllowed);
                    return new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                }
            }
            return null;
        }

        /// <summary>
        /// Overload for devices whose inputs use DigitalControlInputActiveLogicStates. ToggleHigh
        /// and ToggleLow produce the same toggle-states message as the other overload.
        /// </summary>
        private static ValidationMessage ValidateActiveState(HardwareDevice device, LogicInputEventType logicEventType, DigitalControlInputActiveLogicStates inputModes, int inputNumber)
        {
            if (!LogicEventManager.IsToggleSupported(logicEventType))
            {
                if (inputModes == DigitalControlInputActiveLogicStates.ToggleHigh || inputModes == DigitalControlInputActiveLogicStates.ToggleLow)
                {
                    string error = string.Format("{0} {1}", Resources.IdControlInput, inputNumber);
                    string vmsg = string.Format("{0}: {1}", error, Resources.IdToggleStatesOnEmergencyEventsNotAllowed);
                    return new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                }
            }
            return null;
        }

        /// <summary>
        /// Validates one input's logic event and returns every error found, possibly none. After
        /// the unassigned check, each braced block casts logicEvent to one event type and runs only
        /// when the event is of that type, so the blocks add messages independently and none stops
        /// the later ones. A null logicEvent matches no block. Most messages start with the
        /// "control input N" prefix built first; the two control-handle messages instead format the
        /// handle's name into their resource text.
        /// </summary>
        public static List<ValidationMessage> ValidateControlInputLogicEvent(HardwareDevice device, LogicInputEventType logicEventType, LogicEventBase logicEvent, int inputNumber, bool allowUnassignedControlInput)
        {
            string error = string.Format("{0} {1}", Resources.IdControlInput, inputNumber);
            List<ValidationMessage> retVal = new List<ValidationMessage>();


            // With allowUnassignedControlInput true, None falls through to the type checks below,
            // so an unassigned input on such a device yields no message from this method.
            if (logicEventType == LogicInputEventType.None && !allowUnassignedControlInput)
            {
                string vmsg = string.Format("{0}: {1}", error, Resources.IdControlInputUnassigned);
                ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                retVal.Add(msg);
                return retVal;
            }            

            {
                ControlHandleLogicEvent logic = logicEvent as ControlHandleLogicEvent;
                if (logic != null)
                {
                    bool useErrorMessage = false;
                    // A VO4e whose Secondary is set is in failover, where control-handle inputs
                    // are rejected outright; the flag then skips the handle checks so only this
                    // one message is reported.
                    if ((device is VO4e) && (device as VO4e).Secondary != null)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdControlHandleInputsAreNotSupportedByTheVO4eInFailover);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                        retVal.Add(msg);
                        useErrorMessage = true;
                    }

                    if (!useErrorMessage)
                    {
                        // A missing handle is reported on its own, because both later checks need
                        // the handle's name and InputSource.
                        if (logic.ControlHandle == null)
                        {
                            string vmsg = string.Format("{0}: {1}", error, Resources.IdControlHandleNotAssigned);
                            ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                            retVal.Add(msg);
                        }
                        else
                        {
                            // Both handle checks run, so a handle that is in use elsewhere and
                            // also has the wrong input source produces two messages.
                            if (ControlHandleManager.IsControlHandleUsed(logic.ControlHandle, true, device))
                            {
                                string vmsg = string.Format(Resources.IdControlHandleInUseOnAnotherDevice, logic.ControlHandle.Name);
                                ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                                retVal.Add(msg);
                            }

                            // The handle must be configured to take its input from a control
                            // input; any other InputSource is an error.
                            if (logic.ControlHandle.InputSource != ControlHandleInputSource.ControlInput)
                            {
                                string vmsg = string.Format(Resources.IdValidationErrorControlHandleIsNotControlInputType, logic.ControlHandle.Name);
                                ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                                retVal.Add(msg);
                            }
                        }
                    }
                }
            }

            {
                UserInputLogicEvent logic = logicEvent as UserInputLogicEvent;
                if (logic != null)
                {
                    // A null zone list and an empty one are reported the same way.
                    if (logic.Zones == null || logic.Zones.Count == 0)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdUserInputHasNoAssignedZones);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                        retVal.Add(msg);
                    }

                    if (logic.InputChannel == null)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdUserInputHasNoInputChannel);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                        retVal.Add(msg);
                    }

                    // Priorities at or above the emergency threshold are reserved, so a user input
                    // may only page below it. For example, with a threshold of 200 a priority of
                    // 200 is rejected and the message gives the allowed range as 1 to 199.
                    if (logic.PagingPriority >= Teltetia.BusinessLayer.Project.Universe.EmergencyPriorityThreshold)
                    {
                        string vmsg = string.Format(Resources.IdPagingPriorityIsOutsideTheRegularPagingPriorityRange, logic.PagingPriority, 1, Teltetia.BusinessLayer.Project.Universe.EmergencyPriorityThreshold - 1);
                        // The resource text is first filled with the priority and range, then
                        // wrapped with the input prefix like the other messages.
                        vmsg = string.Format("{0}: {1}", error, vmsg);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                        retVal.Add(msg);
                    }
                }
            }


            {
                PageCodeLogicEvent logic = logicEvent as PageCodeLogicEvent;
                if (logic != null)
                {
                    if (logic.PageCode == null)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdControlInputHasNoAssignedPageCode);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                        retVal.Add(msg);
                    }
                    else if (logic.PageCode.PageNo > 0 && logicEventType == LogicInputEventType.PageCode)
                    {
                        // A page code that is not a recorded announcement is a live page and
                        // cannot be started from a control input.
                        if (!logic.PageCode.IsRecordedAnnouncement)
                        {
                            string vmsg = string.Format("{0}: {1}", error, Resources.IdLivePageCodeEventNotAllowed);
                            ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                            retVal.Add(msg);
                        }
                        else
                        {
                            // Both conditions must hold: auto-repeat that is enabled but finite,
                            // or infinite playback with auto-repeat disabled, is accepted.
                            if (logic.PageCode.AutoRepeat.Enabled && logic.PageCode.AutoRepeat.IsInfinitePlayback)
                            {
                                string vmsg = string.Format("{0}: {1}", error, Resources.IdControlInputCanNotUseInfinitelyRepeatingAnnouncement);
                                ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                                retVal.Add(msg);
                            }
                        }
                    }
                }
            }

            {
                EmergencyPageCodeLogicEvent logic = logicEvent as EmergencyPageCodeLogicEvent;
                if (logic != null)
                {
                    if (logic.EmergencyPageCode == null)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdControlInputHasNoAssignedEmergencyPageCode);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                        retVal.Add(msg);
                    }
                }
            }

            {
                ZoneStateLogicEvent logic = logicEvent as ZoneStateLogicEvent;
                if (logic != null)
                {
                    // Missing zones are reported here; the zone limit check further down skips a
                    // null list, so no list gives just this message.
                    if (logic.Zones == null || logic.Zones.Count == 0)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdZoneStateHasNoAssignedZones);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                        retVal.Add(msg);
                    }

                    // A background source is required only while the background source option is
                    // enabled.
                    if (logic.BackgroundSourceEnabled && logic.BackgroundSource == null)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdZoneStateBackgroundSourceNotAssigned);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, ManualResolver);
                        retVal.Add(msg);
                    }

                    // Reports a zone-state event with none of its six options enabled, since it
                    // would then change nothing in its zones.
                    if (!logic.BackgroundSourceEnabled && !logic.AllowPageInhibitEnabled && !logic.BgmMuteEnabled && !logic.PageInhibitEnabled && !logic.VolumeLevelEnabled && !logic.ZoneMuteEnabled)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdZoneStateNotAssigned);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, ManualResolver);
                        retVal.Add(msg);
                    }

                    // Up to 10 zones are allowed; an 11th zone triggers this error, in addition to
                    // any other zone-state messages above.
                    if (logic.Zones != null && logic.Zones.Count > 10)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdControlInputZoneStateZoneLimit);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, ManualResolver);
                        retVal.Add(msg);
                    }
                }
            }

            {
                // Emergency fault inputs need at least one LSI in the device's own World, read
                // through device.World.
                if (logicEvent is EmergencyFaultLogicEvent)
                {
                    if (device.World.LSIs.Count == 0)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdEmergencyFaultInputDoesNotALSIInTheSameWorld);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                        retVal.Add(msg);
                    }
                }
            }

            {
                // A zone reset checks its emergency zone and the LSI presence separately, so both
                // messages can appear for one input.
                EmergencyZoneResetLogicEvent logic = logicEvent as EmergencyZoneResetLogicEvent;
                if (logic != null)
                {
                    if (logic.EmergencyZone == null)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdEmergencyZoneResetDoesNotHaveAnEmergencyZoneAssigned);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                        retVal.Add(msg);
                    }

                    if (device.World.LSIs.Count == 0)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdEmergencyZoneResetInputDoesNotALSIInTheSameWorld);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                        retVal.Add(msg);
                    }
                }
            }

            {
                // An alarm event can report up to three messages: no emergency zone, no emergency
                // message, and no LSI in the device's World.
                EmergencyZoneAlarmLogicEvent logic = logicEvent as EmergencyZoneAlarmLogicEvent;
                if (logic != null)
                {
                    if (logic.EmergencyZone == null)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdEmergencyZoneAlarmDoesNotHaveAnEmergencyZoneAssigned);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                        retVal.Add(msg);
                    }

                    if (logic.EmergencyMessage == null)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdEmergencyZoneAlarmDoesNotHaveAValidEmergencyMessageAssigned);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                        retVal.Add(msg);
                    }

                    if (device.World.LSIs.Count == 0)
                    {
                        string vmsg = string.Format("{0}: {1}", error, Resources.IdEmergencyAlarmInputDoesNotALSIInTheSameWorld);
                        ValidationMessage msg = new ValidationMessage(ValidationMessageType.Error, device, vmsg, null, ManualResolver);
                        retVal.Add(msg);
                    }
                }
            }

            return retVal;
        }



        /// <summary>
        /// Passed to each ValidationMessage as its resolver; it opens the property dialog for the
        /// message's Entity, which is the device given when the message was created.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
