/*
 * Sends one text notification line to a configuration server over TCP on port 8030 and reads the
 * reply. RunNetworkActionStateMachine keeps sending while ParseConfigServerNotifyUpdatedResponse
 * rejects the reply. It stops when a reply is accepted, when RetryCount reaches DefaultRetryLimit,
 * or when AbortAction moves the state to Abort. The action is registered with ConfigServerService
 * while it runs.
 */
using System;
using System.Net;
using System.Globalization;

using Teltetia.Network.FTP;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Devices;

namespace Teltetia.Network.NetworkActions
{
    public abstract class MS1NotifyConfigServerOfUpdateAction : TCPSocketProtocolAction, IConfigAction
    {
        private enum MB1NotifyConfigServerOfUpdateState
        {
            WaitingToExecute,
            Abort,
            Done,
        }

        private MB1NotifyConfigServerOfUpdateState _mb1NotifyConfigServerOfUpdateState;
        private string _notificationCommand;

        protected MS1NotifyConfigServerOfUpdateAction(byte world, DeviceTypeId mb1, IPAddress ip, string notificationCommand)
        {
            this.World = world;
            this.Device = mb1;
            this.IP = ip;
            this.NotificationCommand = notificationCommand;
            // The port is fixed here; no constructor argument changes it.
            this.Port = 8030;
        }

        public string NotificationCommand
        {
            get { return _notificationCommand; }
            private set { _notificationCommand = value; }
        }

        /// <summary>
        /// Uppercases with the invariant culture, so "ok" and "Ok" both count as OK. "FAILED" is
        /// still an accepted reply, which stops the resending, but it sets the Failed bit. "BAD",
        /// any other text, null or empty return false, so the command is sent again.
        /// </summary>
        private bool ParseConfigServerNotifyUpdatedResponse(string response)
        {
            bool isSuccessful = false;

            if (!string.IsNullOrEmpty(response))
            {
                response = response.ToUpper(CultureInfo.InvariantCulture);
                switch (response)
                {
                    case "OK":
                        isSuccessful = true;
                        break;
                    case "FAILED":
                        isSuccessful = true;
                        this.SetStatusBit(NetworkActionStatus.Failed);
                        break;
                    case "BAD":
                    default:
                        isSuccessful = false;
                        break;
                }
            }

            return isSuccessful;
        }

        private bool SendNotifyUpdatedCommand()
        {
            // CR LF terminates the command as one line.
            string command = NotificationCommand + "\r\n";
            return SendSingleCommand(command, this.ParseConfigServerNotifyUpdatedResponse);
        }

        protected override void RunNetworkActionStateMachine()
        {
            while (_mb1NotifyConfigServerOfUpdateState != MB1NotifyConfigServerOfUpdateState.Done)
            {
                switch (_mb1NotifyConfigServerOfUpdateState)
                {
                    case MB1NotifyConfigServerOfUpdateState.WaitingToExecute:
                        // Called on every pass through this state, so each resend registers the
                        // action again.
                        ConfigServerService.RegisterConfigAction(this);

                        if (SendNotifyUpdatedCommand())
                        {
                            ChangeMB1NotifyConfigServerOfUpdateState(MB1NotifyConfigServerOfUpdateState.Done);
                            // The reset runs before the limit check in the same pass, so an
                            // accepted reply on the last allowed try is not also flagged
                            // FailedTooManyRetries.
                            ResetRetryCounter();
                        }

                        break;
                    case MB1NotifyConfigServerOfUpdateState.Abort:
                        ChangeMB1NotifyConfigServerOfUpdateState(MB1NotifyConfigServerOfUpdateState.Done);
                        break;
                }

                if (RetryCount == NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    ChangeMB1NotifyConfigServerOfUpdateState(MB1NotifyConfigServerOfUpdateState.Done);
                }
            }

            // Reached on every exit from the loop, whether by success, abort or too many retries;
            // the action is then unregistered.
            SetStatusBit(NetworkActionStatus.Finished);
            ConfigServerService.UnregisterConfigAction(this);
        }

        private void ChangeMB1NotifyConfigServerOfUpdateState(MB1NotifyConfigServerOfUpdateState newState)
        {
            _mb1NotifyConfigServerOfUpdateState = newState;
        }

        /// <summary>
        /// Failed and Finished are set immediately. The loop then passes through Abort to Done on
        /// its next iteration.
        /// </summary>
        public void AbortAction()
        {
            ChangeMB1NotifyConfigServerOfUpdateState(MB1NotifyConfigServerOfUpdateState.Abort);
            SetStatusBit(NetworkActionStatus.Failed);
            SetStatusBit(NetworkActionStatus.Finished);
        }
    }
}
