namespace Teltetia.Gui.Config
{
    using Teltetia.Core;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Resource;

    /// <summary>
    /// Class used to validate that a TTS1 has valid TTS Sequences setup in a world.
    /// </summary>
    public static class ValidationRuleTTS1RequiresTTSSequences
    {
        #region Public methods

        /// <summary>
        /// Method to validate the rule.
        /// </summary>
        /// <param name="world">A TELTETIA world.</param>
        /// <returns>A validation message, or null if the rule is satisfied.</returns>
        public static ValidationMessage Validate(World world)
        {
            // 2.4.4.0.0...
            if (world.TTS1s.Count > 0 && world.TTSSequences.Count == 0)
            {
                // Disallow generation of the TTS1 sequence mask file if the TTS1 exists and there are no TTS Sequences...
                // unless there is a valid NurseCall sequence list...
                if (!FindTTS1WithNurseCallRules(world))
                {
                    // error
                    return new ValidationMessage(ValidationMessageType.Error, world, Resources.IdTTS1sRequireAValidTTSSequencesList, null, ManualResolver);
                }
            }

            return null; // the rule has been satisfied.
        }

        /// <summary>
        /// Method that will search to see if NurseCall has been enabled on any TTS1 instance and if any NurseCall groups have been defined.
        /// </summary>
        /// <param name="world">TELTETIA world</param>
        /// <returns>True / False</returns>
        private static bool FindTTS1WithNurseCallRules(World world)
        {
            foreach (TTS1 tts1 in world.TTS1s)
            {
                // Either condition alone is not enough: nurse call must be enabled and groups must
                // exist on the same TTS1.
                if (tts1.NurseCallEnabled == true && tts1.NurseCallGroups.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion Public methods

        #region Manual resolvers

        /// <summary>
        /// Method to invoke the manual dialog to resolve the issue.
        /// </summary>
        /// <param name="message">The validation message.</param>
        public static void ManualResolver(ValidationMessage message)
        {
            World world = message.Entity as World;
            // Opens the dialog on a new sequence in the flagged world, so the user can create the
            // first one. The entity must be the world for this to work.
            TTSSequence ttsSequence = new TTSSequence { World = world };

            DialogController.ShowPropertyDialogFor(ttsSequence);
        }

        #endregion Manual resolvers
    }
}
