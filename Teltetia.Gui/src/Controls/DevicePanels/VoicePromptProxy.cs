/*
 * Wraps a VoicePrompt for editing: the constructor copies its number, name and audio file into the
 * proxy's own inherited properties, then looks up the file's status to fill a display path and
 * length, falling back to Resources.IdNone and 0 when there is no status. The path can then be
 * changed; GetAudioFile resolves it under VOIPPromptsRootDirectory, and Execute writes only that
 * resolved audio file back to the wrapped prompt. UpdateAudioFileLength refreshes the length after
 * a path change.
 */
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public class VoicePromptProxy : VoicePrompt
    {
        private VoicePrompt voicePrompt;
        private string audioPartialRelativePath;
        private int audioLength;

        public VoicePromptProxy(VoicePrompt voicePrompt)
        {
            this.voicePrompt = voicePrompt;
            PrepareForEditing();
        }

        public string AudioPartialRelativePath
        {
            get { return audioPartialRelativePath; }
            set { audioPartialRelativePath = value; }
        }

        public int AudioLength
        {
            get { return this.audioLength; }
            set { audioLength = value; }
        }

        public VoicePrompt VoicePrompt
        {
            get { return voicePrompt; }
        }

        private void PrepareForEditing()
        {
            this.PromptNumber = voicePrompt.PromptNumber;
            this.PromptName = voicePrompt.PromptName;
            this.AudioFile = voicePrompt.AudioFile;
            AudioPartialRelativePath = Resources.IdNone;
            AudioLength = 0;

            AudioFileStatus afs = AudioFileService.GetAudioFileStatus(AudioFile);
            if (afs != null)
            {
                AudioPartialRelativePath = afs.FilenameAndPartialRelativePath;
                AudioLength = afs.LengthInMilliseconds;
            }
        }

        private AudioFileStatus GetAudioFileStatus()
        {
            AudioFileStatus afs = null;
            // Resources.IdNone marks that no file is chosen, so no lookup is made and null is
            // returned.
            if (AudioPartialRelativePath != Resources.IdNone)
            {
                // Builds separator, root, separator, partial path; with '/' as the separator, root
                // R and path a.wav gives "/R/a.wav".
                afs = AudioFileService.GetAudioFileStatus(
                    string.Format("{0}{1}{0}{2}", System.IO.Path.DirectorySeparatorChar,
                    AudioFileService.VOIPPromptsRootDirectory, AudioPartialRelativePath));
            }

            return afs;
        }

        public AudioFile GetAudioFile()
        {
            AudioFile audioFile = null;
            AudioFileStatus afs = GetAudioFileStatus();
            if(afs != null)
            {
                audioFile = AudioFileService.GetAudioFile(afs);
            }

            return audioFile;
        }

        public void Execute()
        {
            // Sets null when no file is chosen or none is found, which clears the wrapped prompt's
            // audio file.
            voicePrompt.AudioFile = GetAudioFile();
        }

        public void UpdateAudioFileLength()
        {
            // Reset first, so a missing file shows 0 rather than the old length.
            AudioLength = 0;

            AudioFileStatus afs = GetAudioFileStatus();
            if (afs != null)
            {
                AudioLength = afs.LengthInMilliseconds;
            }
        }
    }
}
