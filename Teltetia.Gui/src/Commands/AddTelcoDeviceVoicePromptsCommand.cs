using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using System.Collections.Generic;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Class AddTelcoDeviceVoicePromptsCommand. Used a  command to insert a TelcoDevice's 
    /// default voice prompts.
    /// </summary>
    public class AddTelcoDeviceVoicePromptsCommand : BaseCommand
    {

        /// <summary>
        /// The device
        /// </summary>
        private TelcoDevice device;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddTelcoDeviceVoicePromptsCommand"/> class. 
        /// This is the version used when setting up new device.
        /// </summary>
        public AddTelcoDeviceVoicePromptsCommand()
        {
            // Only this constructor sets Name and Category. The device constructor leaves them to
            // the BaseCommand fallbacks: the type name and Resources.IdUnknown.
            Name = "Add Default Voice Prompts";
            Category = Resources.IdCommandsAudioFiles;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddTelcoDeviceVoicePromptsCommand"/> class. 
        /// This is the version used directly bu RecalcTelcoDeviceVoicePromps.
        /// </summary>
        /// <param name="device">The device.</param>
        public AddTelcoDeviceVoicePromptsCommand(TelcoDevice device)
        {
            // Execute reads this field.
            this.device = device;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // The same default list feeds every line. Each prompt is copied below so lines never
            // share a prompt instance.
            List<VoicePrompt> vps = TelcoDeviceManager<TelcoDevice>.DefaultEmilyVoicePrompts;
            CopyVoicePrompt copyVoicePrompt = new CopyVoicePrompt();
            foreach (TelcoLine line in device.Lines)
            {
                // Existing prompts are replaced, not merged, so running the command twice gives
                // the same result.
                line.VoicePrompts.Clear();
                foreach (VoicePrompt vp in vps)
                {
                    AudioFile audioFile = null;
                    AudioFileStatus audioFileStatus = AudioFileService.GetAudioFileStatus(vp.AudioFilePath);
                    // When the prompt's audio path has no known status, the copied prompt gets a
                    // null audio file.
                    if (audioFileStatus != null)
                    {
                        audioFile = AudioFileService.GetAudioFile(audioFileStatus);
                    }
                    VoicePrompt copyOfVP = copyVoicePrompt.Copy(vp);
                    // Set after copying, so this value overrides whatever audio file the copy
                    // carried.
                    copyOfVP.AudioFile = audioFile;
                    line.VoicePrompts.Add(copyOfVP);
                }
            }
        }
    }
}
