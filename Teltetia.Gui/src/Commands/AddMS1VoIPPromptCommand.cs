using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	public class AddMS1VoIPPromptCommand : BaseCommand
	{
		private MS1 ms1;

		public AddMS1VoIPPromptCommand()
		{
			this.Name = "Add Default MS-1(e) VoIP Prompts";
			this.Category = Resources.IdCommandsAudioFiles;
		}

		/// <summary>
		/// The parameterless constructor leaves ms1 null, which Execute dereferences.
		/// </summary>
		public AddMS1VoIPPromptCommand(MS1 ms1) 
			: this()
		{
			this.ms1 = ms1;
		}

		public override void Execute()
		{
			// The shared default prompts are updated in place with their resolved audio files
			// before being copied.
			List<VoicePrompt> prompts = MS1Manager.DefaultEmilyVoicePrompts;

			// First ensure that the audio prompts have properly-assigned AudioFile objects...
			foreach (VoicePrompt prompt in prompts)
			{
				AudioFileStatus status = AudioFileService.GetAudioFileStatus(prompt.AudioFilePath);

				if (status != null)
				{
					prompt.AudioFile = AudioFileService.GetAudioFile(status);
				}
			}

			// Now perform a deep copy...
			CopyVoicePrompt copier = new CopyVoicePrompt();

			// Existing VoIP prompts are replaced rather than merged.
			ms1.VoIPPrompts.Clear();

			foreach (VoicePrompt ap in prompts)
			{
				// Ensure that the audio prompts have their own unqiue AudioFile object instance...
				AudioFileStatus status = AudioFileService.GetAudioFileStatus(ap.AudioFilePath);
				AudioFile af = null;
				
				if (status != null)
				{
					af = AudioFileService.GetAudioFile(status);
				}
                
				// Copy the paging prompt...
				VoicePrompt copiedPrompt = copier.Copy(ap);

				// Assign the new AudioFile
				copiedPrompt.AudioFile = af;

				// Append to the end of the list of prompts in the MS-1
				ms1.VoIPPrompts.Add(copiedPrompt);
			}
		}
	}
}
