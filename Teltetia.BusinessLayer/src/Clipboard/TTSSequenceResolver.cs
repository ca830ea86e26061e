/*
 * Maps a text-to-speech sequence into a target World by sequence name and re-links what it refers
 * to: zones through a ZoneResolver, the voice by name and language among the voices of the
 * Universe given to the constructor, and element audio files through an AudioFileResolver.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class TTSSequenceResolver : WorldEntityResolver<TTSSequence>
    {
        ZoneResolver zoneResolver;
        AudioFileResolver audioFileResolver;
        private Universe universe;

        public TTSSequenceResolver(Universe universe)
        {
            this.universe = universe;
            zoneResolver = new ZoneResolver();
            audioFileResolver = new AudioFileResolver();
        }

        protected override TTSSequence Find(TTSSequence sequence, World world)
        {
            return world.FindTTSSequenceBySequenceName(sequence.SequenceName);
        }

        public override TTSSequence Resolve(TTSSequence item, World targetWorld)
        {
            var targetTTSsequence = base.Resolve(item, targetWorld);
            if (targetTTSsequence != null)
            {
                // we need to check the zones that are assigned to the TTS Sequence,
                for (int i = targetTTSsequence.Zones.Count - 1; i >= 0; i--)
                {
                    TTSSequenceZone targetZone = targetTTSsequence.Zones[i];
                    targetZone.Zone = zoneResolver.Resolve(targetZone.Zone, targetWorld);
                    if (targetZone.Zone == null)
                    {
                        // Zones that fail to resolve are removed; the loop runs from the end, so
                        // RemoveAt only shifts entries already visited.
                        targetTTSsequence.Zones.RemoveAt(i);
                    }
                }

                // We need to find the voice;
                if (targetTTSsequence.Voice != null)
                    targetTTSsequence.Voice = universe.TTSVoices.Find(targetTTSsequence.Voice.Name, targetTTSsequence.Voice.Language);

                foreach (TTSElement element in targetTTSsequence.Elements)
                {
                    // Each element's Sequence is pointed at the matched sequence.
                    element.Sequence = targetTTSsequence;

                    if (element.AudioFile != null)
                    {
                        element.AudioFile = audioFileResolver.Resolve(element.AudioFile);
                    }
                }
            }

            return targetTTSsequence;
        }
    }
}
