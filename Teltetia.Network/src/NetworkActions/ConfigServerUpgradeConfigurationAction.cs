using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using ICSharpCode.SharpZipLib.Tar;

using Teltetia.Compression;
using Teltetia.Network.Config;
using Teltetia.Network.FTP;
using Teltetia.Network.Protocols;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Devices;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Packs the config blocks and the version info into one tar archive in memory, then uploads it
    /// to the config server over FTP.
    /// </summary>
    public class ConfigServerUpgradeConfigurationAction : NetworkAction, IConfigAction
    {
        /// <summary>
        /// Defines the state machines stages.
        /// </summary>
        private enum ConfigServerFTPUpgradeState
        {
            /// <summary>
            /// Indicates the action hasn't started to run yet
            /// </summary>
            WaitingToExecute,

            /// <summary>
            /// Indicates that the action is making sure the ftp directory is empty.
            /// </summary>
            WaitingToFlushConfigDownloadDirectory,

            /// <summary>
            /// Indicates that the action is generating the tar file in memory from all the configurations supplied to the action (i.e. the blocks).
            /// </summary>
            GeneratingTarFile,

            /// <summary>
            /// Indicates that the action is waiting to finish uploading the config blocks to the server.
            /// </summary>
            WaitingToFinishConfigDownload,

            /// <summary>
            /// Indicates the config download was aborted
            /// </summary>
            Abort,

            /// <summary>
            /// Indicates the action is about to shutdown.
            /// </summary>
            Done,
        };

        #region Private Attributes
        /// <summary>
        /// The current state for this action.
        /// </summary>
        private ConfigServerFTPUpgradeState _configServerFTPUpgradeState;
        /// <summary>
        /// Kept between loop passes so that a failed upload can be retried without rebuilding the
        /// archive.
        /// </summary>
        byte[] tarFileInBytes;

        private List<ConfigBlockBase> _configBlocks;
        private byte[] _configBlockVersionInfo;

        private FTPConnection _ftpConnection;
        private DeviceTypeId _ms1;
        #endregion

        #region Constructors
        public ConfigServerUpgradeConfigurationAction(byte world, DeviceTypeId ms1, FTPConnection ftpConnection, List<ConfigBlockBase> configBlocks, byte[] configBlockVersionInfo)
        {
            World = world;
            _configBlocks = configBlocks;
            _configBlockVersionInfo = configBlockVersionInfo;
            _ftpConnection = ftpConnection;
            _ms1 = ms1;
            SetStatusBit(NetworkActionStatus.Initialised); 
        }
        #endregion

        #region Properties

        public List<ConfigBlockBase> ConfigBlocks
        {
            get { return _configBlocks; }
        }

        public byte[] ConfigBlockVersionInfo
        {
            get { return _configBlockVersionInfo; }
        }

        private int NumberOfItemsToBeSent
        {
            get { return ConfigBlocks.Count; }
        }

        public DeviceTypeId MS1
        {
            get { return _ms1; }
        }

        public FTPConnection Connection
        {
            get { return _ftpConnection; }
            set { _ftpConnection = value; }
        }

        #endregion

        /// <summary>
        /// Runs the state machine that uploads a config bundle (tar file) to a config server (which should be an MS1).
        /// </summary>
        override protected void RunNetworkActionStateMachine()
        {
            // The initial WaitingToExecute state is skipped, so every run starts by flushing the
            // directory.
            ChangeConfigServerFTPUpdateState(ConfigServerFTPUpgradeState.WaitingToFlushConfigDownloadDirectory);

            while (_configServerFTPUpgradeState != ConfigServerFTPUpgradeState.Done)
            {
                switch (_configServerFTPUpgradeState)
                {
                    ///////////////////////////////////////////////////////////////////////////////////
                    // Flush the download directory
                    case ConfigServerFTPUpgradeState.WaitingToFlushConfigDownloadDirectory:
                        // A failed flush is retried on the next pass, and only the retry limit
                        // stops it.
                        if (Connection.FlushDirectory() == true)
                        {
                            ChangeConfigServerFTPUpdateState(ConfigServerFTPUpgradeState.GeneratingTarFile);
                            // Flush and upload failures are counted separately, so each gets the
                            // full retry limit.
                            ResetRetryCounter();
                        }
                        else
                        {
                            RetryCount++;
                        }
                        break;

                    ///////////////////////////////////////////////////////////////////////////////////
                    // Generate the tar file
                    case ConfigServerFTPUpgradeState.GeneratingTarFile:
                        MemoryStream tarFileMemoryStream = new MemoryStream();
                        TarOutputStream outStream = new TarOutputStream(tarFileMemoryStream);

                        foreach (ConfigBlockBase configBlock in ConfigBlocks)
                        {
                            byte[] configBytes = configBlock.GetBytes();
                            if (configBytes == null)
                            {
                                // A block with no bytes stops the whole action with an exception,
                                // so nothing is uploaded.
                                throw new NotImplementedException("Configuration block to bytes is NULL?: " + configBlock.GetType().ToString());
                            }
                            // Each entry is named by the block's GUID, so two blocks with the same
                            // GUID give two entries with the same name.
                            Tar.AddToTar(outStream, configBlock.GUID.ToString(), configBytes);
                        }

                        // Finally store the config version info.
                        Tar.AddToTar(outStream, MS1ConfigurationSettings.CurrentSettings.RemoteConfigVersionInfoFileName, ConfigBlockVersionInfo);

                        // Closing the tar stream writes the end-of-archive blocks, and it must
                        // happen before ToArray or the archive is cut short.
                        outStream.Close();

                        tarFileInBytes = tarFileMemoryStream.ToArray();
                        tarFileMemoryStream.Dispose();

                        ChangeConfigServerFTPUpdateState(ConfigServerFTPUpgradeState.WaitingToFinishConfigDownload);
                        break;

                    ///////////////////////////////////////////////////////////////////////////////////
                    // Now send the file
                    case ConfigServerFTPUpgradeState.WaitingToFinishConfigDownload:
                        if (Connection.SendBufferToServer(tarFileInBytes, MS1ConfigurationSettings.CurrentSettings.RemoteConfigurationBlockTarFile))
                        {
                            ChangeConfigServerFTPUpdateState(ConfigServerFTPUpgradeState.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        else
                        {
                            RetryCount++;
                        }
                        break;

                    ///////////////////////////////////////////////////////////////////////////////////
                    // Can fail
                    case ConfigServerFTPUpgradeState.Abort:
                        ChangeConfigServerFTPUpdateState(ConfigServerFTPUpgradeState.Done);
                        break;
                }

                // Uses >= where the other actions use >, so a limit of 3 allows three failures
                // here.
                if (RetryCount >= NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    SetStatusBit(NetworkActionStatus.Finished);
                    ChangeConfigServerFTPUpdateState(ConfigServerFTPUpgradeState.Done);
                }

                if (IsFinished)
                {
                    ConfigServerService.UnregisterConfigAction(this);
                    return;
                }
            }
        }

        /// <summary>
        /// Helper routine, change the Config MS1 state
        /// </summary>
        /// <param name="newState">new state to change to</param>
        private void ChangeConfigServerFTPUpdateState(ConfigServerFTPUpgradeState newState)
        {
            _configServerFTPUpgradeState = newState;
        }

        /// <summary>
        /// Abort an in action ftp transfer to a config server.
        /// </summary>
        public void AbortAction()
        {
            // Sets the Abort state without signalling anything; it takes effect at the loop's next
            // IsFinished check.
            ChangeConfigServerFTPUpdateState(ConfigServerFTPUpgradeState.Abort);
            SetStatusBit(NetworkActionStatus.Failed);
            SetStatusBit(NetworkActionStatus.Finished);
        }
    }
}
