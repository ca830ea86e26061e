using System;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Threading;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    ///  Implements a MS1 reset initialise process (usually to set MS1 ports to proper mode).
    /// </summary>
    public class MS1ResetInitialiseAction : TCPSocketProtocolAction
    {
        private MS1ResetInitialiseStates _ms1ResetInitialiseState;

        /// <summary>
        ///   Parameterised constructor.
        /// </summary>
        /// <param name="ms1">
        ///   Device Type ID of the MS1.
        /// </param>
        /// <param name="ip">
        ///   IP address of the MS1.
        /// </param>
        public MS1ResetInitialiseAction( byte world, DeviceTypeId ms1, IPAddress ip )
        {
            // World, Device and IP identify the target for the base action. Port 8030 is the
            // remote-management port that every plain-text action here uses.
            World = world;
            Device = ms1;
            IP = ip;
            Port = 8030;
            //
            //  Resetting initialize can take some time...
            //
            TCPSocketReadTimeoutInMilliseconds = 10000;
        }
        
        /// <summary>
        ///   Holds the current connection state of the network action.
        /// </summary>
        private MS1ResetInitialiseStates State
        {
            get { return (_ms1ResetInitialiseState); }
        }

        /// <summary>
        ///   MS1 ResetInitialise runs in its own thread, only after it is queued up.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            // The base state machine runs before the reset command is sent.
            base.RunNetworkActionStateMachine();
            // The loop resends "E" until a reply is recognised. Each send raises RetryCount, so
            // the retry check below always ends the loop.
            while( State != MS1ResetInitialiseStates.Done )
            {
                switch( State )
                {
                    case MS1ResetInitialiseStates.WaitingToExecute:
                        // True means a recognised reply, either OK or FAILED. Both end the action,
                        // and FAILED also sets the Failed bit.
                        if( SendResetInitialiseMS1Command() )
                        {
                            ResetRetryCounter();
                            ChangeMS1ResetInitialiseState( MS1ResetInitialiseStates.Done );
                            SetStatusBit( NetworkActionStatus.Finished );
                        }
                        break;
                }
                // This is checked after every attempt. With a limit of 3, the fourth unrecognised
                // reply makes RetryCount 4 and finishes the action. An existing
                // FailedDestinationOffline bit is kept instead of being overwritten by the more
                // general FailedTooManyRetries.
                if( RetryCount > Teltetia.Network.Settings.NetworkSettingsProvider.Settings.DefaultRetryLimit )
                {
                    if( !this.IsStatusBitSet( NetworkActionStatus.FailedDestinationOffline ) )
                    {
                        SetStatusBit( NetworkActionStatus.FailedTooManyRetries );
                    }
                    SetStatusBit( NetworkActionStatus.Finished );
                }
                // IsFinished covers both ways out: success, or the retry limit being exceeded.
                if( IsFinished )
                {
                    return;
                }
            }
        }

        /// <summary>
        ///   Parses the response from the MS1 indicating whether the initialize succeeded or not.
        /// </summary>
        /// <param name="response">
        ///   Response string to parse. It will contain OK on success, FAILED or BAD on failure.
        /// </param>
        /// <returns>
        ///   True if the response was parsed correctly, otherwise false.
        /// </returns>
        private bool ParseMS1ResetInitialiseResponse( string response )
        {
            bool parseSucceeded = false;
            if( !String.IsNullOrEmpty( response ) )
            {
                // The reply is upper-cased so that "ok" and "Failed" match the cases below.
                response = response.ToUpper( CultureInfo.InvariantCulture );
                // BAD, and any reply not listed, leaves parseSucceeded false. The attempt is then
                // counted as failed and retried.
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

        private bool SendResetInitialiseMS1Command()
        {
            // The counter is raised before sending, so every attempt counts toward the retry
            // limit.
            RetryCount++;
            return (SendSingleCommand( "E\r\n", ParseMS1ResetInitialiseResponse ));
        }

        private void ChangeMS1ResetInitialiseState( MS1ResetInitialiseStates newState )
        {
            _ms1ResetInitialiseState = newState;
        }

        /// <summary>
        ///   Specifies the state that the MS1ResetInitialise action is in denoting what needs
        ///   to be done next (state machine).
        /// </summary>
        private enum MS1ResetInitialiseStates
        {
            WaitingToExecute,
            Done
        }
    }
}
