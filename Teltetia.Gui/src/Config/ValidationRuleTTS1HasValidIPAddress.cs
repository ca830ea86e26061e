using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Class used to validate if a TTS1 has a valid IP Address
    /// </summary>
    public static class ValidationRuleTTS1HasValidIPAddress
    {
        #region Public methods

        /// <summary>
        /// Method to validate the rule.
        /// </summary>
        /// <param name="world">A TELTETIA world.</param>
        /// <returns>List of validation messages.</returns>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> results = new List<ValidationMessage>();

            foreach (TTS1 tts1 in world.TTS1s)
            {
                // A non-null result is the validator's error text; it is wrapped in the TTS1
                // message so each TTS1 with an invalid primary address gets one error.
                string errorMessage = ValidationToolIPAddressIsValid.Validate(tts1.PrimaryIPAddress);
                if (errorMessage != null)
                {
                    errorMessage = string.Format(Resources.IdTTS1IPAddressInvalid, errorMessage);

                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, tts1, errorMessage, null, ManualResolver);
                    results.Add(validationMessage);
                }
            }

            return results;
        }

        #endregion Public methods

        #region Manual resolvers

        /// <summary>
        /// Method to invoke the manual dialog to resolve the issue.
        /// </summary>
        /// <param name="message">The validation message.</param>
        public static void ManualResolver(ValidationMessage message)
        {
            // The cast gives null if the entity is not a TTS1.
            DialogController.ShowPropertyDialogFor(message.Entity as TTS1);
        }

        #endregion Manual resolvers
    }
}
