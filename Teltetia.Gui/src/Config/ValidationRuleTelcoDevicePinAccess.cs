using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// A line with PIN access on but no PIN group cannot be used, so this is raised as an error,
    /// not a warning.
    /// </summary>
    public class ValidationRuleTelcoDevicePinAccess
    {
        public static List<ValidationMessage> Validate(TelcoDevice device)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // for each line, validate the pin access settings
            foreach (TelcoLine line in device.Lines)
            {
                // validate that a line with pin access enabled has a pin group assigned
                string validationError = Validate(line);

                // if there are any validation errors then create a validation message
                if (!string.IsNullOrEmpty(validationError))
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, validationError, null, ManualResolver);
                    validationMessages.Add(validationMessage);
                }
            }

            return validationMessages;
        }

        /// <summary>
        /// Returns null when the line passes and the formatted error text when it fails; the caller
        /// treats null and empty the same way.
        /// </summary>
        public static string Validate(TelcoLine line)
        {
            string validationMessage = null;

            // Lines are checked whether they are enabled or not.
            if (line.IsPinAccessEnabled && line.PinGroups.Count == 0)
            {
                validationMessage = string.Format(Resources.IdValidationErrorPinAccessIsEnabledOnLineButNoPinGroupIsAssigned, line.LineNumber);
            }

            return validationMessage;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            TelcoDevice device = message.Entity as TelcoDevice;
            if (device != null)
            {
                DialogController.ShowPropertyDialogFor(device);

                // if there are no pin groups defined in the project universe, show the universe properties
                if (Project.Universe.PinGroups.Count == 0)
                {
                    DialogController.ShowPropertyDialogFor(Project.Universe);
                }
            }
        }
    }
}
