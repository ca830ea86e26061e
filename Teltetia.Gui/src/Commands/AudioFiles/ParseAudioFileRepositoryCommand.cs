/*
 * Parses the local audio file repository on a background worker while a modal blocking progress
 * dialog, owned by the main window, shows per-file progress. Execute subscribes to
 * AudioFileService.AudioFileParsed, builds the worker and hands its RunWorkerAsync to the dialog.
 * The worker's completion closes the dialog. The parsed-event handler moves each update onto the
 * dialog's thread before touching it. Execute returns only after ShowDialog returns; it then
 * disposes the dialog and unsubscribes, so the dialog is used only while it is open.
 */
using System;
using System.ComponentModel;
using Teltetia.Gui.Services;
using Teltetia.AudioFiles;
using Teltetia.Gui.AudioFiles;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands.AudioFiles
{
    /// <summary>
    /// This parses the audio repository on the local system...
    /// </summary>
    public class ParseAudioFileRepositoryCommand : BaseCommand
    {
        private BackgroundWorker backgroundWorker;
        private Dialogs.BlockingProgressDialog blockingProgressDialog;

        /// <summary>
        /// Constructs the ParseAudioFileRepositoryCommand Command
        /// </summary>
        public ParseAudioFileRepositoryCommand()
        {
            this.Name = "Parse Local Audio Files";
            this.Category = Resource.Resources.IdCommandsAudioFiles;
        }

        /// <summary>
        /// Performs the Parse Audio File Repository Command
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // Subscribed before the dialog is created and the worker can start, so the first parse
            // events already reach the handler; the matching unsubscribe runs after the dialog is
            // disposed.
            AudioFileService.AudioFileParsed += this.OnAudioFileParsed;

            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerCompleted);

            // The worker is not started here: RunWorkerAsync is passed to the dialog as a
            // delegate, and the dialog is left to invoke it.
            blockingProgressDialog = new Dialogs.BlockingProgressDialog(Resource.Resources.IdProcessing + " " + Resource.Resources.IdAudioFiles, string.Empty, this.backgroundWorker.RunWorkerAsync);
            blockingProgressDialog.Owner = (System.Windows.Forms.Form)Gui.Main.MainWindowView.MainWindow;
            blockingProgressDialog.ShowDialog();
            blockingProgressDialog.Dispose();
            AudioFileService.AudioFileParsed -= this.OnAudioFileParsed;
        }

        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            AudioFileService.ParseLocalAudioFileRepository();
        }

        private void OnBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On a failed parse the dialog is closed with false and the exception is not rethrown,
            // so Execute returns normally either way.
            if (e.Error != null)
            {
                this.blockingProgressDialog.CloseDialog(false);
                return;
            }

            this.blockingProgressDialog.CloseDialog(true);
        }

        private string GetAudioFileTypeDisplayString(AudioFileTypes audioFileType)
        {
            switch (audioFileType)
            {
                case AudioFileTypes.RecordedAnnouncement:
                    return Resources.IdRecordedAnnouncements;
                case AudioFileTypes.Preamble:
                    return Resources.IdPreambles;
                case AudioFileTypes.EmergencyAnnouncement:
                    return Resources.IdEmergencyAnnouncements;
                case AudioFileTypes.VOIPPrompt:
                    return Resources.IdVoIPPrompts;
                default:
                    // Types with no display string mapped above fall back to the enum member name.
                    return audioFileType.ToString();
            }
        }

        private void OnAudioFileParsed(AudioFileStatus audioFile, int progress, int totalFiles)
        {
            if (this.blockingProgressDialog.InvokeRequired)
            {
                // Parse events arrive on the worker thread, so the same call is reposted to the
                // dialog's thread with the same arguments; the return keeps this pass from
                // touching the controls off-thread.
                this.blockingProgressDialog.BeginInvoke(new AudioFileParsedEventHandler(OnAudioFileParsed), audioFile, progress, totalFiles);
                return;
            }

            this.blockingProgressDialog.Text = string.Format("{0} {1}", Resources.IdLoading, GetAudioFileTypeDisplayString(audioFile.AudioFileType));
            this.blockingProgressDialog.DialogMessage = audioFile.FilenameAndRelativePath;
            // Integer percentage, truncated: progress 3 of totalFiles 12 gives 300 / 12 = 25, and
            // 5 of 12 gives 500 / 12 = 41.
            int percentage = (100 * progress) / totalFiles;
            this.blockingProgressDialog.Progress = percentage;

        }
    }
}
