/*
 * Uploads one or more files to an FTP server, taken either from in-memory byte arrays or from
 * local file paths; which source is used is fixed by the constructor. RunNetworkActionStateMachine
 * registers the action with ConfigServerService and then sends the files in list order. The local
 * and remote lists are indexed with the same _currentFileIndex. One FTPConnection is kept while
 * consecutive remote paths share a directory and is replaced when the directory changes. Each file
 * gets up to DefaultRetryLimit attempts, and AbortAction, exposed through IConfigAction, can end
 * the loop early. On leaving the loop the action sets Finished and unregisters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using Teltetia.Network.FTP;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Devices;

namespace Teltetia.Network.NetworkActions
{
    public abstract class FTPFileUpdateAction : NetworkAction, IConfigAction
    {
        private enum FTPFileUpdateActionState
        {
            WaitingToExecute,
            TransferringFiles,
            Abort,
            Done,
        }

        private FTPFileUpdateActionState _ftpFileUpdateAction;
        /// <summary>
        /// These are parallel lists: entry i of the local list in use (bytes or path) is uploaded
        /// as entry i of _remoteFilenameAndRelativePath. The local list therefore needs at least as
        /// many entries as the remote one.
        /// </summary>
        private List<byte[]> _localFileData = new List<byte[]>();
        private List<string> _localFilenameAndFullPath = new List<string>();
        private List<string> _remoteFilenameAndRelativePath = new List<string>();
        /// <summary>
        /// Every constructor overwrites this value. True selects LocalFileData and false selects
        /// LocalFilenameAndFullPath.
        /// </summary>
        private bool _sendingByteData = true;
        private IPAddress _ipaddress;
        private string _username;
        private string _password;
        private DeviceTypeId _device;
        /// <summary>
        /// Null until the first transfer pass. It is set back to null when the next file lies in a
        /// different remote directory, so that a fresh connection is opened.
        /// </summary>
        private FTPConnection _ftpConnection;
        private int _currentFileIndex;
        private int _portNumber;
        private bool _enableSsl;

        protected FTPFileUpdateAction(byte world, DeviceTypeId device, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, string localFilenameAndFullPath, string remoteFilenameAndRelativePath)
        {
            this.World = world;
            _device = device;
            _ipaddress = ipAddress;
            _username = username;
            _password = password;
            _localFilenameAndFullPath.Add(localFilenameAndFullPath);
            _remoteFilenameAndRelativePath.Add(remoteFilenameAndRelativePath);
            _sendingByteData = false;
            SetStatusBit(NetworkActionStatus.Initialised);
            _portNumber = portNumber;
            _enableSsl = enableSsl;
        }

        protected FTPFileUpdateAction(byte world, DeviceTypeId device, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, byte[] fileToSend, string remoteFilenameAndRelativePath)
        {
            this.World = world;
            _device = device;
            _ipaddress = ipAddress;
            _username = username;
            _password = password;
            _localFileData.Add(fileToSend);
            _remoteFilenameAndRelativePath.Add(remoteFilenameAndRelativePath);
            _sendingByteData = true;
            SetStatusBit(NetworkActionStatus.Initialised);
            _portNumber = portNumber;
            _enableSsl = enableSsl;
        }

        /// <summary>
        /// AddRange copies the entries of the caller's lists, so later changes to those lists are
        /// not seen; the byte arrays themselves are shared.
        /// </summary>
        protected FTPFileUpdateAction(byte world, DeviceTypeId device, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, List<byte[]> filesToSend, List<string> remoteFilenameAndRelativePaths)
        {
            this.World = world;
            _device = device;
            _ipaddress = ipAddress;
            _username = username;
            _password = password;
            _localFileData.AddRange(filesToSend);
            _remoteFilenameAndRelativePath.AddRange(remoteFilenameAndRelativePaths);
            _sendingByteData = true;
            SetStatusBit(NetworkActionStatus.Initialised);
            _portNumber = portNumber;
            _enableSsl = enableSsl;
        }

        protected FTPFileUpdateAction(byte world, DeviceTypeId device, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, List<string> localFilenameAndFullPaths, List<string> remoteFilenameAndRelativePaths)
        {
            this.World = world;
            _device = device;
            _ipaddress = ipAddress;
            _username = username;
            _password = password;
            _localFilenameAndFullPath.AddRange(localFilenameAndFullPaths);
            _remoteFilenameAndRelativePath.AddRange(remoteFilenameAndRelativePaths);
            _sendingByteData = false;
            SetStatusBit(NetworkActionStatus.Initialised);
            _portNumber = portNumber;
            _enableSsl = enableSsl;
        }

        public List<byte[]> LocalFileData
        {
            get { return _localFileData; }
            private set { _localFileData = value; }
        }

        public DeviceTypeId Device
        {
            get { return _device; }
            private set { _device = value; }
        }

        public IPAddress IPAddress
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

        public int PortNumber
        {
            get { return _portNumber; }
        }

        public bool EnableSsl
        {
            get { return _enableSsl; }
        }

        public List<string> LocalFilenameAndFullPath
        {
            get { return _localFilenameAndFullPath; }
        }

        internal List<string> RemoteFilenameAndRelativePath
        {
            get { return _remoteFilenameAndRelativePath; }
        }

        protected override void RunNetworkActionStateMachine()
        {
            while (_ftpFileUpdateAction != FTPFileUpdateActionState.Done)
            {
                switch (_ftpFileUpdateAction)
                {
                    case FTPFileUpdateActionState.WaitingToExecute:
                        // Registration happens once, before the first transfer. The matching
                        // unregister runs after the loop whatever the outcome.
                        ConfigServerService.RegisterConfigAction(this);
                        ChangeConfigServerFTPDownloadState(FTPFileUpdateActionState.TransferringFiles);
                        break;
                    case FTPFileUpdateActionState.TransferringFiles:

                        if (_ftpConnection == null)
                        {
                            // The connection is opened on the directory of the current remote
                            // path. An empty remote list makes this indexing throw
                            // ArgumentOutOfRangeException.
                            _ftpConnection = new FTPConnection(IPAddress, PortNumber, UserName, Password, System.IO.Path.GetDirectoryName(RemoteFilenameAndRelativePath[_currentFileIndex]), EnableSsl);
                        }

                        // The counter is raised before the attempt, so a successful send also
                        // increments it. A success then resets the counter through
                        // ResetFileTransferMoveToNextFileAndCheckIfCompleted before the limit
                        // check below.
                        RetryCount++;

                        if (_sendingByteData)
                        {
                            // A false result leaves the state at TransferringFiles with the same
                            // index, so the next pass retries the same file on the same
                            // connection.
                            if (_ftpConnection.SendBufferToServer(LocalFileData[_currentFileIndex], System.IO.Path.GetFileName(RemoteFilenameAndRelativePath[_currentFileIndex])))
                            {
                                ResetFileTransferMoveToNextFileAndCheckIfCompleted();
                            }
                        }
                        else
                        {
                            if (_ftpConnection.SendFileToServer(LocalFilenameAndFullPath[_currentFileIndex], System.IO.Path.GetFileName(RemoteFilenameAndRelativePath[_currentFileIndex])))
                            {
                                ResetFileTransferMoveToNextFileAndCheckIfCompleted();
                            }
                        }
                        break;
                    case FTPFileUpdateActionState.Abort:
                        ChangeConfigServerFTPDownloadState(FTPFileUpdateActionState.Done);
                        break;
                }

                // An equality test made after each pass. With a limit of 3, three failed sends of
                // the same file bring RetryCount to 3 and end the action with
                // FailedTooManyRetries, and any later files stay unsent.
                if (RetryCount == NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    ChangeConfigServerFTPDownloadState(FTPFileUpdateActionState.Done);
                }
            }

            SetStatusBit(NetworkActionStatus.Finished);
            ConfigServerService.UnregisterConfigAction(this);
        }

        /// <summary>
        /// Resets retries for the next file, advances the index, and finishes once the index
        /// reaches the remote list count. With remote paths "cfg/a.txt" then "cfg/b.txt" the
        /// connection is reused for b. With "cfg/a.txt" then "img/c.png" the directory parts
        /// differ, so the connection is dropped.
        /// </summary>
        private void ResetFileTransferMoveToNextFileAndCheckIfCompleted()
        {
            ResetRetryCounter();
            _currentFileIndex++;
            if (_currentFileIndex == RemoteFilenameAndRelativePath.Count)
            {
                ChangeConfigServerFTPDownloadState(FTPFileUpdateActionState.Done);
                return;
            }

            if (System.IO.Path.GetDirectoryName(RemoteFilenameAndRelativePath[_currentFileIndex - 1]) != System.IO.Path.GetDirectoryName(RemoteFilenameAndRelativePath[_currentFileIndex]))
            {
                _ftpConnection = null;
            }
        }

        private void ChangeConfigServerFTPDownloadState(FTPFileUpdateActionState newState)
        {
            _ftpFileUpdateAction = newState;
        }

        /// <summary>
        /// Moving to Abort makes the loop switch to Done on its next pass. Failed and Finished are
        /// set here straight away, without waiting for the loop to exit.
        /// </summary>
        public void AbortAction()
        {
            ChangeConfigServerFTPDownloadState(FTPFileUpdateActionState.Abort);
            SetStatusBit(NetworkActionStatus.Failed);
            SetStatusBit(NetworkActionStatus.Finished);
        }
    }
}
