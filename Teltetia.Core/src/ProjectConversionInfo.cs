/*
 * Holds a list of MS1 default voice prompts for project conversion; the list stays null until a
 * caller assigns it.
 */
namespace Teltetia.Core
{
    using System.Collections.Generic;

    public class ProjectConversionInfo
    {
        #region Private fields

        private List<VoicePrompt> ms1DefaultVoicePrompts;

        #endregion Private fields

        #region Public properties

        public List<VoicePrompt> MS1DefaultVoicePrompts
        {
            get { return ms1DefaultVoicePrompts; }
            set { ms1DefaultVoicePrompts = value; }
        }

        #endregion Public properties
    }
}
