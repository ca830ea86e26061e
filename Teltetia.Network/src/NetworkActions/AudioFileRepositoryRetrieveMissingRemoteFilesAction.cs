/*
 * Downloads over FTP the audio files that a remote repository lists but the local repository lacks
 * or holds in a different form. The downloaded files are kept in four category lists. The remote
 * index is fetched and deserialized. Each remote entry is then compared by relative path, byte
 * length and CRC32 against the local descriptions given to the constructor, and only mismatches
 * are downloaded. A small state machine drives the work: the first pass registers the action with
 * ConfigServerService, the second runs the whole download, and finishing unregisters it. Progress
 * is reported through PercentageComplete, and callers read the results from the Retrieved
 * properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.Services;
using Teltetia.Network.FTP;
using Teltetia.Network.AudioFiles;
using Teltetia.Network.Settings;
using Teltetia.Network.Config;
using Teltetia.Framework.Xml;

namespace Teltetia.Network.NetworkActions
{
    public class AudioFileRepositoryRetrieveMissingRemoteFilesAction : NetworkAction, IConfigAction
    {
        /// <summary>
        /// Progress share reached once every selected file has been attempted. The last ten percent
        /// is set only when no download failed, so a run with a missing file stops at 90 or below.
        /// </summary>
        const float PercentageCompleteOnceAllAudioFilesHaveBeenSent = 90;
        
        /// <summary>
        /// Starts as WaitingToExecute, the enum's zero value, because nothing assigns the field
        /// before the state machine first runs.
        /// </summary>
        AudioFileRepositoryRetrieveMissingRemoteFilesState _audioFileRepositoryRetrieveMissingRemoteFilesState;
        private enum AudioFileRepositoryRetrieveMissingRemoteFilesState : int
        {
            WaitingToExecute,
            WaitingToFinishWavFileUpload,
            Abort,
            Done,
        }

        #region Privates

        /// <summary>
        /// Prefix joined directly to each local relative path with no separator added, so it must
        /// end with one if the relative paths do not begin with one.
        /// </summary>
        string _audioFileRepositoryPath = string.Empty;

        DeviceTypeId _mb1 = DeviceTypeId.Empty; //in

        System.Net.IPAddress _ipaddress; //in
        string _username; //in
        string _password; //in
        int  _portNumber; //in
        bool _enableSsl;  //in
        List<AudioFileDescription> _preambles; //in
        List<AudioFileDescription> _recordedAnnouncements; //in
        List<AudioFileDescription> _voipPrompts; //in
        List<AudioFileDescription> _emergencyAnnouncements; //in
        List<RetrievedAudioFile> _retrievedPreambles = null; //out
        List<RetrievedAudioFile> _retrievedRecordedAnnouncements = null; //out
        List<RetrievedAudioFile> _retrievedVOIPPrompts = null; //out
        List<RetrievedAudioFile> _retrievedEmergencyAnnouncements = null; //out
        #endregion

        #region Publics
        /// <summary>
        /// Stores the arguments as given, so the description lists are shared with the caller and
        /// are read only later, when the remote list is compared against them. A null description
        /// list makes that comparison throw as soon as the remote list has an entry of the same
        /// category.
        /// </summary>
        public AudioFileRepositoryRetrieveMissingRemoteFilesAction(byte world, DeviceTypeId mb1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, List<AudioFileDescription> preambles, List<AudioFileDescription> recordedAnnouncements, List<AudioFileDescription> voipPrompts, List<AudioFileDescription> emergencyMessages, string audioFileRepositoryPath)
        {
            World = world;

            _mb1 = mb1;

            _ipaddress = ipAddress;
            _username = username;
            _password = password;
            _portNumber = portNumber;
            _enableSsl = enableSsl;

            _audioFileRepositoryPath = audioFileRepositoryPath;

            _preambles = preambles;
            _recordedAnnouncements = recordedAnnouncements;
            _voipPrompts = voipPrompts;
            _emergencyAnnouncements = emergencyMessages;

            SetStatusBit(NetworkActionStatus.Initialised);
        }
        
        public IPAddress IPAddress
        {
            get { return _ipaddress;  }
        }

        public string UserName
        {
            get { return _username; }
        }

        public string Password
        {
            get { return _password; }
        }

        public int PortNumber
        {
            get { return _portNumber; }
        }
        
        public DeviceTypeId MB1
        {
            get { return _mb1; }
        }

        /// <summary>
        /// Created on first read, so it is never null, and downloaded preambles are appended
        /// through this getter. Unlike the other three Retrieved lists it has no setter.
        /// </summary>
        public List<RetrievedAudioFile> RetrievedPreambles
        {
            get
            {
                if (_retrievedPreambles == null)
                {
                    _retrievedPreambles = new List<RetrievedAudioFile>();
                }
                return _retrievedPreambles;
            }
        }

        public List<RetrievedAudioFile> RetrievedEmergencyAnnouncements
        {
            get
            {
                if (_retrievedEmergencyAnnouncements == null)
                {
                    _retrievedEmergencyAnnouncements = new List<RetrievedAudioFile>();
                }
                return _retrievedEmergencyAnnouncements;
            }
            // Assigning null is allowed; the next read replaces it with a new empty list. The same
            // holds for the two properties below.
            set { _retrievedEmergencyAnnouncements = value; }
        }

        public List<RetrievedAudioFile> RetrievedVOIPPrompts
        {
            get
            {
                if (_retrievedVOIPPrompts == null)
                {
                    _retrievedVOIPPrompts = new List<RetrievedAudioFile>();
                }
                return _retrievedVOIPPrompts;
            }
            set { _retrievedVOIPPrompts = value; }
        }

        public List<RetrievedAudioFile> RetrievedRecordedAnnouncements
        {
            get
            {
                if (_retrievedRecordedAnnouncements == null)
                {
                    _retrievedRecordedAnnouncements = new List<RetrievedAudioFile>();
                }
                return _retrievedRecordedAnnouncements;
            }
            set { _retrievedRecordedAnnouncements = value; }
        }
        #endregion

        #region Private Functions

        //This function returns True if all of the retrieved audio files were downloaded successfully.
        private bool RetrieveRemoteAudioFiles()
        {
            // Set by any failed download. The loops still go on to the remaining files rather than
            // stopping at the first failure.
            bool missingFile = false;

            //FTP in the audio files.

            //Open the FTP connecton
            FTPConnection ftpConnection = new FTPConnection(_ipaddress, _portNumber, _username, _password, MS1ConfigurationSettings.CurrentSettings.RemoteDownloadAudioFilesRootFolder, _enableSsl);

            byte[] remoteAudioFileListData = ftpConnection.RetreiveFileFromServer(MS1ConfigurationSettings.CurrentSettings.RemoteAudioFileList);
            // When no data came back and ResultOfLastOperation is still Undefined, the connection
            // recorded no FTP status at all, so the run fails at once and no list is touched.
            if (remoteAudioFileListData == null)
            {
                // A null result with an answer from the server (no file) is treated as "no remote list" and
                // continues with an empty list. In that case nothing is fetched, and the action
                // succeeds at 100 percent.
                if (ftpConnection.ResultOfLastOperation == System.Net.FtpStatusCode.Undefined)
                    return false;
            }
            MS1AudioFileList remoteAudioFileList;
            if (remoteAudioFileListData == null)
            {
                remoteAudioFileList = new MS1AudioFileList(); //create a new empty list
            }
            else
            {
                // Parses the downloaded bytes as an MS1AudioFileList XML document.
                remoteAudioFileList = GenericXmlStreamer.RunDeSerialization<MS1AudioFileList>(new MemoryStream(remoteAudioFileListData));
            }

            List<RemoteAudioFile> preamblesToRetrieve = new List<RemoteAudioFile>();
            List<RemoteAudioFile> recordedAnnouncementsToRetrieve = new List<RemoteAudioFile>();
            List<RemoteAudioFile> voipPromptsToRetrieve = new List<RemoteAudioFile>();
            List<RemoteAudioFile> emergencyMessagesToRetrieve = new List<RemoteAudioFile>();
            // Fills the four lists with the remote entries that have no matching local copy.
            // Entries that match are skipped entirely.
            GenerateListsOfAudioFilesToRetrieve(remoteAudioFileList, preamblesToRetrieve, recordedAnnouncementsToRetrieve, voipPromptsToRetrieve, emergencyMessagesToRetrieve);
            

            // The total is zero when nothing needs fetching. The loops below then never run, so
            // the percentage division is never reached with a zero divisor.
            int numberOfAudioFilesToBeSent = preamblesToRetrieve.Count + recordedAnnouncementsToRetrieve.Count + voipPromptsToRetrieve.Count + emergencyMessagesToRetrieve.Count;
            int numberAudioFilesCompletedTransfer = 0;
            
            foreach (RemoteAudioFile remoteAudioFile in preamblesToRetrieve)
            {
                byte[] remoteFileData = ftpConnection.RetreiveFileFromServer(remoteAudioFile.FilenameAndRelativePath);
                if (remoteFileData == null)
                {
                    NetworkServiceConsole.LogToConsole(this, "Failed to get preamble: " + remoteAudioFile.FilenameAndRelativePath);
                    missingFile = true;
                }
                else
                {
                    // Only successful downloads reach the result lists, so a failed file simply
                    // has no entry there.
                    RetrievedPreambles.Add(new RetrievedAudioFile(remoteAudioFile, ref remoteFileData));
                }
                numberAudioFilesCompletedTransfer++;
                // Progress is scaled into the first 90 percent and truncated. For example, after 3
                // of 4 files it is 90 * 3 / 4 = 67.5, stored as 67. Failed files count as
                // completed, so the figure reaches 90 even when some data is missing.
                PercentageComplete = (int)((PercentageCompleteOnceAllAudioFilesHaveBeenSent * numberAudioFilesCompletedTransfer) / (float)numberOfAudioFilesToBeSent);
                
            }

            foreach (RemoteAudioFile remoteAudioFile in recordedAnnouncementsToRetrieve)
            {
                byte[] remoteFileData = ftpConnection.RetreiveFileFromServer(remoteAudioFile.FilenameAndRelativePath);
                if (remoteFileData == null)
                {
                    NetworkServiceConsole.LogToConsole(this, "Failed to get recorded announcement: " + remoteAudioFile.FilenameAndRelativePath);
                    missingFile = true;
                }
                else
                {
                    RetrievedRecordedAnnouncements.Add(new RetrievedAudioFile(remoteAudioFile, ref remoteFileData));
                }
                numberAudioFilesCompletedTransfer++;
                PercentageComplete = (int)((PercentageCompleteOnceAllAudioFilesHaveBeenSent * numberAudioFilesCompletedTransfer) / (float)numberOfAudioFilesToBeSent);
            }

            foreach (RemoteAudioFile remoteAudioFile in voipPromptsToRetrieve)
            {
                byte[] remoteFileData = ftpConnection.RetreiveFileFromServer(remoteAudioFile.FilenameAndRelativePath);
                if (remoteFileData == null)
                {
                    NetworkServiceConsole.LogToConsole(this, "Failed to get voip prompt: " + remoteAudioFile.FilenameAndRelativePath);
                    missingFile = true;
                }
                else
                {
                    RetrievedVOIPPrompts.Add(new RetrievedAudioFile(remoteAudioFile, ref remoteFileData));
                }
                numberAudioFilesCompletedTransfer++;
                PercentageComplete = (int)((PercentageCompleteOnceAllAudioFilesHaveBeenSent * numberAudioFilesCompletedTransfer) / (float)numberOfAudioFilesToBeSent);
            }

            foreach (RemoteAudioFile remoteAudioFile in emergencyMessagesToRetrieve)
            {
                byte[] remoteFileData = ftpConnection.RetreiveFileFromServer(remoteAudioFile.FilenameAndRelativePath);
                if (remoteFileData == null)
                {
                    NetworkServiceConsole.LogToConsole(this, "Failed to get emergency announcement: " + remoteAudioFile.FilenameAndRelativePath);
                    missingFile = true;
                }
                else
                {
                    RetrievedEmergencyAnnouncements.Add(new RetrievedAudioFile(remoteAudioFile, ref remoteFileData));
                }
                numberAudioFilesCompletedTransfer++;
                PercentageComplete = (int)((PercentageCompleteOnceAllAudioFilesHaveBeenSent * numberAudioFilesCompletedTransfer) / (float)numberOfAudioFilesToBeSent);
            }

            if (!missingFile)
            {
                PercentageComplete = 100;
            }

            // True only when every file selected for download arrived. An empty selection counts
            // as success.
            return !missingFile;
        }

        /// <summary>
        /// Each category is compared only against the local descriptions of the same category, so
        /// an identical file listed under a different category is still downloaded.
        /// </summary>
        void GenerateListsOfAudioFilesToRetrieve(MS1AudioFileList remoteAudioFileList, 
            List<RemoteAudioFile> preamblesToRetrieve,
            List<RemoteAudioFile> recordedAnnouncementsToRetrieve,
            List<RemoteAudioFile> voipPromptsToRetrieve,
            List<RemoteAudioFile> emergencyMessagesToRetrieve)
        {
            foreach (RemoteAudioFile file in remoteAudioFileList.Preambles)
            {
                if (!LocalFileMatchesRemote(file, _preambles))
                {
                    preamblesToRetrieve.Add(file);
                }
            }

            foreach (RemoteAudioFile file in remoteAudioFileList.RecordedAnnouncements)
            {
                if (!LocalFileMatchesRemote(file, _recordedAnnouncements))
                {
                    recordedAnnouncementsToRetrieve.Add(file);
                }
            }

            foreach (RemoteAudioFile file in remoteAudioFileList.VOIPPrompts)
            {
                if (!LocalFileMatchesRemote(file, _voipPrompts))
                {
                    voipPromptsToRetrieve.Add(file);
                }
            }

            foreach (RemoteAudioFile file in remoteAudioFileList.EmergencyAnnouncements)
            {
                if (!LocalFileMatchesRemote(file, _emergencyAnnouncements))
                {
                    emergencyMessagesToRetrieve.Add(file);
                }
            }
        }

        /// <summary>
        /// Returns true only when the first local entry with the same relative path has the remote
        /// length and CRC. The path comparison is ordinal and case-sensitive, and a later entry
        /// with the same path is never examined. No matching path, or a mismatch on the first one,
        /// gives false, which marks the file for download.
        /// </summary>
        bool LocalFileMatchesRemote(RemoteAudioFile remoteFile, List<AudioFileDescription> localFiles)
        {
            foreach (AudioFileDescription localFile in localFiles)
            {
                if (localFile.FilenameAndRelativePath == remoteFile.FilenameAndRelativePath)
                {
                    string fullPathToLocalFile = _audioFileRepositoryPath + localFile.FilenameAndRelativePath;
                    // The length is checked first, so the whole file is read for the CRC only when
                    // the sizes agree. Both helpers return 0 when the file cannot be read, so an
                    // unreadable local file matches only a remote entry whose length and CRC are
                    // both 0.
                    if (remoteFile.LengthInBytes != GetFileSizeInBytes(fullPathToLocalFile) || remoteFile.CRC != ComputeAudioFileCRC(fullPathToLocalFile))
                    {
                        //local file doesn't match, so leave
                        break;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives the length of the local file, or 0 when one of the caught exceptions occurs. A
        /// missing file ends here because FileInfo.Length throws FileNotFoundException, which is an
        /// IOException.
        /// </summary>
        uint GetFileSizeInBytes(string fullFilenameAndPath)
        {
            try
            {
                FileInfo localFileInfo = new FileInfo(fullFilenameAndPath);

                return Convert.ToUInt32(localFileInfo.Length);
            }
            catch (System.UnauthorizedAccessException) { } //In all of the catches below we'll fold thru and return 0
            catch (System.Security.SecurityException) { }
            catch (System.ArgumentNullException) { }
            catch (System.IO.PathTooLongException) { }
            catch (System.NotSupportedException) { }
            catch (System.ArgumentException) { }
            catch (System.IO.IOException) { }
            
            return 0;
        }
        
        /// <summary>
        /// Reads the whole local file into memory in one call and returns its CRC32. The result is
        /// 0 if the file does not exist, cannot be read, or the single Read returns fewer bytes
        /// than the file length.
        /// </summary>
        uint ComputeAudioFileCRC(string fullFilenameAndPath)
        {
            uint remoteCRC = 0;
            FileStream localFileStream = null;
            byte[] localFileData = null;
            try
            {
                FileInfo localFileInfo = new FileInfo(fullFilenameAndPath);

                if (localFileInfo.Exists)
                {
                    localFileStream = localFileInfo.OpenRead();

                    localFileData = new byte[localFileInfo.Length];
                    if (localFileStream.Read(localFileData, 0, (int)localFileInfo.Length) == (int)localFileInfo.Length)
                    {
                        remoteCRC = CRC32.ComputeCRC(localFileData, true);
                    }
                }
            }
            catch (System.UnauthorizedAccessException) {} //In all of the catches below we'll fold thru and return 0
            catch (System.Security.SecurityException) { }
            catch (System.ArgumentNullException) { }
            catch (System.IO.PathTooLongException) { }
            catch (System.NotSupportedException) { }
            catch (System.ArgumentOutOfRangeException) { }
            catch (System.ArgumentException) { }
            catch (System.ObjectDisposedException) { }
            catch (System.IO.IOException) { }
            finally
            {
                // Closing in finally releases the file handle on the success path and on every
                // caught exception.
                if (localFileStream != null) localFileStream.Close();
                localFileData = null;
            }

            return remoteCRC;
        }
        
        #endregion
        #region State Machine



        /// <summary>
        /// Loops until the state is Done, taking one state step per pass. Normally it takes two
        /// passes: the first registers with ConfigServerService and moves on, the second performs
        /// the whole download and marks the action Finished, adding Failed when any file is
        /// missing. Each pass then checks the retry limit and, once IsFinished is set, unregisters
        /// and returns.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while (_audioFileRepositoryRetrieveMissingRemoteFilesState != AudioFileRepositoryRetrieveMissingRemoteFilesState.Done)
            {
                switch (_audioFileRepositoryRetrieveMissingRemoteFilesState)
                {
                    case AudioFileRepositoryRetrieveMissingRemoteFilesState.WaitingToExecute:
                        // Registration happens before any FTP traffic, and the IsFinished exit
                        // below pairs it with UnregisterConfigAction.
                        ConfigServerService.RegisterConfigAction(this);
                        ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositoryRetrieveMissingRemoteFilesState.WaitingToFinishWavFileUpload);
                        break;
                        
                    case AudioFileRepositoryRetrieveMissingRemoteFilesState.WaitingToFinishWavFileUpload:
                        // A failed download is not retried here. Both outcomes end in Done, and
                        // only the status bits differ.
                        if (RetrieveRemoteAudioFiles())
                        {
                            ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositoryRetrieveMissingRemoteFilesState.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        else
                        {
                            ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositoryRetrieveMissingRemoteFilesState.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                            SetStatusBit(NetworkActionStatus.Failed);
                        }
                        break;

                    case AudioFileRepositoryRetrieveMissingRemoteFilesState.Abort:
                        // Abort only moves to Done. The Finished and Failed bits were already set
                        // by AbortAction, the only place that enters Abort, so the IsFinished
                        // check below still unregisters.
                        ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositoryRetrieveMissingRemoteFilesState.Done);
                        break;

                }

                // Reaching DefaultRetryLimit forces Done with the Finished and
                // FailedTooManyRetries bits, whatever state the pass ended in.
                if (RetryCount == NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    SetStatusBit(NetworkActionStatus.Finished);
                    SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositoryRetrieveMissingRemoteFilesState.Done);
                }

                if(IsFinished)
                {
                    ConfigServerService.UnregisterConfigAction(this);
                    return;
                }
            }
        }

        void ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositoryRetrieveMissingRemoteFilesState newState)
        {
            _audioFileRepositoryRetrieveMissingRemoteFilesState = newState;
        }
        #endregion
        #region IConfigAction

        /// <summary>
        /// Sets the state to Abort and marks the action Failed and Finished, so the state machine's
        /// next IsFinished check unregisters it and returns.
        /// </summary>
        public void AbortAction()
        {
            ChangeConfigServerFTPSynchroniseRemoteAudioFileRepositoryState(AudioFileRepositoryRetrieveMissingRemoteFilesState.Abort);
            SetStatusBit(NetworkActionStatus.Failed);
            SetStatusBit(NetworkActionStatus.Finished);
        }

        #endregion
        #region NetworkAction

        #endregion
    }
}
