using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validation rule to check that each emergency message assigned to an emergency zone has at least one audio file assigned to it and no more than 24.
    /// </summary>
    public static class ValidationRuleEmergencyMessageFileCount
    {
        /// <summary>
        /// Validates the specified emergency message.
        /// </summary>
        /// <param name="emergencyMessage">The emergency message to validate.</param>
        public static List<ValidationMessage> Validate(EmergencyMessage emergencyMessage)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // Mute messages carry no audio, so neither the lower nor the upper file-count limit
            // applies to them.
            if (!emergencyMessage.IsMuteMessage)
            {
                // A null file list produces no message at all, not even the missing-audio error.
                if (emergencyMessage.EmergencyMessageAudioFiles != null)
                {
                    // Only entries whose AudioFile is set are counted, so a list made up entirely
                    // of empty slots counts as zero and reports the missing-audio error.
                    int count = 0;
                    foreach (EmergencyMessageAudioFile audioFile in emergencyMessage.EmergencyMessageAudioFiles)
                    {
                        if (audioFile.AudioFile != null)
                        {
                            count++;
                        }
                    }
                    // Exactly 24 files still passes; 25 or more is an error. A count of zero is
                    // checked second, so a single message can never report both errors.
                    if (count > 24)
                    {
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                        emergencyMessage,
                                                                        string.Format(Resource.Resources.IdErrEmergencyMessageHasTooManyAudioFiles, 24),
                                                                        null,
                                                                        ManualResolver);
                        validationMessages.Add(validationMessage);
                    }
                    else if (count == 0)
                    {
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                        emergencyMessage,
                                                                        Resource.Resources.IdErrEmergencyMessageMustHaveAudioFile,
                                                                        null,
                                                                        ManualResolver);
                        validationMessages.Add(validationMessage);
                    }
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
            Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as EmergencyMessage);
        }
    }
}
