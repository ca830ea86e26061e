/*
 * Checks, before a compile, that every audio file in the open universe is present on this machine,
 * and collects the outcome as validation messages. Execute rebuilds the message list and the
 * all-present flag from scratch on each run, asking AudioFileService for each file's status;
 * callers read AudioFilesAreAllPresentLocally and ResultsOfAudioFileCheck afterwards. Missing-file
 * errors carry ManualResolver, which opens the audio file manager.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Config;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class CheckAudioFileStatusBeforeCompilingCommand : BaseCommand
    {
        private List<ValidationMessage> _resultOfAudioFileCheck;
        /// <summary>
        /// Reset to true at the start of each run and set false when any file is missing.
        /// </summary>
        private bool _audioFilesAreAllPresentLocally = true;

        public CheckAudioFileStatusBeforeCompilingCommand()
        {
            Name = "Check Audio File Status Before Compiling";
            Category = Resources.IdCommandsConfig;
        }

        public bool AudioFilesAreAllPresentLocally
        {
            get { return _audioFilesAreAllPresentLocally; }
            private set { _audioFilesAreAllPresentLocally = value; }
        }

        public List<ValidationMessage> ResultsOfAudioFileCheck
        {
            get { return _resultOfAudioFileCheck; }
            private set { _resultOfAudioFileCheck = value; }
        }

        public override void Execute()
        {
            base.Execute();

            _resultOfAudioFileCheck = new List<ValidationMessage>();
            _audioFilesAreAllPresentLocally = true;

            foreach (AudioFile audioFile in Project.Universe.AudioFiles)
            {
                var status = AudioFileService.GetAudioFileStatus(audioFile);
                // A null status is treated the same as a file that is not present, so each such
                // file yields one Error message tied to that file.
                if (status == null || !status.IsPresentLocally)
                {
                    _resultOfAudioFileCheck.Add(new ValidationMessage(ValidationMessageType.Error, audioFile, Resources.IdAudioFileIsMissing, null, ManualResolver));
                    _audioFilesAreAllPresentLocally = false;
                }
            }

            // The list is never left empty: with no audio files at all, or none missing, it holds
            // this single Message tied to the universe.
            if (_audioFilesAreAllPresentLocally)
            {
                _resultOfAudioFileCheck.Add(new ValidationMessage(ValidationMessageType.Message, Project.Universe, Resources.IdAudioFileRepositoryIsStoredLocally, null, null));
            }
        }

        public static void ManualResolver(ValidationMessage message)
        {
            if (CommandCacheService.ShowAudioFileManager.CanExecute)
            {
                CommandCacheService.ShowAudioFileManager.Execute();
            }
        }
    }
}
