/*
 * Runs the shared auto-repeat checks on every page code of a world and turns each returned message
 * into an error attached to that page code. The string overload does the checking and prefixes
 * each message with the page code number, and the resolver opens the page code's property dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.Gui.Config
{
    public static class ValidationRulePageCodeHasValidAutoRepeatSettings
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List <ValidationMessage> validationMessages = new List<ValidationMessage>();

            foreach (PageCode pageCode in world.PageCodes)
            {
                foreach (string message in Validate(pageCode.PageNo, pageCode.AutoRepeat))
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                                pageCode,
                                                                                message,
                                                                                null,
                                                                                ManualResolver);
                    validationMessages.Add(validationMessage);
                }
            }

            return validationMessages;
        }

        /// <summary>
        /// Returns one string per problem from ValidationToolAutoRepeatSettings, in its order, each
        /// formatted as "Page Code 12: text" for page code 12. An empty list means the settings
        /// pass, and the prefix text is fixed rather than taken from resources.
        /// </summary>
        public static List<string> Validate(ushort pageCodeNo, AutoRepeat autoRepeat)
        {
            List<string> validationMessages = new List<string>();

            foreach (string message in ValidationToolAutoRepeatSettings.Validate(autoRepeat))
            {
                validationMessages.Add(string.Format("Page Code {0}: {1}", pageCodeNo, message));
            }

            return validationMessages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            Teltetia.Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as PageCode);
        }
    }
}
