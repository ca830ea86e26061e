/*
 * Resolves a preamble by keeping the same object and only swapping its audio file, if any, for the
 * AudioFileResolver result; the base universe lookup is not called.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class PreambleResolver : UniverseEntityResolver<Preamble>
    {
        private readonly AudioFileResolver audioFileResolver;

        public PreambleResolver()
        {
            audioFileResolver = new AudioFileResolver();
        }

        public override Preamble Resolve(Preamble item)
        {
            if (item.AudioFile != null)
            {
                item.AudioFile = audioFileResolver.Resolve(item.AudioFile);
            }

            return item;
        }
    }
}
