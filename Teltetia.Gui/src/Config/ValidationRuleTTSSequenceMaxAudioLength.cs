using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Config;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Class used to validate all TTS sequences do not exceed the maximum total audio length.
    /// </summary>
    public static class ValidationRuleTTSSequenceMaxAudioLength
    {
        #region Public methods

        /// <summary>
        /// Method to validate the rule.
        /// </summary>
        /// <param name="world">A TELTETIA world.</param>
        /// <returns>List of validation messages.</returns>
        public static List<ValidationMessage> Validate(World world)
        {
            // The limit is 1800 seconds, or 30 minutes of audio in total per sequence.
            const int MaximumMessageDurationInSeconds = 1800;

            List<ValidationMessage> results = new List<ValidationMessage>();

            // foreach TTS sequence in our world...
            float totalAudioLength = 0;
            foreach (TTSSequence ttsSequence in world.TTSSequences)
            {
                // The total is reset for each sequence; without this, lengths would carry over and
                // later sequences would be flagged wrongly.
                totalAudioLength = 0;

                foreach (TTSElement ttsElement in ttsSequence.Elements)
                {
                    // Elements with no audio file, and files whose status cannot be found, add
                    // nothing, so the real length may be higher than this total.
                    if (ttsElement.AudioFile != null)
                    {
                        AudioFileStatus status = AudioFileService.GetAudioFileStatus(ttsElement.AudioFile);
                        if (status != null)
                        {
                            totalAudioLength += status.LengthInSeconds;
                        }
                    }
                }

                // Exactly 1800 seconds passes; only a greater total is an error.
                if (totalAudioLength > MaximumMessageDurationInSeconds)
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, ttsSequence, string.Format(Resources.IdErrTTSSequenceWithAudioFilesIsTooLong, MaximumMessageDurationInSeconds), null, ManualResolver);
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
