/*
 * Imports a bundle written by ExportBundleCommand, or only tests it when ValidateOnly is set.
 * Execute runs on the UI thread. It asks for the ZIP, rejects files without the bundle's archive
 * comment and offers to extract an included project file to a chosen path. It then starts a
 * BackgroundWorker through a blocking progress dialog. The worker's ImportBundle calls
 * OpenAndParseBundle, which tests the archive, extracts the project file first and then each .wav
 * entry into the audio repository, asking about files that already exist. Progress moves through
 * two private events whose handlers switch to the main window's thread, and after success Execute
 * reopens the extracted project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Teltetia.BinaryUtils;
using Teltetia.BusinessLayer;
using Teltetia.Compression;
using Teltetia.Devices;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using System.Security;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// The existing-files policy lives on the instance and starts at Prompt, the enum's zero value.
    /// A remembered Yes or No changes it for the rest of the import and for later Execute calls on
    /// the same instance.
    /// </summary>
    public class ImportBundleCommand : SecureCommand
    {
        private enum ActionToTakeForExistingFiles { Prompt, Overwrite, DontOverwrite };

        private BackgroundWorker _backgroundWorker;
        private BlockingProgressDialogWithItemDetail _blockingProgressDialog;
        /// <summary>
        /// Destination for the bundle's project file; null or empty means no project file is
        /// extracted or reopened.
        /// </summary>
        private string _configurationFilenameAndFullPath;
        private string _bundleFilenameAndFullPath;
        private bool _validateOnly;
        private ActionToTakeForExistingFiles _existingFilesPolicy;
        private const int DefaultBufferSize = 4096;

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

        public string BundleFileName
        {
            get
            {
                return _bundleFilenameAndFullPath;
            }
            set
            {
                _bundleFilenameAndFullPath = value;
            }
        }

        private string ConfigurationFileName
        {
            get
            {
                return _configurationFilenameAndFullPath;
            }
            set
            {
                _configurationFilenameAndFullPath = value;
            }
        }

        public bool ValidateOnly
        {
            get
            {
                return _validateOnly;
            }
            set
            {
                _validateOnly = value;
            }
        }

        private ActionToTakeForExistingFiles ExistingFilesPolicy
        {
            get
            {
                return _existingFilesPolicy;
            }
            set
            {
                _existingFilesPolicy = value;
            }
        }

        private event CommandProgressChangedEventHandler OverallProgressChanged;
        private event CommandProgressChangedEventHandler IndividualFileProgressChanged;

        public ImportBundleCommand()
        {
            Name = Resources.IdImportZip;
            Description = Resources.IdImportZip;
            Image = ImageService.GetBitmap("ProjectImport_16.png");
            Category = Resources.IdCommandsFile;
        }

        /// <summary>
        /// Presets BundleFileName, but Execute replaces it with the file picked in its open dialog.
        /// </summary>
        public ImportBundleCommand(string filenameAndFullPath)
            : this()
        {
            BundleFileName = filenameAndFullPath;
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            // Cleared on each run so that a project path chosen in an earlier run is neither
            // extracted nor reopened now.
            _configurationFilenameAndFullPath = null;

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.AddExtension = true;
                ofd.CheckFileExists = true;
                ofd.CheckPathExists = true;
                ofd.DefaultExt = ".zip";
                ofd.DereferenceLinks = true;
                ofd.Filter = Resources.IdZipFile + "|*.zip|" + Resources.IdAllFilesFilter;
                ofd.FilterIndex = 0;
                ofd.Multiselect = false;
                ofd.ShowReadOnly = false;
                ofd.Title = Resources.IdSelectImportFile;
                ofd.ValidateNames = true;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    BundleFileName = ofd.FileName;

                    // The archive comment is checked before anything else; a file that is not a
                    // ZIP, or a ZIP with a different comment, ends the command with an information
                    // message.
                    if (!IsTeltetiaZipFile(BundleFileName))
                    {
                        MessageService.ShowInformation(Resources.IdInvalidTeltetiaZipFile);
                        return;
                    }

                    // Validation skips the project file questions; only the archive test runs
                    // later.
                    if (!ValidateOnly)
                    {
                        // Null when the archive fails its test or holds no .vop entry, in which
                        // case no question is asked.
                        string configurationFilename = DoesBundleContainAProjectFile(BundleFileName);

                        if (!string.IsNullOrEmpty(configurationFilename))
                        {
                            // Declining to import the project file, or cancelling the save dialog,
                            // abandons the whole import, audio included.
                            if (MessageService.AskQuestion(Resources.IdWouldYouLikeToImportTheProjectFile, Resources.IdImportZip))
                            {
                                using (SaveFileDialog sd = new SaveFileDialog())
                                {
                                    sd.OverwritePrompt = true;
                                    sd.AddExtension = true;
                                    sd.CheckFileExists = false;
                                    sd.CheckPathExists = false;
                                    sd.DefaultExt = ".vop";
                                    sd.Filter = "Teltetia Project Files (*.vop)|*.vop|All Files (*.*)|*.*";
                                    sd.FilterIndex = 0;
                                    sd.FileName = configurationFilename;
                                    sd.InitialDirectory = SettingsService.ApplicationSettings.Environment.DefaultProjectLocation;
                                    sd.ValidateNames = true;

                                    if (sd.ShowDialog() == DialogResult.OK)
                                    {
                                        ConfigurationFileName = sd.FileName;
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                    }

                    BackgroundWorker = new BackgroundWorker();
                    BackgroundWorker.DoWork += new DoWorkEventHandler(ImportBundle);
                    BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerCompleted);

                    string progressDialogTitle = string.Empty;

                    if (ValidateOnly)
                    {
                        progressDialogTitle = Resources.IdValidatingZip;
                    }
                    else
                    {
                        progressDialogTitle = Resources.IdImportingZip;
                    }

                    // RunWorkerAsync is handed to the dialog and not called here, so the worker
                    // starts through the dialog; ShowDialog returns after
                    // OnBackgroundWorkerCompleted closes it.
                    BlockingProgressDialog = new BlockingProgressDialogWithItemDetail(progressDialogTitle, new MethodInvoker(BackgroundWorker.RunWorkerAsync));

                    // CloseDialog gets true only when the worker did not throw and
                    // OpenAndParseBundle returned true; the success messages and the project
                    // reopen depend on the dialog's result.
                    if (BlockingProgressDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (ValidateOnly)
                        {
                            MessageService.ShowInformation(Resources.IdZipIsValidAndErrorFree);
                        }
                        else
                        {
                            MessageService.ShowInformation(Resources.IdZipSuccessfullyImported);

                            // When a project file was extracted, the current project is closed
                            // first and the extracted one is opened from the chosen path.
                            if (!string.IsNullOrEmpty(_configurationFilenameAndFullPath))
                            {
                                if (Project.Universe != null)
                                {
                                    CloseProjectCommand cvc = new CloseProjectCommand();
                                    cvc.Execute();
                                }

                                OpenProjectCommand opc = new OpenProjectCommand();
                                opc.Execute(_configurationFilenameAndFullPath);
                            }
                        }
                    }

                    BlockingProgressDialog.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the entry name of a .vop file, or null. If there are several, the last one wins.
        /// The extension test is case-sensitive, so an upper-case .VOP entry is not found. The
        /// archive, data included, is tested first, so the bundle is read in full here as well as
        /// in OpenAndParseBundle.
        /// </summary>
        private string DoesBundleContainAProjectFile(string bundleFilenameAndRelativePath)
        {
            string configurationFilename = null;

            using (FileStream fs = File.OpenRead(bundleFilenameAndRelativePath))
            {
                using (ZipFile zipFile = new ZipFile(fs))
                {
                    if (zipFile.TestArchive(true, TestStrategy.FindFirstError, null))
                    {
                        foreach (ZipEntry ze in zipFile)
                        {
                            if (ze.IsFile && Path.GetExtension(ze.Name) == ".vop")
                            {
                                configurationFilename = ze.Name;
                            }
                        }
                    }
                }
            }

            return configurationFilename;
        }

        /// <summary>
        /// Returns false when SharpZipLib cannot read the file as a ZIP (ZipException) or when its
        /// archive comment is not ExportBundleCommand.BundleComment. Exceptions from opening the
        /// file itself are not caught here.
        /// </summary>
        private bool IsTeltetiaZipFile(string path)
        {
            bool status = true;

            using (FileStream fs = File.OpenRead(path))
            {
                try
                {
                    using (ZipFile zipFile = new ZipFile(fs))
                    {
                        if (zipFile.ZipFileComment != ExportBundleCommand.BundleComment)
                        {
                            status = false;
                        }
                    }
                }
                catch (ZipException)
                {
                    status = false;
                }
            }

            return status;
        }

        /// <summary>
        /// Runs on the worker thread. Returns false only when the archive test fails or the user
        /// cancels a replace prompt; otherwise it returns true, even if entries were skipped or an
        /// extraction failed. In validate-only mode it stops after the test.
        /// </summary>
        private bool OpenAndParseBundle(string bundleFilenameAndRelativePath)
        {
            bool status = false;
            bool configurationFileExtracted = false;

            using (FileStream fs = File.OpenRead(bundleFilenameAndRelativePath))
            {
                using (ZipFile zipFile = new ZipFile(fs))
                {
                    // OnZipTestErrorDetected receives the test's status callbacks and turns them
                    // into progress.
                    if (zipFile.TestArchive(true, TestStrategy.FindFirstError, OnZipTestErrorDetected))
                    {
                        if (!ValidateOnly)
                        {
                            List<ZipEntry> audioFileList = new List<ZipEntry>();
                            List<ZipEntry> knownFileTypes = new List<ZipEntry>();
                            ZipEntry vccEntry = default(ZipEntry);

                            // Sorts file entries by extension: .wav entries go to the audio list,
                            // a .vop entry goes to vccEntry with the last one winning, and
                            // anything else is written to the console and not extracted.
                            foreach (ZipEntry ze in zipFile)
                            {
                                if (ze.IsFile)
                                {
                                    string fileExtension = Path.GetExtension(ze.Name);

                                    if (fileExtension == ".wav")
                                    {
                                        audioFileList.Add(ze);
                                    }
                                    else if (fileExtension == ".vop")
                                    {
                                        vccEntry = ze;
                                    }
                                    else
                                    {
                                        System.Console.WriteLine("Why is this in archive? " + ze.Name);
                                        knownFileTypes.Add(ze);
                                    }
                                }
                            }

                            // The project file counts as a step only when it will be extracted.
                            // Example: 3 .wav entries plus a .vop with a destination give 4 steps,
                            // so the overall bar reads 25 after the project file, then 50, 75 and
                            // 100. Skipped entries do not advance the count, so the bar can stop
                            // short of 100.
                            int totalFiles = audioFileList.Count;
                            int overallProgress = 0;

                            if (vccEntry != null)
                            {
                                // Without a destination path the project entry stays in the
                                // archive and is treated as handled, so audio import still goes
                                // ahead.
                                if (!string.IsNullOrEmpty(ConfigurationFileName))
                                {
                                    totalFiles++;

                                    if (Zip.ExtractFileFromZipToDisk(zipFile, vccEntry, ConfigurationFileName, OnZipProgressChanged))
                                    {
                                        configurationFileExtracted = true;
                                    }

                                    overallProgress++;
                                    OnOverallProgressChanged((100 * overallProgress) / totalFiles, CommandStates.Running);
                                }
                                else
                                {
                                    configurationFileExtracted = true;
                                }
                            }

                            // A failed project extraction skips every audio entry, while the
                            // method still returns true.
                            if (configurationFileExtracted || vccEntry == null)
                            {
                                foreach (ZipEntry ze in audioFileList)
                                {
                                    string extractedAudioFile = AudioFileService.RepositoryPath + Path.DirectorySeparatorChar + ze.Name;
                                    // The trailing separator keeps a sibling folder such as
                                    // C:\Repo2 from passing as inside C:\Repo.
                                    string repositoryRoot = Path.GetFullPath(AudioFileService.RepositoryPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

                                    // Skips rooted names and names that resolve outside the
                                    // repository, ignoring case. Example: with repository C:\Repo,
                                    // the entry ..\x.wav resolves to C:\x.wav, which does not
                                    // start with C:\Repo\ and so is skipped.
                                    if (Path.IsPathRooted(ze.Name) || !Path.GetFullPath(extractedAudioFile).StartsWith(repositoryRoot, StringComparison.OrdinalIgnoreCase))
                                    {
                                        continue;
                                    }

                                    // An existing file follows ExistingFilesPolicy: DontOverwrite
                                    // skips the entry, Overwrite falls through to the delete, and
                                    // Prompt asks the user.
                                    if (File.Exists(extractedAudioFile))
                                    {
                                        switch (ExistingFilesPolicy)
                                        {
                                            case ActionToTakeForExistingFiles.DontOverwrite:
                                                continue;

                                            case ActionToTakeForExistingFiles.Overwrite:
                                                break;

                                            case ActionToTakeForExistingFiles.Prompt:
                                                {
                                                    ConfirmFileReplaceDialog cfrd = null;
                                                    // The dialog is created, and later shown, through
                                                    // Invoke on the progress dialog because this code
                                                    // runs on the worker thread. Invoke waits for the
                                                    // call, so cfrd is set before the next line reads
                                                    // it; the label shows the path below the repository.
                                                    BlockingProgressDialog.Invoke(new MethodInvoker(delegate { cfrd = new ConfirmFileReplaceDialog(extractedAudioFile.Substring(AudioFileService.RepositoryPath.Length)); }));
                                                    cfrd.ReplacementFileSize = ze.Size.ToString() + " " + Resources.IdBytes;
                                                    cfrd.ReplacementFileProperties = Resources.IdCreatedAt + " " + ze.DateTime.ToLongTimeString() + " " + ze.DateTime.ToLongDateString();

                                                    // The existing file's size and time are shown only
                                                    // when a FileInfo can be created; any of the caught
                                                    // failures leaves those fields unset.
                                                    FileInfo fileInfo = null;
                                                    try
                                                    {
                                                        fileInfo = new System.IO.FileInfo(extractedAudioFile);
                                                    }
                                                    catch (UnauthorizedAccessException)
                                                    {
                                                    }
                                                    catch (SecurityException)
                                                    {
                                                    }
                                                    catch (ArgumentNullException)
                                                    {
                                                    }
                                                    catch (PathTooLongException)
                                                    {
                                                    }
                                                    catch (NotSupportedException)
                                                    {
                                                    }
                                                    catch (ArgumentException)
                                                    {
                                                    }

                                                    if (fileInfo != null)
                                                    {
                                                        cfrd.OriginalFileSize = fileInfo.Length.ToString() + " " + Resources.IdBytes;
                                                        cfrd.OriginalFileProperties = Resources.IdCreatedAt + " " + fileInfo.LastWriteTime.ToLongTimeString() + " " + fileInfo.LastWriteTime.ToLongDateString();
                                                    }
                                                    
                                                    // Defaults to Cancel, which aborts the import.
                                                    DialogResult replaceResult = DialogResult.Cancel;
                                                    BlockingProgressDialog.Invoke(new MethodInvoker(delegate { replaceResult = cfrd.ShowDialog(BlockingProgressDialog); }));

                                                    switch (replaceResult)
                                                    {
                                                        // Cancel stops the whole import with false; files
                                                        // already extracted stay in the repository.
                                                        case DialogResult.Cancel:
                                                            {
                                                                return (false);
                                                            }

                                                        // Yes replaces this file; with the remember box
                                                        // ticked the policy becomes Overwrite, so later
                                                        // conflicts are replaced without a prompt.
                                                        case DialogResult.Yes:
                                                            {
                                                                if (cfrd.RememberDecisionForFuture)
                                                                {
                                                                    ExistingFilesPolicy = ActionToTakeForExistingFiles.Overwrite;
                                                                }
                                                            }
                                                            break;

                                                        // No skips this entry, because continue moves on to
                                                        // the next archive entry past the delete and the
                                                        // progress step; with the remember box ticked, later
                                                        // conflicts are skipped without asking.
                                                        case DialogResult.No:
                                                            {
                                                                if (cfrd.RememberDecisionForFuture)
                                                                {
                                                                    ExistingFilesPolicy = ActionToTakeForExistingFiles.DontOverwrite;
                                                                }
                                                            }
                                                            continue;
                                                    }
                                                }
                                                // Any other dialog result falls through to replacing
                                                // the file.
                                                break;
                                        }

                                        // Delete failures are ignored; the extraction below still
                                        // runs, and its own result decides whether the file is
                                        // imported.
                                        try
                                        {
                                            File.Delete(extractedAudioFile);
                                        }
                                        catch (ArgumentNullException)
                                        { }
                                        catch (DirectoryNotFoundException)
                                        { }
                                        catch (NotSupportedException)
                                        { }
                                        catch (UnauthorizedAccessException)
                                        { }
                                        catch (ArgumentException)
                                        { }
                                        catch (PathTooLongException)
                                        { }
                                        catch (IOException)
                                        { }
                                    }

                                    // Creates any missing folders between the repository and the
                                    // file before extraction writes to it.
                                    EnsureRepositoryPathExists(extractedAudioFile);

                                    // Only a successful extraction is passed on to the repository
                                    // import; the progress step counts either way.
                                    if (Zip.ExtractFileFromZipToDisk(zipFile, ze, extractedAudioFile, OnZipProgressChanged))
                                    {
                                        AudioFileService.ImportPreprocessAudioFileIntoLocalRepository(extractedAudioFile);
                                    }

                                    overallProgress++;
                                    OnOverallProgressChanged((100 * overallProgress) / totalFiles, CommandStates.Running);
                                }
                            }
                        }

                        // Set whenever the archive test passed, in both modes.
                        status = true;
                    }
                    else
                    {
                        MessageService.ShowError(Resources.IdValidationOfZipFailed);
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Prefixes the entry name with the importing text before updating the per-file bar.
        /// </summary>
        private void OnZipProgressChanged(object src, int progress, string filename)
        {
            OnIndividualFileProgressChanged(progress, Resources.IdImporting + " " + filename);
        }

        /// <summary>
        /// Builds the folder chain below RepositoryPath one level at a time and creates each
        /// missing level as a hidden folder. Example: repository R and file R\a\b\c.wav give the
        /// relative folder \a\b, split into a and b, so R\a and then R\a\b are created. Existing
        /// folders keep their attributes. The file must lie under RepositoryPath, because its
        /// prefix is cut off by length.
        /// </summary>
        private void EnsureRepositoryPathExists(string filenameAndFullPath)
        {
            string[] sp = Path.GetDirectoryName(filenameAndFullPath.Substring(AudioFileService.RepositoryPath.Length)).Split(new Char[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);

            string assembledPath = AudioFileService.RepositoryPath;

            foreach (string item in sp)
            {
                assembledPath += Path.DirectorySeparatorChar + item;

                if (!Directory.Exists(assembledPath))
                {
                    // Errors from CreateDirectory are not caught; inside the worker they reach
                    // OnBackgroundWorkerCompleted as e.Error.
                    Directory.CreateDirectory(assembledPath);

                    try
                    {
                        // A failure to hide the folder is ignored and the folder is kept.
                        File.SetAttributes(assembledPath, FileAttributes.Hidden);
                    }
                    catch (ArgumentException)
                    { }
                    catch (DirectoryNotFoundException)
                    { }
                    catch (UnauthorizedAccessException)
                    { }
                    catch (NotSupportedException)
                    { }
                    catch (PathTooLongException)
                    { }
                    catch (FileNotFoundException)
                    { }
                }
            }
        }

        /// <summary>
        /// Result handler for TestArchive. For each status that names an entry, progress is that
        /// entry's position in the archive: index 3 of 10 entries gives 100 * 4 / 10 = 40. In
        /// validate-only mode the test is the whole job, so it drives the overall bar too.
        /// </summary>
        private void OnZipTestErrorDetected(TestStatus status, string message)
        {
            if (status.Entry != null)
            {
                int progress = (int)(100f * (status.Entry.ZipFileIndex + 1) / status.File.Count);
                OnIndividualFileProgressChanged(progress, Resources.IdValidatingZip);

                if (ValidateOnly)
                {
                    OnOverallProgressChanged(progress, CommandStates.Running);
                }
            }
        }

        /// <summary>
        /// Worker entry point: the boolean from OpenAndParseBundle goes through e.Result to
        /// OnBackgroundWorkerCompleted, and the handlers are attached only for this run.
        /// </summary>
        private void ImportBundle(object sender, DoWorkEventArgs e)
        {
            OverallProgressChanged += new CommandProgressChangedEventHandler(OnOverallProgressChangedEventHandler);
            IndividualFileProgressChanged += new CommandProgressChangedEventHandler(OnIndividualProgressChangedEventHandler);

            e.Result = OpenAndParseBundle(BundleFileName);

            OverallProgressChanged -= new CommandProgressChangedEventHandler(OnOverallProgressChangedEventHandler);
            IndividualFileProgressChanged -= new CommandProgressChangedEventHandler(OnIndividualProgressChangedEventHandler);
        }

        /// <summary>
        /// Reading e.Result after an exception throws, so the &amp;&amp; keeps the cast from
        /// running when e.Error is set; the error is shown before the dialog closes with false.
        /// </summary>
        private void OnBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageService.ShowError(Resources.IdError, e.Error);
            }
            BlockingProgressDialog.CloseDialog(e.Error == null && (bool)e.Result);
        }

        /// <summary>
        /// Called on the worker thread, it re-posts itself to the main window's thread with
        /// BeginInvoke and returns; the posted call then sets the message and the item bar.
        /// </summary>
        private void OnIndividualProgressChangedEventHandler(object sender, int progress, string message, CommandStates state)
        {
            if (MainWindowView.MainWindow.InvokeRequired)
            {
                MainWindowView.MainWindow.BeginInvoke(new CommandProgressChangedEventHandler(OnIndividualProgressChangedEventHandler), new object[] { sender, progress, message, state });
                return;
            }

            BlockingProgressDialog.DialogMessage = message;
            BlockingProgressDialog.ItemProgress = progress;
        }

        /// <summary>
        /// Uses the same thread hand-off, for the overall bar.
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
        /// Does nothing when no handler is attached, which is the case outside ImportBundle.
        /// </summary>
        private void OnOverallProgressChanged(int progress, CommandStates state)
        {
            if (OverallProgressChanged != null)
            {
                OverallProgressChanged(this, progress, string.Empty, state);
            }
        }

        private void OnIndividualFileProgressChanged(int progress, string message)
        {
            if (IndividualFileProgressChanged != null)
            {
                IndividualFileProgressChanged(this, progress, message, CommandStates.Running);
            }
        }
    }
}
