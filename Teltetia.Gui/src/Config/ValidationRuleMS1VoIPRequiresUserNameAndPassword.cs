/*
 * Checks the SIP user name and password of a VoIP-enabled MS1 with the shared
 * user-name-and-password tool. Any failure text is wrapped in an MS1-specific resource string and
 * returned as an error whose resolver opens the MS1 property dialog.
 */
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleMS1VoIPRequiresUserNameAndPassword
    {
        public static ValidationMessage Validate(MS1 ms1)
        {
            ValidationMessage validationMessage = null;

            if(ms1.VoipEnabled)
            { 
                string message = Validate(ms1.Voip.UserName, ms1.Voip.Password);

                if (message != null)
                {
                    validationMessage = new ValidationMessage(ValidationMessageType.Error, ms1, message, null, ManualResolver);
                }
            }

            return validationMessage;
        }

        public static string Validate(string userName, string password)
        {
            // A null from the shared tool means both values pass and is returned unchanged.
            // Otherwise the tool's text becomes the {0} argument of the MS1 format string.
            string message = ValidationToolUserNameAndPasswordAreValid.Validate(userName, false, password, true);

            if (message != null)
            {
                message = string.Format(Resources.IdMS1SIPUserNameOrPasswordInvalid, message);
            }

            return message;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as MS1);
        }
    }
}
