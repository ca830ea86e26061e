/*
 * Fetches one file from a device over FTP. It tries RemoteFilenameAndFullPath first, and tries
 * LegacyRemoteFilenameAndFullPath only when the server reports the first file as unavailable.
 * RunNetworkActionStateMachine walks a private state enum. WaitingToExecute does the transfer or
 * transfers synchronously, CheckingResultOfRequest turns the retrieved bytes and the last FTP
 * status into status bits, and Done ends the loop. Every connection is built from the values
 * stored by the constructor, and the bytes are left in RetrievedFile for subclasses to expose.
 */
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.FTP;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Protocols;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public abstract class FTPFileRequestActionWithLegacyLocationSupport : NetworkAction
    {
        #region Properties

        public DeviceTypeId Device
        {
            get
            {
                return _device;
            }
            set
            {
                _device = value;
            }
        }

        public IPAddress IPAddress
        {
            get
            {
                return _ipAddress;
            }
            private set
            {
                _ipAddress = value;
            }
        }

        public string Username
        {
            get
            {
                return _username;
            }
            private set
            {
                _username = value;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            private set
            {
                _password = value;
            }
        }

        /// <summary>
        /// Stays null until a transfer returns data. CheckingResultOfRequest treats null as
        /// failure, and the state machine assigns the backing field directly.
        /// </summary>
        protected byte[] RetrievedFile
        {
            get
            {
                return _retrievedFile;
            }
            private set
            {
                _retrievedFile = value;
            }
        }

        internal string RemoteFilenameAndFullPath
        {
            get { return _remoteFilenameAndFullPath; }
            set { _remoteFilenameAndFullPath = value; }
        }

        /// <summary>
        /// The fallback location, used only after the primary path yields no file with status
        /// ActionNotTakenFileUnavailable. It is split into a directory part and a file name part
        /// the same way as the primary path.
        /// </summary>
        internal string LegacyRemoteFilenameAndFullPath
        {
            get { return _legacyRemoteFilenameAndFullPath; }
            set { _legacyRemoteFilenameAndFullPath = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores values, so a bad address, credential or path shows up only when
        /// RunNetworkActionStateMachine runs. The state field starts at its default,
        /// WaitingToExecute (0).
        /// </summary>
        internal FTPFileRequestActionWithLegacyLocationSupport(byte world, DeviceTypeId device, System.Net.IPAddress ipAddress, string username, string password, int portNumber, bool enableSsl, string remoteFilenameAndFullPath, string legacyRemoteFilenameAndFullPath)
        {
            World = world;
            Device = device;
            IPAddress = ipAddress;
            Username = username;
            Password = password;
            RemoteFilenameAndFullPath = remoteFilenameAndFullPath;
            LegacyRemoteFilenameAndFullPath = legacyRemoteFilenameAndFullPath;
            _portNumber = portNumber;
            _enableSsl = enableSsl;
        }

        #endregion

        #region Functions

        protected override void RunNetworkActionStateMachine()
        {
            // Each reachable case moves _state forward, so a normal run makes two passes: one to
            // fetch and one to classify the result.
            while (_state != FTPFileRequestActionWithLegacySupportState.Done)
            {
                switch (_state)
                {
                    // The connection opens on the directory part of the path and the transfer asks
                    // only for the file name part. For logs/system.log the working directory is
                    // logs and the requested name is system.log.
                    case FTPFileRequestActionWithLegacySupportState.WaitingToExecute:
                        // Create the FTP connection
                        _ftpConnection = new FTPConnection(this.IPAddress, _portNumber, this.Username, this.Password, System.IO.Path.GetDirectoryName(RemoteFilenameAndFullPath), _enableSsl);
                        // Attempt to get a file from the server
                        _retrievedFile = _ftpConnection.RetreiveFileFromServer(System.IO.Path.GetFileName(RemoteFilenameAndFullPath));

                        // Only a null result with status ActionNotTakenFileUnavailable (FTP 550)
                        // starts the legacy attempt. Any other null result goes straight to
                        // checking without trying the legacy path.
                        if (_retrievedFile == null && _ftpConnection.ResultOfLastOperation == System.Net.FtpStatusCode.ActionNotTakenFileUnavailable)
                        {
                            // The first connection is replaced here, so from now on
                            // ResultOfLastOperation reports the legacy attempt, and that is what
                            // CheckingResultOfRequest inspects.
                            _ftpConnection = new FTPConnection(this.IPAddress, _portNumber, this.Username, this.Password, System.IO.Path.GetDirectoryName(LegacyRemoteFilenameAndFullPath), _enableSsl);

                            // Attempt to get a file from the server
                            _retrievedFile = _ftpConnection.RetreiveFileFromServer(System.IO.Path.GetFileName(LegacyRemoteFilenameAndFullPath));
                            ChangeFTPFileRequestActionWithLegacySupportState(FTPFileRequestActionWithLegacySupportState.CheckingResultOfRequest);
                        }
                        else
                        {
                            ChangeFTPFileRequestActionWithLegacySupportState(FTPFileRequestActionWithLegacySupportState.CheckingResultOfRequest);
                        }
                        break;
                    case FTPFileRequestActionWithLegacySupportState.CheckingResultOfRequest:

                        // Reaching this branch means both locations were tried and the legacy
                        // attempt also returned 550. The outcome is logged with both paths and
                        // flagged FailedTooManyRetries.
                        if (_retrievedFile == null && _ftpConnection.ResultOfLastOperation == System.Net.FtpStatusCode.ActionNotTakenFileUnavailable)
                        {
                            NetworkServiceConsole.LogToConsole(this, "Unable to resolve regular and legacy path: " + RemoteFilenameAndFullPath + " vs " + LegacyRemoteFilenameAndFullPath);
                            SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.FailedTooManyRetries);
                        }
                        else if (_retrievedFile == null && _ftpConnection.ResultOfLastOperation == 0)
                        {
                            // A null file with no recorded FTP status (0, FtpStatusCode.Undefined)
                            // is reported as FailedDestinationOffline rather than a plain failure.
                            SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.FailedDestinationOffline);
                        }
                        else if (_retrievedFile != null)
                        {
                            // Any non-null byte array counts as success, even an empty one,
                            // whatever the last status code was.
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        else
                        {
                            // A null result with any other FTP status code ends with the generic
                            // Failed bit.
                            SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                        }

                        // Moving to Done ends the while loop; the status bits set just above carry
                        // the outcome.
                        ChangeFTPFileRequestActionWithLegacySupportState(FTPFileRequestActionWithLegacySupportState.Done);
                        break;

                    case FTPFileRequestActionWithLegacySupportState.Abort:
                        break;
                    case FTPFileRequestActionWithLegacySupportState.Done:
                        break;
                }
            }
        }

        private void ChangeFTPFileRequestActionWithLegacySupportState(FTPFileRequestActionWithLegacySupportState newState)
        {
            _state = newState;
        }

        #endregion

        #region Data

        private FTPFileRequestActionWithLegacySupportState _state;
        /// <summary>
        /// Holds whichever connection ran last, primary or legacy. CheckingResultOfRequest reads
        /// its ResultOfLastOperation, so the order of the two attempts decides which status is
        /// judged.
        /// </summary>
        private FTPConnection _ftpConnection;
        private DeviceTypeId _device;
        private string _username;
        private string _password;
        private IPAddress _ipAddress;
        private byte[] _retrievedFile;
        private string _remoteFilenameAndFullPath;
        private string _legacyRemoteFilenameAndFullPath;
        private int _portNumber;
        private bool _enableSsl;

        private enum FTPFileRequestActionWithLegacySupportState : int
        {
            // Start state
            WaitingToExecute = 0,

            // Waiting for response to packet from destination device.
            CheckingResultOfRequest = 1,

            // Needed when a transition can take us to the done state from multiple different states
            Abort = 2,

            // End state
            Done = 3 // Must be last, for error checking.
        };

        #endregion
    }
}
