/*
 * Flags inputs that name an emergency zone but no emergency message, for alarm sources on GPIO1
 * IM16G modules and on LSIs. Validate creates one list and hands it to three private helpers that
 * append to it. The GPIO1 check runs once over the world, and then, for every LSI, the
 * physical-input check and the virtual-input check run in turn. Every helper applies the same
 * test: EmergencyZone is set and EmergencyMessage is null. Each offending input adds its own Error
 * message, so an LSI with three such inputs yields three identical entries that all point at that
 * LSI.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validation rule to check that each input or device that has an emergency zone alarm function has an emergency message assigned to it.
    /// </summary>
    public static class ValidationRuleEmergencyZoneHasEmergencyMessages
    {
        /// <summary>
        /// Validates the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // GPIO1 results come first in the returned list, ahead of all LSI results.
            CheckGPIOAssignments(world, validationMessages);

            foreach (LSI lsi in world.LSIs)
            {
                // The IM16 cast yields null when the option module is some other type. The value
                // is passed on as is and is only read inside the E-variant branch of the
                // physical-input check.
                IM16 im16 = lsi.OptionModule as IM16;
                CheckPhysicalInputs(lsi, im16, validationMessages);
                CheckVirtualInputs(lsi, validationMessages);
            }
            return validationMessages;
        }

        /// <summary>
        /// Only GPIO1s whose option module is an IM16G are examined, and inputs without an
        /// EmergencyZoneAlarmLogicEvent are skipped. The message is attached to the GPIO1 rather
        /// than to the individual input.
        /// </summary>
        private static void CheckGPIOAssignments(World world, List<ValidationMessage> messages)
        {
            foreach (GPIO1 gpio1 in world.GPIO1s)
            {
                IM16G im16g = gpio1.OptionModule as IM16G;

                if (im16g != null)
                {
                    foreach (IM16GInput input in im16g.Inputs)
                    {
                        EmergencyZoneAlarmLogicEvent logic = input.GetLogicEvent<EmergencyZoneAlarmLogicEvent>();
                        if (logic != null)
                        {
                            if (logic.EmergencyZone != null && logic.EmergencyMessage == null)
                            {
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                        gpio1,
                                                                        Resource.Resources.IdErrEmergencyZoneAlarmFunctionMustHaveMessage,
                                                                        null,
                                                                        ManualResolver);
                                messages.Add(validationMessage);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Two sources are checked here: IM16 inputs whose function is Alarm, only on E-variant
        /// LSIs, and every entry of EmergencyZoneInputs. Both report against the LSI itself.
        /// </summary>
        private static void CheckPhysicalInputs(LSI lsi, IM16 im16, List<ValidationMessage> messages)
        {
            if (lsi.IsAnEVariant)
            {
                for (int i = 0; i < im16.Inputs.Count; i++)
                {
                    LSIInput input = im16.Inputs[i];
                    if (input.Function == LSIInputFunctions.Alarm)
                    {
                        if (input.EmergencyZone != null && input.EmergencyMessage == null)
                        {
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                        lsi,
                                                                        Resource.Resources.IdErrEmergencyZoneAlarmFunctionMustHaveMessage,
                                                                        null,
                                                                        ManualResolver);
                            messages.Add(validationMessage);
                        }
                    }
                }
            }

            // This loop runs for every LSI, E variant or not, and has no function filter.
            foreach (DeviceEmergencyZoneInput input in lsi.EmergencyZoneInputs)
            {
                if (input.EmergencyZone != null && input.EmergencyMessage == null)
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                    lsi,
                                                                    Resource.Resources.IdErrEmergencyZoneAlarmFunctionMustHaveMessage,
                                                                    null,
                                                                    ManualResolver);
                    messages.Add(validationMessage);
                }
            }
        }

        /// <summary>
        /// Virtual inputs are filtered by the Alarm function, like the IM16 inputs, but they are
        /// checked on every LSI variant.
        /// </summary>
        private static void CheckVirtualInputs(LSI lsi, List<ValidationMessage> messages)
        {
            for (int i = 0; i < lsi.VirtualInputs.Count; i++)
            {
                LSIInput input = lsi.VirtualInputs[i];
                if (input.Function == LSIInputFunctions.Alarm)
                {
                    if (input.EmergencyZone != null && input.EmergencyMessage == null)
                    {
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                    lsi,
                                                                    Resource.Resources.IdErrEmergencyZoneAlarmFunctionMustHaveMessage,
                                                                    null,
                                                                    ManualResolver);
                        messages.Add(validationMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Handler for the manual resolution of the validation issue.
        /// </summary>
        /// <param name="message">The message to resolve.</param>
        public static void ManualResolver(ValidationMessage message)
        {
            // No cast is made because messages from this rule carry either a GPIO1 or an LSI. The
            // dialog opens for whichever entity the message holds.
            Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
