using System.Collections.Generic;
using System.Linq;
using Teltetia.Gui.Controls;
using Teltetia.Resource;
using System.ComponentModel;

namespace Teltetia.Gui.Commands.AudioFiles
{
    /// <summary>
    /// Deletes an audio file from the disk...
    /// </summary>
    public class DeleteLocalFilesFromAudioFileRepositoryCommand : BaseCommand
    {
        private List<AudioFileNode> audioFileNodes;
        private int totalCount;
        private int processedCount;
        
        /// <summary>
        /// Called when the progress is changed.
        /// </summary>
        public event CommandProgressChangedEventHandler ProgressChanged;

        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// Constructs the DeleteLocalFilesFromAudioFileRepository
        /// </summary>
        /// <param name="audioFileNodes">The list of audio file nodes to remove.</param>
        public DeleteLocalFilesFromAudioFileRepositoryCommand(List<AudioFileNode> audioFileNodes)
        {
            this.Name = "Delete Local Files From Audio File Repository";
            this.Category = Resource.Resources.IdCommandsAudioFiles;
            this.audioFileNodes = audioFileNodes;
        }

        /// <summary>
        /// Deletes the local audio file(s) from the AudioFileRepository...
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.DoWork += new DoWorkEventHandler(OnDeleteFilesFromRepository);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnDeleteFilesFromRepositoryCompleted);
            this.backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Files are deleted first, then folders, so each file is removed through the service
        /// before its folder is.
        /// </summary>
        private void OnDeleteFilesFromRepository(object sender, DoWorkEventArgs e)
        {
            // totalCount counts all nodes, but progress only advances for nodes with a status or
            // folder flag, so the final running report may fall short of 100.
            this.totalCount = this.audioFileNodes.Count;
            this.processedCount = 0;
            
            //Delete Audio Files Himself...
            foreach (AudioFileNode node in this.audioFileNodes)
            {
                if (node.AudioFileStatus != null)
                {
                    Services.AudioFileService.DeleteFileFromRepository(node.AudioFileStatus);
                    this.UpdateProgress(node);
                }
            }

            //Now remove any and all folders...
            foreach (AudioFileNode node in this.audioFileNodes)
            {
                if (node.IsFolder)
                {
                    //They may be empty, or not, depending...very depending..
                    Services.AudioFileService.RemoveFolderAndSubFoldersFromRepository(node.RelativePath);
                    this.UpdateProgress(node);
                }
            }
        }

        private void UpdateProgress(AudioFileNode audioFileNode)
        {
            this.processedCount++;
            string fileName = audioFileNode.FileName;
            if (audioFileNode.AudioFileStatus != null)
            {
                fileName = audioFileNode.AudioFileStatus.Filename;
            }
            // Float math avoids overflow and truncation before division: 2 of 3 nodes gives
            // (int)66.67 = 66.
            this.OnProgressChanged((int)(100f * this.processedCount / this.totalCount), Resource.Resources.IdRemoving + " " + fileName, CommandStates.Running);
        }

        /// <summary>
        /// Reports 100 and Finished, or Failed when the worker ended with an error; counters are
        /// reset and the worker is released.
        /// </summary>
        private void OnDeleteFilesFromRepositoryCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.OnProgressChanged(100, string.Empty, e.Error != null ? CommandStates.Failed : CommandStates.Finished);
            this.totalCount = 0;
            this.processedCount = 0;
            this.backgroundWorker.DoWork -= new DoWorkEventHandler(OnDeleteFilesFromRepository);
            this.backgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnDeleteFilesFromRepositoryCompleted);
            this.backgroundWorker.Dispose();
        }

        private void OnProgressChanged(int progress, string message, CommandStates state)
        {
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(this, progress, message, state);
            }
        }

    }
}
