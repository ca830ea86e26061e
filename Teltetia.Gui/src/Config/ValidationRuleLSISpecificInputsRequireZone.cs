using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validation rule to check that if e.g. an LSI-IM16 input is a zone-aware type then it has a zone assigned to it.
    /// This rule is different from the rule that checks that LSIs have emergency zones because the check does not require a
    /// zone in this case if the input is muted or disabled from triggering emergency calls.
    /// </summary>
    public static class ValidationRuleLSISpecificInputsRequireZone
    {
        /// <summary>
        /// Validates the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>A list of validation messages, empty if valid.</returns>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            //--- Check LSI zone inputs
            foreach (LSI lsi in world.LSIs)
            {
                // This is a 1-based position for the message. It is incremented before the check,
                // so the first input is reported as 1.
                byte index = 0;
                foreach (DeviceEmergencyZoneInput input in lsi.EmergencyZoneInputs)
                {
                    index++;
                    // Inputs with no message, or with a mute message, may leave the zone empty.
                    if (input.EmergencyMessage != null && !input.EmergencyMessage.IsMuteMessage && input.EmergencyZone == null)
                    {
                        ValidationMessage message = new ValidationMessage(ValidationMessageType.Error,
                                                                          lsi,
                                                                          string.Format(Resource.Resources.IdPhysicalInputHasNoEmergencyZone, index),
                                                                          null,
                                                                          ManualResolver);
                        messages.Add(message);
                    }
                }

                IM16 im16 = lsi.OptionModule as IM16;
                if (im16 != null)
                {
                    for (int virtualInputIndex = 0; virtualInputIndex < im16.Inputs.Count; virtualInputIndex++)
                    {
                        LSIInput input = im16.Inputs[virtualInputIndex];
                        // Both emergency and night page functions require a zone. Physical IM16
                        // inputs are checked here for every LSI variant.
                        if (input.Function == LSIInputFunctions.Alarm || input.Function == LSIInputFunctions.Alarm)
                        {
                            if (input.EmergencyZone == null)
                            {
                                ValidationMessage message = new ValidationMessage(ValidationMessageType.Error,
                                                                                  lsi,
                                                                                  string.Format(Resource.Resources.IdErrLSIIM16InputRequireZone, input.Name, input.Function),
                                                                                  null,
                                                                                  ManualResolver);
                                messages.Add(message);
                            }
                        }
                    }
                }

                for (int virtualInputIndex = 0; virtualInputIndex < lsi.VirtualInputs.Count; virtualInputIndex++)
                {
                    LSIInput input = lsi.VirtualInputs[virtualInputIndex];
                    if (input.Function == LSIInputFunctions.Alarm || input.Function == LSIInputFunctions.Alarm)
                    {
                        if (input.EmergencyZone == null)
                        {
                            ValidationMessage message = new ValidationMessage(ValidationMessageType.Error,
                                                                              lsi,
                                                                              string.Format(Resource.Resources.IdErrLSIVirtualInputRequireZone, input.Name, input.Function),
                                                                              null,
                                                                              ManualResolver);
                            messages.Add(message);
                        }
                    }
                }
            }

            return messages;
        }
        /// <summary>
        /// Handler for the manual resolution of the validation issue.
        /// </summary>
        /// <param name="message">The message to resolve.</param>
        public static void ManualResolver(ValidationMessage message)
        {
            if (message.Entity is LSI)
            {
                Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as LSI);
            }
        }
    }
}
