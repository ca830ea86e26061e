/*
 * Copies a TTS element's text settings and flags onto another element. Its AudioFile is copied
 * through CopyAudioFile when the source has one.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyTTSElement : CopyBaseEntity<TTSElement>
    {
        private CopyAudioFile copyAudioFile;

        public CopyTTSElement()
            : base()
        {
            copyAudioFile = new CopyAudioFile();
        }

        public override void Copy(TTSElement source, TTSElement target)
        {
            target.Name = source.Name;
            target.Order = source.Order;
            target.Text = source.Text;
            target.IsAudioFile = source.IsAudioFile;
            target.IsTextReadOnly = source.IsTextReadOnly;
            target.IsList = source.IsList;
            target.MaxTextLength = source.MaxTextLength;
            target.TextInputMode = source.TextInputMode;

            // When the source has no audio file, the target's existing AudioFile is left unchanged
            // rather than set to null.
            if(source.AudioFile != null)
            {
                target.AudioFile = copyAudioFile.Copy(source.AudioFile);
            }
        }
    }
}
