/*
 * Makes sure a repository audio file has a matching AudioFile entry in the project universe.
 * Execute looks for an existing entry with the same type and relative path and reuses it. If none
 * is found, it creates a new entry and adds it through AudioFileManager. Either way the entry is
 * left in AudioFileInDatabase for the caller to read after Execute.
 */
namespace Teltetia.Gui.Commands.AudioFiles
{
    using System.Drawing;

    using Teltetia.Core;
    using Teltetia.BusinessLayer.Managers;
    using Teltetia.BusinessLayer;
    using Teltetia.Gui.AudioFiles;
    using Teltetia.Gui.Services;
    using Teltetia.Resource;

    public class UseAudioFileFromRepositoryInSystemCommand : BaseCommand
    {
        private AudioFileStatus _audioFileToUse;
        private Teltetia.Core.AudioFile _audioFileInDatabase;

        public UseAudioFileFromRepositoryInSystemCommand()
        {
            this.Name = "Use Audio File From Repository In System";
            this.Description = "Puts an Audio File into the DB for use in the system";
            this.Category = Resources.IdCommandsAudioFiles;
            this.Image = ImageService.GetBitmap("placeholder.bmp");
        }

        public UseAudioFileFromRepositoryInSystemCommand(AudioFileStatus audioFileToUse)
            : this()
        {
            this.AudioFileToUse = audioFileToUse;
        }

        public AudioFileStatus AudioFileToUse
        {
            get { return _audioFileToUse; }
            private set { _audioFileToUse = value; }
        }

        public Teltetia.Core.AudioFile AudioFileInDatabase
        {
            get { return _audioFileInDatabase; }
            private set { _audioFileInDatabase = value; }
        }

        public override void Execute()
        {
            base.Execute();

            foreach (Teltetia.Core.AudioFile item in Project.Universe.AudioFiles)
            {
                // Paths are compared with ordinal, case-sensitive string equality, so entries that
                // differ only in case count as different files. The first match wins, and nothing
                // new is added.
                if (item.AudioFileType == this.AudioFileToUse.AudioFileType && item.FilenameAndRelativePath == this.AudioFileToUse.FilenameAndRelativePath)
                {
                    this.AudioFileInDatabase = item;
                    return;
                }
            }

            // The new entry carries only the type and relative path copied from the status object.
            this.AudioFileInDatabase = new Teltetia.Core.AudioFile();
            this.AudioFileInDatabase.AudioFileType = this.AudioFileToUse.AudioFileType;
            this.AudioFileInDatabase.FilenameAndRelativePath = this.AudioFileToUse.FilenameAndRelativePath;
            AudioFileManager.AddAudioFileToUniverse(this.AudioFileInDatabase);
        }
    }

}
