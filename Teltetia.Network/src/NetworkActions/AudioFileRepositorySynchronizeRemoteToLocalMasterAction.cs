/*
 * Brings a remote FTP audio file repository in line with the local audio file dictionaries passed
 * in, then records the result in the remote audio file list XML. RunNetworkActionStateMachine
 * registers the action with ConfigServerService, calls SynchronizeRepositories once, sets the
 * Finished status bit (with Failed when the sync fails) and unregisters. SynchronizeRepositories
 * downloads and parses the remote list. GenerateListsOfAudioFilesToSend then reconciles each of
 * the four categories through ReconcileRemoteListofAudioFiles, which deletes stale or
 * CRC-mismatched remote files and queues uploads. Each queued file is then uploaded and appended
 * to the list, which is written back only if every upload succeeded.
 */
using System.Collections.Generic;
using System.Net;
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Teltetia.Network.AudioFiles;
using Teltetia.Network.Config;
using Teltetia.Network.FTP;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class AudioFileRepositorySynchronizeRemoteToLocalMasterAction : NetworkAction, IConfigAction
    {
        #region Private Fields
        /// <summary>
        /// Uploads scale progress into 0..90, and 100 is set only after the updated list XML is
        /// written. With 10 files to send, the value after 3 of them is (int)(90*3/10) = 27.
        /// </summary>
        private const float PercentageCompleteOnceAllAudioFilesHaveBeenSent = 90;

        /// <summary>
        /// The local root is prepended directly to each relative path with no separator inserted,
        /// so the joined path depends on how the two strings are formed.
        /// </summary>
        private string _audioFileRepositoryPath = string.Empty;

        /// <summary>
        /// The connection details are stored by the constructor and reused for every FTPConnection
        /// the sync opens.
        /// </summary>
        System.Net.IPAddress _ipaddress;
        string _username;
        string _password;
        DeviceTypeId    _ms1;
        private int _portNumber;
        private bool _enableSsl;

        //Keep track of current state
        AudioFileRepositorySynchronizeRemoteToLocalMasterActionState _configServerFTPSynchroniseRemoteAudioFileRepositoryState;
        /// <summary>
        /// The machine starts at WaitingToExecute because the state field is never assigned before
        /// the first loop, and that member is the enum's default value.
        /// </summary>
        private enum AudioFileRepositorySynchronizeRemoteToLocalMasterActionState
        {
            WaitingToExecute,
            WaitingToFinishWavFileUpload,
            Abort,
            Done,
        }
        uint _configVersion;
        ConfigId _configId;
        private System.DateTime _dateOfGeneration;
        /// <summary>
        /// These hold the local audio files per category, keyed by relative path. The keys are
        /// matched against remote FilenameAndRelativePath values, and the values supply the files
        /// to upload.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, AudioFileDescription> _preambles;
        private System.Collections.Generic.Dictionary<string, AudioFileDescription> _recordedAnnouncements;
        private System.Collections.Generic.Dictionary<string, AudioFileDescription> _voipPrompts;
        private System.Collections.Generic.Dictionary<string, AudioFileDescription> _emergencyAnnouncements;

        #endregion


        #region Public Properties

        /// <summary>
        /// Only stores its arguments; no connection is made until the state machine runs. The
        /// dictionaries are kept by reference, so changes the caller makes to them before the run
        /// are seen by the sync.
        /// </summary>
        public AudioFileRepositorySynchronizeRemoteToLocalMasterAction(byte world, DeviceTypeId mb1, System.Net.IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, uint configVersion, ConfigId configId, System.DateTime dateOfGeneration, Dictionary<string, AudioFileDescription> preambles, Dictionary<string, AudioFileDescription> recordedAnnouncements, Dictionary<string, AudioFileDescription> voipPrompts, Dictionary<string, AudioFileDescription> emergencyMessages, string audioFileRepositoryPath)
		{
            World = world;
            _ms1 = mb1;
            _ipaddress = ipAddress;
            _username = username;
            _password = password;
            _portNumber = portNumber;
            _enableSsl = enableSsl;

            _audioFileRepositoryPath = audioFileRepositoryPath;

            // These values are only exposed through properties; SynchronizeRepositories fills the
            // list header from ConfigServerService instead.
            _configVersion = configVersion;
            _configId = configId;
            _dateOfGeneration = dateOfGeneration;
            _preambles = preambles;
            _recordedAnnouncements = recordedAnnouncements;
            _voipPrompts = voipPrompts;
            _emergencyAnnouncements = emergencyMessages;


            // Marks the action as Initialised so it can be run.
            SetStatusBit(NetworkActionStatus.Initialised);
        }

        public System.Net.IPAddress IPAddress
        {
            get { return _ipaddress; }
        }

        public string UserName
        {
            get { return _username; }
        }

        public string Password
        {
            get { return _password; }
        }

        public DeviceTypeId MS1
        {
            get
            {
                return _ms1;
            }
        }

        public uint ConfigVersion
        {
            get
            {
                return _configVersion;
            }
        }

        public ConfigId ConfigId
        {
            get
            {
                return _configId;
            }
        }

        public System.DateTime DateOfGeneration
        {
            get { return _dateOfGeneration; }
        }

        #endregion

        #region Private Helper Methods
        //Do the full Sync

        /// <summary>
        /// Connect to the audio file repository and retrieve the audioFileList.xml
        /// Clean up the repository as we go, deleting files that are not in the provided list of files.
        /// Send files that are in the provided list but not in the remote audio file list
        /// </summary>
        private bool SynchronizeRepositories()
        {
            // This connection is rooted at the current audio files folder and is used here only to
            // read the existing list.
            FTPConnection ftpConnection = new FTPConnection(IPAddress, _portNumber, UserName, Password, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentAudioFilesRootFolder, _enableSsl);

            //First, grab the remote file
            byte[] retrievedXmlData = ftpConnection.RetreiveFileFromServer(MS1ConfigurationSettings.CurrentSettings.RemoteAudioFileList);
            // A null result with Undefined status is treated as a fatal connection failure. A null
            // result with any other status is taken to mean the list does not exist yet.
            if ((retrievedXmlData == null) && (ftpConnection.ResultOfLastOperation == System.Net.FtpStatusCode.Undefined))
            {
                //Fatal error, return
                return false;
            }
            MS1AudioFileList currentRemoteList;
            if (retrievedXmlData == null)
            {
                //New file!
                currentRemoteList = new MS1AudioFileList();
            }
            else
            {
                //See if we can parse
                currentRemoteList = GenericXmlStreamer.RunDeSerialization<MS1AudioFileList>(new System.IO.MemoryStream(retrievedXmlData));
                // An unparsable list is replaced by an empty one, so reconciliation sees no remote
                // files. Nothing is deleted and every local file is queued for upload.
                if (currentRemoteList == null)
                {
                    NetworkServiceConsole.LogToConsole(this, "Something is wrong with the remote XML!");
                    //This file is garbage, lets try again...
                    currentRemoteList = new MS1AudioFileList();
                }
            }
            //Update version number, date, etc
            currentRemoteList.ConfigVersionNumber = ConfigServerService.VersionNo;
            // The header fields come from ConfigServerService's current version rather than from
            // the constructor arguments, and DateOfGeneration is taken from the compilation time.
            currentRemoteList.ProjectCompilationTime = ConfigServerService.CurrentConfigVersion .ProjectCompilationTime;
            currentRemoteList.DateOfGeneration = ConfigServerService.CurrentConfigVersion.ProjectCompilationTime;
            currentRemoteList.ProjectCreationTime = ConfigServerService.CurrentConfigVersion.ProjectCreationTime;
            currentRemoteList.SourceMachine = ConfigServerService.CurrentConfigVersion.SourceMachineId ;


            //Sync up!!
            bool failure = false;

            // A failed upload sets the failure flag but does not stop the loops, so later files
            // are still tried; the flag then blocks the final upload of the list.
            List<AudioFileDescription> preamblesToSend = new List<AudioFileDescription>();
            List<AudioFileDescription> recordedAnnouncementsToSend = new List<AudioFileDescription>();
            List<AudioFileDescription> voipPromptsToSend = new List<AudioFileDescription>();
            List<AudioFileDescription> emergencyAnnouncementsToSend = new List<AudioFileDescription>();

            // Reconciliation deletes stale remote files and trims the in-memory list before any
            // upload. The list written back therefore names only files that passed the CRC check
            // or were just uploaded.
            GenerateListsOfAudioFilesToSend(currentRemoteList, preamblesToSend, recordedAnnouncementsToSend, voipPromptsToSend, emergencyAnnouncementsToSend);


            // When the total is zero, every loop below is skipped, so the progress divisions never
            // divide by zero.
            int totalFilesToSend = preamblesToSend.Count + recordedAnnouncementsToSend.Count + voipPromptsToSend.Count + emergencyAnnouncementsToSend.Count;
            int numFilesSent = 0;
            //Now send whatever ones we need
            //Preambles
            ftpConnection = new FTPConnection(_ipaddress, _portNumber, _username, _password, MS1ConfigurationSettings.CurrentSettings.RemoteDownloadAudioFilesRootFolder, _enableSsl);
            // Uploads go through a connection rooted at the download audio files folder, while
            // reading and deleting used the current audio files folder. The updated list XML is
            // also written through this connection.
            foreach (AudioFileDescription preamble in preamblesToSend)
            {
                string fullFilenameAndPath = _audioFileRepositoryPath + preamble.FilenameAndRelativePath;
                if (!ftpConnection.SendFileToServer(fullFilenameAndPath, preamble.FilenameAndRelativePath))
                {
                    NetworkServiceConsole.LogToConsole(this, "Failed to send preamble: " + fullFilenameAndPath);
                    failure = true;
                }
                else
                {
                    // Only successful uploads are added, with size and CRC computed from the local
                    // copy. A failed file stays out of the list and is queued again on the next
                    // run.
                    currentRemoteList.Preambles.Add(new RemoteAudioFile(preamble.FilenameAndRelativePath, GetFileSizeInBytes(fullFilenameAndPath), MS1AudioFileList.ComputeAudioFileCRC(fullFilenameAndPath)));
                }
                // Failed files count toward progress too, so the value still reaches 90 when all
                // the loops end.
                ++numFilesSent;

                PercentageComplete = (int) (PercentageCompleteOnceAllAudioFilesHaveBeenSent*numFilesSent/totalFilesToSend);
            }
            //Recorded Announcements
            foreach (AudioFileDescription RecordedAnnouncements in recordedAnnouncementsToSend)
            {
                // Each recorded announcement upload is timed, and the elapsed milliseconds are
                // written to standard output after it completes.
                System.DateTime startTime = System.DateTime.Now;
                string fullFilenameAndPath = _audioFileRepositoryPath + RecordedAnnouncements.FilenameAndRelativePath;
                if (!ftpConnection.SendFileToServer(fullFilenameAndPath, RecordedAnnouncements.FilenameAndRelativePath))
                {
                    NetworkServiceConsole.LogToConsole(this, "Failed to send recorded announcement: " + fullFilenameAndPath);
                    failure = true;
                }
                else
                {
                    currentRemoteList.RecordedAnnouncements.Add(new RemoteAudioFile(RecordedAnnouncements.FilenameAndRelativePath, GetFileSizeInBytes(fullFilenameAndPath), MS1AudioFileList.ComputeAudioFileCRC(fullFilenameAndPath)));
                }
                ++numFilesSent;

                PercentageComplete = (int)(PercentageCompleteOnceAllAudioFilesHaveBeenSent * numFilesSent / totalFilesToSend);
                System.Console.WriteLine("Sent " + numFilesSent.ToString() + " of " + totalFilesToSend.ToString() +
                                  " in (" + System.DateTime.Now.Subtract(startTime).TotalMilliseconds.ToString() + " ms)");
            }
            //VOIP Prompts
            foreach (AudioFileDescription voipPrompt in voipPromptsToSend)
            {
                string fullFilenameAndPath = _audioFileRepositoryPath + voipPrompt.FilenameAndRelativePath;
                if (!ftpConnection.SendFileToServer(fullFilenameAndPath, voipPrompt.FilenameAndRelativePath))
                {
                    NetworkServiceConsole.LogToConsole(this, "Failed to send voip prompt: " + fullFilenameAndPath);
                    failure = true;
                }
                else
                {
                    currentRemoteList.VOIPPrompts.Add(new RemoteAudioFile(voipPrompt.FilenameAndRelativePath, GetFileSizeInBytes(fullFilenameAndPath), MS1AudioFileList.ComputeAudioFileCRC(fullFilenameAndPath)));
                }
                ++numFilesSent;
                PercentageComplete = (int)(PercentageCompleteOnceAllAudioFilesHaveBeenSent * numFilesSent / totalFilesToSend);
            }
            //Emergency Announcements
            foreach (AudioFileDescription emergencyAnnouncement in emergencyAnnouncementsToSend)
            {
                string fullFilenameAndPath = _audioFileRepositoryPath + emergencyAnnouncement.FilenameAndRelativePath;
                if (!ftpConnection.SendFileToServer(fullFilenameAndPath, emergencyAnnouncement.FilenameAndRelativePath))
                {
                    NetworkServiceConsole.LogToConsole(this, "Failed to send emergency message Audio File: " + fullFilenameAndPath);
                    failure = true;
                }
                else
                {
                    currentRemoteList.EmergencyAnnouncements.Add(new RemoteAudioFile(emergencyAnnouncement.FilenameAndRelativePath, GetFileSizeInBytes(fullFilenameAndPath), MS1AudioFileList.ComputeAudioFileCRC(fullFilenameAndPath)));
                }
                ++numFilesSent;
                PercentageComplete = (int)(PercentageCompleteOnceAllAudioFilesHaveBeenSent * numFilesSent / totalFilesToSend);
            }

            // The list is written only when every upload succeeded; otherwise no list is sent and
            // progress stays at or below 90.
            if (!failure)
            {
                //Now save an updated audioFileList.xml
                byte[] xmlContents = GenericXmlStreamer.RunSerializationToBytes(currentRemoteList);
                if (!ftpConnection.SendBufferToServer(xmlContents, MS1ConfigurationSettings.CurrentSettings.RemoteAudioFileList))
                {
                    failure = true;
                }
                if (!failure)
                {
                    PercentageComplete = 100;
                }
            }
            // True only when every upload and the list write succeeded.
            return !failure;
        }

        /// <summary>
        /// Returns the local file length as a uint, or 0 when one of the caught path or permission
        /// exceptions occurs; that 0 is then stored as the size in the list.
        /// </summary>
        private uint GetFileSizeInBytes(string fullFilenameAndPath)
        {
            try
            {
                System.IO.FileInfo file = new System.IO.FileInfo(fullFilenameAndPath);
                return System.Convert.ToUInt32(file.Length);                
            }
            catch (System.UnauthorizedAccessException)
            { }
            catch (System.Security.SecurityException)
            { }
            catch (System.ArgumentNullException)
            { }
            catch (System.IO.PathTooLongException)
            { }
            catch (System.NotSupportedException)
            { }
            catch (System.ArgumentException)
            { }

            return 0;
        }

        /// <summary>
        /// Each category gets a new connection rooted at the current audio files folder, so
        /// deletions act on that folder. The categories are reconciled in the same order in which
        /// their uploads later run.
        /// </summary>
        private void GenerateListsOfAudioFilesToSend(MS1AudioFileList remoteAudioFileList, List<AudioFileDescription> preamblesToSend, List<AudioFileDescription> recordedAnnouncementsToSend, List<AudioFileDescription> voipPromptsToSend, List<AudioFileDescription> emergencyAnnouncementsToSend)
        {
            FTPConnection ftpConnection = new FTPConnection(IPAddress, _portNumber, UserName, Password, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentAudioFilesRootFolder, _enableSsl);

            ReconcileRemoteListofAudioFiles(ftpConnection, remoteAudioFileList.Preambles, _preambles, preamblesToSend);

            ftpConnection = new FTPConnection(IPAddress, _portNumber, UserName, Password, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentAudioFilesRootFolder, _enableSsl);
            ReconcileRemoteListofAudioFiles(ftpConnection, remoteAudioFileList.RecordedAnnouncements, _recordedAnnouncements, recordedAnnouncementsToSend);

            ftpConnection = new FTPConnection(IPAddress, _portNumber, UserName, Password, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentAudioFilesRootFolder, _enableSsl);
            ReconcileRemoteListofAudioFiles(ftpConnection, remoteAudioFileList.VOIPPrompts, _voipPrompts, voipPromptsToSend);

            ftpConnection = new FTPConnection(IPAddress, _portNumber, UserName, Password, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentAudioFilesRootFolder, _enableSsl);
            ReconcileRemoteListofAudioFiles(ftpConnection, remoteAudioFileList.EmergencyAnnouncements, _emergencyAnnouncements, emergencyAnnouncementsToSend);
        }

        /// <summary>
        /// Works in two passes. The first trims remoteAudioFiles to the entries whose path exists
        /// locally and whose CRC matches, deleting the rest on the server. The second queues each
        /// local file that is not in the trimmed list.
        /// </summary>
        private void ReconcileRemoteListofAudioFiles(FTPConnection ftpConnection, List<RemoteAudioFile> remoteAudioFiles, Dictionary<string, AudioFileDescription> localWavefiles, List<AudioFileDescription> audioFilesToSend)
        {
            //Go through the remote list, and remove any file that's not in the local list...
            for (int i = remoteAudioFiles.Count - 1; i >= 0; i--)
            {
                // Walking backwards lets RemoveAt drop entry i without shifting the entries still
                // to be visited. With [a, b, c], removing b at index 1 leaves a at index 0 for the
                // next step.
                RemoteAudioFile remoteAudioFile = remoteAudioFiles[i];
                // The outcome of DeleteFile is not checked, so the entry leaves the in-memory list
                // either way.
                if (!localWavefiles.ContainsKey(remoteAudioFile.FilenameAndRelativePath))
                {
                    //File is in the remote but not supposed to be here!!  Delete it outright..., also remove from the remote list
                    ftpConnection.DeleteFile(remoteAudioFile.FilenameAndRelativePath);
                    remoteAudioFiles.RemoveAt(i);
                }
                else
                {
                    //Check if we're fine
                    AudioFileDescription localWavefile = localWavefiles[remoteAudioFile.FilenameAndRelativePath];
                    // The local CRC is computed from disk for every path present on both sides, so
                    // each run reads every such local file.
                    uint localCRC = MS1AudioFileList.ComputeAudioFileCRC(_audioFileRepositoryPath + localWavefile.FilenameAndRelativePath);
                    if (remoteAudioFile.CRC != localCRC)
                    {
                        //File is bad!! Delete it, ad then add it to the list of files to send...
                        ftpConnection.DeleteFile(remoteAudioFile.FilenameAndRelativePath);
                        remoteAudioFiles.RemoveAt(i);
                        // A file queued here is also missing from the trimmed list, so the second
                        // pass meets it again. The Contains check below keeps it from being queued
                        // twice.
                        audioFilesToSend.Add(localWavefile);
                    }
                }
            }

            //Now go through the list of local files, add those that are not already on the remote side to the list of files to send
            foreach (AudioFileDescription wavefile in localWavefiles.Values)
            {
                // The remote list is searched linearly for each local file, so the cost grows with
                // local count times remote count.
                bool foundWavefile = false;
                foreach (RemoteAudioFile remoteWavefile in remoteAudioFiles)
                {
                    if (remoteWavefile.FilenameAndRelativePath == wavefile.FilenameAndRelativePath)
                    {
                        foundWavefile = true;
                        break;
                    }
                }
                if (!foundWavefile)
                {
                    //Not found, add to the list of files to send...
                    if (!audioFilesToSend.Contains(wavefile))
                    {
                        audioFilesToSend.Add(wavefile);
                    }
                }
            }
        }

        /// <summary>
        /// Runs to completion in one call. The first iteration registers the action and advances
        /// the state, the second runs the whole sync synchronously and marks the action finished,
        /// and then the action unregisters and returns.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while (_configServerFTPSynchroniseRemoteAudioFileRepositoryState != AudioFileRepositorySynchronizeRemoteToLocalMasterActionState.Done)
            {
                switch (_configServerFTPSynchroniseRemoteAudioFileRepositoryState)
                {
                    case AudioFileRepositorySynchronizeRemoteToLocalMasterActionState.WaitingToExecute:
                        ConfigServerService.RegisterConfigAction(this);

                        ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositorySynchronizeRemoteToLocalMasterActionState.WaitingToFinishWavFileUpload);
                        break;
                    case AudioFileRepositorySynchronizeRemoteToLocalMasterActionState.WaitingToFinishWavFileUpload:
                        if (SynchronizeRepositories())
                        {
                            ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositorySynchronizeRemoteToLocalMasterActionState.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        else
                        {
                            ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositorySynchronizeRemoteToLocalMasterActionState.Done);
                            SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                        }
                        break;
                    // This state is reached when AbortAction set it before the switch read it. It
                    // only moves to Done, because AbortAction has already set the status bits.
                    case AudioFileRepositorySynchronizeRemoteToLocalMasterActionState.Abort:

                        ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositorySynchronizeRemoteToLocalMasterActionState.Done);
                        break;
                }
                //At any time check for retry counts too high
                if (RetryCount == NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    //This request just timed out!
                    SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.FailedTooManyRetries);
                    // The retry limit is checked with equality after each state step. Reaching it
                    // marks the action finished with FailedTooManyRetries and ends the loop.
                    ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositorySynchronizeRemoteToLocalMasterActionState.Done);
                }

                // Unregistration happens only on this path, before the method returns.
                if (IsFinished)
                {
                    ConfigServerService.UnregisterConfigAction(this);
                    return;
                }
            }
        }

        private void ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositorySynchronizeRemoteToLocalMasterActionState newState)
        {
            _configServerFTPSynchroniseRemoteAudioFileRepositoryState = newState;
        }
        #endregion

        #region Public Interact Action Methods


        /// <summary>
        /// Sets the Abort state and the Failed and Finished bits. The state is read only at the top
        /// of each loop iteration, so a SynchronizeRepositories call already running is not
        /// interrupted, and its outcome then replaces Abort with Done.
        /// </summary>
        public void AbortAction()
        {
            ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositorySynchronizeRemoteToLocalMasterActionState.Abort);
            SetStatusBit(NetworkActionStatus.Failed);
            SetStatusBit(NetworkActionStatus.Finished);
        }
        #endregion
    }
}
