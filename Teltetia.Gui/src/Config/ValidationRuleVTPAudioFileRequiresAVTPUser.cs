using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Checks to see that if there are VTP audio files there must be a VTP User
    /// </summary>
    public class ValidationRuleVTPAudioFileRequiresAVTPUser
    {
        #region Validation

        /// <summary>
        /// Counts VTP users across the whole universe, not only this world. It returns null when
        /// there are no audio files or when at least one user exists.
        /// </summary>
        public static ValidationMessage Validate(World world)
        {
            if (world.VTPAudioFiles != null && world.VTPAudioFiles.Count > 0 && Project.Universe.VTPUsers.Count == 0)
            {
				bool hasNurseCallEnabled = false;

				// This really only holds true for nurse call.

				foreach (TTS1 tts1 in world.TTS1s)
				{
					if (tts1.NurseCallEnabled == true)
					{
						hasNurseCallEnabled = true;
						break;
					}
				}

                // Severity becomes Error only when some TTS1 in this world has nurse call enabled;
                // otherwise the message stays a Warning.
                return (new ValidationMessage(hasNurseCallEnabled == true ? ValidationMessageType.Error : ValidationMessageType.Warning, world, Resources.IdErrVTPAudioFilesRequireVTPUser, new ValidationManualResolver(ManualResolver)));
            }
            else
                return null;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            // We're going to open the Universe VTP Manager
            DialogController.ShowPropertyDialogFor(Project.Universe);
        }
        #endregion
    }
}
