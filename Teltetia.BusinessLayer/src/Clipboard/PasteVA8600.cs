/*
 * Pastes VA8600 devices through the shared network audio processor paste logic.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class PasteVA8600 : PasteNetworkAudioProcessor<VA8600>
    {
        public PasteVA8600() : base(Managers.Manager.VA8600) { }
    }
}
