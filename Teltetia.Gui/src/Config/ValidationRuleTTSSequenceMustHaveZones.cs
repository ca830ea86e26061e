using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Class used to validate all TTS sequences have zones.
    /// </summary>
    public static class ValidationRuleTTSSequenceMustHaveZones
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

            // foreach TTS sequence In our world...
            foreach (TTSSequence ttsSequence in world.TTSSequences)
            {
                // A sequence with no zones gets one error, since it has nowhere to play.
                if (ttsSequence.Zones.Count < 1)
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, ttsSequence, Resources.IdErrTTSSequenceMustHaveZones, null, ManualResolver);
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
            DialogController.ShowPropertyDialogFor(message.Entity as TTSSequence);
        }

        #endregion Manual resolvers
    }
}
