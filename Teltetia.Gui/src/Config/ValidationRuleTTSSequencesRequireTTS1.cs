using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Class used to validate that a TTS Sequence has a TTS1 setup in a world.
    /// </summary>
    public static class ValidationRuleTTSSequencesRequireTTS1
    {
        #region Public methods

        /// <summary>
        /// Method to validate the rule.
        /// </summary>
        /// <param name="world">A TELTETIA world.</param>
        /// <returns>A validation message, or null if the rule is satisfied.</returns>
        public static ValidationMessage Validate(World world)
        {
            // At most one message per world, no matter how many sequences exist; null means the
            // rule passed.
            ValidationMessage validationMessage = null;

            // 2.4.5.1.0...
            if (world.TTSSequences.Count > 0 && world.TTS1s.Count == 0)
            {
                // warn the user once
                validationMessage = new ValidationMessage(ValidationMessageType.Error, world, Resources.IdErrATTS1IsRequiredForTTS, null);
            }

            return validationMessage;
        }

        #endregion Public methods
    }
}
