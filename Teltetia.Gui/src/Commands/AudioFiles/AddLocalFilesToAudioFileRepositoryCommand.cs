/*
 * Imports .wav files into the audio file repository on background threads, either from an explicit
 * list of paths or from every .wav file under a folder tree. Execute starts one outer
 * BackgroundWorker whose DoWork builds a queue of file and relative-path pairs, counting the
 * folder tree first so progress can be scaled. ImportAudioFiles then hands the queue out to at
 * most ten per-file workers and waits on a CountdownEvent until every one has completed. Each
 * per-file worker validates its file, copies it to a temp file, resamples it, converts it to mono,
 * optionally normalises it and adds the result, recording any rejection in a shared ConcurrentBag.
 * Progress for the whole import goes out through OverallProgressChanged, and progress for single
 * files through ProgressChanged.
 */
namespace Teltetia.Gui.Commands.AudioFiles
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;

    using Teltetia.AudioFiles;
    using Teltetia.Devices;
    using Teltetia.Gui.AudioFiles;
    using Teltetia.Gui.Config;
    using Teltetia.Gui.Services;
    using Teltetia.RIFF.Wave;
    using Teltetia.Resource;

    public class AddLocalFilesToAudioFileRepositoryCommand : BaseCommand
    {
        /// <summary>
        /// Folder imports reserve the first 10% of the overall progress for listing files; the
        /// other 90% is spread evenly over the imported files.
        /// </summary>
        private const int PercentageForDiscoveringFileListPhase = 10;
        private const int MaximumNumberOfBackgroundWorkers = 10;
        private const string waveFileSearchPattern = "*.wav";
        /// <summary>
        /// Written by the counting pass and by concurrent per-file workers, hence a thread-safe
        /// bag; callers only see it through the InvalidFiles copy.
        /// </summary>
        private ConcurrentBag<InvalidAudioFile> invalidFiles = new ConcurrentBag<InvalidAudioFile>();
        /// <summary>
        /// A plain Queue is enough here because it is only filled and drained on the outer worker's
        /// thread.
        /// </summary>
        private Queue<AudioFileNameAndRelativePath> pendingAudioFileQueue = new Queue<AudioFileNameAndRelativePath>();

        private List<string> localFilesToAdd;
        private AudioFileTypes audioFileType;
        private string relativeFilenamePath;
        private string relativeRepositoryPath;
        private BackgroundWorker backgroundWorker;
        private string folderToAdd;
        /// <summary>
        /// Set by the counting pass and used as the denominator for folder-mode percentages.
        /// </summary>
        private int totalFilesInDirectory;
        /// <summary>
        /// Incremented with Interlocked because several completion handlers can run at the same
        /// time.
        /// </summary>
        private int filesProcessed;
        private float targetNormalisationLevelInDBFS;
        private bool performNormalisation;
        /// <summary>
        /// Created in ImportAudioFiles with one count per queued file; each completion handler
        /// signals it once.
        /// </summary>
        private CountdownEvent countdownEvent;
        /// <summary>
        /// Throttle counter: incremented when a per-file worker starts and decremented in its
        /// completion handler, capping parallel imports at MaximumNumberOfBackgroundWorkers.
        /// </summary>
        private int numberOfRunningBackgroundWorkers;

        public event CommandProgressChangedEventHandler OverallProgressChanged;
        public event EventHandler<AudioFileProgress> ProgressChanged;

        public AddLocalFilesToAudioFileRepositoryCommand()
        {
            this.Name = "Add Local Files To Audio File Repository";
            this.Category = Resources.IdCommandsAudioFiles;
        }

        /// <summary>
        /// The normalising overloads chain to the plain ones and then switch normalisation on. The
        /// plain overloads leave performNormalisation false and the target level at 0.
        /// </summary>
        public AddLocalFilesToAudioFileRepositoryCommand(
            AudioFileTypes audioFileType,
            string relativeFilenamePath,
            string relativeRepositoryPath,
            List<string> localFilenameAndFullPaths,
            float targetNormalisationLevelInDBFS)
            : this(
            audioFileType,
            relativeFilenamePath,
            relativeRepositoryPath,
            localFilenameAndFullPaths)
        {
            this.targetNormalisationLevelInDBFS = targetNormalisationLevelInDBFS;
            this.performNormalisation = true;
        }

        public AddLocalFilesToAudioFileRepositoryCommand(
            AudioFileTypes audioFileType,
            string relativeFilenamePath,
            string relativeRepositoryPath,
            List<string> localFilenameAndFullPaths)
            : this()
        {
            this.audioFileType = audioFileType;
            this.relativeFilenamePath = relativeFilenamePath;
            this.relativeRepositoryPath = relativeRepositoryPath;
            this.localFilesToAdd = localFilenameAndFullPaths;
        }

        public AddLocalFilesToAudioFileRepositoryCommand(
            AudioFileTypes audioFileType,
            string relativeFilenamePath,
            string relativeRepositoryPath,
            string folderToAdd,
            float targetNormalisationLevelInDBFS)
            : this(
            audioFileType,
            relativeFilenamePath,
            relativeRepositoryPath,
            folderToAdd)
        {
            this.targetNormalisationLevelInDBFS = targetNormalisationLevelInDBFS;
            this.performNormalisation = true;
        }

        /// <summary>
        /// Passing a folder instead of a list makes folderToAdd non-empty, which every later method
        /// uses as the flag for folder mode over list mode.
        /// </summary>
        public AddLocalFilesToAudioFileRepositoryCommand(
            AudioFileTypes audioFileType,
            string relativeFilenamePath,
            string relativeRepositoryPath,
            string folderToAdd)
            : this()
        {
            this.audioFileType = audioFileType;
            this.relativeFilenamePath = relativeFilenamePath;
            this.relativeRepositoryPath = relativeRepositoryPath;
            this.folderToAdd = folderToAdd;
        }

        public List<InvalidAudioFile> InvalidFiles
        {
            get
            {
                // Returns a copy, so callers can enumerate it while workers are still adding; the
                // order does not follow insertion order.
                return new List<InvalidAudioFile>(this.invalidFiles.ToArray());
            }
        }

        /// <summary>Gets the total file count</summary>
        public int TotalFileCount
        {
            get
            {
                // In folder mode this is 0 until the counting pass inside the background work has
                // run.
                if (string.IsNullOrEmpty(this.folderToAdd))
                {
                    return this.localFilesToAdd.Count;
                }

                return this.totalFilesInDirectory;
            }
        }

        /// <summary>
        /// Returns as soon as the outer worker is started; the end of the import is reported
        /// through OverallProgressChanged with CommandStates.Finished.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.DoWork += this.AddFilesOrFoldersToAudioFileRepository;
            this.backgroundWorker.RunWorkerCompleted += this.OnAddFilesOrFoldersToRepositoryIsCompleted;
            this.backgroundWorker.RunWorkerAsync();
        }

        /// <summary>Add files or list of files into the repository/</summary>
        /// <param name="sender">sender parameter</param>
        /// <param name="e">Event arguments</param>
        private void AddFilesOrFoldersToAudioFileRepository(object sender, DoWorkEventArgs e)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Folder mode walks the tree twice: first to count for the progress total, then to
            // queue the files with their relative paths.
            if (!string.IsNullOrEmpty(this.folderToAdd))
            {
                this.localFilesToAdd = new List<string>();
                this.OnOverallProgressChanged(PercentageForDiscoveringFileListPhase, Resources.IdGeneratingListOfFilesToAdd, CommandStates.Running);

                // Counts .wav files recursively only to size the progress scale; the next call
                // fills the queue.
                this.totalFilesInDirectory = this.CountNumberOfFilesToAdd(this.folderToAdd);
                this.OnOverallProgressChanged(PercentageForDiscoveringFileListPhase, string.Format("{0} {1}", Resources.IdAdding, Resources.IdAudioFiles), CommandStates.Initialised);
                this.RecursivelyProcessDirectoryForAudioFiles(this.folderToAdd, this.folderToAdd);
            }
            else
            {
                this.OnOverallProgressChanged(0, string.Format("{0} {1}", Resources.IdAdding, Resources.IdAudioFiles), CommandStates.Initialised);
                this.AddFilesToQueue(this.localFilesToAdd, this.relativeFilenamePath);
            }

            // With nothing queued, no per-file workers start and the method goes straight to
            // reporting 100%.
            if (this.pendingAudioFileQueue.Count > 0)
            {
                this.ImportAudioFiles();
            }

            sw.Stop();
            Console.WriteLine("Adding took: " + sw.Elapsed);

            this.OnOverallProgressChanged(100, Resources.IdFinished, CommandStates.Running);
            // Keeps the outer worker alive for one second after the 100% Running message, before
            // RunWorkerCompleted sends Finished.
            Task.Delay(1000).Wait();
        }

        /// <summary>
        /// Count the number of files to import.
        /// </summary>
        /// <param name="folderToParse">Folder to parse</param>
        /// <returns>Number of files to import</returns>
        private int CountNumberOfFilesToAdd(string folderToParse)
        {
            int numberOfFilesInFolder = 0;

            // A folder that cannot be read is recorded as AccessDenied, and the files counted
            // before the exception are still returned.
            try
            {
                string[] filesInDirectory = Directory.GetFiles(folderToParse, waveFileSearchPattern);
                foreach (string file in filesInDirectory)
                {
                    numberOfFilesInFolder++;
                }

                string[] directoriesInDirectory = Directory.GetDirectories(folderToParse);

                foreach (string directory in directoriesInDirectory)
                {
                    numberOfFilesInFolder += this.CountNumberOfFilesToAdd(directory);
                }
            }
            catch (UnauthorizedAccessException)
            {
                this.invalidFiles.Add(new InvalidAudioFile(folderToParse, InvalidAudioFileReasons.AccessDenied));
            }

            return numberOfFilesInFolder;
        }

        /// <summary>
        /// Search a directory for .wav files and sub folders
        /// as subfolders are found, pass them to a new call to the search for .wav files function.
        /// </summary>
        /// <param name="baseDirectory">The directory we want to treat as root.</param>
        /// <param name="directoryToProcess">The current directory we want to look in for .wav files.</param>
        private void RecursivelyProcessDirectoryForAudioFiles(string baseDirectory, string directoryToProcess)
        {
            string relativeFilePath = null;
            // Example: with base C:\Music\Pop, the base folder itself gives "Pop", and its
            // subfolder C:\Music\Pop\Old gives "\Pop\Old", because the substring starts after the
            // base's parent path "C:\Music". Either way the base folder's name is the first
            // segment.
            if (directoryToProcess != baseDirectory)
            {
                relativeFilePath = directoryToProcess.Substring(Path.GetDirectoryName(baseDirectory).Length);
            }
            else
            {
                relativeFilePath = Path.GetFileName(baseDirectory);
            }

            // An unreadable folder is skipped here, together with its subfolders, without adding
            // an invalid entry; the counting pass records such folders as AccessDenied.
            try
            {
                List<string> wavFilesInFolder = new List<string>(Directory.GetFiles(directoryToProcess, waveFileSearchPattern));
                this.AddFilesToQueue(wavFilesInFolder, relativeFilePath);

                string[] directoriesInDirectory = Directory.GetDirectories(directoryToProcess);
                foreach (string directory in directoriesInDirectory)
                {
                    this.RecursivelyProcessDirectoryForAudioFiles(baseDirectory, directory);
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Pairs each path with the relative folder it will be stored under; in list mode every
        /// file shares relativeFilenamePath.
        /// </summary>
        private void AddFilesToQueue(List<string> fileList, string relativeFilePath)
        {
            foreach (string wavFile in fileList)
            {
                AudioFileNameAndRelativePath audioFileNameAndRelativePath = new AudioFileNameAndRelativePath(wavFile, relativeFilePath);
                this.pendingAudioFileQueue.Enqueue(audioFileNameAndRelativePath);
            }
        }

        private void ImportAudioFiles()
        {
            // One count per queued file; the queue is complete by now because listing finished
            // before this call.
            this.countdownEvent = new CountdownEvent(this.pendingAudioFileQueue.Count);
            while (this.pendingAudioFileQueue.Count > 0)
            {
                // The loop polls rather than blocks: while ten workers are running, it keeps
                // re-checking until a completion handler decrements the counter.
                if (this.numberOfRunningBackgroundWorkers < MaximumNumberOfBackgroundWorkers)
                {
                    AudioFileNameAndRelativePath audioFileNameAndRelativePathPair = this.pendingAudioFileQueue.Dequeue();
                    BackgroundWorker backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork += this.AddAudioFileIntoRepository;
                    backgroundWorker.RunWorkerCompleted += this.OnAddAudioFileIntoRepositoryCompleted;
                    backgroundWorker.RunWorkerAsync(audioFileNameAndRelativePathPair);
                    Interlocked.Increment(ref this.numberOfRunningBackgroundWorkers);
                }
            }

            // Blocks the outer worker until the completion handler of every queued file has
            // signalled, so the 100% report in DoWork comes after all files.
            this.countdownEvent.Wait();
        }

        /// <summary>
        /// Runs once per file, whether that file was imported or rejected, and turns the running
        /// processed count into an overall percentage.
        /// </summary>
        private void OnAddAudioFileIntoRepositoryCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                int processed = Interlocked.Increment(ref this.filesProcessed);
                Interlocked.Decrement(ref this.numberOfRunningBackgroundWorkers);
                AudioFileNameAndRelativePath audioFileNameAndRelativePath = (AudioFileNameAndRelativePath)e.Result;
                string filenameOnly = Path.GetFileName(audioFileNameAndRelativePath.FileName);
                if (!string.IsNullOrEmpty(this.folderToAdd))
                {
                    // Example: 5 of 20 files processed gives 10 + (int)(90 * 5 / 20) = 10 + 22 =
                    // 32%.
                    int percentage = PercentageForDiscoveringFileListPhase + (int)((100 - PercentageForDiscoveringFileListPhase) * (float)processed / this.totalFilesInDirectory);
                    this.OnOverallProgressChanged(percentage, string.Format("{0} {1}", Resources.IdImporting, Path.Combine(this.relativeRepositoryPath, filenameOnly)), CommandStates.Running);
                }
                else
                {
                    // Example: 3 of 8 files processed gives (int)(100 * 3 / 8) = 37%.
                    int percentage = (int)(100d * processed / this.localFilesToAdd.Count);
                    this.OnOverallProgressChanged(percentage, string.Format("{0} {1}", Resources.IdImporting, filenameOnly), CommandStates.Running);
                }
            }
            finally
            {
                // Signalled in finally so the count still reaches zero if progress reporting
                // throws; otherwise ImportAudioFiles would keep waiting.
                this.countdownEvent.Signal();
            }
        }

        private void AddAudioFileIntoRepository(object sender, DoWorkEventArgs e)
        {
            AudioFileNameAndRelativePath audioFileNameAndRelativePath = (AudioFileNameAndRelativePath)e.Argument;
            // Set before any check so every early return still hands the pair to the completion
            // handler.
            e.Result = audioFileNameAndRelativePath;
            string audioFileName = audioFileNameAndRelativePath.FileName;
            string relativeFilePath = audioFileNameAndRelativePath.RelativeFilePath;

            // The extension and name-character checks run before the file is opened. Rejections
            // here return before the try, so no per-file completed progress is raised for them.
            if (string.IsNullOrEmpty(audioFileName) || !AudioFileService.ExtensionIsSupported(audioFileName))
            {
                this.invalidFiles.Add(new InvalidAudioFile(audioFileName, InvalidAudioFileReasons.FileFormatting));
                return;
            }

            if (ValidationRuleAudioFileNames.DoesThisAudioFileNameContainInvalidCharacters(Path.GetFileName(audioFileName)) ||
                (relativeFilePath != null && ValidationRuleAudioFileNames.DoesPathForThisAudioFileContainInvalidCharacters(relativeFilePath)))
            {
                this.invalidFiles.Add(new InvalidAudioFile(audioFileName, InvalidAudioFileReasons.FileNameOrFolderHasUnsupportedCharacters));
                return;
            }

            try
            {
                if (this.ProgressChanged != null)
                {
                    this.ProgressChanged(this, new AudioFileProgress(AudioProgressState.IndeterminateProgress, 0, Resources.IdReading, audioFileName, true));
                }

                // Opening and measuring happen inside the try, so read failures are mapped to
                // FileIsCorrupt or AccessDenied below.
                TeltetiaWaveFile waveFile = new TeltetiaWaveFile(audioFileName);
                // The length is compared against the limit for the target type before any
                // conversion; the rejection carries the limit in seconds for the message.
                if (AudioFileService.GetRepositoryAudioFileLengthInMilliseconds(waveFile) >
                    AudioFileService.GetMaximumLengthInMillisecondsForAudioFileType(this.audioFileType))
                {
                    this.invalidFiles.Add(new InvalidAudioFile(audioFileName, InvalidAudioFileReasons.Length, AudioFileService.GetMaximumLengthInSecondsForAudioFileType(this.audioFileType)));
                    return;
                }

                if (!AudioFileService.CheckAudioFileFormatting(waveFile))
                {
                    this.invalidFiles.Add(new InvalidAudioFile(audioFileName, InvalidAudioFileReasons.FileFormatting));
                    return;
                }

                string tempFileName;
                // The conversions work on a temp copy, with waveFile's FileName pointed at it. The
                // inner finally deletes the copy and its .tmp reservation whatever the outcome.
                if (this.CreateTemporaryFile(audioFileName, out tempFileName))
                {
                    try
                    {
                        waveFile.FileName = tempFileName;
                        ushort bitsPerSamples = AudioFileService.GetBitsPerSampleForAudioFileType(this.audioFileType);
                        uint sampleRate = AudioFileService.GetSampleRateForAudioFileType(this.audioFileType);

                        // Each action receives the current waveFile and exposes its result through
                        // WaveFile, and a null result is rejected as FileFormatting. The steps run
                        // in a fixed order: resample, then stereo to mono, then optional
                        // normalise.
                        AdjustSampleRateAction adjustSampleRateAction = new AdjustSampleRateAction(waveFile, (ushort)sampleRate, bitsPerSamples, audioFileName);
                        // The ProgressChanged handlers subscribed at this moment receive the
                        // action's progress; they are detached once Execute returns.
                        adjustSampleRateAction.Progress += this.ProgressChanged;
                        adjustSampleRateAction.Execute();
                        adjustSampleRateAction.Progress -= this.ProgressChanged;

                        if (adjustSampleRateAction.WaveFile == null)
                        {
                            this.invalidFiles.Add(new InvalidAudioFile(audioFileName, InvalidAudioFileReasons.FileFormatting));
                            return;
                        }

                        waveFile = adjustSampleRateAction.WaveFile;

                        SteroToMonoAction steroToMonoCommand = new SteroToMonoAction(waveFile, audioFileName);
                        steroToMonoCommand.Progress += this.ProgressChanged;
                        steroToMonoCommand.Execute();
                        steroToMonoCommand.Progress -= this.ProgressChanged;

                        if (steroToMonoCommand.WaveFile == null)
                        {
                            this.invalidFiles.Add(new InvalidAudioFile(audioFileName, InvalidAudioFileReasons.FileFormatting));
                            return;
                        }

                        waveFile = steroToMonoCommand.WaveFile;

                        if (this.performNormalisation)
                        {
                            // With normalisation, the stored name carries the level: song.wav at a
                            // target of -12 dBFS becomes "song+6.0", then the dB resource text,
                            // then ".wav". Without normalisation the original file name is kept.
                            string normalisedFileName = this.GetNormalisedFileName(audioFileName, this.targetNormalisationLevelInDBFS);

                            NormaliseAction normaliseCommand = new NormaliseAction(waveFile, this.targetNormalisationLevelInDBFS, audioFileName);
                            normaliseCommand.Progress += this.ProgressChanged;
                            bool result = normaliseCommand.Execute();
                            normaliseCommand.Progress -= this.ProgressChanged;

                            if (result)
                            {
                                if (!AudioFileService.AddLocalWavefile(this.audioFileType, waveFile, normalisedFileName, relativeFilePath, this.relativeRepositoryPath))
                                {
                                    this.invalidFiles.Add(new InvalidAudioFile(audioFileName, InvalidAudioFileReasons.FileFormatting));
                                    return;
                                }
                            }
                            else
                            {
                                // A false result from NormaliseAction is reported as clipping, and
                                // nothing is added.
                                this.invalidFiles.Add(new InvalidAudioFile(audioFileName, InvalidAudioFileReasons.NormalisationWouldCauseClipping));
                                return;
                            }
                        }
                        else
                        {
                            if (!AudioFileService.AddLocalWavefile(this.audioFileType, waveFile, Path.GetFileName(audioFileName), relativeFilePath, this.relativeRepositoryPath))
                            {
                                this.invalidFiles.Add(new InvalidAudioFile(audioFileName, InvalidAudioFileReasons.FileFormatting));
                                return;
                            }
                        }
                    }
                    finally
                    {
                        this.DeleteTemporaryFile(tempFileName);
                        this.DeleteTemporaryFile(Path.ChangeExtension(tempFileName, ".tmp"));
                    }
                }
            }
            catch (ArgumentException)
            {
                // Argument, I/O and index errors raised while reading or converting are all
                // reported as a corrupt file.
                this.invalidFiles.Add(new InvalidAudioFile(audioFileName, InvalidAudioFileReasons.FileIsCorrupt));
                return;
            }
            catch (IOException)
            {
                this.invalidFiles.Add(new InvalidAudioFile(audioFileName, InvalidAudioFileReasons.FileIsCorrupt));
                return;
            }
            catch (IndexOutOfRangeException)
            {
                this.invalidFiles.Add(new InvalidAudioFile(audioFileName, InvalidAudioFileReasons.FileIsCorrupt));
                return;
            }
            catch (UnauthorizedAccessException)
            {
                this.invalidFiles.Add(new InvalidAudioFile(audioFileName, InvalidAudioFileReasons.AccessDenied));
                return;
            }
            finally
            {
                // Raised for every file that reached the try, including files rejected inside it,
                // marking that file's progress as completed at 100.
                if (this.ProgressChanged != null)
                {
                    this.ProgressChanged(this, new AudioFileProgress(AudioProgressState.OverallTaskCompleted, 100, Resources.IdFinished, audioFileName, false));
                }
            }
        }

        /// <summary>
        /// The level is relative to a fixed base of -18: a target of -12 gives "+6.0" and a target
        /// of -20 gives "-2.0". It is formatted with one decimal in the current culture and
        /// followed by the dB resource text.
        /// </summary>
        private string GetNormalisedFileName(string originalPath, float targetNormalisationLevel)
        {
            const double originalNormalisationLevel = -18;

            double val = targetNormalisationLevel - originalNormalisationLevel;
            string normalisationLevelString = val.ToString("0.0");
            if (val >= 0)
            {
                normalisationLevelString = string.Format("+{0}{1}", normalisationLevelString, Resources.IddB);
            }
            else
            {
                normalisationLevelString = normalisationLevelString + Resources.IddB;
            }

            string normalisedFileName = string.Format("{0}{1}{2}", Path.GetFileNameWithoutExtension(originalPath), normalisationLevelString, Path.GetExtension(originalPath));
            return normalisedFileName;
        }

        /// <summary>
        /// Reserves a unique name with GetTempFileName, swaps its extension to .wav and copies the
        /// source there. Returns false on any of the caught copy failures, deleting the .tmp
        /// reservation in that case.
        /// </summary>
        private bool CreateTemporaryFile(string sourceFileName, out string temporaryFileName)
        {
            temporaryFileName = null;
            string reservedTempFileName = null;
            bool copied = false;
            try
            {
                // GetTempFileName creates a .tmp file that reserves the name; it is deleted with the
                // .wav copy, so no other import is given the same name meanwhile.
                reservedTempFileName = Path.GetTempFileName();
                temporaryFileName = Path.ChangeExtension(reservedTempFileName, ".wav");
                File.Copy(sourceFileName, temporaryFileName, true);
                // File.Copy keeps the source's attributes; resetting them to Normal clears
                // read-only, so the later File.Delete in cleanup does not fail.
                File.SetAttributes(temporaryFileName, FileAttributes.Normal);
                copied = true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
            catch (NotSupportedException)
            {
                return false;
            }
            finally
            {
                if (!copied)
                {
                    this.DeleteTemporaryFile(reservedTempFileName);
                }
            }

            return true;
        }

        /// <summary>
        /// A best-effort delete: errors are swallowed so that cleanup inside finally blocks never
        /// replaces the import's result with an exception.
        /// </summary>
        private void DeleteTemporaryFile(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (ArgumentException)
                {
                }
                catch (IOException)
                {
                }
                catch (NotSupportedException)
                {
                }
            }
        }

        /// <summary>
        /// Runs after the whole import; an exception that escaped DoWork is shown to the user, and
        /// Finished is reported in either case.
        /// </summary>
        private void OnAddFilesOrFoldersToRepositoryIsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageService.ShowError("Error whilst adding Audio Files to Repository", e.Error);
            }

            this.OnOverallProgressChanged(100, Resources.IdFinished, CommandStates.Finished);
        }

        private void OnOverallProgressChanged(int progress, string message, CommandStates state)
        {
            if (this.OverallProgressChanged != null)
            {
                this.OverallProgressChanged(this, progress, message, state);
            }
        }
    }
}
