/*
 * Asks a device over its TCP text protocol for the version information of its email notification
 * configuration and keeps the reply. RunNetworkActionStateMachine sends the single QM command
 * through SendSingleCommand, passing the instance parser as the reply callback. That parser
 * forwards to the static parser with this action and the private info object, so DateofGeneration
 * and ConfigVersion read whatever the last successful parse wrote. The loop ends when a reply is
 * handled or the retry count passes the configured limit, and the action is marked finished either
 * way.
 */
using System;
using System.Globalization;

using Teltetia.Devices;

using Teltetia.Network.Config;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class EmailNotificationConfigQueryVersionInfoAction : TCPSocketProtocolAction
    {
        #region Private Members
        /// <summary>
        /// Only two states: WaitingToExecute sends the query, and Done ends the run loop.
        /// </summary>
        private enum EmailNotificationConfigQueryVersionInfoActionStates
        {
            WaitingToExecute,
            Done
        }

        /// <summary>
        /// Starts at WaitingToExecute so the first pass of the run loop sends the query; it is
        /// changed only through ChangeEmailNotificationConfigQueryVersionInfoState.
        /// </summary>
        private EmailNotificationConfigQueryVersionInfoActionStates _emailNotificationConfigQueryVersionInfoState = EmailNotificationConfigQueryVersionInfoActionStates.WaitingToExecute;
        /// <summary>
        /// Created up front so the properties can be read before any reply arrives; the parser
        /// writes into this object rather than replacing it.
        /// </summary>
        private EmailNotificationConfigVersionInfo _emailNotificationConfigVersionInfo = new EmailNotificationConfigVersionInfo();
        #endregion

        public EmailNotificationConfigQueryVersionInfoAction(byte world, DeviceTypeId mb1, System.Net.IPAddress ip)
        {
            World = world;
            Device = mb1;
            IP = ip;
            Port = 8030;
        }

        /// <summary>
        /// Reads straight through to the info object, so before a 4- or 6-token reply is parsed
        /// this is the object's initial value.
        /// </summary>
        public DateTime DateofGeneration
        {
            get { return _emailNotificationConfigVersionInfo.DateOfGeneration; }
            private set { _emailNotificationConfigVersionInfo.DateOfGeneration = value; }
        }

        public ConfigId ConfigVersion
        {
            get { return _emailNotificationConfigVersionInfo.ConfigVersion; }
            private set { _emailNotificationConfigVersionInfo.ConfigVersion = value; }
        }

        #region State
        private EmailNotificationConfigQueryVersionInfoActionStates State
        {
            get { return _emailNotificationConfigQueryVersionInfoState; }
        }
        #endregion

        #region Parsing
        /// <summary>
        /// Returns true when the reply was handled, including FAILED, which counts as handled but
        /// marks the action Failed. BAD, a null or empty reply, or any token count other than 4 or
        /// 6 returns false. The action may be null, and then FAILED only returns true. The info
        /// object is written only for 4 or 6 tokens and must then be non-null.
        /// </summary>
        internal static bool ParseEmailNotificationConfigVersionResponse(string response, NetworkAction action, EmailNotificationConfigVersionInfo emailNotificationConfigVersion)
        {
            bool parseStatus = false;
            if (!string.IsNullOrEmpty(response))
            {
                // Invariant upper-casing makes the keyword match case-insensitive, so "failed"
                // hits the FAILED case; the tokens given to the Extract helpers are upper-cased as
                // well.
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
                        // RemoveEmptyEntries keeps repeated spaces from adding empty tokens, so "a
                        // b c d" still yields 4 tokens.
                        string[] responseTokens = response.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (responseTokens.Length == 4)
                        {
                            // Four tokens: the generation date, then a number and two dates for
                            // ConfigId, with false as its fourth argument.
                            emailNotificationConfigVersion.DateOfGeneration = ExtractDateTime(responseTokens[0]);
                            emailNotificationConfigVersion.ConfigVersion = new ConfigId(ExtractUInt32(responseTokens[1]), ExtractDateTime(responseTokens[2]), ExtractDateTime(responseTokens[3]), false);
                            parseStatus = true;
                        }

                        else if (responseTokens.Length == 6)
                        {
                            // Six tokens add a yes/no flag and a second number for the
                            // five-argument ConfigId constructor.
                            emailNotificationConfigVersion.DateOfGeneration = ExtractDateTime(responseTokens[0]);
                            emailNotificationConfigVersion.ConfigVersion = new ConfigId(ExtractUInt32(responseTokens[1]), ExtractDateTime(responseTokens[2]), ExtractDateTime(responseTokens[3]), ExtractYesOrNo(responseTokens[4]), ExtractUInt32(responseTokens[5]));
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

        /// <summary>
        /// Binds the static parser to this action and its info object, giving the single-string
        /// form SendSingleCommand takes.
        /// </summary>
        private bool ParseEmailNotificationConfigVersionResponse(string response)
        {
            return ParseEmailNotificationConfigVersionResponse(response, this, _emailNotificationConfigVersionInfo);
        }
        #endregion

        #region Commands

        private bool QueryVersion()
        {
            string command = @"QM" + RETURN_NEWLINE;
            return SendSingleCommand(command, ParseEmailNotificationConfigVersionResponse);
        }

        #endregion

        #region NetworkAction Implementation
        protected override void RunNetworkActionStateMachine()
        {
            // A false return from QueryVersion leaves the state at WaitingToExecute, so the query
            // is sent again on the next pass.
            while (State != EmailNotificationConfigQueryVersionInfoActionStates.Done)
            {
                switch (State)
                {
                    case EmailNotificationConfigQueryVersionInfoActionStates.WaitingToExecute:
                        if (QueryVersion())
                        {
                            SetStatusBit(NetworkActionStatus.Finished);
                            ChangeEmailNotificationConfigQueryVersionInfoState(EmailNotificationConfigQueryVersionInfoActionStates.Done);
                        }
                        break;

                    case EmailNotificationConfigQueryVersionInfoActionStates.Done:
                        break;
                }

                // When the retry count exceeds the limit, FailedTooManyRetries is added unless
                // FailedDestinationOffline is already set, so the offline reason stays the only
                // failure reason. Finished is set either way.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (!IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                }

                // Needed because the retry branch sets Finished without moving State to Done, and
                // the while condition alone would keep looping.
                if (IsFinished)
                    break;
            }
        }

        #endregion
        private void ChangeEmailNotificationConfigQueryVersionInfoState(EmailNotificationConfigQueryVersionInfoActionStates newState)
        {
            _emailNotificationConfigQueryVersionInfoState = newState;
        }

    }
}
