/*
 * Asks a device over its TCP text protocol for the version information of its VTP user list, using
 * the QE command. The run loop calls QueryVersion, which sends the command with the instance
 * parser as callback. That parser fills the private info object that DateofGeneration and
 * ConfigVersion read from. Looping stops once a reply is handled or the retry count exceeds the
 * configured limit, and the action is then marked finished.
 */
using System;
using System.Globalization;

using Teltetia.Devices;

using Teltetia.Network.Config;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class VTPUserListQueryVersionInfoAction : TCPSocketProtocolAction
    {
        #region Private Members
        private enum VTPUserListQueryVersionInfoStates
        {
            WaitingToExecute,
            Done
        }

        /// <summary>
        /// Begins at WaitingToExecute and is changed only by
        /// ChangeVTPUserListQueryVersionInfoState.
        /// </summary>
        private VTPUserListQueryVersionInfoStates _etapUserListQueryVersionInfoState = VTPUserListQueryVersionInfoStates.WaitingToExecute;
        /// <summary>
        /// Created up front and filled in place by the parser, so the properties always have an
        /// object to read from.
        /// </summary>
        private VTPUserListVersionInfo _etapUserListVersionInfo = new VTPUserListVersionInfo();
        #endregion

        public VTPUserListQueryVersionInfoAction(byte world, DeviceTypeId mb1, System.Net.IPAddress ip)
        {
            World = world;
            Device = mb1;
            IP = ip;
            Port = 8030;
        }

        public DateTime DateofGeneration
        {
            get { return _etapUserListVersionInfo.DateOfGeneration; }
            private set { _etapUserListVersionInfo.DateOfGeneration = value; }
        }

        public ConfigId ConfigVersion
        {
            get { return _etapUserListVersionInfo.ConfigVersion; }
            private set { _etapUserListVersionInfo.ConfigVersion = value; }
        }

        #region State
        private VTPUserListQueryVersionInfoStates State
        {
            get { return _etapUserListQueryVersionInfoState; }
        }
        #endregion

        #region Parsing
        /// <summary>
        /// True means handled: FAILED returns true and sets Failed on a non-null action, and 4 or 6
        /// tokens fill the info object. BAD, null, empty or any other token count returns false.
        /// The info object is touched only for 4 or 6 tokens.
        /// </summary>
        internal static bool ParseVTPUserListVersionResponse(string response, NetworkAction action, VTPUserListVersionInfo etapUserListVersion)
        {
            bool parseStatus = false;
            if (!string.IsNullOrEmpty(response))
            {
                // Upper-casing with the invariant culture lets "bad" or "Bad" match the BAD case
                // too.
                response = response.ToUpper(CultureInfo.InvariantCulture);
                switch (response)
                {
                    // Response string if we couldn't find the requested info.
                    case "FAILED":
                        parseStatus = true;
                        if (action != null)
                        {
                            action.SetStatusBit(NetworkActionStatus.Failed);
                        }
                        break;

                    // Response string if we sent an unsupported query.
                    case "BAD":
                        parseStatus = false;
                        break;

                    // Valid response.
                    default:
                        string[] responseTokens = response.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        // In both layouts token 0 is the generation date and tokens 1 to 3 are a
                        // number and two dates for ConfigId. Four tokens pass false as the fourth
                        // argument; six add a yes/no flag and a number.
                        if (responseTokens.Length == 4)
                        {
                            etapUserListVersion.DateOfGeneration = ExtractDateTime(responseTokens[0]);
                            etapUserListVersion.ConfigVersion = new ConfigId(ExtractUInt32(responseTokens[1]), ExtractDateTime(responseTokens[2]), ExtractDateTime(responseTokens[3]), false);
                            parseStatus = true;
                        }

                        else if (responseTokens.Length == 6)
                        {
                            etapUserListVersion.DateOfGeneration = ExtractDateTime(responseTokens[0]);
                            etapUserListVersion.ConfigVersion = new ConfigId(ExtractUInt32(responseTokens[1]), ExtractDateTime(responseTokens[2]), ExtractDateTime(responseTokens[3]), ExtractYesOrNo(responseTokens[4]), ExtractUInt32(responseTokens[5]));
                            parseStatus = true;
                        }
                        else
                        {
                            parseStatus = false;
                        }
                        break;
                }
            }
            return parseStatus;
        }

        private bool ParseVTPUserListVersionResponse(string response)
        {
            return ParseVTPUserListVersionResponse(response, this, _etapUserListVersionInfo);
        }
        #endregion

        #region Commands

        private bool QueryVersion()
        {
            string command = @"QE" + RETURN_NEWLINE;
            return SendSingleCommand(command, ParseVTPUserListVersionResponse);
        }

        #endregion

        #region NetworkAction Implementation
        protected override void RunNetworkActionStateMachine()
        {
            while (State != VTPUserListQueryVersionInfoStates.Done)
            {
                switch (State)
                {
                    case VTPUserListQueryVersionInfoStates.WaitingToExecute:
                        // On a false return the state stays at WaitingToExecute and the command is
                        // sent again on the next pass.
                        if (QueryVersion())
                        {
                            SetStatusBit(NetworkActionStatus.Finished);
                            ChangeVTPUserListQueryVersionInfoState(VTPUserListQueryVersionInfoStates.Done);
                        }
                        break;

                    case VTPUserListQueryVersionInfoStates.Done:
                        break;
                }

                // FailedTooManyRetries is skipped when FailedDestinationOffline is already set, so
                // that reason is kept; Finished is set in both cases.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (!IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                }

                // The retry branch sets Finished without moving State to Done, so this break is
                // what ends the loop then.
                if (IsFinished)
                    break;
            }
        }

        #endregion
        private void ChangeVTPUserListQueryVersionInfoState(VTPUserListQueryVersionInfoStates newState)
        {
            _etapUserListQueryVersionInfoState = newState;
        }

    }
}
