namespace Teltetia.Gui.Config
{
    using Teltetia.BusinessLayer;
    using Teltetia.Core;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Resource;

    /// <summary>
    /// Class used to validate that a TTS1 has valid VTP Users setup in a world.
    /// </summary>
    public static class ValidationRuleTTS1RequiresVTPUsers
    {
        #region Public methods

        /// <summary>
        /// Method to validate the rule.
        /// </summary>
        /// <returns>A validation message, or null if the rule is satisfied.</returns>
        public static ValidationMessage Validate()
        {
            // The check scans all worlds, but VTP users belong to the universe, so the first
            // qualifying world returns one error and the rest are not checked.
            foreach (World world in Project.Universe.Worlds)
            {
                // 2.4.2.2.1...
                if (world.TTS1s.Count > 0 && world.TTSSequences.Count > 0)
                {
                    if (Project.Universe.VTPUsers.Count == 0)
                    {
                        return new ValidationMessage(ValidationMessageType.Error, Project.Universe, Resources.IdErrTTSSequenceRequiresETAPUsers, null, ManualResolver);
                    }
                }
            }

            return null; // the rule has been satisfied.
        }

        #endregion Public methods

        #region Manual resolvers

        /// <summary>
        /// Method to invoke the manual dialog to resolve the issue.
        /// </summary>
        /// <param name="message">The validation message.</param>
        public static void ManualResolver(ValidationMessage message)
        {
            // The universe dialog is opened directly, whatever entity the message holds.
            DialogController.ShowPropertyDialogFor(Project.Universe);
        }

        #endregion Manual resolvers
    }
}
