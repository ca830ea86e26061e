/*
 * Accepts a pasted VTP audio file as it is, but only when its audio file resolves through an
 * AudioFileResolver to a non-null match; otherwise Find returns null.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class VTPAudioFileResolver : WorldEntityResolver<VTPAudioFile>
    {
        private readonly AudioFileResolver audioFileResolver;

        public VTPAudioFileResolver()
        {
            audioFileResolver = new AudioFileResolver();
        }

        protected override VTPAudioFile Find(VTPAudioFile item, World targetWorld)
        {
            if (audioFileResolver.Resolve(item.AudioFile) == null)
            {
                return null;
            }
            return item;
        }
    }
}
