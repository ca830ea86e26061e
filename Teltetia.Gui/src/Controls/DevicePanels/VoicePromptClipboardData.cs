/*
 * Wraps a list of voice prompt proxies, set once by the constructor and returned as the same list
 * instance by VoicePrompts.
 */
using System.Collections.Generic;

using Teltetia.Core;

namespace Teltetia.Gui.Controls.DevicePanels {
    public class VoicePromptClipboardData : BaseClipboardData {
        private List<VoicePromptProxy> voicePrompts;

        public VoicePromptClipboardData(List<VoicePromptProxy> voicePrompts) {
            this.voicePrompts = voicePrompts;
        }

        public List<VoicePromptProxy> VoicePrompts {
            get {
                return this.voicePrompts;
            }
        }
    }
}
