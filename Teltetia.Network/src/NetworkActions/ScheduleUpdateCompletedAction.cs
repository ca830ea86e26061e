/*
 * Network action that tells an MS1 scheduler over a TCP session that its schedule has been
 * updated, by sending a one-line command and parsing a one-word reply. It registers with
 * ConfigServerService while it runs and unregisters when the loop ends. The loop sends until a
 * reply ends it, the retry limit is met, or AbortAction switches it to the Abort state. A "FAILED"
 * reply ends the loop but leaves the action marked Failed.
 */
using System;

using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Services;
using System.Net;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class ScheduleUpdateCompletedAction : TCPSocketProtocolAction, IConfigAction
    {
        private enum ScheduleUpdateCompletedState
        {
            WaitingToExecute,
            Abort,
            Done,
        }

        private ScheduleUpdateCompletedState _schedulerUpdateCompletedState;

        public ScheduleUpdateCompletedAction(byte world, DeviceTypeId ms1, IPAddress ip)
        {
            this.World = world;
            this.Device = ms1;
            this.IP = ip;
            Port = MS1ServersSocketProtocol.SchedulerPort;
        }

        /// <summary>
        /// Returns whether the reply settles the command, not whether the update succeeded.
        /// Matching is case-insensitive because the reply is upper-cased first, so "ok" matches
        /// "OK".
        /// </summary>
        private bool ParseScheduleUpdatedResponse(string response)
        {
            bool returnValue = false;

            if (!string.IsNullOrEmpty(response))
            {
                response = response.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
                switch (response)
                {
                    case "OK":
                        returnValue = true;
                        break;
                    // A definite failure still returns true, so the loop stops sending; the Failed
                    // bit carries the result.
                    case "FAILED":
                        returnValue = true;
                        SetStatusBit(NetworkActionStatus.Failed);
                        break;
                    // "BAD", any other text, and a null or empty reply all return false, so the
                    // command is sent again.
                    case "BAD":
                    default:
                        returnValue = false;
                        break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Sends the command via the opened TCP session. Parses the response and handles the case of timeouts etc.
        /// </summary>
        /// <returns>TRUE if the command succeeded, FALSE if not.</returns>
        private bool SendScheduleUpdatedCommand()
        {
            const string Command = "U\r\n";
            return SendSingleCommand(Command, ParseScheduleUpdatedResponse);
        }

        protected override void RunNetworkActionStateMachine()
        {
            while (_schedulerUpdateCompletedState != ScheduleUpdateCompletedState.Done)
            {
                switch (_schedulerUpdateCompletedState)
                {
                    case ScheduleUpdateCompletedState.WaitingToExecute:
                        // Runs on every pass through this state, so a resend registers the action
                        // again.
                        ConfigServerService.RegisterConfigAction(this);
                        if (SendScheduleUpdatedCommand())
                        {
                            ChangeScheduleUpdateCompletedState(ScheduleUpdateCompletedState.Done);
                            ResetRetryCounter();
                        }
                        break;
                    case ScheduleUpdateCompletedState.Abort:
                        ChangeScheduleUpdateCompletedState(ScheduleUpdateCompletedState.Done);
                        break;
                }
                // Uses equality rather than greater-than, so the action gives up only when
                // RetryCount equals the limit exactly.
                if (RetryCount == NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    ChangeScheduleUpdateCompletedState(ScheduleUpdateCompletedState.Done);
                }
            }
            // Reached for success, abort and too many retries alike: Finished is always set here
            // and the action leaves ConfigServerService.
            SetStatusBit(NetworkActionStatus.Finished);
            ConfigServerService.UnregisterConfigAction(this);
        }

        private void ChangeScheduleUpdateCompletedState(ScheduleUpdateCompletedState newState)
        {
            _schedulerUpdateCompletedState = newState;

        }

        /// <summary>
        /// Only switches the state, so the loop stops the next time it checks the state. Failed and
        /// Finished are set at once, before the loop notices.
        /// </summary>
        public void AbortAction()
        {
            ChangeScheduleUpdateCompletedState(ScheduleUpdateCompletedState.Abort);
            SetStatusBit(NetworkActionStatus.Failed);
            SetStatusBit(NetworkActionStatus.Finished);
        }
    }
}
