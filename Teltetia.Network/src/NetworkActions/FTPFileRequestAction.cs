/*
 * Fetches one file from an FTP server in a single attempt and turns the outcome into status bits
 * on the action. RunNetworkActionStateMachine opens an FTPConnection on the directory part of
 * RemoteFilenameAndFullPath, downloads the file part into RetrievedFile for subclasses to read,
 * and then moves to Done. While that runs, a one-second timer raises the static
 * FtpFileRequestStatus event with the device. Because the event is static, subscribers hear from
 * every instance that is still working.
 */
using System.Net;

using Teltetia.Devices;
using Teltetia.Network.FTP;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public abstract class FTPFileRequestAction : NetworkAction
    {
        private enum FTPFileRequestActionState
        {
            WaitingToExecute,
            Abort,
            Done,
        }

        public delegate void FtpFileRequestStatusHandler(DeviceTypeId _device);
        public static event FtpFileRequestStatusHandler FtpFileRequestStatus;
        /// <summary>
        /// The interval is 1000 ms and System.Timers.Timer repeats by default, so Elapsed fires on
        /// a thread-pool thread once a second until it is stopped.
        /// </summary>
        private System.Timers.Timer busyTimer = new System.Timers.Timer(1000);

        /// <summary>
        /// Starts as WaitingToExecute, the enum's zero value, and only
        /// ChangeFTPFileRequestActionState changes it.
        /// </summary>
        private FTPFileRequestActionState _state;

        private DeviceTypeId _device;
        private string _username;
        private string _password;
        private IPAddress _ipAddress;
        private byte[] _retrievedFile;
        private string _remoteFilenameAndFullPath;
        private bool _failSilentlyIfPathDoesntExist;
        private bool _enableSsl;
        private int _port;

        /// <summary>
        /// Chains to the nine-argument constructor with failSilentlyIfPathDoesntExist set to false.
        /// The timer handler is attached only here, so an instance built through the nine-argument
        /// constructor directly never raises FtpFileRequestStatus.
        /// </summary>
        internal FTPFileRequestAction(byte world, DeviceTypeId device, IPAddress ipAddress, int port, string username, string password, bool enableSsl, string remoteFilenameAndFullPath)
            : this(world, device, ipAddress, port, username, password, enableSsl, remoteFilenameAndFullPath, false)
        {
            busyTimer.Elapsed += new System.Timers.ElapsedEventHandler(busyTimer_Elapsed);
        }

        /// <summary>
        /// Checks _state because the timer can still tick on its own thread after the download has
        /// finished but before Stop is called.
        /// </summary>
        void busyTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (_state != FTPFileRequestActionState.Done)
            {
                // The null check skips the call when no handler is subscribed; invoking a null
                // event would throw NullReferenceException.
                if (FtpFileRequestStatus != null)
                {
                    FtpFileRequestStatus(_device);
                }

            }
        }

        internal FTPFileRequestAction(byte world, DeviceTypeId device, IPAddress ipAddress, int port, string username, string password, bool enableSsl, string remoteFilenameAndFullPath, bool failSilentlyIfPathDoesntExist)
        {
            this.World = world;
            this.Device = device;
            this.IPAddress = ipAddress;
            this.Username = username;
            this.Password = password;
            _port = port;
            _enableSsl = enableSsl;
            this.RemoteFilenameAndFullPath = remoteFilenameAndFullPath;
            this.FailSilentlyIfPathDoesntExist = failSilentlyIfPathDoesntExist;
        }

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

        protected byte[] RetrievedFile
        {
            get { return _retrievedFile; }
            private set { _retrievedFile = value; }
        }

        internal string RemoteFilenameAndFullPath
        {
            get { return _remoteFilenameAndFullPath; }
            set { _remoteFilenameAndFullPath = value; }
        }

        internal bool FailSilentlyIfPathDoesntExist
        {
            get { return _failSilentlyIfPathDoesntExist; }
            set { _failSilentlyIfPathDoesntExist = value; }
        }

        protected override void RunNetworkActionStateMachine()
        {
            while (_state != FTPFileRequestActionState.Done)
            {
                // Starting the timer only when it is not enabled keeps each loop pass from
                // restarting it.
                if (!busyTimer.Enabled)
                {
                    busyTimer.Start();
                }

                switch (_state)
                {
                    case FTPFileRequestActionState.WaitingToExecute:
                        // Splits the full path. For "schedules/current/today.xml" the connection
                        // is opened on the directory part "schedules/current" and the file
                        // "today.xml" is requested from it.
                        FTPConnection ftpConnection = new FTPConnection(IPAddress, _port, Username, Password, System.IO.Path.GetDirectoryName(RemoteFilenameAndFullPath), _enableSsl);
                        _retrievedFile = ftpConnection.RetreiveFileFromServer(System.IO.Path.GetFileName(RemoteFilenameAndFullPath));


                        if (FailSilentlyIfPathDoesntExist && _retrievedFile == null && ftpConnection.
                            ResultOfLastOperation == FtpStatusCode.ActionNotTakenFileUnavailable)
                        {
                            // We only consider the operation a failure if the directory existed,
                            // but the file inside that directory did not...
                            if (ftpConnection.GetDirectoryListing() == null)
                            {
                                // A null listing is taken to mean the directory itself is missing,
                                // so the action finishes without the Failed bit.
                                SetStatusBit(NetworkActionStatus.Finished);
                            }   
                            else
                            {
                                SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                            }
                        }
                        else if (_retrievedFile == null && ftpConnection.ResultOfLastOperation == 0)
                        {
                            SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.FailedDestinationOffline);
                        }
                        else if (_retrievedFile != null)
                        {
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        else
                        {
                            // Reached when no file came back but the server did return a status
                            // code, for example a 550 reply while FailSilentlyIfPathDoesntExist is
                            // false.
                            SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                        }

                        // Every outcome moves to Done, so there is exactly one download attempt
                        // and this class does no retrying.
                        ChangeFTPFileRequestActionState(FTPFileRequestActionState.Done);
                        break;
                    case FTPFileRequestActionState.Done:
                        busyTimer.Stop();
                        break;
                }
            }

            // Stopping the timer after the loop ends the status events once the result bits are
            // set.
            busyTimer.Stop();
        }

        private void ChangeFTPFileRequestActionState(FTPFileRequestActionState newState)
        {
            _state = newState;
        }
    }
}
