/*
 * Keeps an in-memory index of the WAV audio files stored under one repository folder and keeps it
 * in step with the disk and the project universe. There is one dictionary per audio file type,
 * keyed by the file's path relative to RepositoryPath. InitialiseService creates the dictionaries
 * and sets RepositoryPath. ParseLocalAudioFileRepository then scans the four type folders, and
 * ResetAudioFileStatesAndLoadAudioFileInformationFromDB adds entries for files the universe names
 * but the index lacks. Import, move, rename and delete methods change the disk first, then the
 * dictionaries and universe records, and report each change through static events guarded by one
 * shared lock object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Teltetia.AudioFiles;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Controls;
using Teltetia.Network;
using Teltetia.Network.AudioFiles;
using Teltetia.Network.Config;
using Teltetia.Network.Services;
using BL = Teltetia.BusinessLayer;

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// All state here is static, so the index, RepositoryPath and the event subscriptions are
    /// shared by the whole process rather than held per instance.
    /// </summary>
    public static class AudioFileService
    {
        #region Public Event Declarations

        /// <summary>
        /// Raised by the per-type add methods when a file arrives under a key already indexed with
        /// the same length; handlers get the existing status object after its Location has been
        /// overwritten.
        /// </summary>
        public static event AudioFileEventHandler AudioFileLocationChanged;

        /// <summary>
        /// An event indicating that an Audio file has been added to the audio file repository.
        /// </summary>
        public static event AudioFileEventHandler AudioFileAdded;

        /// <summary>
        /// An event indicating that an Audio file has been deleted from the audio file repository.
        /// </summary>
        public static event AudioFileEventHandler AudioFileDeleted;

        /// <summary>
        /// An event indicating that an audio file has been moved in the audio file repository.
        /// </summary>
        public static event AudioFileChangedEventHandler AudioFileMoved;

        /// <summary>
        /// An event indicating that an audio file has been renamed in the audio file repository.
        /// </summary>
        public static event AudioFileChangedEventHandler AudioFileRenamed;

        /// <summary>
        /// An event indicating that an audio folder has been renamed in the audio file repository.
        /// </summary>
        public static event AudioFolderChangedEventHandler AudioFolderRenamed;

        /// <summary>
        /// An event indicating that an audio folder has been deleted in the audio file repository.
        /// </summary>
        public static event AudioFolderRemovedEventHandler AudioFolderDeleted;

        /// <summary>
        /// An event indicating that the audio file service is doing some work and is unavailable for accurate reporting.
        /// </summary>
        public static event EventHandler<EventArgs> BeginUpdate;
        /// <summary>
        /// Paired with BeginUpdate; both are raised only from the Updating property setter, and
        /// only when its value actually changes.
        /// </summary>
        public static event EventHandler<EventArgs> EndUpdate;

        /// <summary>
        /// Raised during a disk scan for each file that passes validation, with the new status, the
        /// file's 1-based position in its directory listing and the total number of files in that
        /// listing, so handlers can show progress per folder.
        /// </summary>
        public static event AudioFileParsedEventHandler AudioFileParsed;

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Initializes the Audio File Service which is responsible for maintaining a database
        /// of available audio files.
        /// </summary>
        public static void InitialiseService()
        {
            // Running the body again only re-creates or clears the dictionaries and sets
            // RepositoryPath anew, so a repeated call leaves the same end state.
            if (!_initialised)
            {
                // Dictionary set-up happens under the same lock object that the per-type add
                // methods take, so no add can run against a dictionary that is halfway through
                // being reset.
                lock (_audioFileServiceLock)
                {
                    // Create our dictionaries if we have not already...
                    if (_recordedAnnouncementAudioFileDictionary == null)
                        _recordedAnnouncementAudioFileDictionary = new Dictionary<string, AudioFileStatus>();
                    else
                        _recordedAnnouncementAudioFileDictionary.Clear();

                    // Existing dictionaries are cleared rather than replaced, so once created the
                    // same four dictionary objects live for the rest of the process.
                    if (_preambleAudioFileDictionary == null)
                        _preambleAudioFileDictionary = new Dictionary<string, AudioFileStatus>();
                    else
                        _preambleAudioFileDictionary.Clear();

                    if (_emergencyAnnouncementAudioFileDictionary == null)
                        _emergencyAnnouncementAudioFileDictionary = new Dictionary<string, AudioFileStatus>();
                    else
                        _emergencyAnnouncementAudioFileDictionary.Clear();

                    if (_voipPromptsAudioFileDictionary == null)
                        _voipPromptsAudioFileDictionary = new Dictionary<string, AudioFileStatus>();
                    else
                        _voipPromptsAudioFileDictionary.Clear();

                    // RepositoryPath becomes the documents root plus the fixed folder name; with a
                    // root of R it is R\Audio Files on Windows. Every dictionary key is a path
                    // relative to this value, so changing it after a scan leaves the stored keys
                    // pointing at the old location.
                    RepositoryPath = EnvironmentService.TeltetiaDocumentsRootDirectory + Path.DirectorySeparatorChar + PagingCreatorAudioFilesRoot;
                }
                // Set only after the lock is released; until then the list and count methods treat
                // the service as uninitialised and return empty results.
                _initialised = true;
            }
        }

        /// <summary>
        /// Performs deconstruction of resources held by the Audio File Service which is responsible for maintaining a database
        /// of available audio files.
        /// </summary>
        public static void FinaliseService()
        {
            // Runs only after a successful InitialiseService, so the four dictionaries are known
            // to exist when they are cleared here.
            if (_initialised)
            {
                lock (_audioFileServiceLock)
                {
                    // Clear our dictionaries....
                    _recordedAnnouncementAudioFileDictionary.Clear();
                    _preambleAudioFileDictionary.Clear();
                    _emergencyAnnouncementAudioFileDictionary.Clear();
                    _voipPromptsAudioFileDictionary.Clear();
                }
                // With the flag false the list and count methods return nothing until the next
                // InitialiseService, while RepositoryPath keeps its last value.
                _initialised = false;
            }
        }

        /// <summary>
        /// Clears the index and sets RepositoryPath again but does no scan; the dictionaries stay
        /// empty until ParseLocalAudioFileRepository or the database load fills them again.
        /// </summary>
        public static void RestartService()
        {
            FinaliseService();
            InitialiseService();
        }

        
        #endregion

        #region Private Static Methods

        /// <summary>
        /// Adds a Missing entry for each universe audio file whose key is not yet in the dictionary
        /// for its type. Entries already present, whether found on disk or added earlier, are left
        /// untouched. The per-type add methods take the same lock again, which Monitor allows on
        /// the same thread, so their AudioFileAdded events fire while this outer lock is still
        /// held.
        /// </summary>
        private static void AddAudioFilesFromDatabase()
        {
            lock (_audioFileServiceLock)
            {
                foreach (AudioFile audioFile in BL.Project.Universe.AudioFiles)
                {
                    // The switch only decides whether to skip the file; a type outside the four
                    // listed falls through to AddMissingAudioFile, whose own switch then ignores
                    // it.
                    switch (audioFile.AudioFileType)
                    {
                        case AudioFileTypes.Preamble:
                            // continue moves on to the next universe file, while break only leaves
                            // the switch and reaches the add below. Example: a preamble key
                            // already scanned from disk is skipped, while one with no disk copy
                            // becomes a Missing entry.
                            if (_preambleAudioFileDictionary.ContainsKey(audioFile.FilenameAndRelativePath))
                                continue; break;
                        case AudioFileTypes.RecordedAnnouncement:
                            if (_recordedAnnouncementAudioFileDictionary.ContainsKey(audioFile.FilenameAndRelativePath))
                                continue; break;
                        case AudioFileTypes.EmergencyAnnouncement:
                            if (_emergencyAnnouncementAudioFileDictionary.ContainsKey(audioFile.FilenameAndRelativePath))
                                continue; break;
                        case AudioFileTypes.VOIPPrompt:
                            if (_voipPromptsAudioFileDictionary.ContainsKey(audioFile.FilenameAndRelativePath))
                                continue; break;
                    }
                    AddMissingAudioFile(audioFile.AudioFileType, audioFile.FilenameAndRelativePath);
                }
            }
        }

        /// <summary>
        /// Makes sure the repository and its four type folders exist, then scans each folder tree
        /// and fills the matching dictionary. RepositoryPath must have been set by
        /// InitialiseService beforehand. A failure creating the root is ignored, but a failure
        /// creating any type folder ends the method before any scanning happens.
        /// </summary>
        public static void ParseLocalAudioFileRepository()
        {
            // Create the root repository directory if we need to
            if (!Directory.Exists(RepositoryPath))
            {
                try
                {
                    // Errors are ignored here; CreateDirectory below also creates missing parent
                    // folders, so the sub-folder step gets a second chance to build the root.
                    Directory.CreateDirectory(RepositoryPath);
                }
                catch (ArgumentNullException) { }
                catch (UnauthorizedAccessException) { }
                catch (NotSupportedException) { }
                catch (ArgumentException) { }
                catch (PathTooLongException) { }
                catch (DirectoryNotFoundException) { }
                catch (IOException) { }
            }

            // Create sub-Directories
            try
            {
                // Each type folder is created only when absent and is then marked Hidden; a folder
                // that already exists keeps whatever attributes it has.
                if (!Directory.Exists(RepositoryPath + Path.DirectorySeparatorChar + PreamblesRootDirectory))
                {
                    string preamblesPath = RepositoryPath + Path.DirectorySeparatorChar + PreamblesRootDirectory;
                    Directory.CreateDirectory(preamblesPath);
                    File.SetAttributes(preamblesPath, FileAttributes.Hidden);
                }

                if (!Directory.Exists(RepositoryPath + Path.DirectorySeparatorChar + RecordedAnnouncementsRootDirectory))
                {
                    string recordedAnnouncementsPath = RepositoryPath + Path.DirectorySeparatorChar + RecordedAnnouncementsRootDirectory;
                    Directory.CreateDirectory(recordedAnnouncementsPath);
                    File.SetAttributes(recordedAnnouncementsPath, FileAttributes.Hidden);
                }

                if (!Directory.Exists(RepositoryPath + Path.DirectorySeparatorChar + EmergencyAnnouncementsRootDirectory))
                {
                    string emergencyAnnouncementsPath = RepositoryPath + Path.DirectorySeparatorChar + EmergencyAnnouncementsRootDirectory;
                    Directory.CreateDirectory(emergencyAnnouncementsPath);
                    File.SetAttributes(emergencyAnnouncementsPath, FileAttributes.Hidden);
                }

                if (!Directory.Exists(RepositoryPath + Path.DirectorySeparatorChar + VOIPPromptsRootDirectory))
                {
                    string voipPromptsPath = RepositoryPath + Path.DirectorySeparatorChar + VOIPPromptsRootDirectory;
                    Directory.CreateDirectory(voipPromptsPath);
                    File.SetAttributes(voipPromptsPath, FileAttributes.Hidden);
                }
            }
            catch (ArgumentNullException)
            {
                // Any of these errors aborts the whole scan, so one type folder that cannot be
                // created leaves all four dictionaries without disk entries, including types whose
                // folders were fine.
                return;
            }
            catch (UnauthorizedAccessException)
            {
                return;
            }
            catch (NotSupportedException)
            {
                return;
            }
            catch (ArgumentException)
            {
                return;
            }
            catch (PathTooLongException)
            {
                return;
            }
            catch (DirectoryNotFoundException)
            {
                return;
            }
            catch (IOException)
            {
                return;
            }

            // Parse all the Pre-amble files
            RecursivelyParseForWavefiles(AudioFileTypes.Preamble, RepositoryPath + Path.DirectorySeparatorChar + PreamblesRootDirectory);

            // Parse all the Recorded Announcement files
            RecursivelyParseForWavefiles(AudioFileTypes.RecordedAnnouncement, RepositoryPath + Path.DirectorySeparatorChar + RecordedAnnouncementsRootDirectory);

            // Parse all the Emergency Announcement files
            RecursivelyParseForWavefiles(AudioFileTypes.EmergencyAnnouncement, RepositoryPath + Path.DirectorySeparatorChar + EmergencyAnnouncementsRootDirectory);

            // Parse all the VOIP Prompt files
            RecursivelyParseForWavefiles(AudioFileTypes.VOIPPrompt, RepositoryPath + Path.DirectorySeparatorChar + VOIPPromptsRootDirectory);
        }

        /// <summary>
        /// Walks one directory tree depth-first, handling the files of a directory before its
        /// sub-directories. Each supported file is opened as a TeltetiaWaveFile and kept only if it
        /// has an SGPS chunk whose type is defined and equals the type of the folder being scanned,
        /// plus format and data chunks. Kept files go into the index; rejected files get a .bad
        /// suffix. Directory.GetFiles and GetDirectories are not guarded, so their exceptions reach
        /// the caller.
        /// </summary>
        private static void RecursivelyParseForWavefiles(AudioFileTypes wavefileType, string wavefileDirectoryPath)
        {
            // Parse the files in this directory
            string[] wavefileNameArray = Directory.GetFiles(wavefileDirectoryPath);
            // i counts every file in the listing, supported or not, so progress is reported
            // against the raw file count. Example: with five files where the third is a .txt, the
            // fourth file, if valid, is reported as 4 of 5.
            int i = 0, count = wavefileNameArray.Length;
            foreach (string filenameAndPath in wavefileNameArray)
            {
                i++;
                // Passes an extension rather than a file name; ExtensionIsSupported takes the
                // extension of its argument again, which for a string such as .wav is the string
                // itself.
                if (ExtensionIsSupported(Path.GetExtension(filenameAndPath)))
                {
                    TeltetiaWaveFile waveFile = null;
                    bool isValid = true;

                    try
                    {
                        waveFile = new TeltetiaWaveFile(filenameAndPath);

                        // A file with no SGPS chunk is rejected here, before the type check below
                        // would have to read that missing chunk.
                        if (waveFile.SgpsSubchunk == null)
                        {
                            Console.WriteLine("Non-SGPS Audio File Detected: {0}!!!!", filenameAndPath);
                            isValid = false;
                        }
                        else if (Enum.IsDefined(typeof(AudioFileTypes), waveFile.SgpsSubchunk.AudioFileType) && waveFile.SgpsSubchunk.AudioFileType == (uint)wavefileType)
                        {
                            // The type check above compares the raw stored value with the folder's
                            // type, so a file whose chunk names the preamble type but which sits
                            // under the recorded announcement folder goes to the else branch and
                            // is renamed as bad.
                            if (waveFile.FormatSubchunk == null || waveFile.DataSubchunk == null)
                            {
                                Console.WriteLine("Format of audio file is bad!");
                                isValid = false;
                            }
                        }
                        else
                        {
                            Console.WriteLine("Non-SGPS/Moved Audio File Detected: " + filenameAndPath + " -> " + waveFile.SgpsSubchunk.AudioFileType.ToString() + "!!!!");
                            isValid = false;
                        }
                    }
                    catch (IndexOutOfRangeException)
                    {
                        // Only these two exceptions from reading the file mark it as bad; any
                        // other exception leaves this method and ends the scan.
                        Console.WriteLine("Format of audio file is bad! - Index out of range.... ");
                        isValid = false;
                    }
                    catch (ArgumentException)
                    {                        
                        Console.WriteLine("Format of audio file is bad! - Index out of range.... ");
                        isValid = false;
                    }

                    if (isValid)
                    {
                        // AddLocalFileToAudioFileLists returns null only for a null path, and
                        // paths from GetFiles are never null, so every kept file is reported when
                        // a handler is attached.
                        AudioFileStatus parsedAudioFile = AddLocalFileToAudioFileLists(wavefileType, filenameAndPath, waveFile);
                        if (parsedAudioFile != null && AudioFileParsed != null)
                        {
                            AudioFileParsed.Invoke(parsedAudioFile, i, count);
                        }
                    }
                    else
                    {
                        // Example: R\P\a.wav becomes R\P\a.wav.bad. An older .bad file of the same
                        // name is deleted first because the two-argument File.Move refuses to
                        // overwrite. Since .bad is not a supported extension, the renamed file is
                        // ignored by every later scan.
                        string newFilenameAndPath = filenameAndPath + ".bad";
                        try
                        {
                            if (File.Exists(newFilenameAndPath))
                            {
                                File.Delete(newFilenameAndPath);
                            }
                            // If the rename fails, the file keeps its name and is examined, and
                            // rejected, again on the next scan.
                            File.Move(filenameAndPath, newFilenameAndPath);
                        }
                        catch (ArgumentNullException) { }
                        catch (ArgumentException) { }
                        catch (UnauthorizedAccessException) { }
                        catch (FileNotFoundException) { }
                        catch (PathTooLongException) { }
                        catch (DirectoryNotFoundException) { }
                        catch (IOException) { }
                        catch (NotSupportedException) { }
                    }
                }
            }

            // Parse the directories in this directory...
            foreach (string directory in Directory.GetDirectories(wavefileDirectoryPath))
            {
                // The child path is rebuilt from this directory's path and the child's name; it
                // names the same folder that GetDirectories returned.
                RecursivelyParseForWavefiles(wavefileType, wavefileDirectoryPath + Path.DirectorySeparatorChar + Path.GetFileName(directory));
            }
        }

        /// <summary>
        /// Picks the shortest entry that exists on disk (LocalOnly or LocalAndRemote) as the copy
        /// source for ReplaceMissingAudioFiles. The first such entry with a positive length seeds
        /// the result; after that any strictly shorter local entry replaces it. Example in
        /// enumeration order 0, 500, 300 ms: 0 is passed over, 500 seeds, 300 wins. Returns null
        /// when no local entry has a positive length.
        /// </summary>
        private static AudioFileStatus FindShortestAudioFile(Dictionary<string, AudioFileStatus> dictionary)
        {
            AudioFileStatus retVal = null;

            foreach (KeyValuePair<string, AudioFileStatus> keyValuePair in dictionary)
            {
                if (keyValuePair.Value.Location == AudioFileLocation.LocalOnly || keyValuePair.Value.Location == AudioFileLocation.LocalAndRemote)
                {
                    if (retVal == null && keyValuePair.Value.LengthInMilliseconds > 0)
                    {
                        retVal = keyValuePair.Value;
                    }
                    else if (retVal != null && keyValuePair.Value.LengthInMilliseconds < retVal.LengthInMilliseconds)
                    {
                        retVal = keyValuePair.Value;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gives each Missing entry a real file by copying the shortest local file of the same type
        /// onto the entry's FullPath, overwriting anything there, and then marks it LocalOnly. If
        /// the type has no local file, or the copy fails, the entry stays Missing. Only a property
        /// of each value changes, so the dictionary can be enumerated while doing it. The shortest
        /// file is searched again for each missing entry.
        /// </summary>
        private static void ReplaceMissingAudioFiles(Dictionary<string, AudioFileStatus> dictionary)
        {
            foreach (KeyValuePair<string, AudioFileStatus> keyValuePair in dictionary)
            {
                if (keyValuePair.Value.Location == AudioFileLocation.Missing)
                {
                    AudioFileStatus tempAudioFileStatus = FindShortestAudioFile(dictionary);
                    if (tempAudioFileStatus != null)
                    {
                        // We copy the existing file
                        try
                        {
                            // A failed copy throws before the Location assignment, so the entry
                            // stays Missing and later entries are still tried.
                            File.Copy(tempAudioFileStatus.FullPath, keyValuePair.Value.FullPath, true);
                            keyValuePair.Value.Location = AudioFileLocation.LocalOnly;
                        }
                        catch (System.Security.SecurityException) { }
                        catch (UnauthorizedAccessException) { }
                        catch (NotSupportedException) { }
                        catch (IOException) { }
                        catch (ArgumentException) { }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the replacement for all four types in turn; each type draws only on local files of
        /// its own type.
        /// </summary>
        internal static void ReplaceMissingAudioFiles()
        {
            ReplaceMissingAudioFiles(AudioFileTypes.Preamble);
            ReplaceMissingAudioFiles(AudioFileTypes.RecordedAnnouncement);
            ReplaceMissingAudioFiles(AudioFileTypes.EmergencyAnnouncement);
            ReplaceMissingAudioFiles(AudioFileTypes.VOIPPrompt);
        }

        /// <summary>
        /// Maps the type to its dictionary; a type outside the four does nothing.
        /// </summary>
        internal static void ReplaceMissingAudioFiles(AudioFileTypes audioFileType)
        {
            switch (audioFileType)
            {
                case AudioFileTypes.Preamble:
                    ReplaceMissingAudioFiles(_preambleAudioFileDictionary);
                    break;

                case AudioFileTypes.RecordedAnnouncement:
                    ReplaceMissingAudioFiles(_recordedAnnouncementAudioFileDictionary);
                    break;

                case AudioFileTypes.EmergencyAnnouncement:
                    ReplaceMissingAudioFiles(_emergencyAnnouncementAudioFileDictionary);
                    break;

                case AudioFileTypes.VOIPPrompt:
                    ReplaceMissingAudioFiles(_voipPromptsAudioFileDictionary);
                    break;
            }
        }

        /// <summary>
        /// Imports an external wave file as the given type. If its SGPS chunk is absent or names
        /// another type, Save is called with the target type before copying, so the copy taken from
        /// waveFile.FileName reflects the save. Returns true once the file is copied and indexed,
        /// and false for an unsupported extension or a failed copy.
        /// </summary>
        public static bool AddLocalWavefile(AudioFileTypes wavefileType, TeltetiaWaveFile waveFile, string filename, string relativeFilenamePath, string relativeRepositoryPath)
        {
            string repositoryFilePath = null;

            if (ExtensionIsSupported(filename))
            {
                if (waveFile.SgpsSubchunk == null || waveFile.SgpsSubchunk.AudioFileType != (uint) wavefileType)
                {
                    waveFile.Save((uint) wavefileType);
                }

                // relativeFilenamePath and relativeRepositoryPath choose the destination folder
                // inside the type folder; GetFolderPath shows how they combine.
                repositoryFilePath = ImportLocalFileIntoRepository(wavefileType, filename, relativeFilenamePath, relativeRepositoryPath, waveFile);

                if (repositoryFilePath != null)
                {
                    AddLocalFileToAudioFileLists(wavefileType, repositoryFilePath, waveFile);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a status with no disk file behind it and hands it to the per-type add, so a
        /// missing file shows up in lists and raises AudioFileAdded like any other. Types outside
        /// the four are dropped silently.
        /// </summary>
        private static void AddMissingAudioFile(AudioFileTypes wavefileType, string filenameAndRelativePath)
        {
            var audioFileStatus = new AudioFileStatus(
                wavefileType, filenameAndRelativePath, AudioFileLocation.Missing);

            switch (wavefileType)
            {
                case AudioFileTypes.RecordedAnnouncement:
                    AddRecordedAnnouncement(audioFileStatus);
                    break;
                    
                case AudioFileTypes.Preamble:
                    AddPreamble(audioFileStatus);
                    break;

                case AudioFileTypes.EmergencyAnnouncement:
                    AddEmergencyAnnouncement(audioFileStatus);
                    break;

                case AudioFileTypes.VOIPPrompt:
                    AddVOIPPrompt(audioFileStatus);
                    break;
            }
        }

        /// <summary>
        /// Turns a full repository path into a key by cutting off RepositoryPath, so the key keeps
        /// its leading separator. Example: RepositoryPath R and file R\P\a.wav give key \P\a.wav.
        /// The path must start with RepositoryPath, otherwise the key is wrong or Substring throws.
        /// Text and length come from the already opened wave file. Returns the new status, or null
        /// for a null path.
        /// </summary>
        private static AudioFileStatus AddLocalFileToAudioFileLists(
            AudioFileTypes wavefileType, string repositoryFilenameAndPath, TeltetiaWaveFile waveFile)
        {
            AudioFileStatus audioFileStatus = null;

            if (repositoryFilenameAndPath != null)
            {
                string filenameAndRelativePath = repositoryFilenameAndPath.Substring(RepositoryPath.Length);

                string textAssociation = GetAudioFileTextAssociation(waveFile);

                // The per-type add may keep an existing object with the same key and length and
                // copy only this Location onto it, so the object returned here is not necessarily
                // the one stored in the dictionary.
                audioFileStatus = new AudioFileStatus(wavefileType, filenameAndRelativePath, AudioFileLocation.LocalOnly, textAssociation, waveFile.LengthInMilliseconds);

                switch (wavefileType)
                {
                    case AudioFileTypes.RecordedAnnouncement:
                        AddRecordedAnnouncement(audioFileStatus);
                        break;

                    case AudioFileTypes.Preamble:
                        AddPreamble(audioFileStatus);
                        break;

                    case AudioFileTypes.EmergencyAnnouncement:
                        AddEmergencyAnnouncement(audioFileStatus);
                        break;

                    case AudioFileTypes.VOIPPrompt:
                        AddVOIPPrompt(audioFileStatus);
                        break;
                }
            }
            return audioFileStatus;
        }
                
        /// <summary>
        /// Merges a status into the VoIP prompt dictionary. A new key is stored and raises
        /// AudioFileAdded. The same key with the same length keeps the stored object, updates only
        /// its Location and raises AudioFileLocationChanged with it. The same key with a different
        /// length replaces the object, marks the configuration changed if the universe refers to
        /// the key, and raises AudioFileDeleted for the old object, then AudioFileAdded for the new
        /// one.
        /// </summary>
        private static void AddVOIPPrompt(AudioFileStatus audioFileStatus)
        {
            AudioFileStatus existingWavefile = null;

            lock (_audioFileServiceLock)
            {
                if (_voipPromptsAudioFileDictionary.ContainsKey(audioFileStatus.FilenameAndRelativePath))
                {
                    existingWavefile = _voipPromptsAudioFileDictionary[audioFileStatus.FilenameAndRelativePath];
                    // Length is the only change detector: a re-recorded file of equal length
                    // counts as the same file. Example: stored 3000 ms and incoming 3000 ms keep
                    // the old object; incoming 4500 ms replaces it.
                    if (existingWavefile.LengthInMilliseconds != audioFileStatus.LengthInMilliseconds)
                    {
                        _voipPromptsAudioFileDictionary.Remove(audioFileStatus.FilenameAndRelativePath);
                        _voipPromptsAudioFileDictionary.Add(audioFileStatus.FilenameAndRelativePath, audioFileStatus);
                    }
                    else
                    {
                        existingWavefile.Location = audioFileStatus.Location;
                    }
                }
                else
                {
                    _voipPromptsAudioFileDictionary.Add(audioFileStatus.FilenameAndRelativePath, audioFileStatus);
                }
            }

            // Events are raised after this method's lock block ends; existingWavefile still refers
            // to the old object, so the length test below repeats the decision made inside the
            // lock.
            if (existingWavefile == null)
                OnAudioFileAdded(audioFileStatus);
            else
            {
                if (existingWavefile.LengthInMilliseconds != audioFileStatus.LengthInMilliseconds)
                {
                    // A key unknown to the universe changes only the index; a key the universe
                    // holds also marks the configuration changed.
                    AudioFile audioFile = GetAudioFileFromUniverse(existingWavefile);
                    if (audioFile != null)
                    {
                        MarkConfigDirty();
                    }
                    OnAudioFileDeleted(existingWavefile);
                    OnAudioFileAdded(audioFileStatus);
                }
                else
                {
                    OnAudioFileLocationChanged(existingWavefile);
                }
            }
        }

        /// <summary>
        /// Flags the configuration as changed with the config server and, when a project universe
        /// is loaded, sets its flag and runs UpdateCoreCommand on it. The null check lets this run
        /// before any project is open.
        /// </summary>
        private static void MarkConfigDirty()
        {
            ConfigServerService.ConfigChangeMade();

            if (BL.Project.Universe != null)
            {
                BL.Project.Universe.ConfigChangeMade = true;
                BL.Commands.UpdateCoreCommand.Execute(BL.Project.Universe, true);
            }
        }

        /// <summary>
        /// Same merge rules and events as AddVOIPPrompt, applied to the emergency announcement
        /// dictionary.
        /// </summary>
        private static void AddEmergencyAnnouncement(AudioFileStatus audioFileStatus)
        {
            AudioFileStatus existingWavefile = null;

            lock (_audioFileServiceLock)
            {
                if (_emergencyAnnouncementAudioFileDictionary.ContainsKey(audioFileStatus.FilenameAndRelativePath))
                {
                    existingWavefile = _emergencyAnnouncementAudioFileDictionary[audioFileStatus.FilenameAndRelativePath];
                    if (existingWavefile.LengthInMilliseconds != audioFileStatus.LengthInMilliseconds)
                    {
                        _emergencyAnnouncementAudioFileDictionary.Remove(audioFileStatus.FilenameAndRelativePath);
                        _emergencyAnnouncementAudioFileDictionary.Add(audioFileStatus.FilenameAndRelativePath, audioFileStatus);
                    }
                    else
                    {
                        existingWavefile.Location = audioFileStatus.Location;
                    }
                }
                else
                {
                    _emergencyAnnouncementAudioFileDictionary.Add(audioFileStatus.FilenameAndRelativePath, audioFileStatus);
                }
            }

            if (existingWavefile == null)
                OnAudioFileAdded(audioFileStatus);
            else
            {
                if (existingWavefile.LengthInMilliseconds != audioFileStatus.LengthInMilliseconds)
                {
                    AudioFile audioFile = GetAudioFileFromUniverse(existingWavefile);
                    if (audioFile != null)
                    {
                        // These three steps match MarkConfigDirty minus its null check; the
                        // universe is non-null here because GetAudioFileFromUniverse returns null
                        // when there is none.
                        ConfigServerService.ConfigChangeMade();
                        BL.Project.Universe.ConfigChangeMade = true;
                        BL.Commands.UpdateCoreCommand.Execute(BL.Project.Universe, true);
                    }
                    OnAudioFileDeleted(existingWavefile);
                    OnAudioFileAdded(audioFileStatus);
                }
                else
                {
                    OnAudioFileLocationChanged(existingWavefile);
                }
            }
        }

        /// <summary>
        /// Same merge rules and events as AddVOIPPrompt, applied to the recorded announcement
        /// dictionary.
        /// </summary>
        private static void AddRecordedAnnouncement(AudioFileStatus audioFileStatus)
        {
            AudioFileStatus existingWavefile = null;

            lock (_audioFileServiceLock)
            {
                if (_recordedAnnouncementAudioFileDictionary.ContainsKey(audioFileStatus.FilenameAndRelativePath))
                {
                    existingWavefile = _recordedAnnouncementAudioFileDictionary[audioFileStatus.FilenameAndRelativePath];
                    if (existingWavefile.LengthInMilliseconds != audioFileStatus.LengthInMilliseconds)
                    {
                        _recordedAnnouncementAudioFileDictionary.Remove(audioFileStatus.FilenameAndRelativePath);
                        _recordedAnnouncementAudioFileDictionary.Add(audioFileStatus.FilenameAndRelativePath, audioFileStatus);
                    }
                    else
                    {
                        existingWavefile.Location = audioFileStatus.Location;
                    }
                }
                else
                {
                    _recordedAnnouncementAudioFileDictionary.Add(audioFileStatus.FilenameAndRelativePath, audioFileStatus);
                }
            }

            if (existingWavefile == null)
                OnAudioFileAdded(audioFileStatus);
            else
            {
                if (existingWavefile.LengthInMilliseconds != audioFileStatus.LengthInMilliseconds)
                {
                    AudioFile audioFile = GetAudioFileFromUniverse(existingWavefile);
                    if (audioFile != null)
                    {
                        ConfigServerService.ConfigChangeMade();
                        BL.Project.Universe.ConfigChangeMade = true;
                        BL.Commands.UpdateCoreCommand.Execute(BL.Project.Universe, true);
                    }
                    OnAudioFileDeleted(existingWavefile);
                    OnAudioFileAdded(audioFileStatus);
                }
                else
                {
                    OnAudioFileLocationChanged(existingWavefile);
                }
            }
        }

        /// <summary>
        /// Same merge rules and events as AddVOIPPrompt, applied to the preamble dictionary.
        /// </summary>
        private static void AddPreamble(AudioFileStatus audioFileStatus)
        {
            AudioFileStatus existingWavefile = null;

            lock (_audioFileServiceLock)
            {
                if (_preambleAudioFileDictionary.ContainsKey(audioFileStatus.FilenameAndRelativePath))
                {
                    existingWavefile = _preambleAudioFileDictionary[audioFileStatus.FilenameAndRelativePath];
                    if (existingWavefile.LengthInMilliseconds != audioFileStatus.LengthInMilliseconds)
                    {
                        _preambleAudioFileDictionary.Remove(audioFileStatus.FilenameAndRelativePath);
                        _preambleAudioFileDictionary.Add(audioFileStatus.FilenameAndRelativePath, audioFileStatus);
                    }
                    else
                    {
                        existingWavefile.Location = audioFileStatus.Location;
                    }
                }
                else
                {
                    _preambleAudioFileDictionary.Add(audioFileStatus.FilenameAndRelativePath, audioFileStatus);
                }
            }

            if (existingWavefile == null)
                OnAudioFileAdded(audioFileStatus);
            else
            {
                if (existingWavefile.LengthInMilliseconds != audioFileStatus.LengthInMilliseconds)
                {
                    AudioFile audioFile = GetAudioFileFromUniverse(existingWavefile);
                    if (audioFile != null)
                    {
                        ConfigServerService.ConfigChangeMade();
                        BL.Project.Universe.ConfigChangeMade = true;
                        BL.Commands.UpdateCoreCommand.Execute(BL.Project.Universe, true);
                    }
                    OnAudioFileDeleted(existingWavefile);
                    OnAudioFileAdded(audioFileStatus);
                }
                else
                {
                    OnAudioFileLocationChanged(existingWavefile);
                }
            }
        }

        /// <summary>
        /// Drops the key from the VoIP prompt dictionary if present; no event is raised here,
        /// because DeleteFileFromRepository raises AudioFileDeleted itself.
        /// </summary>
        private static void RemoveVOIPPrompt(AudioFileStatus audioFileStatus)
        {
            lock (_audioFileServiceLock)
            {
                if (_voipPromptsAudioFileDictionary.ContainsKey(audioFileStatus.FilenameAndRelativePath))
                {
                    _voipPromptsAudioFileDictionary.Remove(audioFileStatus.FilenameAndRelativePath);
                }
                
            }
        }

        /// <summary>
        /// Drops the key from the emergency announcement dictionary if present, without raising an
        /// event.
        /// </summary>
        private static void RemoveEmergencyAnnouncement(AudioFileStatus audioFileStatus)
        {
            lock (_audioFileServiceLock)
            {
                if (_emergencyAnnouncementAudioFileDictionary.ContainsKey(audioFileStatus.FilenameAndRelativePath))
                {
                    _emergencyAnnouncementAudioFileDictionary.Remove(audioFileStatus.FilenameAndRelativePath);
                }
            }
        }

        /// <summary>
        /// Drops the key from the recorded announcement dictionary if present, without raising an
        /// event.
        /// </summary>
        private static void RemoveRecordedAnnouncement(AudioFileStatus audioFileStatus)
        {
            lock (_audioFileServiceLock)
            {
                if (_recordedAnnouncementAudioFileDictionary.ContainsKey(audioFileStatus.FilenameAndRelativePath))
                {
                    _recordedAnnouncementAudioFileDictionary.Remove(audioFileStatus.FilenameAndRelativePath);
                }
            }
        }

        /// <summary>
        /// Drops the key from the preamble dictionary if present, without raising an event.
        /// </summary>
        private static void RemovePreamble(AudioFileStatus audioFileStatus)
        {
            if (_preambleAudioFileDictionary.ContainsKey(audioFileStatus.FilenameAndRelativePath))
            {
                _preambleAudioFileDictionary.Remove(audioFileStatus.FilenameAndRelativePath);
            }
        }

        /// <summary>
        /// Copies the wave file into the folder chosen by GetFolderPath under the given file name,
        /// replacing any file of that name, and marks the copy Hidden. Returns the full destination
        /// path, or null if the folder could not be made or the copy failed.
        /// </summary>
        private static string ImportLocalFileIntoRepository(AudioFileTypes audioFileType, string fileName, string relativeFilenamePath, string relativeRepositoryPath, TeltetiaWaveFile waveFile)
        {
            // First we get our target folderpath
            string folderPath = GetFolderPath(audioFileType, relativeFilenamePath, relativeRepositoryPath);

            // If we have a directory path...
            if (folderPath != null)
            {
                try
                {
                    // Now we ensure our file doesn't already exist...
                    string destFileName = Path.Combine(folderPath, fileName);
                    // Windows refuses to overwrite a hidden or read-only destination, so an
                    // existing file's attributes are reset to Normal first; Hidden is put back
                    // after the copy.
                    if(File.Exists(destFileName))
                    {
                        File.SetAttributes(destFileName, FileAttributes.Normal);
                    }

                    // And we do the copy.
                    File.Copy(waveFile.FileName, destFileName, true);

                    File.SetAttributes(destFileName, FileAttributes.Hidden);

                    // And return the path to indicate success...
                    return destFileName;
                }
                catch (System.Security.SecurityException) { }
                catch (UnauthorizedAccessException) { }
                catch (NotSupportedException) { }
                catch (IOException) { }
                catch (ArgumentException) { }
            }
            return null;
        }

        /// <summary>
        /// Builds the destination folder from the type's base path, then relativeRepositoryPath
        /// minus its first segment, then relativeFilenamePath. The first segment is dropped by
        /// skipping the type folder name's length plus one character, without checking their
        /// content. Example with type folder P under R: relativeRepositoryPath P\Sub\ and
        /// relativeFilenamePath x give R\P\Sub\x. A missing folder is created; null comes back only
        /// when creation fails.
        /// </summary>
        private static string GetFolderPath(AudioFileTypes audioFileType, string relativeFilenamePath, string relativeRepositoryPath)
        {
            string baseDirectory = string.Empty;
            string repositorySubDirectory = string.Empty;

            // We set our base Directory...
            switch (audioFileType)
            {
                case AudioFileTypes.Preamble:
                    baseDirectory = PreamblesPath;
                    repositorySubDirectory = PreamblesRootDirectory;
                    break;

                case AudioFileTypes.RecordedAnnouncement:
                    baseDirectory = RecordedAnnouncementsPath;
                    repositorySubDirectory = RecordedAnnouncementsRootDirectory;
                    break;

                case AudioFileTypes.EmergencyAnnouncement:
                    baseDirectory = EmergencyAnnouncementsPath;
                    repositorySubDirectory = EmergencyAnnouncementsRootDirectory;
                    break;

                case AudioFileTypes.VOIPPrompt:
                    baseDirectory = VOIPPromptsPath;
                    repositorySubDirectory = VOIPPromptsRootDirectory;
                    break;
            }

            // We strip any trailing slashes...
            relativeRepositoryPath = relativeRepositoryPath.TrimEnd(new char[] {Path.DirectorySeparatorChar});

            // Now we add our relative repository folder...
            string folderPath = baseDirectory;
            // A value that is just the type folder name, such as P, is not longer than the name
            // plus a separator, so nothing is added and the type folder itself is used.
            if (!string.IsNullOrEmpty(relativeRepositoryPath))
            {
                if (relativeRepositoryPath.Length > (repositorySubDirectory.Length + 1))
                {
                    folderPath +=
                        Path.DirectorySeparatorChar +
                        relativeRepositoryPath.Substring(repositorySubDirectory.Length + 1).TrimStart(Path.DirectorySeparatorChar);
                }
            }

            // Then we add our relative filname Path
            if (!string.IsNullOrEmpty(relativeFilenamePath))
            {
                // TrimStart keeps a leading separator in relativeFilenamePath from producing a
                // doubled separator.
                folderPath += Path.DirectorySeparatorChar +
                              relativeFilenamePath.TrimStart(Path.DirectorySeparatorChar);
            }

            // If the directory does not exist...
            if (!Directory.Exists(folderPath))
            {
                // We attempt to create it...
                try
                {
                    Directory.CreateDirectory(folderPath);
                    // Only the deepest folder is marked Hidden; parent folders that
                    // CreateDirectory makes along the way keep their default attributes.
                    File.SetAttributes(folderPath, FileAttributes.Hidden);
                }
                catch (System.UnauthorizedAccessException) { return null; }
                catch (NotSupportedException) { return null; }
                catch (ArgumentException) { return null; }
                catch (System.IO.IOException) { return null; }
            }

            // Finalement we return the folder path....
            return folderPath;
        }

        /// <summary>
        /// Writes downloaded audio into the repository under each remote file's key and indexes it.
        /// A file is written only when it reports IsValid and its target resolves inside the
        /// repository. Returns true if any file was not written, whether invalid, outside the
        /// repository or failing on I/O. Errors after the write, while hiding or reopening the
        /// file, skip indexing without setting the flag. The whole batch runs under the service
        /// lock.
        /// </summary>
        public static bool ImportRetrievedFilesIntoLocalRepository(List<RetrievedAudioFile> retrievedAudioFiles)
        {
            bool isErrorFlagged = false;

            lock (_audioFileServiceLock)
            {
                foreach (RetrievedAudioFile retrievedAudioFile in retrievedAudioFiles)
                {
                    FileStream fileStream = null;
                    // Joined by plain concatenation like the local keys, so the remote key has to
                    // begin with a separator to land inside RepositoryPath.
                    string destinationFilenameAndPath = RepositoryPath + retrievedAudioFile.RemoteAudioFile.FilenameAndRelativePath;
                    bool createdFile = false;

                    // We attempt a save of the audio file
                    try
                    {
                        // The containment test uses the resolved path, so a key with .. segments
                        // that climbs out of the repository is refused and counted as an error.
                        if (retrievedAudioFile.IsValid && IsPathInsideRepository(destinationFilenameAndPath))
                        {
                            // We create the directory...
                            Directory.CreateDirectory(Path.GetDirectoryName(destinationFilenameAndPath));

                            // Now we create the file...
                            fileStream = File.Create(destinationFilenameAndPath, (int) retrievedAudioFile.RemoteAudioFile.LengthInBytes);
                            // Writes retrievedAudioFile.Length bytes of BinaryFileData;
                            // LengthInBytes above only sizes the stream's buffer.
                            fileStream.Write(retrievedAudioFile.BinaryFileData, 0, retrievedAudioFile.Length);
                            fileStream.Flush();
                            
                            // The temporary copy is deleted only after the write and flush have
                            // succeeded.
                            retrievedAudioFile.DeleteTempFile();

                            createdFile = true;
                        }
                    }
                    catch (ArgumentNullException) { }
                    catch (UnauthorizedAccessException) { }
                    catch (NotSupportedException) { }
                    catch (ArgumentException) { }
                    catch (PathTooLongException) { }
                    catch (DirectoryNotFoundException) { }
                    catch (IOException) { }
                    finally
                    {
                        // The finally block runs whether the write succeeded, failed or was
                        // skipped, so the stream is released before the file is reopened below.
                        if (fileStream != null)
                        {
                            fileStream.Close();
                            fileStream.Dispose();
                        }
                    }

                    // We verify we successfully wrote the audio file to the destination...
                    if (createdFile)
                    {
                        try
                        {
                            // We hide the audio file...
                            if ((File.GetAttributes(destinationFilenameAndPath) & FileAttributes.Hidden) != FileAttributes.Hidden)
                            {
                                File.SetAttributes(destinationFilenameAndPath, FileAttributes.Hidden);
                            }

                            // The type comes from the first folder name in the key, not from the
                            // file's SGPS chunk; an unknown prefix counts as a recorded
                            // announcement.
                            AudioFileTypes audioFileType = GetAudioFileType(retrievedAudioFile.RemoteAudioFile.FilenameAndRelativePath);

                            string destinationFilenameAndPath2 = RepositoryPath +
                                                                retrievedAudioFile.RemoteAudioFile.
                                                                    FilenameAndRelativePath;

                            TeltetiaWaveFile newWavefile = new TeltetiaWaveFile(destinationFilenameAndPath2);

                            AddLocalFileToAudioFileLists(audioFileType, destinationFilenameAndPath2, newWavefile);
                            // continue skips the error flag below, so the flag is reached only
                            // when createdFile is false.
                            continue;
                        }
                        catch (ArgumentException) { continue; }
                        catch (DirectoryNotFoundException) { continue; }
                        catch (UnauthorizedAccessException) { continue; }
                        catch (NotSupportedException) { continue; }
                        catch (PathTooLongException) { continue; }
                        catch (FileNotFoundException) { continue; }
                    }

                    // Set for a file that was invalid, outside the repository or failed to write;
                    // processing carries on with the next file.
                    isErrorFlagged = true;
                }
                
                return isErrorFlagged;
            }
        }

        /// <summary>
        /// Resolves both paths to absolute form and compares them by prefix, ignoring case. The
        /// root gets exactly one trailing separator so that a sibling such as R\Audio Files2 does
        /// not match R\Audio Files. An empty or null RepositoryPath falls back to the current
        /// directory. Example: R\Audio Files\..\x resolves to R\x and is outside.
        /// </summary>
        private static bool IsPathInsideRepository(string filenameAndPath)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(RepositoryPath) ? "." : RepositoryPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(filenameAndPath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Indexes a file already written into the repository, given its full path. The type is
        /// chosen by the type folder name that the path after RepositoryPath starts with, tried in
        /// the order preamble, recorded, emergency, VoIP; a path under none of them is opened but
        /// not indexed. Errors while hiding are ignored, but errors while opening the wave file are
        /// not caught.
        /// </summary>
        public static void ImportPreprocessAudioFileIntoLocalRepository(string filenameAndFullPath)
        {
            // Example: RepositoryPath R and file R\P\a.wav give P\a.wav. The prefix test has no
            // separator check, so a folder whose name merely starts with a type folder name also
            // matches that type.
            string partialPath = filenameAndFullPath.Substring(RepositoryPath.Length + 1);

            try
            {
                // We hide the audio file...
                File.SetAttributes(filenameAndFullPath, FileAttributes.Hidden);
            }
            catch (ArgumentException) { }
            catch (DirectoryNotFoundException) { }
            catch (UnauthorizedAccessException) { }
            catch (NotSupportedException) { }
            catch (PathTooLongException) { }
            catch (FileNotFoundException) { }

            TeltetiaWaveFile waveFile = new TeltetiaWaveFile(filenameAndFullPath);
            if (partialPath.StartsWith(PreamblesRootDirectory))
            {
                AddLocalFileToAudioFileLists(AudioFileTypes.Preamble, filenameAndFullPath, waveFile);
            }
            else if (partialPath.StartsWith(RecordedAnnouncementsRootDirectory))
            {
                AddLocalFileToAudioFileLists(AudioFileTypes.RecordedAnnouncement, filenameAndFullPath, waveFile);
            }
            else if (partialPath.StartsWith(EmergencyAnnouncementsRootDirectory))
            {
                AddLocalFileToAudioFileLists(AudioFileTypes.EmergencyAnnouncement, filenameAndFullPath, waveFile);
            }
            else if (partialPath.StartsWith(VOIPPromptsRootDirectory))
            {
                AddLocalFileToAudioFileLists(AudioFileTypes.VOIPPrompt, filenameAndFullPath, waveFile);
            }
        }

        /// <summary>
        /// Moves a file to another repository folder, keeping its name, and re-keys the given
        /// status object in place. Example: key \P\a.wav and newRelativePath \P\Sub give
        /// \P\Sub\a.wav. newRelativePath is appended directly to RepositoryPath, so it must start
        /// with a separator. The per-type add treats the new key like any other, so listeners get
        /// AudioFileAdded, or a location or replace event if the target key was already indexed.
        /// </summary>
        public static void MoveFileInRepository(AudioFileStatus audioFile, string newRelativePath)
        {
            lock (_audioFileServiceLock)
            {
                // We rewrite the audio file status object...
                string filename = Path.GetFileName(audioFile.FilenameAndRelativePath);
                string previousFilenameAndRelativePath = audioFile.FilenameAndRelativePath;
                try
                {
                    // The file is moved before the dictionary entry is rewritten. If the move
                    // throws, the method returns and the entry keeps the old path.
                    File.Move((RepositoryPath + previousFilenameAndRelativePath),
                        (RepositoryPath + newRelativePath + Path.DirectorySeparatorChar + filename));
                }
                catch (FileNotFoundException) { return; }
                catch (UnauthorizedAccessException) { return; }
                catch (DirectoryNotFoundException) { return; }
                catch (NotSupportedException) { return; }
                catch (PathTooLongException) { return; }
                catch (ArgumentNullException) { return; }
                catch (ArgumentException) { return; }
                catch (IOException) { return; }

                // The old key is removed before FilenameAndRelativePath is reassigned, because the
                // lookup reads the property's current value.
                switch (audioFile.AudioFileType)
                {
                    case AudioFileTypes.RecordedAnnouncement:
                        if (_recordedAnnouncementAudioFileDictionary.ContainsKey(audioFile.FilenameAndRelativePath))
                        {
                            _recordedAnnouncementAudioFileDictionary.Remove(audioFile.FilenameAndRelativePath);
                        }
                        audioFile.FilenameAndRelativePath = newRelativePath + Path.DirectorySeparatorChar + filename;
                        AddRecordedAnnouncement(audioFile);
                        break;

                    case AudioFileTypes.Preamble:
                        if (_preambleAudioFileDictionary.ContainsKey(audioFile.FilenameAndRelativePath))
                        {
                            _preambleAudioFileDictionary.Remove(audioFile.FilenameAndRelativePath);
                        }
                        audioFile.FilenameAndRelativePath = newRelativePath + Path.DirectorySeparatorChar + filename;
                        AddPreamble(audioFile);
                        break;

                    case AudioFileTypes.EmergencyAnnouncement:
                        if (_emergencyAnnouncementAudioFileDictionary.ContainsKey(audioFile.FilenameAndRelativePath))
                        {
                            _emergencyAnnouncementAudioFileDictionary.Remove(audioFile.FilenameAndRelativePath);
                        }
                        audioFile.FilenameAndRelativePath = newRelativePath + Path.DirectorySeparatorChar + filename;
                        AddEmergencyAnnouncement(audioFile);
                        break;

                    case AudioFileTypes.VOIPPrompt:
                        if (_voipPromptsAudioFileDictionary.ContainsKey(audioFile.FilenameAndRelativePath))
                        {
                            _voipPromptsAudioFileDictionary.Remove(audioFile.FilenameAndRelativePath);
                        }
                        audioFile.FilenameAndRelativePath = newRelativePath + Path.DirectorySeparatorChar + filename;
                        AddVOIPPrompt(audioFile);
                        break;
                }
            }
        }

        /// <summary>
        /// Removes a file from the index, deletes it from disk and, when a project is loaded,
        /// removes its universe record, then raises AudioFileDeleted. Disk errors are ignored, so
        /// the index and universe change even if the file stays on disk. When the file is
        /// referenced anywhere in the configuration, the configuration is also marked changed.
        /// </summary>
        public static void DeleteFileFromRepository(AudioFileStatus audioFileStatus)
        {
            // We remove the file from the status...
            switch (audioFileStatus.AudioFileType)
            {
                case AudioFileTypes.Preamble:
                    RemovePreamble(audioFileStatus);
                    break;

                case AudioFileTypes.RecordedAnnouncement:
                    RemoveRecordedAnnouncement(audioFileStatus);
                    break;

                case AudioFileTypes.EmergencyAnnouncement:
                    RemoveEmergencyAnnouncement(audioFileStatus);
                    break;

                case AudioFileTypes.VOIPPrompt:
                    RemoveVOIPPrompt(audioFileStatus);
                    break;
            }

            // We delete the file
            string filePath = RepositoryPath + audioFileStatus.FilenameAndRelativePath;
            try
            {
                File.Delete(filePath);
            }
            catch (ArgumentNullException) { }
            catch (DirectoryNotFoundException) { }
            catch (NotSupportedException) { }
            catch (UnauthorizedAccessException) { }
            catch (ArgumentException) { }
            catch (PathTooLongException) { }
            catch (IOException) { }

            // And remove the file from the database....
            if (BL.Project.Universe != null)
            {
                if (IsAudioFileInUniverse(audioFileStatus))
                {
                    AudioFile audioFile = GetAudioFileFromUniverse(audioFileStatus);
                    if (audioFile != null)
                    {
                        bool usageFlag = false;
                        // Usage is checked before the record is removed, and decides whether the
                        // configuration update below runs.
                        if (IsAudioFileUsed(audioFile))
                        {
                            usageFlag = true;
                        }
                        BL.Managers.AudioFileManager.RemoveAudioFileFromUniverse(audioFile);
                        if (usageFlag)
                        {
                            ConfigServerService.ConfigChangeMade();
                            BL.Project.Universe.ConfigChangeMade = true;
                            BL.Commands.UpdateCoreCommand.Execute(BL.Project.Universe, true);
                        }
                    }
                }
                else
                {
                    // For a status the universe does not hold, a new AudioFile with the same type
                    // and key is built and passed to the manager.
                    BL.Managers.AudioFileManager.RemoveAudioFileFromUniverse(GetAudioFileWithoutAddingToUniverse(audioFileStatus));
                }
            }

            // Tell the world it is gone...
            OnAudioFileDeleted(audioFileStatus);
        }

        /// <summary>
        /// Removes each universe audio file that no configuration element uses and returns how many
        /// were removed. The loop runs from the last index down so that, if the manager takes an
        /// item out of this list, the items not yet visited keep their indices. Disk files and the
        /// dictionaries are untouched, and a loaded universe is required.
        /// </summary>
        public static int RemoveUnusedAudioFiles()
        {
            int retVal = 0;

            for (int i = BL.Project.Universe.AudioFiles.Count - 1; i >= 0; i--)
            {
                AudioFile audioFile = BL.Project.Universe.AudioFiles[i];

                if (!IsAudioFileUsed(audioFile))
                {
                    BL.Managers.AudioFileManager.RemoveAudioFileFromUniverse(audioFile);
                    retVal++;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Reports whether any configuration element refers to the given AudioFile: universe-level
        /// preambles first, then per world the preambles, emergency messages, page codes, scheduled
        /// events, TTS sequences, VTP files, nurse-call rules and voice prompts, stopping at the
        /// first hit. Matching uses == on the AudioFile objects, not a comparison of keys.
        /// </summary>
        public static bool IsAudioFileUsed(AudioFile audioFile)
        {
            foreach (Preamble preamble in BL.Project.Universe.Preambles)
            {
                if (preamble.AudioFile == audioFile)
                {
                    return true;
                }
            }

            foreach (World world in BL.Project.Universe.Worlds)
            {
                // We check the preambles
                if (IsAudioFileUsedPreambles(world, audioFile))
                    return true;

                // We check the Emergency Messages
                if (IsAudioFileUsedEmergencyMessages(world, audioFile))
                    return true;

                // We check the page codes
                if (IsAudioFileUsedPageCodes(world, audioFile))
                    return true;

                // We check the scheduled events
                if (IsAudioFileUsedScheduledEvents(world, audioFile))
                    return true;

                // We check the TTS sequences
                if (IsAudioFileUsedTtsSequences(world, audioFile))
                    return true;

                // And the VTPs.
                if (IsAudioFileUsedVTP(world, audioFile))
                    return true;

                // and the Nurse Call
                if (IsAudioFileUsedNurseCall(world, audioFile))
                    return true;

                if (IsAudioFileUsedVoicePrompts(world, audioFile))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks MS-1 VoIP prompts and the voice prompts on every VoIP-1 and POTS-1 line. Lines
        /// are cast to VoIP1Line and POTS1Line, so a line of any other type throws
        /// InvalidCastException.
        /// </summary>
        public static bool IsAudioFileUsedVoicePrompts(World world, AudioFile audioFile)
        {
            // Check the MS-1
            foreach (MS1 ms1 in world.MS1s)
            {
                foreach (VoicePrompt voicePrompt in ms1.VoIPPrompts)
                {
                    if (voicePrompt.AudioFile == audioFile)
                    {
                        return true;
                    }
                }
            }

            // Check the VoIP1s
            foreach (VoIP1 voip1 in world.VoIP1s)
            {
                foreach (TelcoLine telcoLine in voip1.Lines)
                {
                    foreach (VoicePrompt voicePrompt in ((VoIP1Line) telcoLine).VoicePrompts)
                    {
                        if (voicePrompt.AudioFile == audioFile)
                        {
                            return true;
                        }
                    }
                }
            }

            // Check the POTS1s
            foreach (POTS1 pots1 in world.POTS1s)
            {
                foreach (TelcoLine telcoLine in pots1.Lines)
                {
                    foreach (VoicePrompt voicePrompt in ((POTS1Line) telcoLine).VoicePrompts)
                    {
                        if (voicePrompt.AudioFile == audioFile)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Compares the AudioFile of every element in every TTS sequence, whatever kind of element
        /// it is.
        /// </summary>
        public static bool IsAudioFileUsedTtsSequences(World world, AudioFile audioFile)
        {
            // Check the TTs Sequences
            foreach (TTSSequence ttsSequence in world.TTSSequences)
            {
                foreach (TTSElement ttsElement in ttsSequence.Elements)
                {
                    if (ttsElement.AudioFile == audioFile)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// An event is inspected only when its EventType is RecordedAnnouncement and it is also a
        /// RecordedAnnouncementEvent instance; both must hold.
        /// </summary>
        public static bool IsAudioFileUsedScheduledEvents(World world, AudioFile audioFile)
        {
            // Check the Scheduled Events
            foreach (ScheduleEvent scheduleEvent in world.ScheduleEvents)
            {
                if (scheduleEvent.EventType == ScheduleEventType.RecordedAnnouncement)
                {
                    var recordedAnnouncementEvent = scheduleEvent as RecordedAnnouncementEvent;
                    if (recordedAnnouncementEvent != null)
                    {
                        foreach (RecordedAnnouncementAudioFile recordedAnnouncementAudioFile in recordedAnnouncementEvent.AnnouncementList)
                        {
                            if (recordedAnnouncementAudioFile.AudioFile == audioFile)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Scans the audio list of every page code, whether or not the page code is a recorded
        /// announcement.
        /// </summary>
        public static bool IsAudioFileUsedPageCodes(World world, AudioFile audioFile)
        {
            // Check the Page Codes...
            foreach (PageCode pageCode in world.PageCodes)
            {
                foreach (PageCodeAudioFile pageCodeAudioFile in pageCode.PageCodeAudioFiles)
                {
                    if (pageCodeAudioFile.AudioFile == audioFile)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks every audio entry of every emergency message in the world, whatever its pause
        /// duration.
        /// </summary>
        public static bool IsAudioFileUsedEmergencyMessages(World world, AudioFile audioFile)
        {
            foreach (EmergencyMessage emergencyMessage in world.EmergencyMessages)
            {
                foreach (EmergencyMessageAudioFile emergencyMessageAudioFile in emergencyMessage.EmergencyMessageAudioFiles)
                {
                    if (emergencyMessageAudioFile.AudioFile == audioFile)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the VTP list into a List so Find can be used; returns true when any entry's
        /// AudioFile matches.
        /// </summary>
        public static bool IsAudioFileUsedVTP(World world, AudioFile audioFile)
        {
            var vtpAudioFiles = new List<VTPAudioFile>(world.VTPAudioFiles.ToArray());

            var vtpAudioFile = vtpAudioFiles.Find(af => af.AudioFile == audioFile);
            
            if(vtpAudioFile == null)
                return false;

            return true;
        }

        /// <summary>
        /// Walks every TTS-1 nurse-call group, rule and sequence element. A single-file element
        /// compares its AudioFile; a range element compares each value of its AudioFiles map. Other
        /// element types are ignored.
        /// </summary>
        public static bool IsAudioFileUsedNurseCall(World world, AudioFile audioFile)
        {
            foreach (TTS1 tts1 in world.TTS1s)
            {
                foreach (NurseCallGroup nurseCallGroup in tts1.NurseCallGroups)
                {
                    foreach (NurseCallRule rule in nurseCallGroup.Rules)
                    {
                        foreach (NurseCallSequenceElement sequenceElement in rule.SequenceElements)
                        {
                            switch (sequenceElement.ElementType)
                            {
                                case NurseCallElementType.AudioFile:
                                    if (sequenceElement.AudioFile == audioFile)
                                    {
                                        return true;
                                    }
                                    break;

                                case NurseCallElementType.AudioFileRange:
                                    foreach (AudioFile elementAudioFile in sequenceElement.AudioFiles.Values)
                                    {
                                        if (elementAudioFile == audioFile)
                                        {
                                            return true;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks world-level preambles, those on MS-1s, those on DS-4, DS-10, WS-4 and WS-10
        /// stations through the PagingStation overload, VI-6 preambles, and the line preambles of
        /// VoIP-1 and POTS-1 devices through the TelcoDevice overload. The casts choose the private
        /// overload at compile time.
        /// </summary>
        public static bool IsAudioFileUsedPreambles(World world, AudioFile audioFile)
        {
            // Check the "orphan preambles" first.
            foreach (Preamble preamble in world.Preambles)
            {
                if (preamble.AudioFile == audioFile)
                {
                    return true;
                }
            }

            // We check the MS-1s
            foreach (MS1 ms1 in world.MS1s)
            {
                foreach (Preamble preamble in ms1.Preambles)
                {
                    if (preamble.AudioFile == audioFile)
                    {
                        return true;
                    }
                }
            }

            // We check the DS-4s
            foreach (DS4 ds4 in world.DS4s)
            {
                if(IsAudioFileUsed((PagingStation) ds4, audioFile))
                    return true;
            }

            // And the DS-10s
            foreach (DS10 ds10 in world.DS10s)
            {
                if (IsAudioFileUsed((PagingStation) ds10, audioFile))
                    return true;
            }

            // And the WS-4s
            foreach (WS4 ws4 in world.WS4s)
            {
                if (IsAudioFileUsed((PagingStation) ws4, audioFile))
                    return true;
            }

            // And the WS-10s
            foreach (WS10 ws10 in world.WS10s)
            {
                if (IsAudioFileUsed((PagingStation) ws10, audioFile))
                    return true;
            }

            // And the VI-6s
            foreach (VI6 vi6 in world.VI6s)
            {
                if (IsAudioFileUsed(vi6, audioFile))
                    return true;
            }

            // And the VoIP-1
            foreach (VoIP1 voip1 in world.VoIP1s)
            {
                if (IsAudioFileUsed((TelcoDevice) voip1, audioFile))
                    return true;
            }

            // And the POTS-1
            foreach (POTS1 pots1 in world.POTS1s)
            {
                if (IsAudioFileUsed((TelcoDevice) pots1, audioFile))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// break leaves only the inner loop, so the remaining lines are still walked, but the flag
        /// stays true and the result does not change.
        /// </summary>
        private static bool IsAudioFileUsed(TelcoDevice telcoDevice, AudioFile audioFile)
        {
            bool isAudioFileInThisTelcoDevice = false;

            foreach (TelcoLine line in telcoDevice.Lines)
            {
                foreach (Preamble preamble in line.Preambles)
                {
                    if (preamble.AudioFile == audioFile)
                    {
                        isAudioFileInThisTelcoDevice = true;
                        break;
                    }
                }
            }
            return isAudioFileInThisTelcoDevice;
        }

        private static bool IsAudioFileUsed(VI6 vi6, AudioFile audioFile)
        {
            bool isAudioFileInThisVi6 = false;

            foreach (Preamble preamble in vi6.Preambles)
            {
                if (preamble.AudioFile == audioFile)
                {
                    isAudioFileInThisVi6 = true;
                    break;
                }
            }

            return isAudioFileInThisVi6;
        }

        /// <summary>
        /// Shared by the four paging-station kinds through the casts in IsAudioFileUsedPreambles.
        /// </summary>
        private static bool IsAudioFileUsed(PagingStation pagingStation, AudioFile audioFile)
        {
            bool isAudioFileInThisPagingStation = false;

            foreach (Preamble preamble in pagingStation.Preambles)
            {
                if (preamble.AudioFile == audioFile)
                {
                    isAudioFileInThisPagingStation = true;
                    break;
                }
            }

            return isAudioFileInThisPagingStation;
        }

        /// <summary>
        /// Creates a folder and any missing parents, and marks the deepest one Hidden. relativePath
        /// is appended directly to RepositoryPath, so it must start with a separator. Errors are
        /// swallowed and no event is raised.
        /// </summary>
        public static void CreateFolderInRepository(string relativePath)
        {
            try
            {
                string tmpFilenameAndPath = RepositoryPath + relativePath;
                Directory.CreateDirectory(tmpFilenameAndPath);
                File.SetAttributes(tmpFilenameAndPath, FileAttributes.Hidden);
            }
            catch (ArgumentNullException) { }
            catch (UnauthorizedAccessException) { }
            catch (NotSupportedException) { }
            catch (ArgumentException) { }
            catch (PathTooLongException) { }
            catch (DirectoryNotFoundException) { }
            catch (IOException) { }
        }

        /// <summary>
        /// Deletes a folder tree and raises AudioFolderDeleted only after the delete succeeds;
        /// errors are swallowed and the dictionaries are not changed here.
        /// </summary>
        public static void RemoveFolderAndSubFoldersFromRepository(string relativePath)
        {
            if (Directory.Exists(RepositoryPath + Path.DirectorySeparatorChar + relativePath))
            {
                try
                {
                    Directory.Delete(RepositoryPath + relativePath, true);
                    if (AudioFolderDeleted != null)
                    {
                        AudioFolderDeleted.Invoke(relativePath);
                    }
                }
                catch (ArgumentNullException) { }
                catch (UnauthorizedAccessException) { }
                catch (ArgumentException) { }
                catch (PathTooLongException) { }
                catch (DirectoryNotFoundException) { }
                catch (IOException) { }
            }
        }

        /// <summary>
        /// Renames a folder inside one type's tree and re-keys every indexed file below it. The new
        /// path keeps the old parent: \P\Old with new name New becomes \P\New. The disk rename
        /// comes first; if it throws, false is returned and the index is unchanged. Each moved
        /// entry gets its universe record updated and raises AudioFileMoved, and AudioFolderRenamed
        /// is raised once at the end.
        /// </summary>
        public static bool RenameFolderInRepository(AudioFileTypes wavefileType,
            string existingFoldernameAndRelativePath, string newFoldername)
        {
            Dictionary<string, AudioFileStatus> workingDictionary = null;

            // We figure out our target dictionary...
            switch (wavefileType)
            {
                case AudioFileTypes.Preamble:
                    workingDictionary = _preambleAudioFileDictionary;
                    break;

                case AudioFileTypes.RecordedAnnouncement:
                    workingDictionary = _recordedAnnouncementAudioFileDictionary;
                    break;

                case AudioFileTypes.EmergencyAnnouncement:
                    workingDictionary = _emergencyAnnouncementAudioFileDictionary;
                    break;

                case AudioFileTypes.VOIPPrompt:
                    workingDictionary = _voipPromptsAudioFileDictionary;
                    break;
            }

            string newFoldernameAndRelativePath =
                Path.GetDirectoryName(existingFoldernameAndRelativePath) + Path.DirectorySeparatorChar +
                newFoldername;

            try
            {
                // We rename the folder
                Directory.Move(RepositoryPath + existingFoldernameAndRelativePath,
                    RepositoryPath + newFoldernameAndRelativePath);

                // We adjust the wave file storage elements...
                var keysToRemove = new List<string>();
                // Changes are collected and applied after the loop because a Dictionary cannot be
                // modified while its Values are being enumerated.
                var keyValuePairsToAdd = new Dictionary<string, AudioFileStatus>();
                foreach (AudioFileStatus audioFileStatus in workingDictionary.Values)
                {
                    // A folder's files are found by string prefix on the relative key followed by
                    // a separator, compared case-sensitively. Each matching entry gets the new folder name in
                    // place of the old prefix and keeps the rest of its path. Example:
                    // "\P\Old\a.wav" becomes "\P\New\a.wav".
                    if (audioFileStatus.FilenameAndRelativePath.StartsWith(existingFoldernameAndRelativePath + Path.DirectorySeparatorChar))
                    {
                        // oldValue is taken before the live object is re-keyed; its key serves as
                        // the old key for the database lookup, the removal list and the event.
                        AudioFileStatus oldValue = audioFileStatus.Duplicate();
                        audioFileStatus.FilenameAndRelativePath = newFoldernameAndRelativePath +
                                                                  audioFileStatus.FilenameAndRelativePath.Substring(
                                                                      existingFoldernameAndRelativePath.Length);

                        UpdateInDatabase(oldValue, audioFileStatus);

                        keysToRemove.Add(oldValue.FilenameAndRelativePath);
                        keyValuePairsToAdd.Add(audioFileStatus.FilenameAndRelativePath, audioFileStatus);
                        OnAudioFileMoved(oldValue, audioFileStatus);
                    }
                }

                foreach (string key in keysToRemove)
                {
                    workingDictionary.Remove(key);
                }

                foreach (var keyValuePair in keyValuePairsToAdd)
                {
                    workingDictionary.Add(keyValuePair.Key, keyValuePair.Value);
                }

                // Notify the system we're done.
                if (AudioFolderRenamed != null)
                {
                    AudioFolderRenamed.Invoke(existingFoldernameAndRelativePath, newFoldernameAndRelativePath);
                }
            }
            catch (FileNotFoundException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
            catch (DirectoryNotFoundException) { return false; }
            catch (NotSupportedException) { return false; }
            catch (PathTooLongException) { return false; }
            catch (ArgumentNullException) { return false; }
            catch (ArgumentException) { return false; }
            catch (IOException) { return false; }

            return true;
        }

        /// <summary>
        /// Finds the first universe AudioFile whose key equals the original's, gives it the updated
        /// key and runs UpdateCoreCommand on it. Passing the same status twice keeps the key and
        /// only pushes the update. Nothing happens when no project is loaded or no record matches.
        /// </summary>
        private static void UpdateInDatabase(AudioFileStatus originalAudioFile, AudioFileStatus updatedAudioFile)
        {
            if (BL.Project.Universe != null)
            {
                foreach (AudioFile audioFile in BL.Project.Universe.AudioFiles)
                {
                    if (audioFile.FilenameAndRelativePath == originalAudioFile.FilenameAndRelativePath)
                    {
                        audioFile.FilenameAndRelativePath = updatedAudioFile.FilenameAndRelativePath;
                        BL.Commands.UpdateCoreCommand.Execute(audioFile, true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Renames one file within its folder: \P\Sub\a.wav with b.wav becomes \P\Sub\b.wav. The
        /// status is taken from the first dictionary holding the key, in the order preamble,
        /// recorded, emergency, VoIP. False comes back, with nothing changed, when no dictionary
        /// holds it or the disk rename fails. On success the same object is re-keyed, the universe
        /// record follows, AudioFileRenamed is raised and the configuration is marked changed.
        /// </summary>
        public static bool RenameFileInRepository(string existingFilenameAndRelativePath, string newFilename)
        {
            AudioFileStatus workingAudioFile = null;

            // We figure out our target dictionary...
            if (_preambleAudioFileDictionary.ContainsKey(existingFilenameAndRelativePath))
            {
                workingAudioFile = _preambleAudioFileDictionary[existingFilenameAndRelativePath];
            }
            else if (_recordedAnnouncementAudioFileDictionary.ContainsKey(existingFilenameAndRelativePath))
            {
                workingAudioFile = _recordedAnnouncementAudioFileDictionary[existingFilenameAndRelativePath];
            }
            else if (_emergencyAnnouncementAudioFileDictionary.ContainsKey(existingFilenameAndRelativePath))
            {
                workingAudioFile = _emergencyAnnouncementAudioFileDictionary[existingFilenameAndRelativePath];
            }
            else if (_voipPromptsAudioFileDictionary.ContainsKey(existingFilenameAndRelativePath))
            {
                workingAudioFile = _voipPromptsAudioFileDictionary[existingFilenameAndRelativePath];
            }

            if (workingAudioFile == null)
                return false;

            AudioFileStatus oldValue = workingAudioFile.Duplicate();

            string newFilenameAndRelativePath =
                Path.GetDirectoryName(existingFilenameAndRelativePath) + Path.DirectorySeparatorChar +
                newFilename;

            try
            {
                File.Move((RepositoryPath + existingFilenameAndRelativePath),
                    (RepositoryPath + newFilenameAndRelativePath));
            }
            catch (FileNotFoundException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
            catch (DirectoryNotFoundException) { return false; }
            catch (NotSupportedException) { return false; }
            catch (PathTooLongException) { return false; }
            catch (ArgumentNullException) { return false; }
            catch (ArgumentException) { return false; }
            catch (IOException) { return false; }

            // existingFilenameAndRelativePath is a separate string, so the dictionary lookups
            // below still find the old key after the object has been re-keyed.
            workingAudioFile.FilenameAndRelativePath = newFilenameAndRelativePath;
            if (BL.Project.Universe != null)
            {
                UpdateInDatabase(oldValue, workingAudioFile);
            }

            // We adjust the wave file storage element...
            if (_preambleAudioFileDictionary.ContainsKey(existingFilenameAndRelativePath))
            {
                _preambleAudioFileDictionary.Remove(existingFilenameAndRelativePath);
                // The disk rename has already succeeded, so any status held under the new key is
                // replaced by the renamed file's status.
                if (_preambleAudioFileDictionary.ContainsKey(newFilenameAndRelativePath))
                {
                    _preambleAudioFileDictionary[newFilenameAndRelativePath] = workingAudioFile;
                }
                else
                {
                    _preambleAudioFileDictionary.Add(newFilenameAndRelativePath, workingAudioFile);
                }
            }
            else if (_recordedAnnouncementAudioFileDictionary.ContainsKey(existingFilenameAndRelativePath))
            {
                _recordedAnnouncementAudioFileDictionary.Remove(existingFilenameAndRelativePath);
                if (_recordedAnnouncementAudioFileDictionary.ContainsKey(newFilenameAndRelativePath))
                {
                    _recordedAnnouncementAudioFileDictionary[newFilenameAndRelativePath] = workingAudioFile;
                }
                else
                {
                    _recordedAnnouncementAudioFileDictionary.Add(newFilenameAndRelativePath, workingAudioFile);
                }
            }
            else if (_emergencyAnnouncementAudioFileDictionary.ContainsKey(existingFilenameAndRelativePath))
            {
                _emergencyAnnouncementAudioFileDictionary.Remove(existingFilenameAndRelativePath);
                if (_emergencyAnnouncementAudioFileDictionary.ContainsKey(newFilenameAndRelativePath))
                {
                    _emergencyAnnouncementAudioFileDictionary[newFilenameAndRelativePath] = workingAudioFile;
                }
                else
                {
                    _emergencyAnnouncementAudioFileDictionary.Add(newFilenameAndRelativePath, workingAudioFile);
                }
            }
            else if (_voipPromptsAudioFileDictionary.ContainsKey(existingFilenameAndRelativePath))
            {
                _voipPromptsAudioFileDictionary.Remove(existingFilenameAndRelativePath);
                if (_voipPromptsAudioFileDictionary.ContainsKey(newFilenameAndRelativePath))
                {
                    _voipPromptsAudioFileDictionary[newFilenameAndRelativePath] = workingAudioFile;
                }
                else
                {
                    _voipPromptsAudioFileDictionary.Add(newFilenameAndRelativePath, workingAudioFile);
                }
            }

            // Notify the system we're done.
            OnAudioFileRenamed(oldValue, workingAudioFile);

            // Marked changed on every successful rename, whether or not the universe refers to the
            // file.
            MarkConfigDirty();
            
            return true;
        }

        /// <summary>
        /// Stores the new text on the status object, writes it into the wave file through
        /// SetTextAssociation, and pushes the unchanged key to the universe record. Returns true
        /// unless an exception escapes.
        /// </summary>
        public static bool SetAudioFileTextAssociation(AudioFileTypes wavefileTypes, AudioFileStatus audioFile, string newAssociation)
        {
            audioFile.TextAssociation = newAssociation;
            
            // We need to save the wave file metadata
            TeltetiaWaveFile teltetiaWaveFile = new TeltetiaWaveFile(RepositoryPath + audioFile.FilenameAndRelativePath);
            teltetiaWaveFile.SetTextAssociation(newAssociation);

            // And we need to update the database.
            if (BL.Project.Universe != null)
            {
                UpdateInDatabase(audioFile, audioFile);
            }
            return true;
        }

        /// <summary>
        /// Opens the file at RepositoryPath plus the key and returns its text, turning null into an
        /// empty string.
        /// </summary>
        public static string GetAudioFileTextAssociation(string filenameAndRelativePath)
        {
            TeltetiaWaveFile teltetiaWaveFile = new TeltetiaWaveFile(RepositoryPath + filenameAndRelativePath);
            if (string.IsNullOrEmpty(teltetiaWaveFile.TextAssociation))
                return string.Empty;

            return teltetiaWaveFile.TextAssociation;
        }

        /// <summary>
        /// A null wave file gives null, while a file without text gives an empty string, so callers
        /// can tell the two cases apart.
        /// </summary>
        public static string GetAudioFileTextAssociation(TeltetiaWaveFile waveFile)
        {
            if(waveFile != null)
            {
                if (string.IsNullOrEmpty(waveFile.TextAssociation))
                    return string.Empty;

                return waveFile.TextAssociation;
            }
            return null;
        }

        /// <summary>
        /// Returns null when no file exists at RepositoryPath plus the key.
        /// </summary>
        public static TeltetiaWaveFile GetTeltetiaWaveFile(string filenameAndRelativePath)
        {
            string tmpFilenameAndPath = RepositoryPath + filenameAndRelativePath;
            if (File.Exists(tmpFilenameAndPath))
            {
                return new TeltetiaWaveFile(tmpFilenameAndPath);
            }
            return null;
        }

        /// <summary>
        /// A type outside the four gets the recorded announcement value; the channel and
        /// bits-per-sample lookups below use the same fallback.
        /// </summary>
        public static uint GetSampleRateForAudioFileType(AudioFileTypes audioFileType)
        {
            switch (audioFileType)
            {
                case AudioFileTypes.Preamble:
                    return PreambleSampleRate;

                case AudioFileTypes.RecordedAnnouncement:
                    return RecordedAnnouncementSampleRate;

                case AudioFileTypes.EmergencyAnnouncement:
                    return EmergencyAnnouncementSampleRate;

                case AudioFileTypes.VOIPPrompt:
                    return VOIPPromptSampleRate;
            }
            return RecordedAnnouncementSampleRate;
        }

        public static ushort GetNumberOfChannelsForAudioFileType(AudioFileTypes audioFileType)
        {
            switch (audioFileType)
            {
                case AudioFileTypes.Preamble:
                    return PreambleNumberOfAudioChannels;

                case AudioFileTypes.RecordedAnnouncement:
                    return RecordedAnnouncementNumberOfAudioChannels;

                case AudioFileTypes.EmergencyAnnouncement:
                    return EmergencyAnnouncementNumberOfAudioChannels;

                case AudioFileTypes.VOIPPrompt:
                    return VOIPPromptNumberOfAudioChannels;
            }
            return RecordedAnnouncementNumberOfAudioChannels;
        }

        public static ushort GetBitsPerSampleForAudioFileType(AudioFileTypes audioFileType)
        {
            switch (audioFileType)
            {
                case AudioFileTypes.Preamble:
                    return PreambleBitsPerSample;

                case AudioFileTypes.RecordedAnnouncement:
                    return RecordedAnnouncementBitsPerSample;

                case AudioFileTypes.EmergencyAnnouncement:
                    return EmergencyAnnouncementBitsPerSample;

                case AudioFileTypes.VOIPPrompt:
                    return VOIPPromptBitsPerSample;
            }
            return RecordedAnnouncementBitsPerSample;
        }

        /// <summary>
        /// -1 means no file at that key; otherwise the result is the length of the array that
        /// GetAudioData(true) returns.
        /// </summary>
        public static int GetRepositoryAudioFileLengthInBytes(string filenameAndRelativePath)
        {
            int retVal = -1;
            string tmpFilenameAndPath = RepositoryPath + filenameAndRelativePath;
            if (File.Exists(tmpFilenameAndPath))
            {
                TeltetiaWaveFile waveFile = new TeltetiaWaveFile(tmpFilenameAndPath);
                retVal = waveFile.GetAudioData(true).Length;
            }
            return retVal;
        }

        /// <summary>
        /// -1 when no file exists at the key; otherwise the length reported by the opened file.
        /// </summary>
        public static int GetRepositoryAudioFileLengthInMilliseconds(string filenameAndRelativePath)
        {
            int retVal = -1;
            string tmpFilenameAndPath = RepositoryPath + filenameAndRelativePath;
            if (File.Exists(tmpFilenameAndPath))
            {
                TeltetiaWaveFile waveFile = new TeltetiaWaveFile(tmpFilenameAndPath);
                retVal = waveFile.LengthInMilliseconds;
            }
            return retVal;
        }

        /// <summary>
        /// -1 for a null wave file.
        /// </summary>
        public static int GetRepositoryAudioFileLengthInMilliseconds(TeltetiaWaveFile waveFile)
        {
            int retVal = -1;

            if(waveFile != null)
            {
                retVal = waveFile.LengthInMilliseconds;
            }
            return retVal;
        }

        /// <summary>
        /// Passes true for includeNonLocalFiles, so every entry of the type is returned.
        /// </summary>
        public static List<AudioFileStatus> GetAvailableAudioFilesOfType(AudioFileTypes audioFileType)
        {
            return GetAvailableAudioFilesOfType(audioFileType, true);
        }

        /// <summary>
        /// Returns a new list holding the live status objects, so changes a caller makes to an item
        /// show up in the index. Before InitialiseService, or after FinaliseService, the list is
        /// empty. With includeNonLocalFiles false only entries whose IsPresentLocally is true are
        /// kept.
        /// </summary>
        public static List<AudioFileStatus> GetAvailableAudioFilesOfType(AudioFileTypes audioFileType, bool includeNonLocalFiles)
        {
            var retVal = new List<AudioFileStatus>();

            if (_initialised)
            {
                switch (audioFileType)
                {
                    case AudioFileTypes.Preamble:
                        foreach (AudioFileStatus audioFileStatus in _preambleAudioFileDictionary.Values)
                        {
                            if (includeNonLocalFiles)
                            {
                                retVal.Add(audioFileStatus);
                            }
                            else if (audioFileStatus.IsPresentLocally)
                            {
                                retVal.Add(audioFileStatus);
                            }
                        }
                        break;

                    case AudioFileTypes.RecordedAnnouncement:
                        foreach (AudioFileStatus audioFileStatus in _recordedAnnouncementAudioFileDictionary.Values)
                        {
                            if (includeNonLocalFiles)
                            {
                                retVal.Add(audioFileStatus);
                            }
                            else if (audioFileStatus.IsPresentLocally)
                            {
                                retVal.Add(audioFileStatus);
                            }
                        }
                        break;

                    case AudioFileTypes.EmergencyAnnouncement:
                        foreach (AudioFileStatus audioFileStatus in _emergencyAnnouncementAudioFileDictionary.Values)
                        {
                            if (includeNonLocalFiles)
                            {
                                retVal.Add(audioFileStatus);
                            }
                            else if (audioFileStatus.IsPresentLocally)
                            {
                                retVal.Add(audioFileStatus);
                            }
                        }
                        break;

                    case AudioFileTypes.VOIPPrompt:
                        foreach (AudioFileStatus audioFileStatus in _voipPromptsAudioFileDictionary.Values)
                        {
                            if (includeNonLocalFiles)
                            {
                                retVal.Add(audioFileStatus);
                            }
                            else if (audioFileStatus.IsPresentLocally)
                            {
                                retVal.Add(audioFileStatus);
                            }
                        }
                        break;
                }
            }

            return retVal;
        }

        public static int GetCountOfAvailableAudioFilesOfType(AudioFileTypes audioFileType)
        {
            return GetCountOfAvailableAudioFilesOfType(audioFileType, true);
        }

        /// <summary>
        /// Counts with the same filter as GetAvailableAudioFilesOfType without building a list; 0
        /// before initialisation.
        /// </summary>
        public static int GetCountOfAvailableAudioFilesOfType(AudioFileTypes audioFileType, bool includeNonLocalFiles)
        {
            int retVal = 0;

            if (_initialised)
            {
                switch (audioFileType)
                {
                    case AudioFileTypes.Preamble:
                        foreach (AudioFileStatus audioFileStatus in _preambleAudioFileDictionary.Values)
                        {
                            if (includeNonLocalFiles)
                            {
                                retVal++;
                            }
                            else if (audioFileStatus.IsPresentLocally)
                            {
                                retVal++;
                            }
                        }
                        break;

                    case AudioFileTypes.RecordedAnnouncement:
                        foreach (AudioFileStatus audioFileStatus in _recordedAnnouncementAudioFileDictionary.Values)
                        {
                            if (includeNonLocalFiles)
                            {
                                retVal++;
                            }
                            else if (audioFileStatus.IsPresentLocally)
                            {
                                retVal++;
                            }
                        }
                        break;

                    case AudioFileTypes.EmergencyAnnouncement:
                        foreach (AudioFileStatus audioFileStatus in _emergencyAnnouncementAudioFileDictionary.Values)
                        {
                            if (includeNonLocalFiles)
                            {
                                retVal++;
                            }
                            else if (audioFileStatus.IsPresentLocally)
                            {
                                retVal++;
                            }
                        }
                        break;

                    case AudioFileTypes.VOIPPrompt:
                        foreach (AudioFileStatus audioFileStatus in _voipPromptsAudioFileDictionary.Values)
                        {
                            if (includeNonLocalFiles)
                            {
                                retVal++;
                            }
                            else if (audioFileStatus.IsPresentLocally)
                            {
                                retVal++;
                            }
                        }
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Linear search of the universe by exact, case-sensitive key equality; returns the first
        /// match, or null with no project loaded or no match.
        /// </summary>
        public static AudioFile GetAudioFileFromUniverse(AudioFileStatus audioFileStatus)
        {
            AudioFile retVal = null;
            if (BL.Project.Universe != null)
            {
                foreach (AudioFile audioFile in BL.Project.Universe.AudioFiles)
                {
                    if (audioFile.FilenameAndRelativePath == audioFileStatus.FilenameAndRelativePath)
                    {
                        retVal = audioFile;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Unlike GetAudioFileWithoutAddingToUniverse, this adds a new record to the universe when
        /// none matches, so calling it changes the project. A null status gives null.
        /// </summary>
        public static AudioFile GetAudioFile(AudioFileStatus audioFileStatus)
        {
            if (audioFileStatus != null)
            {
                AudioFile retVal = GetAudioFileFromUniverse(audioFileStatus);

                if (retVal != null)
                    return retVal;

                retVal =
                    new AudioFile
                    {
                        AudioFileType = audioFileStatus.AudioFileType,
                        FilenameAndRelativePath = audioFileStatus.FilenameAndRelativePath
                    };

                BL.Managers.AudioFileManager.AddAudioFileToUniverse(retVal);
                return retVal;
            }
            return null;
        }

        /// <summary>
        /// Returns the universe record if there is one, otherwise a new AudioFile that the universe
        /// does not hold.
        /// </summary>
        public static AudioFile GetAudioFileWithoutAddingToUniverse(AudioFileStatus audioFileStatus)
        {
            if (audioFileStatus != null)
            {
                var retVal = GetAudioFileFromUniverse(audioFileStatus);
                if (retVal != null)
                    return retVal;

                AudioFile tempAudioFile =
                    new AudioFile
                    {
                        AudioFileType = audioFileStatus.AudioFileType,
                        FilenameAndRelativePath = audioFileStatus.FilenameAndRelativePath
                    };

                return tempAudioFile;
            }
            return null;
        }


        public static bool IsAudioFileInUniverse(AudioFileStatus audioFileStatus)
        {
            if (GetAudioFileFromUniverse(audioFileStatus) != null)
                return true;

            return false;
        }

        /// <summary>
        /// Looks only in the dictionary named by the record's type, so a key stored under another
        /// type's dictionary is not found.
        /// </summary>
        public static AudioFileStatus GetAudioFileStatus(AudioFile audioFile)
        {
            if (audioFile != null)
            {
                switch (audioFile.AudioFileType)
                {
                    case AudioFileTypes.Preamble:
                        if (_preambleAudioFileDictionary.ContainsKey(audioFile.FilenameAndRelativePath))
                        {
                            return _preambleAudioFileDictionary[audioFile.FilenameAndRelativePath];
                        }
                        break;

                    case AudioFileTypes.RecordedAnnouncement:
                        if (_recordedAnnouncementAudioFileDictionary.ContainsKey(audioFile.FilenameAndRelativePath))
                        {
                            return _recordedAnnouncementAudioFileDictionary[audioFile.FilenameAndRelativePath];
                        }
                        break;

                    case AudioFileTypes.EmergencyAnnouncement:
                        if (_emergencyAnnouncementAudioFileDictionary.ContainsKey(audioFile.FilenameAndRelativePath))
                        {
                            return _emergencyAnnouncementAudioFileDictionary[audioFile.FilenameAndRelativePath];
                        }
                        break;

                    case AudioFileTypes.VOIPPrompt:
                        if (_voipPromptsAudioFileDictionary.ContainsKey(audioFile.FilenameAndRelativePath))
                        {
                            return _voipPromptsAudioFileDictionary[audioFile.FilenameAndRelativePath];
                        }
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Gathers the distinct AudioFile objects a world plays: its own recorded-announcement page
        /// codes, those of other worlds with a zone here, emergency message entries, nurse-call
        /// elements, VTP files, audio elements of TTS sequences, recorded-announcement schedule
        /// events, MS-1 preambles and prompts, telco line preambles and prompts, and paging station
        /// preambles. List.Contains keeps each object once, at the cost of a linear check per add.
        /// </summary>
        public static List<AudioFile> GetAllAudioFilesInWorld(World world)
        {
            var list = new List<AudioFile>();

            foreach (PageCode pageCode in world.PageCodes)
            {
                if (pageCode.IsRecordedAnnouncement)
                {
                    foreach (PageCodeAudioFile pageCodeAudioFile in pageCode.PageCodeAudioFiles)
                    {
                        if (!list.Contains(pageCodeAudioFile.AudioFile))
                        {
                            list.Add(pageCodeAudioFile.AudioFile);
                        }
                    }
                }
            }

            // Page codes of other worlds count only when at least one of their zones belongs to
            // this world.
            foreach (World world_ in BL.Project.Universe.Worlds)
            {
                if (world_ != world)
                {
                    foreach (PageCode otherPageCode in world_.PageCodes)
                    {
                        if (otherPageCode.IsRecordedAnnouncement)
                        {
                            bool pageCodeIncludedInList = false;
                            foreach (Zone zone in otherPageCode.Zones)
                            {
                                if (zone.World == world)
                                {
                                    pageCodeIncludedInList = true;
                                    break;
                                }
                            }
                            if (pageCodeIncludedInList)
                            {
                                foreach (PageCodeAudioFile otherPageCodeAudioFile in otherPageCode.PageCodeAudioFiles)
                                {
                                    if (!list.Contains(otherPageCodeAudioFile.AudioFile))
                                    {
                                        list.Add(otherPageCodeAudioFile.AudioFile);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (EmergencyMessage emergencyMessage in world.EmergencyMessages)
            {
                foreach (EmergencyMessageAudioFile emergencyMessageAudioFile in emergencyMessage.EmergencyMessageAudioFiles)
                {
                    // Only entries with a zero pause duration are collected here, whereas
                    // IsAudioFileUsedEmergencyMessages counts every entry.
                    if (emergencyMessageAudioFile.PauseDurationInSeconds == 0 && !list.Contains(emergencyMessageAudioFile.AudioFile))
                    {
                        list.Add(emergencyMessageAudioFile.AudioFile);
                    }
                }
            }

            foreach (TTS1 tts1 in world.TTS1s)
            {
                foreach (NurseCallGroup nurseCallGroup in tts1.NurseCallGroups)
                {
                    foreach (NurseCallRule rule in nurseCallGroup.Rules)
                    {
                        foreach (NurseCallSequenceElement element in rule.SequenceElements)
                        {
                            switch (element.ElementType)
                            {
                                case NurseCallElementType.AudioFile:
                                    if (!list.Contains(element.AudioFile))
                                    {
                                        list.Add(element.AudioFile);
                                    }
                                    break;

                                case NurseCallElementType.AudioFileRange:
                                    foreach (AudioFile elementAudioFile in element.AudioFiles.Values)
                                    {
                                        if (!list.Contains(elementAudioFile))
                                        {
                                            list.Add(elementAudioFile);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            foreach (VTPAudioFile vtpAudioFile in world.VTPAudioFiles)
            {
                if (!list.Contains(vtpAudioFile.AudioFile))
                {
                    list.Add(vtpAudioFile.AudioFile);
                }
            }

            foreach (TTSSequence ttsSequence in world.TTSSequences)
            {
                foreach (TTSElement ttsElement in ttsSequence.Elements)
                {
                    if (ttsElement.IsAudioFile && !list.Contains(ttsElement.AudioFile))
                    {
                        list.Add(ttsElement.AudioFile);
                    }
                }
            }

            foreach (ScheduleEvent scheduleEvent in world.ScheduleEvents)
            {
                var recordedAnnouncementEvent = scheduleEvent as RecordedAnnouncementEvent;
                if (recordedAnnouncementEvent != null)
                {
                    foreach (RecordedAnnouncementAudioFile recordedAnnouncementAudioFile in recordedAnnouncementEvent.AnnouncementList)
                    {
                        if (!list.Contains(recordedAnnouncementAudioFile.AudioFile))
                        {
                            list.Add(recordedAnnouncementAudioFile.AudioFile);
                        }
                    }
                }
            }

            foreach (MS1 ms1 in world.MS1s)
            {
                // Preambles here come from PreambleManager.GetAssignedPreambles, whereas
                // IsAudioFileUsedPreambles reads ms1.Preambles directly.
                foreach (Preamble ms1Preamble in BL.Managers.PreambleManager.GetAssignedPreambles(ms1))
                {
                    if (ms1Preamble.AudioFile != null && !list.Contains(ms1Preamble.AudioFile))
                    {
                        list.Add(ms1Preamble.AudioFile);
                    }
                }

                foreach (VoicePrompt ms1VoicePrompt in ms1.VoIPPrompts)
                {
                    if (ms1VoicePrompt.AudioFile != null && !list.Contains(ms1VoicePrompt.AudioFile))
                    {
                        list.Add(ms1VoicePrompt.AudioFile);
                    }
                }
            }

            foreach (TelcoDevice telcoDevice in BL.Managers.WorldManager.GetWorldTelcoDevices(world))
            {
                foreach (TelcoLine telcoLine in telcoDevice.Lines)
                {
                    foreach (Preamble linePreamble in BL.Managers.PreambleManager.GetTelcoLinePreambles(telcoLine))
                    {
                        if (linePreamble.AudioFile != null && !list.Contains(linePreamble.AudioFile))
                        {
                            list.Add(linePreamble.AudioFile);
                        }
                    }

                    foreach (VoicePrompt lineVoicePrompt in telcoLine.VoicePrompts)
                    {
                        if (lineVoicePrompt.AudioFile != null && !list.Contains(lineVoicePrompt.AudioFile))
                        {
                            list.Add(lineVoicePrompt.AudioFile);
                        }
                    }
                }
            }

            foreach (PagingStation pagingStation in world.PagingStations)
            {
                foreach (Preamble stationPreamble in BL.Managers.PreambleManager.GetAssignedPreambles(pagingStation))
                {
                    if (stationPreamble.AudioFile != null && !list.Contains(stationPreamble.AudioFile))
                    {
                        list.Add(stationPreamble.AudioFile);
                    }
                }
            }
            
            return list;
        }

        /// <summary>
        /// Wraps the single name in a one-item list and defers to the list version.
        /// </summary>
        public static bool CanAudioFileBePlayedBackWithoutRetrieval(string audioFile)
        {
            return CanAudioFileListBePlayedBackWithoutRetrieval(new List<string>() { audioFile });
        }

        public static bool CanAudioFileListBePlayedBackWithoutRetrieval(List<string> audioFiles)
        {
            return false;
        }



        /// <summary>
        /// Records the elements available only remotely in the shared _audioFilesToRetrieve list,
        /// replacing whatever the previous call stored, and returns a player built from all the
        /// elements, remote or not. Elements without a status are skipped.
        /// </summary>
        public static AudioFilePlayer PrepareAudioFileListForPlayback(List<AudioFileElement> elements)
        {
            _audioFilesToRetrieve.Clear();

            // We need to cycle through all the audio files and collect
            // those that are only available remotely.
            foreach (AudioFileElement element in elements)
            {
                if (element.AudioFileStatus != null && element.AudioFileStatus.Location == AudioFileLocation.RemoteOnly)
                {
                    _audioFilesToRetrieve.Add(element.AudioFileStatus);
                }
            }

            // Always...
            return new AudioFilePlayer(elements);
        }


        /// <summary>
        /// Chooses the dictionary by a leading separator plus the type folder name, so the key must
        /// start with a separator, as keys built from RepositoryPath do. Example: \P\a.wav is
        /// looked up among preambles when the preamble folder is named P. Prefixes are tried in the
        /// order preamble, recorded, emergency, VoIP, and null is returned when nothing matches.
        /// </summary>
        public static AudioFileStatus GetAudioFileStatus(string filenameAndRelativePath)
        {
            if (filenameAndRelativePath.StartsWith(Path.DirectorySeparatorChar + PreamblesRootDirectory))
            {
                if (_preambleAudioFileDictionary.ContainsKey(filenameAndRelativePath))
                {
                    return _preambleAudioFileDictionary[filenameAndRelativePath];
                }
            }
            else if (filenameAndRelativePath.StartsWith(Path.DirectorySeparatorChar + RecordedAnnouncementsRootDirectory))
            {
                if (_recordedAnnouncementAudioFileDictionary.ContainsKey(filenameAndRelativePath))
                {
                    return _recordedAnnouncementAudioFileDictionary[filenameAndRelativePath];
                }
            }
            else if (filenameAndRelativePath.StartsWith(Path.DirectorySeparatorChar + EmergencyAnnouncementsRootDirectory))
            {
                if (_emergencyAnnouncementAudioFileDictionary.ContainsKey(filenameAndRelativePath))
                {
                    return _emergencyAnnouncementAudioFileDictionary[filenameAndRelativePath];
                }
            }
            else if (filenameAndRelativePath.StartsWith(Path.DirectorySeparatorChar + VOIPPromptsRootDirectory))
            {
                if (_voipPromptsAudioFileDictionary.ContainsKey(filenameAndRelativePath))
                {
                    return _voipPromptsAudioFileDictionary[filenameAndRelativePath];
                }
            }
            return null;
        }

        public static AudioFileStatus GetAudioFileStatus(AudioFileTypes audioFileType, string filenameAndPartialRelativePath)
        {
            AudioFileStatus retVal = null;
            string baeFolder = string.Empty;
            switch (audioFileType)
            {
                case AudioFileTypes.EmergencyAnnouncement:
                    baeFolder = EmergencyAnnouncementsRootDirectory;
                    break;

                case AudioFileTypes.Preamble:
                    baeFolder = PreamblesRootDirectory;
                    break;

                case AudioFileTypes.RecordedAnnouncement:
                    baeFolder = RecordedAnnouncementsRootDirectory;
                    break;

                case AudioFileTypes.VOIPPrompt:
                    baeFolder = VOIPPromptsRootDirectory;
                    break;
            }

            // A type outside the four leaves the folder empty, and null is returned without a
            // lookup.
            if (baeFolder.Length > 0)
            {
                // Builds the same key form as above. Example: type Preamble, root "P" and "Sub/a.wav" give "/P/Sub/a.wav".
                retVal = GetAudioFileStatus(string.Format("{0}{1}{0}{2}", Path.DirectorySeparatorChar, baeFolder, filenameAndPartialRelativePath));
            }
            return retVal;
        }

        /// <summary>
        /// Returns full base paths built from RepositoryPath, or null for a type outside the four.
        /// </summary>
        public static string GetBasePathForAudioFileType(AudioFileTypes audioFileType)
        {
            switch (audioFileType)
            {
                case AudioFileTypes.RecordedAnnouncement:
                    return RecordedAnnouncementsPath;

                case AudioFileTypes.Preamble:
                    return PreamblesPath;

                case AudioFileTypes.EmergencyAnnouncement:
                    return EmergencyAnnouncementsPath;

                case AudioFileTypes.VOIPPrompt:
                    return VOIPPromptsPath;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Leading backslash and slash characters are trimmed, so both the key form \P\a.wav and
        /// the partial form P\a.wav work. Prefixes are tried in the order preamble, recorded,
        /// emergency, VoIP, and anything else counts as a recorded announcement.
        /// </summary>
        public static AudioFileTypes GetAudioFileType(string filenameAndRelativePath)
        {
            string trimmedPath = filenameAndRelativePath.TrimStart(Path.DirectorySeparatorChar, '/');

            if (trimmedPath.StartsWith(PreamblesRootDirectory))
                return AudioFileTypes.Preamble;

            if (trimmedPath.StartsWith(RecordedAnnouncementsRootDirectory))
                return AudioFileTypes.RecordedAnnouncement;

            if (trimmedPath.StartsWith(EmergencyAnnouncementsRootDirectory))
                return AudioFileTypes.EmergencyAnnouncement;

            if (trimmedPath.StartsWith(VOIPPromptsRootDirectory))
                return AudioFileTypes.VOIPPrompt;

            return AudioFileTypes.RecordedAnnouncement;
        }

        /// <summary>
        /// Drops each entry that is Missing or RemoteOnly, downgrades LocalAndRemote to LocalOnly,
        /// keeps LocalOnly entries, and then adds Missing entries for universe files whose key is
        /// absent. Example: a universe file \P\a.wav with no disk copy ends as a fresh Missing
        /// entry and raises AudioFileAdded. No events are raised for the dropped entries.
        /// </summary>
        public static void ResetAudioFileStatesAndLoadAudioFileInformationFromDB()
        {
            lock (_audioFileServiceLock)
            {
                var audioFilesToRemove = new List<AudioFileStatus>();

                var dictionaries = new[]
                {
                    _preambleAudioFileDictionary,
                    _recordedAnnouncementAudioFileDictionary,
                    _emergencyAnnouncementAudioFileDictionary,
                    _voipPromptsAudioFileDictionary
                };

                foreach (Dictionary<string, AudioFileStatus> dictionary in dictionaries)
                {
                    foreach (AudioFileStatus audioFileStatus in dictionary.Values)
                    {
                        switch (audioFileStatus.Location)
                        {
                            case AudioFileLocation.LocalAndRemote:
                                audioFileStatus.Location = AudioFileLocation.LocalOnly;
                                break;

                            case AudioFileLocation.Missing:
                            case AudioFileLocation.RemoteOnly:
                                // Removal is deferred to the loop below because the dictionary is
                                // being enumerated here; the same list is reused and cleared for
                                // each dictionary.
                                audioFilesToRemove.Add(audioFileStatus);
                                break;
                        }
                    }

                    foreach (AudioFileStatus audioFileStatus in audioFilesToRemove)
                    {
                        dictionary.Remove(audioFileStatus.FilenameAndRelativePath);
                    }

                    audioFilesToRemove.Clear();
                }
            }

            // Runs after the first lock block ends; AddAudioFilesFromDatabase takes the lock
            // itself.
            AddAudioFilesFromDatabase();
        }

        /// <summary>
        /// Compares the argument's extension, ignoring case, with each SupportedExtensions entry:
        /// a.WAV passes and a.wav.bad does not. Passing a bare extension such as .wav also works.
        /// </summary>
        public static bool ExtensionIsSupported(string filename)
        {
            string extension = Path.GetExtension(filename);

            foreach (string supportedExtension in SupportedExtensions)
            {
                if (supportedExtension.Equals(extension, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Per-file limits in seconds times 1000: preambles at 10 s give 10000, recorded
        /// announcements at 1800 s give 1800000. Types outside the four give 0.
        /// </summary>
        public static int GetMaximumLengthInMillisecondsForAudioFileType(AudioFileTypes audioFileTypes)
        {
            switch (audioFileTypes)
            {
                case AudioFileTypes.Preamble:
                    return PreambleMaximumLengthPerFileInSeconds * 1000;

                case AudioFileTypes.RecordedAnnouncement:
                    return RecordedAnnouncementMaximumLengthPerFileInSeconds * 1000;

                case AudioFileTypes.EmergencyAnnouncement:
                    return EmergencyMessageMaximumLengthPerFileInSeconds * 1000;

                case AudioFileTypes.VOIPPrompt:
                    return VoIPPromptMaximumLengthPerFileInSeconds * 1000;

                default:
                    return 0;
            }
        }

        public static int GetMaximumLengthInSecondsForAudioFileType(AudioFileTypes audioFileTypes)
        {
            switch (audioFileTypes)
            {
                case AudioFileTypes.Preamble:
                    return PreambleMaximumLengthPerFileInSeconds;

                case AudioFileTypes.RecordedAnnouncement:
                    return RecordedAnnouncementMaximumLengthPerFileInSeconds;

                case AudioFileTypes.EmergencyAnnouncement:
                    return EmergencyMessageMaximumLengthPerFileInSeconds;

                case AudioFileTypes.VOIPPrompt:
                    return VoIPPromptMaximumLengthPerFileInSeconds;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Accepts only uncompressed PCM (format code 1) at 8 or 16 bits with at most two channels,
        /// and requires BlockAlign to equal channels times bytes per sample. Example: 16-bit stereo
        /// needs BlockAlign 4, 8-bit mono needs 1. A missing format chunk fails; the sample rate is
        /// not examined.
        /// </summary>
        public static bool CheckAudioFileFormatting(TeltetiaWaveFile waveFile)
        {
            var format = waveFile.FormatSubchunk;

            if (format == null ||
                format.AudioFormat != 1 ||
                (format.BitsPerSample != 8 && format.BitsPerSample != 16) ||
                format.NumChannels > 2 ||
                (format.BitsPerSample == 8 && format.BlockAlign != format.NumChannels) ||
                (format.BitsPerSample == 16 && format.BlockAlign != 2 * format.NumChannels))
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Private Event definitions

        /// <summary>
        /// The class is static, so these events are raised with a null sender and empty arguments.
        /// </summary>
        private static void OnBeginUpdate()
        {
            // Propagate the event forward....
            if (BeginUpdate != null)
            {
                BeginUpdate.Invoke(null, EventArgs.Empty);
            }
        }

        private static void OnEndUpdate()
        {
            // Propagate the event forward....
            if (EndUpdate != null)
            {
                EndUpdate.Invoke(null, EventArgs.Empty);
            }
        }

        private static void OnAudioFileLocationChanged(AudioFileStatus audioFileChanged)
        {
            // Propagate the event forward....
            if (AudioFileLocationChanged != null)
            {
                AudioFileLocationChanged.Invoke(audioFileChanged);
            }
        }

        /// <summary>
        /// An event raised when an audio file has been added to the repository.
        /// </summary>
        /// <param name="audioFileAdded"></param>
        private static void OnAudioFileAdded(AudioFileStatus audioFileAdded)
        {
            // Propagate the event forward....
            if (AudioFileAdded != null)
            {
                AudioFileAdded.Invoke(audioFileAdded);
            }
        }

        /// <summary>
        /// An event raised when an audio file has been removed from the repository.
        /// </summary>
        /// <param name="audioFileDeleted"></param>
        private static void OnAudioFileDeleted(AudioFileStatus audioFileDeleted)
        {
            // Propagate the event forward....
            if (AudioFileDeleted != null)
            {
                AudioFileDeleted.Invoke(audioFileDeleted);
            }
        }

        /// <summary>
        /// Handlers receive the old copy first and the re-keyed live object second.
        /// </summary>
        private static void OnAudioFileMoved(AudioFileStatus previousAudioFile, AudioFileStatus newAudioFile)
        {
            // Propagate the event forward....
            if (AudioFileMoved != null)
            {
                AudioFileMoved.Invoke(previousAudioFile, newAudioFile);
            }
        }

        private static void OnAudioFileRenamed(AudioFileStatus previousAudioFile, AudioFileStatus newAudioFile)
        {
            // Propagate the event forward....
            if (AudioFileRenamed != null)
            {
                AudioFileRenamed.Invoke(previousAudioFile, newAudioFile);
            }
        }

        #endregion

        #region Public Time formatting methods

        /// <summary>
        /// Example: prefix Used, 12.5 and 60 give Used 12.50s/60.00s; the 0 alignment adds no
        /// padding. The current culture's decimal separator is used.
        /// </summary>
        public static string GetFormattedTimeStringFromSeconds(string prefixText, decimal seconds, int totalSeconds)
        {
            return string.Format(CapacityTimeFormatString, prefixText, seconds, totalSeconds);
        }

        public static string GetFormattedTimeStringFromSeconds(decimal lengthInSeconds)
        {
            return string.Format(TimeFormatString, lengthInSeconds);
        }

        /// <summary>
        /// Divides by 1000M in decimal, so prefix Length and 2500 ms give Length: 2.50s.
        /// </summary>
        public static string GetFormattedTimeStringFromMilliseconds(string prefixText, int lengthInMilliseconds)
        {
            decimal tmpNumber = lengthInMilliseconds / 1000M;

            return string.Format(TimeFormatStringWithPrefix, prefixText, tmpNumber);
        }

        /// <summary>
        /// 1234 ms becomes 1.234 and is shown as 1.23s.
        /// </summary>
        public static string GetFormattedTimeStringFromMilliseconds(int lengthInMilliseconds)
        {
            double tmpNumber = (double)lengthInMilliseconds / 1000.0;

            return string.Format(TimeFormatString, tmpNumber);
        }

        #endregion

        #region Public Constants

        /// <summary>
        /// The one lock object for every locked section here; Monitor is reentrant, so the nested
        /// add calls made while it is held on the same thread do not block.
        /// </summary>
        private static readonly object _audioFileServiceLock = new object();

        public const string WavefileExtension = ".wav";

        #endregion

        #region Public Repository Paths

        /// <summary>
        /// Public and writable, so other code can change the array entries at run time;
        /// ExtensionIsSupported reads it on every call.
        /// </summary>
        public static string[] SupportedExtensions =
        {
            WavefileExtension
        };

        /// <summary>
        /// Type folder names are read from the current MS1 settings once, during static
        /// initialization, and are not read again if those settings change. Every key, base path
        /// and type lookup depends on them.
        /// </summary>
        public static string PreamblesRootDirectory = MS1ConfigurationSettings.CurrentSettings.PreamblesFoldername;
        public static string RecordedAnnouncementsRootDirectory = MS1ConfigurationSettings.CurrentSettings.RecordedAnnouncementsFoldername;
        public static string EmergencyAnnouncementsRootDirectory = MS1ConfigurationSettings.CurrentSettings.EmergencyAnnouncementsFoldername;
        public static string VOIPPromptsRootDirectory = MS1ConfigurationSettings.CurrentSettings.VOIPPromptsFoldername;
    
        public const string PagingCreatorAudioFilesRoot = "Audio Files";

        #endregion

        #region Private Sate Variables

        private static bool _initialised = false;
        /// <summary>
        /// Null until InitialiseService sets it.
        /// </summary>
        private static string _repositoryPath = null;

        /// <summary>
        /// Overwritten by each PrepareAudioFileListForPlayback call.
        /// </summary>
        private static List<AudioFileStatus> _audioFilesToRetrieve = new List<AudioFileStatus>();

        #endregion



        #region Time formatting Strings
        public const string TimeFormatString = "{0:0.00}s";
        public const string TimeFormatStringWithPrefix = "{0}: {1:0.00}s";
        public const string CapacityTimeFormatString = "{0} {1, 0:0.00}s/{2, 0:0.00}s";


        #endregion

        #region Recorded Announcement Sample Rates / Bits Per Sample

        /// <summary>
        /// The sample rate of Preamble audio files
        /// </summary>
        public const uint PreambleSampleRate = 48000;

        /// <summary>
        /// The sample rate of Recorded Announcement audio files
        /// </summary>
        public const uint RecordedAnnouncementSampleRate = 48000;

        /// <summary>
        /// The sample rate of Emergency Announcement audio files
        /// </summary>
        public const uint EmergencyAnnouncementSampleRate = 16000;

        /// <summary>
        /// The sample rate of VOIP Prompt audio files
        /// </summary>
        public const uint VOIPPromptSampleRate = 8000;

        /// <summary>
        /// The bit rate of Preamble audio files
        /// </summary>
        public const ushort PreambleBitsPerSample = 16;

        /// <summary>
        /// The bit rate of Recorded Announcement audio files
        /// </summary>
        public const ushort RecordedAnnouncementBitsPerSample = 16;

        /// <summary>
        /// The bit rate of Emergency Announcement audio files
        /// </summary>
        public const ushort EmergencyAnnouncementBitsPerSample = 16;

        /// <summary>
        /// The bit rate of VOIP Prompt audio files
        /// </summary>
        public const ushort VOIPPromptBitsPerSample = 16;

        /// <summary>
        /// The number of audio channels of Preamble audio files
        /// </summary>
        public const ushort PreambleNumberOfAudioChannels = 1;

        /// <summary>
        /// The number of audio channels of Recorded Announcement audio files
        /// </summary>
        public const ushort RecordedAnnouncementNumberOfAudioChannels = 1;

        /// <summary>
        /// The number of audio channels of Emergency Announcement audio files
        /// </summary>
        public const ushort EmergencyAnnouncementNumberOfAudioChannels = 1;

        /// <summary>
        /// The number of audio channels of VOIP Prompt audio files
        /// </summary>
        public const ushort VOIPPromptNumberOfAudioChannels = 1;
        #endregion

        #region Audio File Maximum Lengths

        /// <summary>
        /// Limits in seconds; GetMaximumLengthInMillisecondsForAudioFileType multiplies them by
        /// 1000.
        /// </summary>
        public const int PreambleMaximumLengthPerFileInSeconds = 10;

        public const int RecordedAnnouncementMaximumLengthPerFileInSeconds = 1800;

        public const int EmergencyMessageMaximumLengthPerFileInSeconds = 120;

        public const int VoIPPromptMaximumLengthPerFileInSeconds = 120;

        #endregion

        #region Audio File Dictionaries

        /// <summary>
        /// A dictionary that stores a key for all the available recorded announcement audio files in the audio file service.
        /// </summary>
        private static Dictionary<string, AudioFileStatus> _recordedAnnouncementAudioFileDictionary = null;

        /// <summary>
        /// A dictionary that stores a key for all the available pre-amble audio files in the audio file service.
        /// </summary>
        private static Dictionary<string, AudioFileStatus> _preambleAudioFileDictionary = null;

        /// <summary>
        /// A dictionary that stores a key for all the available emergency announcement audio files in the audio file service.
        /// </summary>
        private static Dictionary<string, AudioFileStatus> _emergencyAnnouncementAudioFileDictionary = null;

        /// <summary>
        /// A dictionary that stores a key for all the available VOIP Prompt files in the audio file service.
        /// </summary>
        private static Dictionary<string, AudioFileStatus> _voipPromptsAudioFileDictionary = null;
               
        #endregion

        #region Private backing variables for public properties

        /// <summary>
        /// Backing value for Updating; changing it only through the setter keeps BeginUpdate and
        /// EndUpdate paired.
        /// </summary>
        private static bool _updating = false;

        #endregion

        #region Public Properties

        public static bool Initialised
        {
            get
            {
                return _initialised;
            }
        }

        public static bool Updating
        {
            get
            {
                return _updating;
            }
            set
            {
                // Raises BeginUpdate on a change from false to true and EndUpdate on a change from
                // true to false; setting the current value raises nothing.
                if (_updating != value)
                {
                    _updating = value;

                    if (_updating)
                    {
                        OnBeginUpdate();
                    }
                    else
                    {
                        OnEndUpdate();
                    }
                }
            }
        }

        public static string RepositoryPath
        {
            get
            {
                return _repositoryPath;
            }
            // A plain setter: changing the path does not rescan or re-key the index.
            set
            {
                _repositoryPath = value;
            }
        }

        public static string PreamblesPath
        {
            get
            {
                // With RepositoryPath still null these return just a separator and the folder
                // name, because string concatenation treats null as empty.
                return RepositoryPath + Path.DirectorySeparatorChar + PreamblesRootDirectory;
            }
        }

        public static string RecordedAnnouncementsPath
        {
            get
            {
                return RepositoryPath + Path.DirectorySeparatorChar + RecordedAnnouncementsRootDirectory;
            }
        }

        public static string EmergencyAnnouncementsPath
        {
            get
            {
                return RepositoryPath + Path.DirectorySeparatorChar + EmergencyAnnouncementsRootDirectory;
            }
        }

        public static string VOIPPromptsPath
        {
            get
            {
                return RepositoryPath + Path.DirectorySeparatorChar + VOIPPromptsRootDirectory;
            }
        }


        #endregion

        /// <summary>
        /// True if any of the four dictionaries holds a Missing entry, the kind
        /// ReplaceMissingAudioFiles tries to fill.
        /// </summary>
        public static bool ContainsMissingAudioFiles
        {
            get
            {
                return (
                    from af in _preambleAudioFileDictionary.Values where af.Location == AudioFileLocation.Missing select af).Any() ||
                    (from af1 in _recordedAnnouncementAudioFileDictionary.Values where af1.Location == AudioFileLocation.Missing select af1).Any() ||
                    (from af2 in _emergencyAnnouncementAudioFileDictionary.Values where af2.Location == AudioFileLocation.Missing select af2).Any() ||
                    (from af3 in _voipPromptsAudioFileDictionary.Values where af3.Location == AudioFileLocation.Missing select af3).Any();
            }
        }

        /// <summary>
        /// True if any entry in the four dictionaries reports IsPresentLocally as false.
        /// </summary>
        public static bool ContainsRemoteOnlyAudioFiles
        {
            get
            {
                return (
                    from af in _preambleAudioFileDictionary.Values where !af.IsPresentLocally select af).Any() ||
                    (from af1 in _recordedAnnouncementAudioFileDictionary.Values where !af1.IsPresentLocally select af1).Any() ||
                    (from af2 in _emergencyAnnouncementAudioFileDictionary.Values where !af2.IsPresentLocally select af2).Any() ||
                    (from af3 in _voipPromptsAudioFileDictionary.Values where !af3.IsPresentLocally select af3).Any();
            }
        }
    }
}
