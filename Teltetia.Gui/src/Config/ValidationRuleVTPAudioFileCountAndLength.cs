/*
 * Checks a world's VTP audio file list against two independent limits, at most 10000 entries and
 * at most 36000 seconds of combined audio, so the returned list holds zero, one or two errors. A
 * null list yields an empty result. Each length comes from AudioFileService per file, and both
 * messages carry ManualResolver, which opens the world's property dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleVTPAudioFileCountAndLength
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            if (world.VTPAudioFiles != null)
            {
                // Exactly 10000 entries still passes; only 10001 or more is an error.
                if (world.VTPAudioFiles.Count > 10000)
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, world,
                        string.Format(Resources.IdErrVTPHasTooManyAudioFiles, 10000), null, new ValidationManualResolver(ManualResolver));

                    validationMessages.Add(validationMessage);
                }


                decimal totalLength = 0M;

                foreach (VTPAudioFile vtpAudioFile in world.VTPAudioFiles)
                {
                    // An entry without an AudioFile has no length and is skipped.
                    if (vtpAudioFile.AudioFile == null)
                        continue;
                    totalLength += (decimal)AudioFileService.GetAudioFileStatus(vtpAudioFile.AudioFile).LengthInSeconds;
                }

                int SECONDS_IN_HOUR = 3600;
                // The limit is in seconds and the message reports it as 36000 / 3600 = 10 hours; a
                // total of exactly 36000 seconds passes, while 36000.5 fails.
                if (totalLength > 36000)
                {

                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, world,
                        string.Format(Resources.IdErrVTPMaxLengthExceeded, 36000 / SECONDS_IN_HOUR), null, new ValidationManualResolver(ManualResolver));

                    validationMessages.Add(validationMessage);
                }
            }

            return validationMessages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            Teltetia.Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as World);
        }
    }
}
