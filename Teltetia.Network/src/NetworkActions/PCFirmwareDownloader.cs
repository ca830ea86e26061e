/*
 * Uploads a PC firmware package to an MS1 or a TTS1 over FTP. It reads the list of files in the
 * package, uploads each one, optionally uploads a process list, and then writes a three-byte END
 * marker named TransferEnd. The state machine goes from WaitingToExectute to TransferringFiles,
 * then TransferringProcessList, then TransferringEndFile, and finally Done, making one upload
 * attempt per pass. RetryCount is raised before each attempt and reset after each success. The
 * remote folder depends on the device type and falls back to older paths when the current folder
 * cannot be listed. Progress is reported through PercentageComplete, and Finished is set whenever
 * the loop exits, including after a failure.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.FTP;
using Teltetia.Network.Logging;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class PCFirmwareDownloader : NetworkAction, IFirmwareDownloader
    {
        enum PCFirmwareDownloaderStates
        {
            WaitingToExectute,
            TransferringProcessList,
            TransferringFiles,
            TransferringEndFile,
            Done
        }

        #region Private Variables

        private PCFirmwareDownloaderStates _pcFirmwareDownloaderState;
        private DeviceTypeId _device;
        private IPAddress _ip;
        private string _username;
        private string _password;
        private string _firmwareFilename;
        private int _portNumber;
        private bool _enableSsl;
        /// <summary>
        /// Starts as false. When set, the MS1 folder and process list name switch to the old
        /// settings; TTS1 paths are unaffected.
        /// </summary>
        private bool _useOldPaths;
        private List<string> _filesToTransfer;
        private FTPConnection _ftpConnection;
        /// <summary>
        /// Bytes of the file currently being sent. Null means the next pass loads the next file;
        /// non-null means the same buffer is sent again after a failed attempt.
        /// </summary>
        private byte[] _currentFileInBytes;
        /// <summary>
        /// Starts at -1 so the first increment selects index 0.
        /// </summary>
        private int _currentFile = -1;
        private bool sendProcessList;

        #endregion

        #region Constructors

        /// <summary>
        /// The port number and the SSL flag are passed to every FTPConnection this action creates.
        /// </summary>
        public PCFirmwareDownloader(string firmwareFileName, byte world, DeviceTypeId device, IPAddress ip, int portNumber, string username, string password, bool enableSsl, bool sendProcessList)
        {
            World = world;
            Device = device;
            IPAddress = ip;
            UserName = username;
            Password = password;
            FirmwareFilename = firmwareFileName;
            this.sendProcessList = sendProcessList;
            _portNumber = portNumber;
            _enableSsl = enableSsl;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The device to which the firmware will be downloaded
        /// </summary>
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

        /// <summary>
        /// The IP address of the device to which the firmware will be downloaded
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                return _ip;
            }
            set
            {
                _ip = value;
            }
        }

        /// <summary>
        /// The username to be used for authentication
        /// </summary>
        public string UserName
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }
        }

        /// <summary>
        /// The password to be used for authentication
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        /// <summary>
        /// The filename of firmware to be transferred
        /// </summary>
        public string FirmwareFilename
        {
            get
            {
                return _firmwareFilename;
            }
            set
            {
                _firmwareFilename = value;
            }
        }

        /// <summary>
        /// Reading this property for any device type other than MS1 or TTS1 throws
        /// NotImplementedException.
        /// </summary>
        public string RemoteDevicePath
        {
            get
            {
                return GetRemoteDeviceBasePath();
            }
        }

        public int PortNumber
        {
            get { return _portNumber; }
        }

        public bool EnableSsl
        {
            get { return _enableSsl; }
        }

        #endregion

        #region Private functions

        protected override void RunNetworkActionStateMachine()
        {
            while (_pcFirmwareDownloaderState != PCFirmwareDownloaderStates.Done)
            {
                switch (_pcFirmwareDownloaderState)
                {
                    case PCFirmwareDownloaderStates.WaitingToExectute:
                        // A null list fails the action before any connection is made.
                        _filesToTransfer = XPCBinFile.ReadXPCBinFilenames(FirmwareFilename);
                        if (_filesToTransfer == null)
                        {
                            NetworkServiceConsole.LogToConsole(this, "PC Download: Can't get the list of files to send");
                            SetStatusBit(NetworkActionStatus.Failed);
                            ChangePCFirmwareDownloaderState(PCFirmwareDownloaderStates.Done);
                            break;
                        }
                        // The first connection uses the current path, because _useOldPaths is
                        // still false. A null directory listing is treated as an unusable path.
                        _ftpConnection = new FTPConnection(IPAddress, _portNumber, UserName, Password, GetRemoteDeviceBasePath(), _enableSsl);
                        if (_ftpConnection.GetDirectoryListing() == null)
                        {
                            _useOldPaths = true;
                            // Rebuilt after setting _useOldPaths, so for an MS1 the old bin folder
                            // is tried; for a TTS1 the same folder is tried a second time.
                            _ftpConnection = new FTPConnection(IPAddress, _portNumber, UserName, Password, GetRemoteDeviceBasePath(), _enableSsl);
                            if (_ftpConnection.GetDirectoryListing() == null)
                            {
                                NetworkServiceConsole.LogToConsole(this, "PC Download: Can't find a valid binary download path, so failing....");
                                // Path failure is reported as FailedTooManyRetries rather than
                                // Failed.
                                SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                                ChangePCFirmwareDownloaderState(PCFirmwareDownloaderStates.Done);
                                break;
                            }
                        }
                        // The process list is skipped here; that state is entered only after the
                        // last file has been sent.
                        ChangePCFirmwareDownloaderState(PCFirmwareDownloaderStates.TransferringFiles);
                        break;

                    case PCFirmwareDownloaderStates.TransferringFiles:
                        int length = 0;
                        // A new file is loaded only after the previous buffer was cleared by a
                        // successful send. A failed send keeps both the buffer and the index, so
                        // the same file is retried.
                        if (_currentFileInBytes == null)
                        {
                            _currentFile++;
                            // The length is passed by ref, but the value it receives is not used
                            // afterwards.
                            _currentFileInBytes = XPCBinFile.ReadXPCBinBinary(FirmwareFilename, _filesToTransfer[_currentFile], ref length);
                            if (_currentFileInBytes == null)
                            {
                                NetworkServiceConsole.LogToConsole(this, "PC Download: Can't get the binary file data");
                                SetStatusBit(NetworkActionStatus.Failed);
                                ChangePCFirmwareDownloaderState(PCFirmwareDownloaderStates.Done);
                                break;
                            }
                        }

                        // Every attempt counts, whether or not it succeeds; a success resets the
                        // count, so only consecutive failures reach the limit.
                        RetryCount++;

                        if (_ftpConnection != null && _ftpConnection.SendBufferToServer(_currentFileInBytes, _filesToTransfer[_currentFile]) == true)
                        {
                            // The file count plus one gives the number of steps. For 3 files,
                            // indices 0, 1 and 2 give 100*2/4=50, 75 and 100; the process list
                            // step then sets 99.
                            PercentageComplete = (int)(100 * ((float)_currentFile + 2) / (_filesToTransfer.Count + 1));

                            // The last index is Count - 1, so after it succeeds no further file is
                            // loaded.
                            if (_currentFile == _filesToTransfer.Count - 1)
                            {
                                ChangePCFirmwareDownloaderState(PCFirmwareDownloaderStates.TransferringProcessList);
                            }

                            ResetRetryCounter();
                            _currentFileInBytes = null;
                        }
                        break;

                    case PCFirmwareDownloaderStates.TransferringProcessList:
                        // When the process list is not wanted, the state moves straight to the end
                        // marker at 99 percent without an upload.
                        if (sendProcessList)
                        {
                            length = 0;
                            if (_currentFileInBytes == null)
                            {
                                _currentFileInBytes = XPCBinFile.ReadXPCBinPackageDetailsFileBinary(FirmwareFilename,ref length);
                                if (_currentFileInBytes == null)
                                {
                                    NetworkServiceConsole.LogToConsole(this, "PC Download: Can't get the process list binary file data");
                                    SetStatusBit(NetworkActionStatus.Failed);
                                    ChangePCFirmwareDownloaderState(PCFirmwareDownloaderStates.Done);
                                    break;
                                }
                            }

                            RetryCount++;

                            // The remote name depends on the device type and on _useOldPaths, so
                            // it matches the folder chosen earlier.
                            if (_ftpConnection != null && _ftpConnection.SendBufferToServer(_currentFileInBytes, GeneratePackageDetailsFilename()) == true)
                            {
                                ChangePCFirmwareDownloaderState(PCFirmwareDownloaderStates.TransferringEndFile);
                                PercentageComplete = 99;
                                ResetRetryCounter();
                                _currentFileInBytes = null;
                            }
                        }
                        else
                        {
                            ChangePCFirmwareDownloaderState(PCFirmwareDownloaderStates.TransferringEndFile);
                            PercentageComplete = 99;
                            ResetRetryCounter();
                            _currentFileInBytes = null;
                        }
                        break;

                    case PCFirmwareDownloaderStates.TransferringEndFile:
                        
                        RetryCount++;

                        // The END buffer is rebuilt on every attempt, because both outcomes below
                        // set the buffer back to null.
                        _currentFileInBytes = new byte[] { (byte)'E', (byte)'N', (byte)'D' };

                        if (_ftpConnection != null && _ftpConnection.SendBufferToServer(_currentFileInBytes, "TransferEnd") == true)
                        {
                            ChangePCFirmwareDownloaderState(PCFirmwareDownloaderStates.Done);
                            PercentageComplete = 100;
                            ResetRetryCounter();
                            _currentFileInBytes = null;
                        }
                        else
                        {
                            // A failed TransferEnd keeps this state, so it is resent until it
                            // succeeds or the retry limit is reached.
                            ChangePCFirmwareDownloaderState(PCFirmwareDownloaderStates.TransferringEndFile);
                            PercentageComplete = 99;
                            _currentFileInBytes = null;
                        }
                        break;
                }

                // This is an equality check after the increment. With a limit of 3, three
                // consecutive failed attempts end the action, while a success on the third attempt
                // resets the count first.
                if (RetryCount == NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    ChangePCFirmwareDownloaderState(PCFirmwareDownloaderStates.Done);
                }
            }
            // Finished is set on every exit, including failures, so callers must check the failure
            // bits separately.
            SetStatusBit(NetworkActionStatus.Finished);
        }

        private string GeneratePackageDetailsFilename()
        {
            // Any device type other than MS1 or TTS1 throws here while the process list is being
            // uploaded.
            switch (Device.DeviceType)
            {
                case DeviceType.MS1:
                    return _useOldPaths ? MS1ConfigurationSettings.CurrentSettings.RemoteOldProcessList : MS1ConfigurationSettings.CurrentSettings.RemoteProcessList;
                case DeviceType.TTS1:
                    return TTS1Config.RemotePackageList;
                default:
                    throw new NotImplementedException("Only TTS1 and MS1 PC XBin targets are supported!");
            }
            
        }

        private string GetRemoteDeviceBasePath()
        {
            // Called when building each FTPConnection and by RemoteDevicePath; any other device
            // type throws.
            switch (Device.DeviceType)
            {
                case DeviceType.MS1:
                    return _useOldPaths ? MS1ConfigurationSettings.CurrentSettings.RemoteOldBinFolder : MS1ConfigurationSettings.CurrentSettings.RemoteBinFolder;
                case DeviceType.TTS1:
                    return TTS1Config.RemoteBinFolder;
                default:
                    throw new NotImplementedException("Only TTS1 and MS1 PC XBin targets are supported!");
            }
            
        }

        private void ChangePCFirmwareDownloaderState(PCFirmwareDownloaderStates newState)
        {
            _pcFirmwareDownloaderState = newState;
        }

        #endregion

        #region IFirmwareDownloader

        /// <summary>
        /// Returns the downloader itself, so code holding the IFirmwareDownloader interface can
        /// reach the running action.
        /// </summary>
        public NetworkAction NetworkAction
        {
            get { return this; }
        }

        #endregion
    }
}
