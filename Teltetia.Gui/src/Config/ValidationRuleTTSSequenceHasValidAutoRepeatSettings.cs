using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Class used to validate all TTS sequences have valid auto repeat settings.
    /// </summary>
    public static class ValidationRuleTTSSequenceHasValidAutoRepeatSettings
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

            foreach (TTSSequence ttsSequence in world.TTSSequences)
            {
                // Each error from the shared auto-repeat check becomes its own message on that
                // sequence.
                List<string> errorList = Validate(ttsSequence.Name, ttsSequence.AutoRepeat);

                foreach (string error in errorList)
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, ttsSequence, error, null, ManualResolver);
                    results.Add(validationMessage);
                }
            }

            return results;
        }

        /// <summary>
        /// Method to validate the rule.
        /// </summary>
        /// <param name="ttsSequenceName">The name of a TTS Sequence.</param>
        /// <param name="autoRepeat">The auto repeat setting for that tts sequence.</param>
        /// <returns>List of validation messages.</returns>
        public static List<string> Validate(string ttsSequenceName, AutoRepeat autoRepeat)
        {
            List<string> results = new List<string>();

            List<string> errorList = ValidationToolAutoRepeatSettings.Validate(autoRepeat);
            foreach (string error in errorList)
            {
                // The sequence name is put in front of each error so messages from different
                // sequences can be told apart.
                results.Add(string.Format("{0}: {1}", ttsSequenceName, error));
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
            DialogController.ShowPropertyDialogFor(message.Entity as TTSSequence);
        }

        #endregion Manual resolvers
    }
}
