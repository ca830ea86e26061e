using System.Net;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Pastes the settings of source TTS to a target TTS
    /// </summary>
    public class PasteTTS1 : PasteHardwareDevice<Core.TTS1>
    {

        // Attributes
        private readonly CopyNurseCallCommunicationsSettings copyNurseCallCommunicationsSettings;
        /// <summary>
        /// Group objects are copied and then re-linked to the target by the resolver.
        /// </summary>
        private readonly CopyNurseCallGroup copyNurseCallGroup;
        private readonly NurseCallGroupResolver nurseCallGroupResolver;

        /// <summary>
        /// PasteTTS constructor
        /// </summary>
        public PasteTTS1()
            : base(Manager.TTS1, PasteContexts.ConfigurationSettings)
        {
            this.copyNurseCallCommunicationsSettings = new CopyNurseCallCommunicationsSettings();
            this.copyNurseCallGroup = new CopyNurseCallGroup();
            this.nurseCallGroupResolver = new NurseCallGroupResolver();
        }

        /// <summary>
        /// Paste TTS configuration settings.
        /// </summary>
        /// <param name="source">source TTS</param>
        /// <param name="target">target TTS</param>
        /// <param name="isPasteSpecial">Flag indicating that paste is a Paste Special</param>
        protected override void PasteConfigurationSettings(Core.TTS1 source, Core.TTS1 target, bool isPasteSpecial)
        {
            // Addresses are reset, not copied, so a paste never creates a duplicate IP on the
            // network.
            target.PrimaryIPAddress = IPAddress.Any;
            target.PrimaryNetmask = IPAddress.Any;

            this.copyNurseCallCommunicationsSettings.Copy(source.NurseCallCommunicationsSettings, target.NurseCallCommunicationsSettings);
            this.copyNurseCallGroup.Copy(source.NurseCallGroups, target.NurseCallGroups);

            target.NurseCallEnabled = source.NurseCallEnabled;
            target.HeartBeatEnabled = source.HeartBeatEnabled;
            if (source.DefaultNurseCallVoice != null)
            {
                // Voices are looked up by name in the project-wide list, filtered by the model the
                // target has after the paste: the source's on a full paste, the target's own on a
                // paste special.
                TTSVoice nurseCallVoice = Project.Universe.TTSVoices.Find(source.DefaultNurseCallVoice.Name, (isPasteSpecial ? target.Model : source.Model) == TTSModel.TTS2);
                // When no voice matches, the target keeps its previous default voice.
                if (nurseCallVoice != null)
                {
                    target.DefaultNurseCallVoice = nurseCallVoice;
                }
            }
            if (!isPasteSpecial)
            {
                target.Model = source.Model;
            }
            // Groups are resolved last, after every setting is in place.
            this.nurseCallGroupResolver.Resolve(target.NurseCallGroups, target);
        }

        /// <summary>
        /// Paste TTS Audio and Live Control settings.
        /// </summary>
        /// <param name="source">source TTS</param>
        /// <param name="target">target TTS</param>
        protected override void PasteAudioAndLiveControlSettings(Teltetia.Core.TTS1 source, Teltetia.Core.TTS1 target)
        {
        }
    }
}
