using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validation rule to check that each emergency page code has at least one emergency zone assigned to it.
    /// </summary>
    public static class ValidationRuleEmergencyPageCodeMustHaveZones
    {
        /// <summary>
        /// Validates the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            foreach (EmergencyPageCode emergencyPageCode in world.EmergencyPageCodes)
            {
                // A null zone list is treated the same as an empty one, so both report the error.
                if (emergencyPageCode.EmergencyZones == null || emergencyPageCode.EmergencyZones.Count == 0)
                {
                    // One message is produced for each failing page code. That page code is stored
                    // as the entity, which lets the resolver open its own property dialog.
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                    emergencyPageCode,
                                                                    Resource.Resources.IdErrEmergencyPageCodeMustHaveZones,
                                                                    null,
                                                                    ManualResolver);
                    validationMessages.Add(validationMessage);
                }
            }

            return validationMessages;
        }

        /// <summary>
        /// Handler for the manual resolution of the validation issue.
        /// </summary>
        /// <param name="message">The message to resolve.</param>
        public static void ManualResolver(ValidationMessage message)
        {
            Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as EmergencyPageCode);
        }
    }
}
