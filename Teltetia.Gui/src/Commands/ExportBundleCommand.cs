/*
 * Writes the project's used audio files, and optionally the saved project file, into a ZIP bundle
 * marked with a fixed archive comment. Execute runs on the UI thread. It offers to save a dirty
 * project, warns about audio not stored locally and asks for the target file. It then shows a
 * blocking progress dialog that is handed the worker's RunWorkerAsync as its start action.
 * CreateBundle runs on the worker, hooks the two private progress events to handlers that move to
 * the main window's thread, and calls CreateBundleZipFile; BundleFileName and
 * IncludeConfigurationData carry the user's choices from the UI steps to the worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Teltetia.AudioFiles;
using Teltetia.BinaryUtils;
using Teltetia.BusinessLayer;
using Teltetia.Compression;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// The worker, dialog and file name fields are replaced on each Execute and then read by the
    /// worker and completion callbacks, so one instance handles one export at a time.
    /// </summary>
    public class ExportBundleCommand : SecureCommand
    {
        private BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Created per export in Execute and updated only through the progress handlers, which
        /// first move to the main window's thread.
        /// </summary>
        private BlockingProgressDialogWithItemDetail _blockingProgressDialog;
        private string _bundleFilename;

        /// <summary>
        /// Written as the ZIP archive comment; ImportBundleCommand.IsTeltetiaZipFile rejects any
        /// archive whose comment differs, so changing the value makes bundles written with the old
        /// value fail that check.
        /// </summary>
        public const string BundleComment = "Teltetia_Bundle";

        private BackgroundWorker BackgroundWorker
        {
            get
            {
                return _backgroundWorker;
            }
            set
            {
                _backgroundWorker = value;
            }
        }

        private BlockingProgressDialogWithItemDetail BlockingProgressDialog
        {
            get
            {
                return _blockingProgressDialog;
            }
            set
            {
                _blockingProgressDialog = value;
            }
        }

        /// <summary>
        /// True by default, set in the constructor; turning it off leaves the project file out of
        /// the bundle and changes the suggested name and the dialog title.
        /// </summary>
        public bool IncludeConfigurationData
        {
            get
            {
                return _includeConfigurationData;
            }
            set
            {
                this._includeConfigurationData = value;
            }
        }

        public override bool Enabled
        {
            get
            {
                return (base.Enabled && Project.Universe != null);
            }
        }

        private string BundleFileName
        {
            get
            {
                return _bundleFilename;
            }
            set
            {
                _bundleFilename = value;
            }
        }

        /// <summary>
        /// Checks every audio file in the universe, not only the used ones, and stops at the first
        /// one whose status is null or not present locally; Execute uses it to warn before
        /// exporting.
        /// </summary>
        private bool IsMissingAudioFiles
        {
            get
            {
                bool isMissingAudioFiles = false;

                foreach (AudioFile af in Project.Universe.AudioFiles)
                {
                    AudioFileStatus afStatus = AudioFileService.GetAudioFileStatus(af);
                    if (afStatus == null || !afStatus.IsPresentLocally)
                    {
                        isMissingAudioFiles = true;
                        break;
                    }
                }

                return isMissingAudioFiles;
            }
        }

        /// <summary>
        /// Raised on the worker thread from inside CreateBundleZipFile; handlers are attached only
        /// while CreateBundle runs.
        /// </summary>
        private event CommandProgressChangedEventHandler OverallProgressChanged;
        private event CommandProgressChangedEventHandler IndividualFileProgressChanged;
        private bool _includeConfigurationData;

        public ExportBundleCommand()
        {
            Name = Resources.IdProjectAndAudio;
            Description = Resources.IdExportProjectAndAudioDesc;
            Image = ImageService.GetBitmap("ExportProjectAndAudio_16.png");
            Category = Resources.IdCommandsFile;

            // Full export is the default; callers that want audio only clear this after
            // construction.
            IncludeConfigurationData = true;
        }

        /// <summary>
        /// Returns true only when no audio entry failed and, if configuration data is included, the
        /// project file was also added.
        /// </summary>
        private bool CreateBundleZipFile(string filenameAndFullPath)
        {
            bool status = false;
            bool goodZip = false;
            bool configurationFileAdded = false;

            List<AudioFileStatus> employeeNameAudioFileStatusList = new List<AudioFileStatus>();
            List<AudioFileStatus> roomNameAudioFileStatusList = new List<AudioFileStatus>();
            List<AudioFileStatus> autoGainControlAudioFileStatusList = new List<AudioFileStatus>();
            List<AudioFileStatus> genericAudioFileStatusList = new List<AudioFileStatus>();

            // Only files that are in use and have a status are written. They are grouped by
            // AudioFileType so the archive holds them in the order RecordedAnnouncement, Preamble,
            // EmergencyAnnouncement, VOIPPrompt; any other type is left out.
            foreach (AudioFile af in Project.Universe.AudioFiles)
            {
                if (AudioFileService.IsAudioFileUsed(af))
                {
                    AudioFileStatus afStatus = AudioFileService.GetAudioFileStatus(af);
                    if (afStatus == null)
                    {
                        continue;
                    }
                    switch (afStatus.AudioFileType)
                    {
                        case AudioFileTypes.RecordedAnnouncement:
                            employeeNameAudioFileStatusList.Add(afStatus);
                            break;
                        case AudioFileTypes.Preamble:
                            roomNameAudioFileStatusList.Add(afStatus);
                            break;
                        case AudioFileTypes.EmergencyAnnouncement:
                            autoGainControlAudioFileStatusList.Add(afStatus);
                            break;
                        case AudioFileTypes.VOIPPrompt:
                            genericAudioFileStatusList.Add(afStatus);
                            break;
                    }
                }
            }

            // One step per queued audio file plus one for the project file. Example: three audio
            // files with configuration data give 4 steps, so the overall bar reads 25, 50, 75,
            // 100. With 0 steps no division runs, because each division follows a file that was
            // added.
            int overallProgress = 0;
            int progressSteps = employeeNameAudioFileStatusList.Count + roomNameAudioFileStatusList.Count +
                                autoGainControlAudioFileStatusList.Count + genericAudioFileStatusList.Count;

            if (IncludeConfigurationData)
            {
                progressSteps++;
            }
            // File.Create replaces an existing file at that path; the SaveFileDialog has already
            // asked the user to confirm overwriting.
            using (ZipOutputStream zos = new ZipOutputStream(File.Create(filenameAndFullPath)))
            {
                // Level 9 is the strongest Deflate compression SharpZipLib offers.
                zos.SetLevel(9);
                zos.SetComment(BundleComment);
                // goodZip stays true only while every AddFileToZip call succeeds; a failure ends
                // the current type's loop and makes the final status false.
                goodZip = true;

                foreach (AudioFileStatus afs in employeeNameAudioFileStatusList)
                {
                    // Leading backslashes are trimmed so entry names are relative, which the
                    // import side relies on when it joins each name onto the repository path; the
                    // helper's callback drives the per-file bar.
                    if (false == Zip.AddFileToZip(zos, afs.FullPath, afs.FilenameAndRelativePath.TrimStart('\\'), OnZipProgressChanged))
                    {
                        goodZip = false;
                        break;
                    }

                    overallProgress++;
                    OnOverallProgressChanged((100 * overallProgress) / progressSteps, CommandStates.Running);
                }

                foreach (AudioFileStatus afs in roomNameAudioFileStatusList)
                {
                    if (false == Zip.AddFileToZip(zos, afs.FullPath, afs.FilenameAndRelativePath.TrimStart('\\'), OnZipProgressChanged))
                    {
                        goodZip = false;
                        break;
                    }

                    overallProgress++;
                    OnOverallProgressChanged((100 * overallProgress) / progressSteps, CommandStates.Running);
                }

                foreach (AudioFileStatus afs in autoGainControlAudioFileStatusList)
                {
                    if (false == Zip.AddFileToZip(zos, afs.FullPath, afs.FilenameAndRelativePath.TrimStart('\\'), OnZipProgressChanged))
                    {
                        goodZip = false;
                        break;
                    }

                    overallProgress++;
                    OnOverallProgressChanged((100 * overallProgress) / progressSteps, CommandStates.Running);
                }

                foreach (AudioFileStatus afs in genericAudioFileStatusList)
                {
                    if (false == Zip.AddFileToZip(zos, afs.FullPath, afs.FilenameAndRelativePath.TrimStart('\\'), OnZipProgressChanged))
                    {
                        goodZip = false;
                        break;
                    }

                    overallProgress++;
                    OnOverallProgressChanged((100 * overallProgress) / progressSteps, CommandStates.Running);
                }

                // The project file is added under its bare file name at the archive root, and only
                // when all audio entries went in. It is read from Project.CurrentFileName on disk,
                // which is why Execute saves a dirty project first.
                if (goodZip && IncludeConfigurationData)
                {
                    if (true == Zip.AddFileToZip(zos, Project.CurrentFileName, Path.GetFileName(Project.CurrentFileName), OnZipProgressChanged))
                    {
                        configurationFileAdded = true;

                        overallProgress++;
                        OnOverallProgressChanged((100 * overallProgress) / progressSteps, CommandStates.Running);
                    }
                }

                // Finish writes the central directory and archive comment; without it the output
                // is not a readable ZIP.
                zos.Finish();
                zos.Close();

                // Success means no audio entry failed and, when configuration data is wanted, the
                // project file was added.
                if ((goodZip && !IncludeConfigurationData) || configurationFileAdded)
                {
                    status = true;
                }
            }

            return status;
        }

        /// <summary>
        /// Adapts the Zip helper's progress callback to the per-file progress event.
        /// </summary>
        private void OnZipProgressChanged(object src, int progress, string filename)
        {
            OnIndividualFileProgressChanged(progress, filename);
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            // The bundle takes the project from disk, so unsaved changes must be saved first;
            // declining the save cancels the export.
            if (Project.IsDirty)
            {
                if (MessageService.AskQuestion(string.Format(Resources.IdSaveProjectChanges, Path.GetFileName(Project.CurrentFileName)), Resources.IdSaveProject))
                {
                    SaveProjectCommand spc = new SaveProjectCommand();
                    spc.ExecuteForeground();
                }
                else
                {
                    return;
                }
            }

            // Missing local audio only triggers a warning: OK continues the export anyway, Cancel
            // stops it.
            if (IsMissingAudioFiles)
            {
                if (MessageBox.Show(Resources.IdAudioFilesNotStoredLocally, Resources.IdMissingAudioFilesDetected, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return;
                }
            }

            using (SaveFileDialog sd = new SaveFileDialog())
            {
                sd.OverwritePrompt = true;
                sd.AddExtension = true;
                sd.CheckFileExists = false;
                sd.CheckPathExists = true;
                sd.DefaultExt = ".zip";
                sd.Filter = Resources.IdZipFile + "|*.zip";
                sd.FilterIndex = 0;

                // Suggested names: a full export uses the universe name, so a universe named Site
                // gives Site.zip, while audio-only adds the audio-only resource text in
                // parentheses before the extension.
                if (IncludeConfigurationData)
                {
                    sd.FileName = Project.Universe.Name + ".zip";
                }
                else
                {
                    sd.FileName = string.Format("{0} ({1}){2}", Project.Universe.Name, Resources.IdAudioOnly, ".zip");
                }

                sd.ValidateNames = true;

                if (sd.ShowDialog() == DialogResult.OK)
                {
                    BundleFileName = sd.FileName;

                    // A new worker for each export: CreateBundle does the work off the UI thread
                    // and OnBackgroundWorkerCompleted closes the dialog.
                    BackgroundWorker = new BackgroundWorker();
                    BackgroundWorker.DoWork += new DoWorkEventHandler(CreateBundle);
                    BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerCompleted);

                    string progressDialogTitle = string.Empty;

                    if (IncludeConfigurationData)
                    {
                        progressDialogTitle = Resources.IdExportingToZip;
                    }
                    else
                    {
                        progressDialogTitle = Resources.IdExportingAudioOnly;
                    }

                    // RunWorkerAsync is passed to the dialog as a delegate and is not called here,
                    // so the worker starts through the dialog. ShowDialog returns once
                    // OnBackgroundWorkerCompleted has closed the dialog.
                    BlockingProgressDialog = new BlockingProgressDialogWithItemDetail(progressDialogTitle, new MethodInvoker(BackgroundWorker.RunWorkerAsync));
                    BlockingProgressDialog.ShowDialog();
                    BlockingProgressDialog.Dispose();
                }
            }
        }

        /// <summary>
        /// Closes with false only when CreateBundle threw. A zip that merely returned false still
        /// closes with true, because CreateBundle already reported that failure with an error
        /// message.
        /// </summary>
        private void OnBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                BlockingProgressDialog.CloseDialog(false);
                return;
            }

            BlockingProgressDialog.CloseDialog(true);
        }

        [STAThread]
        private void CreateBundle(object sender, DoWorkEventArgs e)
        {
            // Handlers are attached only for this export and removed afterwards; removing a newly
            // created delegate works because delegates with the same target and method compare
            // equal.
            OverallProgressChanged += new CommandProgressChangedEventHandler(OnOverallProgressChangedEventHandler);
            IndividualFileProgressChanged += new CommandProgressChangedEventHandler(OnIndividualProgressChangedEventHandler);

            // A false result shows an error but raises no exception, so the completion handler
            // still treats the run as finished normally.
            if (!CreateBundleZipFile(BundleFileName))
            {
                MessageService.ShowError(Resources.IdZipCreationFailed);
            }

            OverallProgressChanged -= new CommandProgressChangedEventHandler(OnOverallProgressChangedEventHandler);
            IndividualFileProgressChanged -= new CommandProgressChangedEventHandler(OnIndividualProgressChangedEventHandler);
        }

        /// <summary>
        /// The events fire on the worker thread. There the handler re-posts itself to the main
        /// window's thread with BeginInvoke and returns, and the posted call updates the dialog's
        /// message and item bar.
        /// </summary>
        private void OnIndividualProgressChangedEventHandler(object sender, int progress, string message, CommandStates state)
        {
            if (MainWindowView.MainWindow.InvokeRequired)
            {
                MainWindowView.MainWindow.BeginInvoke(new CommandProgressChangedEventHandler(OnIndividualProgressChangedEventHandler), new object[] { sender, progress, message, state });
                return;
            }

            BlockingProgressDialog.DialogMessage = Resources.IdExporting + " " + message;
            BlockingProgressDialog.ItemProgress = progress;
        }

        /// <summary>
        /// Uses the same thread hand-off as the per-file handler, but sets the overall bar.
        /// </summary>
        private void OnOverallProgressChangedEventHandler(object sender, int progress, string message, CommandStates state)
        {
            if (MainWindowView.MainWindow.InvokeRequired)
            {
                MainWindowView.MainWindow.BeginInvoke(new CommandProgressChangedEventHandler(OnOverallProgressChangedEventHandler), new object[] { sender, progress, message, state });
                return;
            }

            BlockingProgressDialog.OverallProgress = progress;
        }

        /// <summary>
        /// Does nothing when no handler is attached, which is the case outside CreateBundle.
        /// </summary>
        private void OnOverallProgressChanged(int progress, CommandStates state)
        {
            if (OverallProgressChanged != null)
            {
                OverallProgressChanged(this, progress, string.Empty, state);
            }
        }

        /// <summary>
        /// Per-file updates always carry the Running state and the entry's relative path as the
        /// message.
        /// </summary>
        private void OnIndividualFileProgressChanged(int progress, string filenameAndRelativePath)
        {
            if (IndividualFileProgressChanged != null)
            {
                IndividualFileProgressChanged(this, progress, filenameAndRelativePath, CommandStates.Running);
            }
        }
    }
}
