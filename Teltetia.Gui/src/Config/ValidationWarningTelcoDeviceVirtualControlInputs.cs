/*
 * Checks a telco device's virtual control inputs. A device with none gets a single warning.
 * Otherwise, each control input that no call action on any of the device's lines refers to gets
 * its own warning naming its channel number. The resolver opens the device's property dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationWarningTelcoDeviceVirtualControlInputs
    {
        public static List<ValidationMessage> Validate(TelcoDevice device)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            if (device.ControlInputs.Count == 0)
            {
                messages.Add(new ValidationMessage(ValidationMessageType.Warning, device,
                    Resources.IdValidationWarningNoVirtualControlInputIsConfigured, ManualResolver));
            }
            else
            {
                foreach (DeviceControlInput vci in device.ControlInputs)
                {
                    bool hasCallActionMapping = false;
                    foreach (TelcoLine line in device.Lines)
                    {
                        foreach (CallAction callAction in line.CallActions)
                        {
                            // Matched with == against the control input object itself. The break
                            // leaves only the call-action loop, so the remaining lines are still
                            // scanned after a match.
                            if (callAction.ControlInput == vci)
                            {
                                hasCallActionMapping = true;
                                break;
                            }
                        }
                    }

                    if (!hasCallActionMapping)
                    {
                        // For example, inputs on channels 1 and 2, where only 1 is used by a call
                        // action, give one warning with channel 2.
                        messages.Add(new ValidationMessage(ValidationMessageType.Warning, device,
                            string.Format(Resources.IdValidationWarningVirtualControlInputIsNotAssignedToAnyCallAction,
                                vci.ChannelNumber), ManualResolver));
                    }
                }
            }

            return messages;
        }

        public static void ManualResolver(ValidationMessage message) 
        {
            Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
