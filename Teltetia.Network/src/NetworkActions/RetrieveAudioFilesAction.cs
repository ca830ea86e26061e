/*
 * Downloads a list of remote audio files from a device's FTP server into memory, storing each one
 * as a RetrievedAudioFile in FilesRetrieved. The constructor only stores connection details and
 * the request list. All the work happens when RunNetworkActionStateMachine is called, which loops
 * until the state reaches Done. The first state opens one connection rooted at the current audio
 * files folder and fetches the first file. Each pass through RetrievingFiles then reports progress
 * for the file just fetched and fetches the next one. The position in the request list is worked
 * out from the count of FilesRetrieved, so the two lists must stay in step.
 */
using System.Collections.Generic;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.AudioFiles;
using Teltetia.Network.Config;
using Teltetia.Network.FTP;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Downloads the given remote files one at a time over a single connection, stopping at the
    /// first failure.
    /// </summary>
    public class RetrieveAudioFilesAction : NetworkAction, IConfigAction
    {
        private DeviceTypeId _ms1;

        //Keep track of current state
        ConfigServerFTPRetrieveAudioFilesState _state;
        private string _username;
        private string _password;
        private IPAddress _ipAddress;
        /// <summary>
        /// Starts empty and grows by one entry per successful download. The state machine uses its
        /// count minus one as the index of the last completed request, so it must not be changed by
        /// anything else while the action runs.
        /// </summary>
        private List<RetrievedAudioFile> _filesRetrieved = new List<RetrievedAudioFile>();
        private List<RemoteAudioFile> _audioFilesToRetrieve;
        /// <summary>
        /// Set by the state machine before each call to RetrieveFileFromMB1, which takes the path
        /// to fetch from it.
        /// </summary>
        private RemoteAudioFile _fileBeingCurrentlyRetrieved;
        private enum ConfigServerFTPRetrieveAudioFilesState
        {
            WaitingToExecute,
            RetrievingFiles,
            Abort,
            Done,
        }

        /// <summary>
        /// Created once in WaitingToExecute and reused for every later download. It stays null when
        /// the request list is empty.
        /// </summary>
        private FTPConnection _ftpConnection;
        private int _portNumber;
        private bool _enableSsl;

        #region Public Methods
        /// <summary>
        /// Keeps a reference to the caller's request list rather than a copy, so that list is what
        /// the state machine indexes. No connection is opened here.
        /// </summary>
        public RetrieveAudioFilesAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, List<RemoteAudioFile> audioFilesToRetrieve)
        {
			World = world;
			IPAddress = ipAddress;
			Username = username;
			Password = password;
			MS1 = ms1;
			FilesToRetrieve = audioFilesToRetrieve;
            _portNumber = portNumber;
            _enableSsl = enableSsl;
        }

        public DeviceTypeId MS1
        {
            get { return _ms1; }
            private set { _ms1 = value; }
        }
        public IPAddress IPAddress
        {
            get { return _ipAddress; }
            private set { _ipAddress = value; }
        }

        public string Username
        {
            get { return _username; }
            private set { _username = value; }
        }

        public string Password
        {
            get { return _password; }
            private set { _password = value; }
        }

        public int PortNumber
        {
            get
            {
                return _portNumber;
            }
        }

        public List<RemoteAudioFile> FilesToRetrieve
        {
            get { return _audioFilesToRetrieve; }
            private set { _audioFilesToRetrieve = value; }
        }

        public List<RetrievedAudioFile> FilesRetrieved
        {
            get { return _filesRetrieved; }
            private set { _filesRetrieved = value; }
        }

        private RemoteAudioFile FileBeingCurrentlyRetrieved
        {
            get { return _fileBeingCurrentlyRetrieved; }
            set { _fileBeingCurrentlyRetrieved = value; }
        }

        private FTPConnection FTPConnection
        {
            get { return _ftpConnection; }
            set { _ftpConnection = value; }
        }
        #endregion

        #region Private State Methods
        /// <summary>
        /// An empty file that returns a non-null empty array still counts as retrieved.
        /// </summary>
        private bool RetrieveFileFromMB1()
        {
            // The path is relative to the folder the connection was rooted at. A null result
            // counts as a failure.
            byte[] contents = FTPConnection.RetreiveFileFromServer(FileBeingCurrentlyRetrieved.FilenameAndRelativePath);
            if (contents != null)
            {
                // Each result keeps the RemoteAudioFile it was requested as, together with the
                // downloaded bytes.
                FilesRetrieved.Add(new RetrievedAudioFile(FileBeingCurrentlyRetrieved, ref contents));
                return true;
            }
            return false;
        }
        #endregion

        #region State Machine Update
        protected override void RunNetworkActionStateMachine()
        {
            // Only a change of state to Done ends this loop. It checks neither IsFinished nor a
            // retry limit.
            while (_state != ConfigServerFTPRetrieveAudioFilesState.Done)
            {
                switch (_state)
                {
                    case ConfigServerFTPRetrieveAudioFilesState.WaitingToExecute:
                        // An empty request list finishes at once with no connection opened.
                        if (FilesToRetrieve.Count > 0)
                        {
                            FTPConnection = new FTPConnection(IPAddress, PortNumber, Username, Password, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentAudioFilesRootFolder, _enableSsl);
                            FileBeingCurrentlyRetrieved = FilesToRetrieve[0];
                            // If the first file fails, the run ends with FilesRetrieved still
                            // empty.
                            if (!RetrieveFileFromMB1())
                            {
                                ChangeConfigServerFTPRetrieveAudioFilesState(ConfigServerFTPRetrieveAudioFilesState.Done);
                                SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                            }
                            else
                            {
                                ChangeConfigServerFTPRetrieveAudioFilesState(ConfigServerFTPRetrieveAudioFilesState.RetrievingFiles);
                            }
                        }
                        else
                        {
                            ChangeConfigServerFTPRetrieveAudioFilesState(ConfigServerFTPRetrieveAudioFilesState.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        break;
                    case ConfigServerFTPRetrieveAudioFilesState.RetrievingFiles:
                        // Each completed file adds one entry to FilesRetrieved, so its count gives
                        // the position just completed.
                        int fileNumWeJustCompleted = FilesRetrieved.Count - 1;
                        if (FilesToRetrieve.Count > 1)
                        {
                            // Example: after the file at index 2 of 5, progress is 100 * 2 / 4 =
                            // 50 percent; the first file reports 0.
                            PercentageComplete = (int)(100.0f * fileNumWeJustCompleted / (FilesToRetrieve.Count - 1));
                        }
                        else
                        {
                            PercentageComplete = 100;
                        }
                        // Example: with 3 requests, after the third download FilesRetrieved.Count
                        // is 3, so the index is 2. That equals 3 - 1, so the action finishes with
                        // progress already set to 100.
                        if (fileNumWeJustCompleted == FilesToRetrieve.Count - 1)
                        {
                            SetStatusBit(NetworkActionStatus.Finished);
                            ChangeConfigServerFTPRetrieveAudioFilesState(ConfigServerFTPRetrieveAudioFilesState.Done);
                        }
                        else
                        {
                            //Go to the next file
                            FileBeingCurrentlyRetrieved = FilesToRetrieve[fileNumWeJustCompleted + 1];
                            // On success the state stays RetrievingFiles, so the next pass reports
                            // progress for this file and moves on. On failure the run ends, and
                            // files already downloaded remain in FilesRetrieved.
                            if (!RetrieveFileFromMB1())
                            {
                                ChangeConfigServerFTPRetrieveAudioFilesState(ConfigServerFTPRetrieveAudioFilesState.Done);
                                SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                            }
                        }
                        break;
                    // Abort sets Failed but not Finished.
                    case ConfigServerFTPRetrieveAudioFilesState.Abort:
                        SetStatusBit(NetworkActionStatus.Failed);
                        ChangeConfigServerFTPRetrieveAudioFilesState(ConfigServerFTPRetrieveAudioFilesState.Done);
                        break;
                    case ConfigServerFTPRetrieveAudioFilesState.Done:
                        break;
                }
            }
        }
        #endregion State Machine Update

        /// <summary>
        /// This is the only place that writes _state; both the state machine and AbortAction go
        /// through it.
        /// </summary>
        private void ChangeConfigServerFTPRetrieveAudioFilesState(ConfigServerFTPRetrieveAudioFilesState newState)
        {
            _state = newState;
        }


        #region Public Interact Action Methods
        /// <summary>
        /// Only sets the Abort state. The state machine then sets Failed and moves to Done on its
        /// next pass through the switch, leaving progress and FilesRetrieved as they were.
        /// </summary>
        public void AbortAction()
        {
            ChangeConfigServerFTPRetrieveAudioFilesState(ConfigServerFTPRetrieveAudioFilesState.Abort);
        }
        #endregion

    }
}
