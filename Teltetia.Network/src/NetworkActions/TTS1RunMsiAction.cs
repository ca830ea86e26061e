using System;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Threading;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    ///   Class that implements a TTS1RunMsiAction.
    /// </summary>
    public class TTS1RunMsiAction : TCPSocketProtocolAction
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
        ///   Holds the exit code returned from the Msi running.
        /// </summary>
        private int msiExitCode;

        /// <summary>
        ///   Holds the fully-qualified path of the Msi to run.
        /// </summary>
        private string msiPath;

        /// <summary>
        ///   Holds any command line parameters for running the Msi.
        /// </summary>
        private string msiParameters;

        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="tts1">
        ///   Device Type ID of the TTS1.
        /// </param>
        /// <param name="ipAddress">
        ///   IP Address of the TTS1.
        /// </param>
        /// <param name="msiPath">
        ///   Fully-qualified path of the Msi to run on the TTS1.
        /// </param>
        /// <param name="msiParameters">
        ///   Parameters to send to the Msi when running it (use null, empty string, or whitespace to specify no parameters).
        /// </param>
        public TTS1RunMsiAction( byte world, DeviceTypeId tts1, IPAddress ipAddress, string msiPath, string msiParameters )
        {
            World = world;
            Device = tts1;
            IP = ipAddress;
            Port = 8030;
            this.msiPath = msiPath;
            this.msiParameters = msiParameters;
        }

        /// <summary>
        ///   Exit code reported by the TTS1 for the Msi run, or -1 if it could not be parsed.
        /// </summary>
        public int MsiExitCode
        {
            get
            {
                return (msiExitCode);
            }
        }

        /// <summary>
        ///   Accessor for the Msi path.
        /// </summary>
        public string MsiPath
        {
            get
            {
                return (msiPath);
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
                    // A reply starting with "NONE" leaves msiExitCode at its default of 0.
                    if( !response.StartsWith( "None".ToUpperInvariant() ) )
                    {
                        // The text before "OK" is the exit code, so "1603OK" gives 1603. Text that
                        // is not an integer gives -1.
                        if( !int.TryParse( response.Substring( 0, response.Length - "OK".Length ), out msiExitCode ) )
                        {
                            msiExitCode = -1;
                        }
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
        ///   Sends the "RM" command to the TTS1.
        /// </summary>
        /// <returns>
        ///   True on success.
        /// </returns>
        private bool SendRunMsiCommand()
        {
            // A null or empty msiParameters is concatenated as empty, giving "RM <path> \r\n" with
            // a trailing space.
            string request = "RM " + msiPath + " " + msiParameters + "\r\n";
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
                        if( SendRunMsiCommand() )
                        {
                            // Any recognised reply finishes the action, including FAILED, which
                            // also sets the Failed bit.
                            actionState = ActionState.Done;
                            SetStatusBit( NetworkActionStatus.Finished );
                        }
                        break;
                }
                // When the limit is exceeded, the action finishes with FailedTooManyRetries and
                // returns at once.
                if( RetryCount > Teltetia.Network.Settings.NetworkSettingsProvider.Settings.DefaultRetryLimit )
                {
                    SetStatusBit( NetworkActionStatus.Finished | NetworkActionStatus.FailedTooManyRetries );
                    return;
                }
            }
        }
    }
}
