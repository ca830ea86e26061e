using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Threading;
using Teltetia.Network.FTP;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    ///   Class that implements a TTS1ConfigUpgradeAction.
    /// </summary>
    public class TTS1ConfigUpgradeAction : TCPSocketProtocolAction, IConfigAction
    {
        private volatile TTS1ConfigUpgradeActionStates _tts1ConfigUpgradeActionState;
        private readonly object _stateLock = new object();
        private string _username;
        private string _password;
        private byte[] _ttsConfigurationFile;
        private byte[] _vtpUserListFile;
        private byte[] _nurseCallFile;
        private byte[] _voiceConfigurationFile;
        private int _portNumber;
        private bool _enableSsl;

        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="tts1">
        ///   Device Type ID of the TTS1.
        /// </param>
        /// <param name="ipAddress">
        ///   IP Address of the TTS1.
        /// </param>
        /// <param name="username">
        ///   Username of user account to login to TTS1 device with.
        /// </param>
        /// <param name="password">
        ///   Password of user account to login to TTS1 device with.
        /// </param>
        /// <param name="portNumber">
        ///   Port number to connect on.
        /// </param>
        /// <param name="enableSsl">
        ///   True if the FTP (command channel) connection is to be secured using SSL, otherwise false.
        /// </param>
        /// <param name="ttsConfigurationFile">
        ///   Byte array of the TTS Configuration XML file to send.
        /// </param>
        /// <param name="vtpUserList">
        ///   Byte array of the VTP User List XML file to send.
        /// </param>
        /// <param name="nurseCallFile">
        ///   Byte array of the Nurse Call XML file to send.
        /// </param>
        /// <param name="voiceConfigurationFile">
        ///   Byte array of the Voice Configuration XML file to send.
        /// </param>
        public TTS1ConfigUpgradeAction( byte world, DeviceTypeId tts1, IPAddress ipAddress, string username, string password, int portNumber, bool enableSsl, byte[] ttsConfigurationFile, byte[] vtpUserList, byte[] nurseCallFile, byte[] voiceConfigurationFile )
        {
            World = world;
            Device = tts1;
            IP = ipAddress;
            Username = username;
            Password = password;
            TTSConfigurationFile = ttsConfigurationFile;
            VTPUserListFile = vtpUserList;
            VoiceConfigurationFile = voiceConfigurationFile;
            _nurseCallFile = nurseCallFile;
            _portNumber = portNumber;
            _enableSsl = enableSsl;
            Port = 8030;
            // This read timeout is longer than the others because the TTS1 replies only after
            // reloading its configuration.
            TCPSocketReadTimeoutInMilliseconds = 20000;
        }

        /// <summary>
        ///   Username specifies the username to login the FTP session with.
        /// </summary>
        public string Username
        {
            get { return (_username); }
            private set { _username = value; }
        }

        /// <summary>
        ///   Password specifies the password to login the FTP session with.
        /// </summary>
        public string Password
        {
            get { return (_password); }
            private set { _password = value; }
        }

        /// <summary>
        ///   TTSConfigurationFile contains the byte representation of the TTS configuration XML file to be sent
        ///   to the server over FTP.
        /// </summary>
        public byte[] TTSConfigurationFile
        {
            get { return (_ttsConfigurationFile); }
            private set { _ttsConfigurationFile = value; }
        }

        /// <summary>
        ///   VTPUserListFile contains the byte representation of the VTP user list XML file to be sent
        ///   to the server over FTP.
        /// </summary>
        public byte[] VTPUserListFile
        {
            get { return (_vtpUserListFile); }
            private set { _vtpUserListFile = value; }
        }

        /// <summary>
        ///   NurseCallFile contains the byte representation of the nurse call XML config file to be sent
        ///   to the server over FTP.
        /// </summary>
        public byte[] NurseCallFile
        {
            get { return (_nurseCallFile); }
        }

        /// <summary>
        ///   VoiceConfigurationFile contains the byte representation of the voice configuration XML file to be sent
        ///   to the server over FTP.
        /// </summary>
        public byte[] VoiceConfigurationFile
        {
            get { return (_voiceConfigurationFile); }
            private set { _voiceConfigurationFile = value; }
        }

        /// <summary>
        ///   Parses the "UC" command response from the TTS1.
        /// </summary>
        /// <param name="response"></param>
        private bool ParseConfigServerNotifyUpdatedResponse( string response )
        {
            // This parses the reply to "UC". OK and FAILED both end the action; BAD and unknown
            // text are retried.
            bool parseSucceeded = false;
            if( !String.IsNullOrEmpty( response ) )
            {
                response = response.ToUpper( CultureInfo.InvariantCulture );
                switch( response )
                {
                    case "OK":
                        parseSucceeded = true;
                        break;
                    case "FAILED":
                        parseSucceeded = true;
                        SetStatusBit( NetworkActionStatus.Failed );
                        break;
                    case "BAD":
                        parseSucceeded = false;
                        break;
                }
            }
            return (parseSucceeded);
        }

        /// <summary>
        ///   Sends the "UC" command to the TTS1.
        /// </summary>
        /// <returns>
        ///   True on success.
        /// </returns>
        private bool SendNotifyConfigurationUpdatedCommand()
        {
            string request = "UC\r\n";
            return (SendSingleCommand( request, ParseConfigServerNotifyUpdatedResponse ));
        }

        /// <summary>
        ///   Runs the TTS Config Server Config Upgrade Action state machine in its
        ///   own thread, only after it is queued up.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            base.RunNetworkActionStateMachine();
            // A single FTP connection is created in WaitingToExecute and reused for all four
            // uploads.
            FTPConnection ftpConnection = null;
            // The steps run in order: connect, configuration file, VTP user list, nurse call file,
            // voice configuration, then the "UC" reload command.
            while( _tts1ConfigUpgradeActionState != TTS1ConfigUpgradeActionStates.Done )
            {
                switch( _tts1ConfigUpgradeActionState )
                {
                    case TTS1ConfigUpgradeActionStates.WaitingToExecute:
                        ftpConnection = new FTPConnection( IP, _portNumber, Username, Password, TTS1Config.RemoteDownloadConfigFolder, _enableSsl );
                        ChangeTTS1ConfigUpgradeActionState( TTS1ConfigUpgradeActionStates.SendingConfigurationFile );
                        break;
                    case TTS1ConfigUpgradeActionStates.SendingConfigurationFile:
                        // Each upload counts its own attempts. The counter is reset on success, so
                        // the retry limit applies per file.
                        RetryCount++;
                        if( ftpConnection.SendBufferToServer( TTSConfigurationFile, TTS1Config.RemoteRequestServiceConfigFileName ) )
                        {
                            ResetRetryCounter();
                            ChangeTTS1ConfigUpgradeActionState( TTS1ConfigUpgradeActionStates.SendingVTPUserListFile );
                        }
                        break;
                    case TTS1ConfigUpgradeActionStates.SendingVTPUserListFile:
                        RetryCount++;
                        if( ftpConnection.SendBufferToServer( VTPUserListFile, TTS1Config.RemoteVTPUserListFileName ) )
                        {
                            ResetRetryCounter();
                            ChangeTTS1ConfigUpgradeActionState( TTS1ConfigUpgradeActionStates.SendingNurseCallFile );
                        }
                        break;
                    case TTS1ConfigUpgradeActionStates.SendingNurseCallFile:
                        RetryCount++;
                        // This uses the backing field directly. NurseCallFile has no setter, so
                        // the value is only set in the constructor.
                        if( ftpConnection.SendBufferToServer( _nurseCallFile, TTS1Config.RemoteNurseCallServiceConfigFileName ) )
                        {
                            ResetRetryCounter();
                            ChangeTTS1ConfigUpgradeActionState( TTS1ConfigUpgradeActionStates.SendingVoices );
                        }
                        break;
                    case TTS1ConfigUpgradeActionStates.SendingVoices:
                        RetryCount++;
                        if( ftpConnection.SendBufferToServer( VoiceConfigurationFile, TTS1Config.RemoteVoiceConfigFileName ) )
                        {
                            ResetRetryCounter();
                            ChangeTTS1ConfigUpgradeActionState( TTS1ConfigUpgradeActionStates.TellingTTS1ToReloadConfiguration );
                        }
                        break;
                    case TTS1ConfigUpgradeActionStates.TellingTTS1ToReloadConfiguration:
                        // The reload is requested only after every file has been uploaded, so the
                        // TTS1 never reloads a partial set.
                        if( SendNotifyConfigurationUpdatedCommand() )
                        {
                            ChangeTTS1ConfigUpgradeActionState( TTS1ConfigUpgradeActionStates.Done );
                            SetStatusBit( NetworkActionStatus.Finished );
                        }
                        break;
                    case TTS1ConfigUpgradeActionStates.Aborting:
                        // Aborting resets the counter so the retry check below does not also add
                        // FailedTooManyRetries.
                        ResetRetryCounter();
                        ChangeTTS1ConfigUpgradeActionState( TTS1ConfigUpgradeActionStates.Done );
                        SetStatusBit( NetworkActionStatus.Finished | NetworkActionStatus.Failed );
                        break;
                }
                if( RetryCount > Teltetia.Network.Settings.NetworkSettingsProvider.Settings.DefaultRetryLimit )
                {
                    SetStatusBit( NetworkActionStatus.Finished | NetworkActionStatus.FailedTooManyRetries );
                    return;
                }
            }
        }

        /// <summary>
        ///   Update the state of the object.
        /// </summary>
        /// <param name="newState">
        ///   The new state of the object.
        /// </param>
        private void ChangeTTS1ConfigUpgradeActionState( TTS1ConfigUpgradeActionStates newState )
        {
            lock( _stateLock )
            {
                if( _tts1ConfigUpgradeActionState == TTS1ConfigUpgradeActionStates.Aborting && newState != TTS1ConfigUpgradeActionStates.Done )
                {
                    return;
                }
                _tts1ConfigUpgradeActionState = newState;
            }
        }

        /// <summary>
        ///   TTS1 config abort action.
        /// </summary>
        public void AbortAction()
        {
            // Only the state is changed here. The abort takes effect on the loop's next pass,
            // after any upload already in progress returns.
            ChangeTTS1ConfigUpgradeActionState( TTS1ConfigUpgradeActionStates.Aborting );
        }

        /// <summary>
        ///   Specifies the state that the TTS1ConfigUpgradeAction is in denoting what needs
        ///   to be done next (State Machine).
        /// </summary>
        private enum TTS1ConfigUpgradeActionStates
        {
            WaitingToExecute,
            SendingConfigurationFile,
            SendingVTPUserListFile,
            SendingVoices,
            SendingNurseCallFile,
            TellingTTS1ToReloadConfiguration,
            Done,
            Aborting
        }
    }
}
