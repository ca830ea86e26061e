/*
 * Checks every GPIO1 that an LSI-16e indicator on an E-variant LSI points at. It reports an Error
 * on that GPIO1 when none of its control outputs and none of its IM16G inputs has an
 * emergency-related logic event. Outputs are checked first, and inputs are examined only if no
 * output qualified. A GPIO1 listed under several indicator assignments is checked, and reported,
 * once per listing.
 */
using System.Collections.Generic;

using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

using Resources = Teltetia.Resource.Resources;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validation rule to check that a GPIO1 indicated by an LSI-16e indicator has emergency functionality configured.
    /// </summary>
    public static class ValidationRuleGPIO1AssignedToLSI16eIndicatorHasNoEmergencyFunctionality
    {
        /// <summary>
        /// Validates the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>A list of validation messages, empty if valid.</returns>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> ret = new List<ValidationMessage>();
            foreach(LSI lsi in world.LSIs)
            {
                // LSIs that are not E variants are skipped entirely, even if they hold indicator
                // assignments.
                if(lsi.IsAnEVariant == false)
                {
                    continue;
                }
                foreach(LSI16eIndicatorAssignment assignment in lsi.LSI16eIndicatorAssignments)
                {
                    foreach(DeviceIndicatedByAnLSI16eIndicator indicated in assignment.AssignedDevices)
                    {
                        GPIO1 gpio = indicated.Device;
                        // loop through all affected control outputs and check for emergency paging logicEvents
                        bool hasEmergencyLogEvent = false;
                        foreach(DeviceControlOutput controlOutput in gpio.ControlOutputs)
                        {
                            LogicOutputEventType eventType = controlOutput.LogicEventType;
                            // An output qualifies with event type EmergencyIndicator or
                            // PagingActivity, and the first match ends the loop.
                            if((eventType == LogicOutputEventType.EmergencyIndicator) || (eventType == LogicOutputEventType.PagingActivity))
                            {
                                hasEmergencyLogEvent = true;
                            }
                            if(hasEmergencyLogEvent)
                            {
                                break;
                            }
                        }
                        // now check inputs
                        if(hasEmergencyLogEvent == false)
                        {
                            // A GPIO1 without an IM16G option module has no inputs to check, so it
                            // can pass only through its outputs.
                            IM16G im16gOption = gpio.OptionModule as IM16G;
                            if((im16gOption != null))
                            {
                                foreach(IM16GInput input in im16gOption.Inputs)
                                {
                                    switch(input.LogicEventType)
                                    {
                                        // EmergencyPageCode, SystemMute and EmergencyZoneReset
                                        // inputs count. Every other input type leaves the flag
                                        // false.
                                        case LogicInputEventType.EmergencyPageCode:
                                        case LogicInputEventType.SystemMute:
                                        case LogicInputEventType.EmergencyZoneReset:
                                            hasEmergencyLogEvent = true;
                                            // This break leaves only the switch; the check that
                                            // follows then leaves the input loop.
                                            break;
                                    }
                                    if(hasEmergencyLogEvent)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        if(hasEmergencyLogEvent == false)
                        {
                            // The message is built with the four-argument constructor and a manual
                            // resolver; no auto-correction is passed.
                            ret.Add(new ValidationMessage(ValidationMessageType.Error,
                                                          gpio,
                                                          Resources.IdGPIO1AssignedToLSI16eIndicatorsMustHaveEmergencyFunctionalityConfigured,
                                                          new ValidationManualResolver(ManualResolver)));
                        }
                    }
                }
            }
            return ret;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            // Opens the property dialog of the GPIO1 that the message was raised on.
            Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as GPIO1);
        }
    }
}
