namespace Teltetia.Gui.Config
{
    using Teltetia.Core;
    using Teltetia.Resource;

    /// <summary>
    /// Class used to validate that a TTS1 can have an Ms1
    /// </summary>
    public static class ValidationRuleTTS1RequiresAnMS1
    {
        #region Public methods

        /// <summary>
        /// Method to validate the rule.
        /// </summary>
        /// <param name="world">A TELTETIA world.</param>
        /// <returns>A validation message, or null if the rule is satisfied.</returns>
        public static ValidationMessage Validate(World world)
        {
            // Only one error is raised however many TTS1s exist, and it points at the first TTS1
            // so its dialog opens from that device.
            if (world.TTS1s.Count > 0 && world.MS1s.Count == 0)
            {
                return new ValidationMessage(ValidationMessageType.Error, world.TTS1s[0], Resources.IdTTS1sRequireAnMS1ForMessagePlayback, null, null);
            }

            // Returns null rather than an empty list; callers must check for null.
            return null; // the rule has been satisfied.
        }

        #endregion Public methods
    }
}
