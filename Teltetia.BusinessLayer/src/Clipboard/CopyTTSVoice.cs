/*
 * Copies a TTS voice's name, language, description and playback speed onto another voice by direct
 * assignment, with no nested objects involved.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyTTSVoice : CopyBaseEntity<TTSVoice>
    {
        public CopyTTSVoice()
            : base()
        { }

        public override void Copy(TTSVoice source, TTSVoice target)
        {
            target.Name = source.Name;
            target.Language = source.Language;
            target.Description = source.Description;
            target.PlaybackSpeed = source.PlaybackSpeed;
        }
    }
}
