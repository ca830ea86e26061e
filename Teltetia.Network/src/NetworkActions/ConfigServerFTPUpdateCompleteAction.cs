/*
 * Tells a config server over TCP that a configuration update is finished by sending the line "UCB
 * <folder>", where the folder is the remote config-blocks folder from settings. The state machine
 * registers with ConfigServerService, sends the command and ends the action on an OK or FAILED
 * reply, with FAILED also setting the Failed bit. An unrecognised reply or failed send leaves the
 * state unchanged, so the command is sent again on the next pass until the retry limit ends the
 * action.
 */
using System.Net;
using System.Globalization;
using Teltetia.Network.AudioFiles;
using Teltetia.Devices;
using Teltetia.Network.Settings;
using Teltetia.Network.Services;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    public class ConfigServerFTPUpdateCompleteAction : TCPSocketProtocolAction, IConfigAction
    {
        ConfigServerFTPUpdateCompleteAction.ConfigServerFTPUpdateCompletedState _configServerRemoteFTPUpdateCompleteState;
        private enum ConfigServerFTPUpdateCompletedState : int
        {
            WaitingToExecute,
            WaitingToSendMsg,
            WaitingToDisconnect,
            Abort,
            Done,
        }

        private string _configFolderName;
        public string ConfigFolder
        {
            get { return _configFolderName; }
            private set { _configFolderName = value; }
        }

        public ConfigServerFTPUpdateCompleteAction(byte world, DeviceTypeId ms1, IPAddress ipAddress)
        {
            World = world;
            Device = ms1;
            
            // Read once at construction, so later changes to the settings do not alter the folder
            // that is sent.
            ConfigFolder = MS1ConfigurationSettings.CurrentSettings.RemoteDownloadConfigBlocksFolder;
            IP = ipAddress;
            Port = 8030;
        }
        
        /// <summary>
        /// Matches the reply case-insensitively through an invariant upper-case copy, so "ok"
        /// counts as OK. FAILED is still a recognised reply and returns true, but it marks the
        /// action Failed. BAD, any other text, null or empty give false.
        /// </summary>
        bool ParseResponseForUpdateCommand(string response)
        {
            bool commandMatched = false;

            if (!string.IsNullOrEmpty(response))
            {
                response = response.ToUpper(CultureInfo.InvariantCulture);
                switch (response)
                {
                    case "OK":      commandMatched = true;  break;
                    case "FAILED":  commandMatched = true; SetStatusBit(NetworkActionStatus.Failed); break;
                    case "BAD":     commandMatched = false; break;
                    default:        commandMatched = false; break;
                };
            }

            return commandMatched;
        }
        
        bool SendUpdateCompleteMessage(string configDirectory)
        {
            string message = "UCB " + configDirectory + "\r\n";
            // The read timeout is switched to the after-config-send value before every send, so
            // the wait for this command's reply uses it.
            TCPSocketReadTimeoutInMilliseconds = NetworkSettingsProvider.Settings.TCPSocketReadTimeoutInMillisecondsAfterConfigSend;
            return SendSingleCommand(message, ParseResponseForUpdateCommand);
        }
        
        protected override void RunNetworkActionStateMachine()
        {
            while (_configServerRemoteFTPUpdateCompleteState != ConfigServerFTPUpdateCompleteAction.ConfigServerFTPUpdateCompletedState.Done)
            {
                switch (_configServerRemoteFTPUpdateCompleteState)
                {
                    case ConfigServerFTPUpdateCompleteAction.ConfigServerFTPUpdateCompletedState.WaitingToExecute:
                        ConfigServerService.RegisterConfigAction(this);
                        NetworkServiceConsole.LogToConsole(this, "Update complete @ " + IP.ToString() + " : " + ConfigFolder);
                        // On a false result the state stays WaitingToExecute, so the next pass
                        // registers again and resends. On success the action is marked Finished
                        // and then the retry counter is reset.
                        if (SendUpdateCompleteMessage(ConfigFolder))
                        {
                            SetStatusBit(NetworkActionStatus.Finished);
                            ChangeConfigServerRemoteFTPUpdateCompleteState(ConfigServerFTPUpdateCompleteAction.ConfigServerFTPUpdateCompletedState.Done);
                            ResetRetryCounter();
                        }
                        break;

                    case ConfigServerFTPUpdateCompleteAction.ConfigServerFTPUpdateCompletedState.Abort:
                        ChangeConfigServerRemoteFTPUpdateCompleteState(ConfigServerFTPUpdateCompleteAction.ConfigServerFTPUpdateCompletedState.Done);
                        break;
                }

                //Retry Check
                if (RetryCount >= NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    // RetryCount is not advanced in this method. Once it reaches or passes
                    // DefaultRetryLimit, the action ends as FailedTooManyRetries.
                    SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    SetStatusBit(NetworkActionStatus.Finished);
                    ChangeConfigServerRemoteFTPUpdateCompleteState(ConfigServerFTPUpdateCompleteAction.ConfigServerFTPUpdateCompletedState.Done);
                }
                
                if (IsFinished)
                {
                    ConfigServerService.UnregisterConfigAction(this);
                    return;
                }
            }
        }
        
        void ChangeConfigServerRemoteFTPUpdateCompleteState(ConfigServerFTPUpdateCompleteAction.ConfigServerFTPUpdateCompletedState newState)
        {
            _configServerRemoteFTPUpdateCompleteState = newState;
        }

        #region IConfigAction
        /// <summary>
        /// Moves to Abort and sets Failed and Finished, so the state machine's IsFinished check
        /// unregisters the action and returns.
        /// </summary>
        public void AbortAction()
        {
            ChangeConfigServerRemoteFTPUpdateCompleteState(ConfigServerFTPUpdateCompleteAction.ConfigServerFTPUpdateCompletedState.Abort);
            SetStatusBit(NetworkActionStatus.Failed);
            SetStatusBit(NetworkActionStatus.Finished);
        }
        #endregion

    }
}
