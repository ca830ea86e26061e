/*
 * Copies a voice prompt's name, audio file path, prompt name and number onto another prompt. The
 * target gets its own copy of the audio file when the source has one.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVoicePrompt : CopyBaseEntity<VoicePrompt>
    {
        private CopyAudioFile copyAudioFile;

        public CopyVoicePrompt()
        {
            this.copyAudioFile = new CopyAudioFile();
        }

        public override void Copy(VoicePrompt source, VoicePrompt target)
        {
            target.Name = source.Name;
            target.AudioFilePath = source.AudioFilePath;
            target.PromptName = source.PromptName;
            target.PromptNumber = source.PromptNumber;
            // With no source audio file, the target keeps whatever audio file it already had.
            if (source.AudioFile != null)
                target.AudioFile = this.copyAudioFile.Copy(source.AudioFile);
        }
    }
}
