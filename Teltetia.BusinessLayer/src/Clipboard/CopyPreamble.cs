/*
 * Copies a preamble's name and priority range. It gives the target an audio file produced by a
 * CopyAudioFile, which each CopyPreamble creates once.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyPreamble : CopyBaseEntity<Preamble> 
    {
        private CopyAudioFile copyAudioFile;

        public CopyPreamble()         
        {
            copyAudioFile = new CopyAudioFile();
        }

        public override void Copy(Preamble source, Preamble target) 
        {
            target.Name = source.Name;
            target.MinPriority = source.MinPriority;
            target.MaxPriority = source.MaxPriority;

            // Without a source audio file, the target's AudioFile is left as it is rather than set
            // to null.
            if (source.AudioFile != null)
            {
                target.AudioFile = copyAudioFile.Copy(source.AudioFile);
            }
        }
    }
}
