#region Using Directives

using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

#endregion Using Directives

namespace Teltetia.Network.NetworkActions
{
    #region Classes

    /// <summary>
    /// NetworkAction to update the PC with the completed state of the RS232 configuration on an MS1 device
    /// </summary>
    public class MS1RS232ConfigUpdateCompletedAction : MS1NotifyConfigServerOfUpdateAction
    {
        #region Constructors

        /// <summary>
        /// Create a new MS1RS232ConfigUpdateCompletedAction
        /// </summary>
        /// <param name="world">world ID</param>
        /// <param name="ms1">MS1 device</param>
        /// <param name="ip">IP Address</param>
        public MS1RS232ConfigUpdateCompletedAction(byte world, DeviceTypeId ms1, IPAddress ip)
            : base(world, ms1, ip, "USP")
        {
        }
        #endregion Constructors
    }

    /// <summary>
    /// NetworkAction to query the version number of the configuration file on a MS1 for the RS232 configuration
    /// </summary>
    public class MS1RS232ConfigQueryVersionInfoAction : TCPSocketProtocolAction
    {
        QueryState queryState;
        ConfigFileVersion configFileVersion;

        /// <summary>
        /// Create a new MS1RS232ConfigQueryVersionInfoAction
        /// </summary>
        /// <param name="worldId">World ID</param>
        /// <param name="mb1">MS1 device</param>
        /// <param name="ip">IP Address</param>
        public MS1RS232ConfigQueryVersionInfoAction(byte worldId, DeviceTypeId mb1, IPAddress ip)
        {
            World = worldId;
            Device = mb1;
            IP = ip;

            configFileVersion = new ConfigFileVersion();
            Port = 8030;

            queryState = QueryState.WaitingToExecute;
        }

        /// <summary>
        /// Get the generation date of the current configuration
        /// </summary>
        public System.DateTime DateofGeneration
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
        /// Parse the returned response from the query configuration command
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

            response = response.ToUpper(System.Globalization.CultureInfo.InvariantCulture);

            // FAILED is treated as a handled reply: true is returned to stop retries, and the
            // action is marked Failed when one is given.
            if (response == "FAILED")
            {
                returnValue = true;
                if (action != null)
                {
                    action.SetStatusBit(NetworkActionStatus.Failed);
                }
            }
            else if (response != "BAD")
            {
                string[] split = response.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
                // Four tokens: generation date, version number, two dates; the yes/no flag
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
            // Same exchange as the other version query on port 8030; only the command differs.
            string cmd = "QP\r\n";

            return SendSingleCommand(cmd, ParseResponse);
        }

        /// <summary>
        /// Implement the control logic for this action
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            // A failed query keeps the state at WaitingToExecute and goes round again until it
            // succeeds or the retry limit is passed.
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

                // Past the retry limit the action finishes, and an existing offline-destination
                // failure is not overwritten with too-many-retries.
                if (RetryCount > Teltetia.Network.Settings.NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (!IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                }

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
