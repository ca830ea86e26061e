#region Using Directives

using System;
using System.Collections.Generic;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

#endregion Using Directives

namespace Teltetia.Network.NetworkActions
{
    #region Classes

    /// <summary>
    /// NetworkAction to download an Interworld Live Paging file from an PC to a MS1 device
    /// </summary>
    public class InterworldLivePagingConfigUpdateAction : FTPFileUpdateAction
    {
        #region Constructors

        /// <summary>
        /// Create a new InterworldLivePagingConfigUpdateAction
        /// </summary>
        /// <param name="world">World number</param>
        /// <param name="ms1">MS1 device</param>
        /// <param name="ipAddress">IP Address</param>
        /// <param name="portNumber">Port number</param>
        /// <param name="username">FTP username</param>
        /// <param name="password">FTP password</param>
        /// <param name="enableSsl">Enable SSL for the connection</param>
        /// <param name="interworldLivePagingConfigFileXML">Interworld Live Paging file in XML format</param>
        /// <param name="sipFile">Sip file</param>
        /// <param name="extensionsFile">Extensions file</param>
        public InterworldLivePagingConfigUpdateAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, byte[] interworldLivePagingConfigFileXML, byte[] sipFile, byte[] extensionsFile)
            : base(world, ms1, ipAddress, portNumber, username, password, enableSsl,
            CreateListOfFilesToSend(interworldLivePagingConfigFileXML, sipFile, extensionsFile),
            CreateListOfRemotePaths(MS1ConfigurationSettings.CurrentSettings.RemoteDownloadLiveInterworldPagingFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteInterworldLivePagingConfigFileName, MS1ConfigurationSettings.CurrentSettings.RemoteDownloadLiveInterworldPagingFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteInterworldLivePJSipFileName, MS1ConfigurationSettings.CurrentSettings.RemoteDownloadLiveInterworldPagingFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteInterworldLiveExtensionFileName))
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The three paths must stay in the same order as the files from CreateListOfFilesToSend,
        /// since each file is paired with the path at the same position.
        /// </summary>
        static private List<string> CreateListOfRemotePaths(string interworldLivePagingConfigXMLFilenameAndRelativePath, string interworldLivePagingSipFilenameAndRelativePath, string interworldLivePagingExtensionsFilenameAndRelativePath)
        {
            return new List<string>() { interworldLivePagingConfigXMLFilenameAndRelativePath, interworldLivePagingSipFilenameAndRelativePath, interworldLivePagingExtensionsFilenameAndRelativePath };
        }

        /// <summary>
        /// Order is config XML, SIP file, extensions file, matching CreateListOfRemotePaths; a null
        /// array is added as is and not checked here.
        /// </summary>
        static private List<byte[]> CreateListOfFilesToSend(byte[] interworldLivePagingConfigFileXML, byte[] sipFile, byte[] extensionsFile)
        {
            return new List<byte[]>() { interworldLivePagingConfigFileXML, sipFile, extensionsFile };
        }

        #endregion Methods
    }

    /// <summary>
    /// NetworkAction to update the PC with the completed state of an Interworld Live Paging file on an MS1 device
    /// </summary>
    public class InterworldLivePagingConfigUpdateCompletedAction : MS1NotifyConfigServerOfUpdateAction
    {
        #region Constructors

        /// <summary>
        /// Create a new InterworldLivePagingConfigUpdateCompletedAction
        /// </summary>
        /// <param name="world">World number</param>
        /// <param name="ms1">MS1 device</param>
        /// <param name="ip">IP Address</param>
        public InterworldLivePagingConfigUpdateCompletedAction(byte world, DeviceTypeId ms1, IPAddress ip)
            : base(world, ms1, ip, "ULP")
        {
        }

        #endregion Constructors
    }

    /// <summary>
    /// NetworkAction to update the PC with the completed state of an MS1 Interworld Compression configuration file on an MS1 device
    /// </summary>
    public class MS1InterworldCompressionConfigUpdateCompletedAction : MS1NotifyConfigServerOfUpdateAction
    {
        #region Constructors

        /// <summary>
        /// Create a new MS1InterworldCompressionConfigUpdateCompletedAction
        /// </summary>
        /// <param name="world">world ID</param>
        /// <param name="ms1">MS1 device</param>
        /// <param name="ip">IP Address</param>
        public MS1InterworldCompressionConfigUpdateCompletedAction(byte world, DeviceTypeId ms1, IPAddress ip)
            : base(world, ms1, ip, "UIWC")
        {
        }

        #endregion Constructors
    }

    /// <summary>
    /// NetworkAction to query the version number of the configuration file on a MS1 for the Interworld Compression Configuration file
    /// </summary>
    public class MS1InterworldCompressionConfigQueryVersionInfoAction : TCPSocketProtocolAction
    {
        QueryState queryState;
        ConfigFileVersion configFileVersion;

        /// <summary>
        /// Create a new MS1InterworldCompressionConfigQueryVersionInfoAction
        /// </summary>
        /// <param name="worldId">World number</param>
        /// <param name="mb1">MS1 device</param>
        /// <param name="ip">IP Address</param>
        public MS1InterworldCompressionConfigQueryVersionInfoAction(byte worldId, DeviceTypeId mb1, IPAddress ip)
        {
            World = worldId;
            Device = mb1;
            IP = ip;

            configFileVersion = new ConfigFileVersion();
            // Version queries go to TCP port 8030, unlike the FTP actions, which take their port
            // from the caller.
            Port = 8030;

            queryState = QueryState.WaitingToExecute;
        }

        /// <summary>
        /// Get the generation date of the current configuration
        /// </summary>
        public DateTime DateofGeneration
        {
            get { return configFileVersion.DateOfGeneration; }
            private set { configFileVersion.DateOfGeneration = value; }
        }

        /// <summary>
        /// Get the version number of the current configuration
        /// </summary>
        public ConfigId ConfigVersion
        {
            get { return configFileVersion.ConfigVersion; }
            private set { configFileVersion.ConfigVersion = value; }
        }

        /// <summary>
        /// Get the state of the query
        /// </summary>
        private QueryState State
        {
            get { return queryState; }
        }

        /// <summary>
        /// Parse the response to the config query
        /// </summary>
        /// <param name="response">response string</param>
        /// <param name="action">Network Action</param>
        /// <param name="configFileVersion">Config File version</param>
        /// <returns>True if parsed successfully</returns>
        internal static bool ParseResponse(string response, NetworkAction action, ConfigFileVersion configFileVersion)
        {
            bool returnValue = false;

            if (string.IsNullOrEmpty(response))
            {
                return returnValue;
            }

            // Upper-casing with the invariant culture lets "failed", "Bad" and "yes"/"no" tokens
            // match whatever the case, with no dependence on the machine's culture.
            response = response.ToUpper(System.Globalization.CultureInfo.InvariantCulture);

            // FAILED counts as a handled reply, so the method returns true and the send is not
            // retried, but the action is marked Failed.
            if (response == "FAILED")
            {
                returnValue = true;
                // The static parser may be called with no action, in which case only the result is
                // reported and no status bit is set.
                if (action != null)
                {
                    action.SetStatusBit(NetworkActionStatus.Failed);
                }
            }
            else if (response != "BAD")
            {
                // Tokens are split on single spaces, and empty entries are dropped so repeated
                // spaces do not change the count.
                string[] split = response.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
                // Four tokens give generation date, version number, and two dates; the yes/no flag
                // defaults to false and the last number to 0.
                if (split.Length == 4)
                {
                    configFileVersion.DateOfGeneration = ExtractDateTime(split[0]);
                    configFileVersion.ConfigVersion = new ConfigId(ExtractUInt32(split[1]), ExtractDateTime(split[2]), ExtractDateTime(split[3]), false, 0u);
                    returnValue = true;
                }
                else if (split.Length == 6)
                {
                    configFileVersion.DateOfGeneration = ExtractDateTime(split[0]);
                    configFileVersion.ConfigVersion = new ConfigId(ExtractUInt32(split[1]), ExtractDateTime(split[2]), ExtractDateTime(split[3]), ExtractYesOrNo(split[4]), ExtractUInt32(split[5]));
                    returnValue = true;
                }
                else
                {
                    returnValue = false;
                }
            }

            return returnValue;
        }

        private bool ParseResponse(string response)
        {
            return ParseResponse(response, this, configFileVersion);
        }

        private bool QueryVersion()
        {
            string cmd = "QI\r\n";

            // The command ends in CRLF, and the reply is handed to ParseResponse, whose result
            // decides whether the query has succeeded.
            return SendSingleCommand(cmd, ParseResponse);
        }

        /// <summary>
        /// Implement the control logic for this action
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            // Each pass sends one query; a false result leaves the state at WaitingToExecute so
            // the loop tries again.
            while (State != QueryState.Done)
            {
                switch (State)
                {
                    case QueryState.WaitingToExecute:
                        if (QueryVersion())
                        {
                            SetStatusBit(NetworkActionStatus.Finished);
                            queryState = QueryState.Done;
                        }
                        break;
                }

                // The loop is only left early once RetryCount goes past the configured limit; an
                // offline-destination failure is kept rather than replaced with too-many-retries.
                if (RetryCount > Teltetia.Network.Settings.NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (!IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                }

                // Finished may also have been set by the success branch, so this check ends the
                // loop either way.
                if (IsFinished)
                {
                    return;
                }
            }
        }

        enum QueryState
        {
            WaitingToExecute,
            Done
        }
    }

    #endregion Classes
}
