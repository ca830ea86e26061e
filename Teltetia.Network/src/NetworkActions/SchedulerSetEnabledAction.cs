/*
 * Sends one enable or disable command to a device's scheduler and retries until a conclusive reply
 * or the retry limit ends the action. The constructor fixes the target device, address and port
 * and the desired setting. RunNetworkActionStateMachine calls SetSchedulerEnabled, which picks the
 * one-letter command and hands it to SendSingleCommand with ParseSchedulerResponse as the parser.
 * Each SendSingleCommand call raises RetryCount, so the loop's limit check counts every attempt,
 * including failed connections.
 */
using System;
using System.Globalization;
using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Switches the device scheduler on ("E") or off ("D") over the port 8041 protocol.
    /// </summary>
    public class SchedulerSetEnabledAction : TCPSocketProtocolAction
    {
        private enum SchedulerSetEnabledActionStates
        {
            WaitingToExecute,
            Done
        }

        /// <summary>
        /// Starts in WaitingToExecute and moves to Done only through ChangeSchedulerSetEnableState
        /// after a conclusive reply.
        /// </summary>
        private SchedulerSetEnabledActionStates _schedulerSetEnabledAction = SchedulerSetEnabledActionStates.WaitingToExecute;

        /// <summary>
        /// Set only by the constructor, so every retry sends the same command.
        /// </summary>
        private Boolean _schedulerEnabled;

        public SchedulerSetEnabledAction(Byte world, DeviceTypeId ms1, System.Net.IPAddress ip, Boolean enabled)
        {
            World = world;
            SchedulerEnabled = enabled;
            Device = ms1;
            IP = ip;
            Port = MS1ServersSocketProtocol.SchedulerPort;
        }

        public Boolean SchedulerEnabled
        {
            get { return _schedulerEnabled; }
            private set { _schedulerEnabled = value; }
        }

        private SchedulerSetEnabledActionStates State
        {
            get { return _schedulerSetEnabledAction; }
        }

        /// <summary>
        /// "OK" and "FAILED" both end the action, and "FAILED" also sets the Failed bit. "BAD", an
        /// empty line or any other reply returns false and triggers a retry.
        /// </summary>
        private Boolean ParseSchedulerResponse(String response)
        {
            bool result = false;

            if (!String.IsNullOrEmpty(response))
            {
                // Upper-casing lets a reply such as "ok" match the "OK" case and end the action.
                response = response.ToUpper(CultureInfo.InvariantCulture);
                // A reply outside these cases, such as "ERR", skips every case and leaves result
                // false, the same outcome as "BAD".
                switch (response)
                {
                    case "OK":
                        result = true;
                        break;
                    case "FAILED":
                        result = true;
                        SetStatusBit(NetworkActionStatus.Failed);
                        break;
                    case "BAD":
                        result = false;
                        break;
                }
            }

            return result;
        }

        private Boolean SetSchedulerEnabled(Boolean enabled)
        {
            String command;

            // True sends "E\r\n" and false sends "D\r\n". SendSingleCommand reads one reply line
            // for it and then closes the session with ".".
            if (enabled)
            {
                command = "E\r\n";
            }
            else
            {
                command = "D\r\n";
            }
            return SendSingleCommand(command, ParseSchedulerResponse);
        }

        protected override void RunNetworkActionStateMachine()
        {
            while (State != SchedulerSetEnabledActionStates.Done)
            {
                switch (State)
                {
                    case SchedulerSetEnabledActionStates.WaitingToExecute:
                        // Retried on each pass until the device gives a conclusive reply or
                        // RetryCount passes the limit.
                        if (SetSchedulerEnabled(SchedulerEnabled))
                        {
                            // Finished is set together with the Done state, so both the loop
                            // condition and the IsFinished check end the loop.
                            SetStatusBit(NetworkActionStatus.Finished);
                            ChangeSchedulerSetEnableState(SchedulerSetEnabledActionStates.Done);
                        }
                        break;
                }

                // Strictly greater than the limit, so a limit of 3 allows 4 attempts.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    // A destination-offline reason, if already set, is kept rather than replaced
                    // by too-many-retries.
                    if (!IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                }

                // Needed because the retry limit sets Finished but leaves the state at
                // WaitingToExecute; without this break the loop would keep sending.
                if (IsFinished)
                {
                    break;
                }
            }
        }

        private void ChangeSchedulerSetEnableState(SchedulerSetEnabledActionStates newState)
        {
            _schedulerSetEnabledAction = newState;
        }
    }
}
