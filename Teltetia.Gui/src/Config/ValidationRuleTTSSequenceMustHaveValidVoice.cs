/*
 * Checks a world's TTS sequences against the kinds of TTS devices the world contains and returns
 * an error for each device kind that no sequence has a matching voice for. Each kind gets its own
 * scan over the sequences, and each scan stops at the first match. The scans run only when the
 * world reports devices of that kind. Both errors carry ManualResolver, which opens the property
 * dialog for the world.
 */
namespace Teltetia.Gui.Config
{
    using System.Collections.Generic;

    using Teltetia.Core;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Resource;

    public static class ValidationRuleTTSSequenceMustHaveValidVoice
    {
        #region Methods

        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // With no sequences at all the rule returns an empty list, even when the world
            // contains TTS devices.
            if (world.TTSSequences.Count > 0)
            {
                // These flags decide which scans run and which errors can be raised, so a world
                // with neither kind gets no message.
                bool containsTTS1s = world.ContainsTTS1s();
                bool containsTTS2s = world.ContainsTTS2s();

                bool hasVivokaVoice = false;
                bool hasNuanceVoice = false;

                if (containsTTS1s)
                {
                    foreach (TTSSequence ttsSequence in world.TTSSequences)
                    {
                        // Devices of the first kind need at least one sequence whose voice is not
                        // IsVivokaVoice; sequences with a null voice never count.
                        if (ttsSequence.Voice != null && !ttsSequence.Voice.IsVivokaVoice)
                        {
                            hasNuanceVoice = true;
                            break;
                        }
                    }
                }

                if (containsTTS2s)
                {
                    foreach (TTSSequence ttsSequence in world.TTSSequences)
                    {
                        // Devices of the second kind need at least one sequence whose voice is
                        // IsVivokaVoice.
                        if (ttsSequence.Voice != null && ttsSequence.Voice.IsVivokaVoice)
                        {
                            hasVivokaVoice = true;
                            break;
                        }
                    }
                }

                // The two checks are independent, so a world with both kinds and no voices at all
                // gets two errors.
                if (containsTTS1s && !hasNuanceVoice)
                {
                    // Null fills the fourth constructor argument, and ManualResolver is handed
                    // over as the callback the message uses to fix itself.
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, world, Resources.IdTTS1VoiceRequired, null, ManualResolver);
                    validationMessages.Add(validationMessage);
                }

                if (containsTTS2s && !hasVivokaVoice)
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, world, Resources.IdTTS2VoiceRequired, null, ManualResolver);
                    validationMessages.Add(validationMessage);
                }
            }

            return validationMessages;
        }

        /// <summary>
        /// Opens the property dialog for the entity the message was raised on, which for this rule
        /// is always the world.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

        #endregion
    }
}
