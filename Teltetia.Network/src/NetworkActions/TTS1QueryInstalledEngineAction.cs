using System;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Threading;
using Teltetia.Network.TTS;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    ///   Class that implements a TTS1QueryInstalledEngineAction.
    /// </summary>
    public class TTS1QueryInstalledEngineAction : TCPSocketProtocolAction
    {
        /// <summary>
        ///   Private enumeration defining the state of this action.
        /// </summary>
        private enum ActionState
        {
            WaitingToExecute,
            Done,
            Aborting
        }

        /// <summary>
        ///   State variable defining the state of this action.
        /// </summary>
        private ActionState actionState;

        /// <summary>
        ///   Holds the TTS Engine Version Information.
        /// </summary>
        private TTSEngineVersionInfo engineVersionInfo;

        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="tts1">
        ///   Device Type ID of the TTS1.
        /// </param>
        /// <param name="ipAddress">
        ///   IP Address of the TTS1.
        /// </param>
        public TTS1QueryInstalledEngineAction( byte world, DeviceTypeId tts1, IPAddress ipAddress )
        {
            World = world;
            Device = tts1;
            IP = ipAddress;
            Port = 8030;
            // The info object is created up front, so EngineVersionInfo is never null, even after
            // a "NONE" or failed reply.
            engineVersionInfo = new TTSEngineVersionInfo();
        }

        public TTSEngineVersionInfo EngineVersionInfo
        {
            get
            {
                return (engineVersionInfo);
            }
        }

        private bool ParseResponse( string response )
        {
            bool parseSucceeded = false;
            if( !String.IsNullOrEmpty( response ) )
            {
                response = response.ToUpper( CultureInfo.InvariantCulture );
                if( response.EndsWith( "OK" ) )
                {
                    // A reply starting with "NONE" means no engine is installed. It succeeds, and
                    // engineVersionInfo keeps its initial values.
                    if( !response.StartsWith( "None".ToUpperInvariant() ) )
                    {
                        //
                        //  Remove the 'OK' portion from the end of the string
                        //
                        string engineString = response.Substring( 0, response.Length - "OK".Length );
                        // The string passed here is upper-cased with the trailing "OK" removed.
                        engineVersionInfo.FromString( engineString );
                    }
                    parseSucceeded = true;
                }
                else
                {
                    switch( response )
                    {
                        case "FAILED":
                            parseSucceeded = true;
                            SetStatusBit( NetworkActionStatus.Failed );
                            break;
                        case "BAD":
                            parseSucceeded = false;
                            break;
                        default:
                            parseSucceeded = false;
                            break;
                    }
                }
            }
            return (parseSucceeded);
        }

        /// <summary>
        ///   Sends the "QE" command to the TTS1.
        /// </summary>
        /// <returns>
        ///   True on success.
        /// </returns>
        private bool SendQueryInstalledEngineCommand()
        {
            string request = "QE\r\n";
            return (SendSingleCommand( request, ParseResponse ));
        }

        /// <summary>
        ///   Runs the state machine for this action.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            base.RunNetworkActionStateMachine();
            while( actionState != ActionState.Done )
            {
                switch( actionState )
                {
                    case ActionState.WaitingToExecute:
                        if( SendQueryInstalledEngineCommand() )
                        {
                            actionState = ActionState.Done;
                            SetStatusBit( NetworkActionStatus.Finished );
                        }
                        break;
                }
                // When the limit is exceeded, the action finishes with FailedTooManyRetries and
                // returns without waiting for another pass.
                if( RetryCount > Teltetia.Network.Settings.NetworkSettingsProvider.Settings.DefaultRetryLimit )
                {
                    SetStatusBit( NetworkActionStatus.Finished | NetworkActionStatus.FailedTooManyRetries );
                    return;
                }
            }
        }
    }
}
