/*
 * Holds a list of TTS sequences as a paste-special item. The list is kept by reference, so callers
 * get that same list back.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class TTSSequencePasteItem : PasteSpecialItem
    {
        List<TTSSequence> sequences;

        public TTSSequencePasteItem(List<TTSSequence> sequences)
        {
            this.sequences = sequences;            
        }

        public List<TTSSequence> Sequences { get { return sequences; } }
    }
}
