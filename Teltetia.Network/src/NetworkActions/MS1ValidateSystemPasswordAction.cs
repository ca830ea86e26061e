using System;
using System.Globalization;
using System.Net;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Threading;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    ///  Class that implements a MS1ValidateSystemPasswordAction.
    /// </summary>
    public class MS1ValidateSystemPasswordAction : TCPSocketProtocolAction, IAbortable
    {
        private MS1ValidateSystemPasswordStates _ms1ValidateSystemPasswordState;
        private byte[] _systemPasswordHash;
        private bool _systemPasswordVerified;
        private bool _systemIsSecured;

        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="ms1">
        ///   Device Type ID of the MS1.
        /// </param>
        /// <param name="ip">
        ///   IP Address of the MS1.
        /// </param>
        /// <param name="systemPasswordHash">
        ///   The hash of the system password to pass to the MS1 when validating it.
        /// </param>
        public MS1ValidateSystemPasswordAction( byte world, DeviceTypeId ms1, IPAddress ip, byte[] systemPasswordHash )
        {
            World = world;
            Device = ms1;
            IP = ip;
            SystemPasswordHash = systemPasswordHash;
            // A null hash is replaced by a 16-byte array, so the request is always built from a
            // 16-byte hash.
            if( SystemPasswordHash == null )
            {
                SystemPasswordHash = new byte[16];
            }
            Port = 8030;
        }

        /// <summary>
        ///   Holds a bool indicating whether the system password is verified or not.
        /// </summary>
        public bool SystemPasswordVerified
        {
            get { return (_systemPasswordVerified); }
            private set { _systemPasswordVerified = value; }
        }

        /// <summary>
        ///   Holds a bool indicating whether the system is secured (i.e. whether password validation is required for login).
        /// </summary>
        public bool SystemIsSecured
        {
            get { return (_systemIsSecured); }
            private set { _systemIsSecured = value; }
        }

        /// <summary>
        ///   Holds the current connection state of the network action.
        /// </summary>
        private MS1ValidateSystemPasswordStates State
        {
            get { return (_ms1ValidateSystemPasswordState); }
        }

        /// <summary>
        ///   System Password Hash property, accessor and mutator.
        ///   <para>
        ///     Contains the hash of the system password to validate against.
        ///   </para>
        /// </summary>
        public byte[] SystemPasswordHash
        {
            get { return (_systemPasswordHash); }
            private set { _systemPasswordHash = value; }
        }

        /// <summary>
        ///   Queries if a system password is set.
        /// </summary>
        /// <returns>
        ///   True if query succeeded, otherwise false (e.g. contact failure, protocol failure, etc.).
        /// </returns>
        private bool QuerySystemPassword()
        {
            var systemPasswordValidationRequest = new StringBuilder( "P " );
            // Each byte becomes two upper-case hex digits, so 16 bytes give 32 characters. For
            // example, bytes 0x0A and 0xFF give "0AFF".
            foreach( byte b in SystemPasswordHash )
            {
                systemPasswordValidationRequest.Append( b.ToString( "X2" ) );
            }
            string request = systemPasswordValidationRequest.ToString() + "\r\n";
            return (SendSingleCommand( request, ParseSystemPasswordValidationResponse ));
        }

        /// <summary>
        ///   Parses the resposne from the MS1 about whether the password is correct.
        /// </summary>
        /// <param name="response">
        ///   Response from MS1. Contains the letter 'S' if there is a valid password
        ///   and it was validated. Contains the letter 'U' if there is no password.
        ///   Contains the letter 'F' if there is a password and it was entered incorrectly.
        /// </param>
        /// <returns>
        ///   True on successful parse (no contact / protocol failure).
        /// </returns>
        private bool ParseSystemPasswordValidationResponse( string response )
        {
            bool parseSucceeded = false;
            if( !String.IsNullOrEmpty( response ) )
            {
                // After upper-casing, the single-letter replies S, U and F are matched regardless
                // of case.
                response = response.ToUpper( CultureInfo.InvariantCulture );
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
                        string[] tokens = response.Split( new string[] {" "}, StringSplitOptions.RemoveEmptyEntries );
                        // Only a single token is accepted. Anything longer is treated as an
                        // unrecognised reply.
                        if( tokens.Length == 1 )
                        {
                            switch( tokens[0] )
                            {
                                // S means a password is set and matched, so the system is both
                                // verified and secured.
                                case "S":
                                    SystemPasswordVerified = true;
                                    SystemIsSecured = true;
                                    parseSucceeded = true;
                                    break;
                                // U means no password is set. It counts as verified, and
                                // SystemIsSecured stays at its default of false.
                                case "U":
                                    SystemPasswordVerified = true;
                                    parseSucceeded = true;
                                    break;
                                // F means a password is set and did not match. The query still
                                // succeeded, so the action finishes normally with
                                // SystemPasswordVerified false.
                                case "F":
                                    SystemPasswordVerified = false;
                                    SystemIsSecured = true;
                                    parseSucceeded = true;
                                    break;
                                default:
                                    parseSucceeded = false;
                                    break;
                            }
                        }
                        else
                        {
                            parseSucceeded = false;
                        }
                        break;
                }
            }
            return (parseSucceeded);
        }

        /// <summary>
        ///   MS1 validate system password runs in its own thread, only after it is queued up.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while( State != MS1ValidateSystemPasswordStates.Done )
            {
                switch( State )
                {
                    case MS1ValidateSystemPasswordStates.WaitingToExecute:
                        if( QuerySystemPassword() )
                        {
                            ResetRetryCounter();
                            ChangeMS1ValidateSystemPassword( MS1ValidateSystemPasswordStates.Done );
                            SetStatusBit( NetworkActionStatus.Finished );
                        }
                        break;
                    case MS1ValidateSystemPasswordStates.Aborting:
                        // Aborting ends the action as both finished and failed. IsFinished below
                        // then returns from the loop.
                        SetStatusBit( NetworkActionStatus.Finished | NetworkActionStatus.Failed );
                        break;
                }
                if( RetryCount > Teltetia.Network.Settings.NetworkSettingsProvider.Settings.DefaultRetryLimit )
                {
                    if( !this.IsStatusBitSet( NetworkActionStatus.FailedDestinationOffline ) )
                    {
                        SetStatusBit( NetworkActionStatus.FailedTooManyRetries );
                    }
                    SetStatusBit( NetworkActionStatus.Finished );
                }
                if( IsFinished )
                {
                    return;
                }
            }
        }

        /// <summary>
        ///   Changes in internal state of the network action.
        /// </summary>
        /// <param name="newState">
        ///   New state of the network action.
        /// </param>
        private void ChangeMS1ValidateSystemPassword( MS1ValidateSystemPasswordStates newState )
        {
            _ms1ValidateSystemPasswordState = newState;
        }

        /// <summary>
        ///   Aborts the network action.
        /// </summary>
        public void Abort()
        {
            // Event handlers are detached first, then the state is switched. The running loop
            // picks up Aborting on its next pass.
            RemoveEventHandlers();
            ChangeMS1ValidateSystemPassword( MS1ValidateSystemPasswordStates.Aborting );
        }

        /// <summary>
        ///   Specifies the state that the MS1ValidateSystemPasswordAction is in denoting what needs
        ///   to be done next (State Machine).
        /// </summary>
        private enum MS1ValidateSystemPasswordStates
        {
            WaitingToExecute,
            Aborting,
            Done
        }
    }
}
