/*
 * Checks a telco device's lines and warns about three cases: enabled lines with no call actions,
 * enabled lines with a signal-present action but no auto-repeat page code, and a device with no
 * enabled line at all. Validate makes one pass over the lines, keeping a device-wide flag for
 * enabled lines and per-line flags for the cancel and repeat checks. Every warning is attached to
 * the device, so ManualResolver opens its dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public class ValidationWarningTelcoDeviceLines
    {
        public static List<ValidationMessage> Validate(TelcoDevice device)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // Set by any enabled line. If it is still false after the loop, one device-level
            // warning is added, which also happens when the device has no lines.
            bool enabledLineFound = false;
            foreach (TelcoLine line in device.Lines)
            {
                if (line.Enabled)
                {
                    enabledLineFound = true;

                    if (line.CallActions.Count == 0)
                    {
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Warning, device, string.Format(Resources.IdValidationWarningNoCallActionIsDefinedForLine, line.LineNumber), null, ManualResolver);
                        validationMessages.Add(validationMessage);
                    }

                    // Reset for each line, so an auto-repeat page code on one line does not
                    // satisfy a cancel event on another.
                    bool cancelEvent = false;
                    bool hasRepeat = false;
                    foreach (CallAction callAction in line.CallActions)
                    {
                        if (callAction.ControlInput != null)
                        {
                            // A SignalPresent logic event marks the line as having a cancel event
                            // for the check below.
                            if (callAction.ControlInput.LogicEventType == LogicInputEventType.SignalPresent)
                            {
                                cancelEvent = true;
                            }

                            PageCodeLogicEvent pageCodeLogicEvent = callAction.ControlInput.LogicEvent as PageCodeLogicEvent;
                            if (pageCodeLogicEvent != null)
                            {
                                // AutoRepeat is null-checked before Enabled is read, so a page
                                // code without AutoRepeat counts as not repeating.
                                if (pageCodeLogicEvent.PageCode != null && pageCodeLogicEvent.PageCode.AutoRepeat != null && pageCodeLogicEvent.PageCode.AutoRepeat.Enabled == true)
                                {
                                    hasRepeat = true;
                                }
                            }
                        }
                    }

                    // The warning is raised only if some action has a cancel event and no action's
                    // page code auto-repeats. Both flags are gathered over all actions first, so
                    // the order of the actions does not matter.
                    if (cancelEvent && !hasRepeat)
                    {
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Warning, device, string.Format(Resources.IdValidationWarningCancelRepeatingPageEventButNoAutoRepetPageCodeAssigned, line.LineNumber), null, ManualResolver);
                        validationMessages.Add(validationMessage);
                    }
                }
            }

            if (!enabledLineFound)
            {
                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Warning, device, Resources.IdValidationWarningNoneOfTheTelephoneLinesAreEnabled, null, ManualResolver);
                validationMessages.Add(validationMessage);
            }

            return validationMessages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
