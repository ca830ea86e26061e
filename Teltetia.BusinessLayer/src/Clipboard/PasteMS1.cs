/*
 * Copies one MS1's settings onto another, either as a full configuration paste or as a paste
 * special in which the chosen context (preambles, VoIP or email) selects a single part. Each part
 * goes to its own copier, and the copied items in the target are then passed to a resolver: pin
 * groups, preambles, prompt audio files and extension page codes. VoIP pasting runs through
 * PasteVoIPConfig, which pastes pin groups, prompts, routes and extensions in that order. Network
 * addresses on the target are set to IPAddress.Any rather than copied. All copiers and resolvers
 * are built once in the constructor and reused.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Pastes the settings of source MS to a target MS
    /// </summary>
    public class PasteMS1 : PasteHardwareDevice<Core.MS1>
    {

        // Attributes
        private CopyPreamble copyPreamble;
        private CopyPinGroup copyPinGroup;
        private CopyVoIPConfig copyVoIPConfig;
        private CopyVoicePrompt copyVoIPPrompt;
        private CopyVoIPExtension copyVoIPExtension;
        private CopyVoIPRoute copyVoIPRoute;
        private CopyEmailConfig copyEmailConfig;
        private readonly CopySerialCommunication copySerialCommunication;
        private CopyAdvancedLiveInterworldPagingConfig copyAdvancedLiveInterworldPagingConfig;
        /// <summary>
        /// The resolvers run after the copiers, working on the items already placed in the target
        /// rather than on the source lists.
        /// </summary>
        private AudioFileResolver audioFileResolver;
        private PinGroupResolver pinGroupResolver;
        private PreambleResolver preambleResolver;
        private PageCodeResolver pageCodeResolver;


        /// <summary>
        /// PasteMS constructor
        /// </summary>
        public PasteMS1()
            : base(Manager.MS1, PasteContexts.ConfigurationSettings | PasteContexts.Preambles | PasteContexts.VoIPConfiguration | PasteContexts.Email)
        {
            this.copyPreamble = new CopyPreamble();
            this.copyPinGroup = new CopyPinGroup();
            this.copyVoIPConfig = new CopyVoIPConfig();
            this.copyVoIPPrompt = new CopyVoicePrompt();
            this.copyVoIPExtension = new CopyVoIPExtension();
            this.copyVoIPRoute = new CopyVoIPRoute();
            this.copyEmailConfig = new CopyEmailConfig();
            this.copySerialCommunication = new CopySerialCommunication();
            this.copyAdvancedLiveInterworldPagingConfig = new CopyAdvancedLiveInterworldPagingConfig();

            // Only the page code resolver is given the target world; the others get the copied
            // items, plus the target or a flag.
            this.audioFileResolver = new AudioFileResolver();
            this.pinGroupResolver = new PinGroupResolver();
            this.preambleResolver = new PreambleResolver();
            this.pageCodeResolver = new PageCodeResolver();
        }

        /// <summary>
        /// Paste the each item in Paste Special list
        /// </summary>
        /// <param name="pasteSpecialItems">items to paste special</param>
        /// <param name="target">target world entity</param>
        /// <param name="pasteContext">paste context</param>
        protected override void PerformPasteSpecial(List<PasteSpecialItem> pasteSpecialItems, MS1 target, PasteContexts pasteContext)
        {
            // Only these three contexts are handled here; any other context value passes through
            // the switch without changing the target.
            switch (pasteContext)
            {
                case PasteContexts.Preambles:
                    // GetPasteItem returns null when the list holds no item of the requested type,
                    // and in that case this context leaves the target unchanged.
                    PreamblePasteItem preambles = this.GetPasteItem<PreamblePasteItem>(pasteSpecialItems);
                    if (preambles != null)
                    {
                        this.PastePreambles(preambles.Preambles, target);
                        // The preamble mode is set after the preambles themselves have been copied
                        // and resolved.
                        target.PreambleMode = preambles.PreambleMode;
                    }
                    break;
                case PasteContexts.VoIPConfiguration:
                    MS1VoIPPasteItem voip = this.GetPasteItem<MS1VoIPPasteItem>(pasteSpecialItems);
                    if (voip != null)
                    {
                        // The paste item's VoIP data goes through the same PasteVoIPConfig path as
                        // a full paste, so the same address reset and resolvers apply.
                        this.PasteVoIPConfig(voip.VoipEnabled, voip.VoIPConfig, voip.VoipPinGroups, voip.VoIPPrompts, voip.VoIPRoutes, voip.VoIPExtensions, target);
                        this.PasteVoIPExtensions(voip.VoIPExtensions, target);
                        this.PasteVoIPPrompts(voip.VoIPPrompts, target);
                        this.PasteVoipRoutes(voip.VoIPRoutes, target);
                    }
                    break;
                case PasteContexts.Email:
                    EmailConfigPasteItem email = this.GetPasteItem<EmailConfigPasteItem>(pasteSpecialItems);
                    if (email != null)
                    {
                        this.PasteEmailConfig(email.EmailConfig, target);
                    }
                    break;
            }
        }

        /// <summary>
        /// Paste MS configuration settings.
        /// </summary>
        /// <param name="source">source MS</param>
        /// <param name="target">target MS</param>
        /// <param name="isPasteSpecial">Flag indicating that paste is a Paste Special</param>
        protected override void PasteConfigurationSettings(MS1 source, MS1 target, bool isPasteSpecial)
        {
            // The playback channel count and the bundle slots are plain values copied directly
            // from the source.
            target.NumberOfPlaybackChannels = source.NumberOfPlaybackChannels;
            target.BaseBundle = source.BaseBundle;
            target.Bundle2 = source.Bundle2;
            target.Bundle3 = source.Bundle3;
            target.Bundle4 = source.Bundle4;
            target.Bundle5 = source.Bundle5;
            target.Bundle6 = source.Bundle6;
            target.Bundle7 = source.Bundle7;
            target.Bundle8 = source.Bundle8;
            target.PreambleMode = source.PreambleMode;

            // On a paste special the target keeps its own extended-hardware flag.
            if (!isPasteSpecial)
            {
                // if full paste, copy everything
                target.IsExtendedHardware = source.IsExtendedHardware;
            }

            // A full paste uses the same helpers as paste special, so VoIP, email and preambles
            // are copied and resolved the same way in both paths.
            this.PasteVoIPConfig(source.VoipEnabled, source.Voip, source.PinGroups, source.VoIPPrompts, source.VoIPRoutes, source.VoIPExtensions, target);
            this.PasteEmailConfig(source.Email, target);
            this.PastePreambles(source.Preambles, target);


            target.ControlIPAddress = System.Net.IPAddress.Any;
            target.Lan4IPAddress = System.Net.IPAddress.Any;
            target.UseDedicatedLiveInterworldPagingPort = source.UseDedicatedLiveInterworldPagingPort;

            target.RS232Enabled = source.RS232Enabled;
            // The serial settings are copied into the target's existing RS232Settings object, not
            // swapped for a new one.
            this.copySerialCommunication.Copy(source.RS232Settings, target.RS232Settings);

            // The advanced paging config also goes into the target's existing object; only the
            // dedicated-port flag is set as a plain value.
            this.copyAdvancedLiveInterworldPagingConfig.Copy(source.AdvancedLiveInterworldPagingConfig, target.AdvancedLiveInterworldPagingConfig);
        }

        /// <summary>
        /// Paste MS Audio and Live Control settings.
        /// </summary>
        /// <param name="source">source MS</param>
        /// <param name="target">target MS</param>
        protected override void PasteAudioAndLiveControlSettings(MS1 source, MS1 target)
        {
        }

        /// <summary>
        /// Paste email config
        /// </summary>
        /// <param name="emailConfig">source email config</param>
        /// <param name="target">target MS 1</param>
        private void PasteEmailConfig(EmailConfig emailConfig, MS1 target)
        {
            // Writes into the target's existing Email object; the config passed in can come from
            // the source device or from a paste-special item.
            copyEmailConfig.Copy(emailConfig, target.Email);
        }

        /// <summary>
        /// Paste VoIP routes
        /// </summary>
        /// <param name="sourceVoIPRoutes">source VoIP routes</param>
        /// <param name="target">target MS1</param>
        private void PasteVoipRoutes(List<VoIPRoute> sourceVoIPRoutes, MS1 target)
        {
            // Routes are copied into the target's route list with no resolve step afterwards.
            this.copyVoIPRoute.Copy(sourceVoIPRoutes, target.VoIPRoutes);
        }

        /// <summary>
        /// Paste VoIP extensions
        /// </summary>
        /// <param name="sourceVoIPExtensions">source VoIP extensions</param>
        /// <param name="target">target MS1</param>
        private void PasteVoIPExtensions(List<VoIPExtension> sourceVoIPExtensions, MS1 target)
        {
            // Extensions are copied first and resolved afterwards, so the loop below works on the
            // target's own extension objects.
            this.copyVoIPExtension.Copy(sourceVoIPExtensions, target.VoIPExtensions);

            foreach (VoIPExtension voipExtension in target.VoIPExtensions)
            {
                // Extensions with no mapped page code are neither resolved nor validated.
                if (voipExtension.MappedPageCode != null)
                {
                    // The page code reference is replaced with the resolver's result for the
                    // target world, and each changed extension is then checked by the manager.
                    voipExtension.MappedPageCode = this.pageCodeResolver.Resolve(voipExtension.MappedPageCode, target.World);
                    MS1Manager.ValidateVoIPExtension(voipExtension);
                }
            }
        }

        /// <summary>
        /// Paste pingroups
        /// </summary>
        /// <param name="sourcePingroups">source pingroups</param>
        /// <param name="target">target MS1</param>
        private void PastePinGroups(IList<PinGroup> sourcePingroups, MS1 target)
        {
            this.copyPinGroup.Copy(sourcePingroups, target.PinGroups);
            // The resolver runs on the whole target list after the copy, not item by item.
            this.pinGroupResolver.Resolve(target.PinGroups, true);
        }

        /// <summary>
        /// Paste VoIP configuration
        /// </summary>
        /// <param name="voipEnabled">source VoIP enabled</param>
        /// <param name="sourceVoipConfig">source VoIP settings</param>
        /// <param name="pinGroups">source VoIP pin groups</param>
        /// <param name="voipPrompts">source VoIP prompts</param>
        /// <param name="voipRoutes">source VoIP routes</param>
        /// <param name="voipExtensions">source VoIP extensions</param>
        /// <param name="target">target MS1</param>
        private void PasteVoIPConfig(bool voipEnabled, VoIPConfig sourceVoipConfig, List<Core.PinGroup> pinGroups, List<Core.VoicePrompt> voipPrompts, List<Core.VoIPRoute> voipRoutes, List<Core.VoIPExtension> voipExtensions, MS1 target)
        {
            target.VoipEnabled = voipEnabled;
            // The copier's result becomes the target's VoIP config, and its IP address, netmask
            // and gateway are then set to IPAddress.Any.
            target.Voip = this.copyVoIPConfig.Copy(sourceVoipConfig);
            target.Voip.IPAddress = System.Net.IPAddress.Any;
            target.Voip.NetMask = System.Net.IPAddress.Any;
            target.Voip.Gateway = System.Net.IPAddress.Any;

            // Pin groups, prompts, routes and extensions are pasted in this order, each through
            // its own helper with its own resolve step.
            this.PastePinGroups(pinGroups, target);
            this.PasteVoIPPrompts(voipPrompts, target);
            this.PasteVoipRoutes(voipRoutes, target);
            this.PasteVoIPExtensions(voipExtensions, target);

        }

        /// <summary>
        /// Paste VoIP prompts
        /// </summary>
        /// <param name="sourceVoIPPrompts">source VoIP prompts</param>
        /// <param name="target">target MS1</param>
        private void PasteVoIPPrompts(List<VoicePrompt> sourceVoIPPrompts, MS1 target)
        {
            // Each prompt's audio file is replaced with the resolver's result, which is given only
            // the file and no world or device.
            this.copyVoIPPrompt.Copy(sourceVoIPPrompts, target.VoIPPrompts);
            // resolve audio file
            foreach (VoicePrompt prompt in target.VoIPPrompts)
            {
                prompt.AudioFile = audioFileResolver.Resolve(prompt.AudioFile);
            }
        }

        /// <summary>
        /// Paste preambles
        /// </summary>
        /// <param name="sourcePreambles">source preambles</param>
        /// <param name="target">target MS1</param>
        private void PastePreambles(SortedPreambleList sourcePreambles, MS1 target)
        {
            this.copyPreamble.Copy(sourcePreambles, target.Preambles);

            // The preambles are resolved in the target's list once the whole list has been copied.
            preambleResolver.Resolve(target.Preambles, true);
        }
    }
}
