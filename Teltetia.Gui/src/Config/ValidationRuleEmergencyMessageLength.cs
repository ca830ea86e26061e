using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validation rule to check that each emergency message is no more than 120 seconds long.
    /// </summary>
    public static class ValidationRuleEmergencyMessageLength
    {
        /// <summary>
        /// Validates the specified emergency message.
        /// </summary>
        /// <param name="emergencyMessage">The emergency message to validate.</param>
        /// <returns>A list of validation messages, empty if valid.</returns>
        public static List<ValidationMessage> Validate(EmergencyMessage emergencyMessage)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // Lengths of all assigned files are summed. For example, files of 70 s and 55 s give
            // 125 s, which exceeds the limit.
            float totalLengthSeconds = 0;
            // The file list is enumerated without a null check, and mute messages are not skipped
            // here, unlike the file-count rule.
            foreach (EmergencyMessageAudioFile emergencyMessageAudioFile in emergencyMessage.EmergencyMessageAudioFiles)
            {
                if (emergencyMessageAudioFile.AudioFile != null)
                {
                    var status = AudioFileService.GetAudioFileStatus(emergencyMessageAudioFile.AudioFile);
                    totalLengthSeconds += status.LengthInSeconds;
                }
            }
            // The comparison is strict, so a total of exactly 120 seconds passes.
            if (totalLengthSeconds > 120f)
            {
                string message = string.Format(Resource.Resources.IdErrEmergencyMessageAudioTooLong, 120);

                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                            emergencyMessage,
                                                                            message,
                                                                            null,
                                                                            ManualResolver);
                validationMessages.Add(validationMessage);
            }
            return validationMessages;
        }

        /// <summary>
        /// Handler for the manual resolution of the validation issue.
        /// </summary>
        /// <param name="message">The message to resolve.</param>
        public static void ManualResolver(ValidationMessage message)
        {
            Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as EmergencyMessage);
        }

    }
}
