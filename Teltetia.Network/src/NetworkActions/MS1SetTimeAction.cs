using System;
using System.Globalization;
using System.Net;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Threading;
using Teltetia.Network.Time;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    ///  Implements a MS1 set time process.
    /// </summary>
    public class MS1SetTimeAction : TCPSocketProtocolAction
    {
        private MS1SetTimeStates _ms1SetTimeState;
        private DateTime _timeToSetTo;
        private string _timeT;
        private string _milliseconds;

        /// <summary>
        ///   Use this constructor to set the time to the current time.
        /// </summary>
        /// <param name="ms1">
        ///   Device Type ID of the MS1.
        /// </param>
        /// <param name="ip">
        ///   IP address of the MS1.
        /// </param>
        public MS1SetTimeAction( byte world, DeviceTypeId ms1, IPAddress ip )
            : this( world, ms1, ip, DateTime.Now )
        {
        }

        /// <summary>
        ///   Use this constructor to set the time to a specified date and time.
        /// </summary>
        /// <param name="ms1">
        ///   Device Type ID of the MS1.
        /// </param>
        /// <param name="ip">
        ///   IP address of the MS1.
        /// </param>
        /// <param name="timeToSetTo">
        ///   Time to set the MS1 time to.
        /// </param>
        public MS1SetTimeAction( byte world, DeviceTypeId ms1, IPAddress ip, DateTime timeToSetTo )
        {
            World = world;
            Device = ms1;
            IP = ip;
            TimeToSetTo = timeToSetTo;
            // TimeT and Milliseconds are fixed once here. Every retry then sends the same values,
            // and the echo check compares against them.
            TimeT = KermitTime.ConvertToTimeTFromDateTime( TimeToSetTo ).ToString();
            // Milliseconds is not zero-padded, so 12:00:00.050 gives "50", not "050".
            Milliseconds = TimeToSetTo.Millisecond.ToString();
            Port = 8030;
        }

        /// <summary>
        ///   The date and time to set the MS1 clock to.
        /// </summary>
        public DateTime TimeToSetTo
        {
            get { return (_timeToSetTo); }
            private set { _timeToSetTo = value; }
        }

        /// <summary>
        ///   Gets and sets the milliseconds component of setting the MS1 clock.
        /// </summary>
        public string Milliseconds
        {
            get { return (_milliseconds); }
            private set { _milliseconds = value; }
        }

        /// <summary>
        ///   Gets and sets the TimeT component of setting the MS1 clock.
        /// </summary>
        public string TimeT
        {
            get { return (_timeT); }
            private set { _timeT = value; }
        }

        /// <summary>
        ///   Holds the current connection state of the network action.
        /// </summary>
        private MS1SetTimeStates State
        {
            get { return (_ms1SetTimeState); }
        }

        /// <summary>
        ///   MS1 set time runs in its own thread, only after it is queued up.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            base.RunNetworkActionStateMachine();
            while( State != MS1SetTimeStates.Done )
            {
                switch( State )
                {
                    case MS1SetTimeStates.WaitingToExecute:
                        if( SendSetMS1TimeCommand() )
                        {
                            ResetRetryCounter();
                            ChangeSetMS1TimeState( MS1SetTimeStates.Done );
                            SetStatusBit( NetworkActionStatus.Finished );
                        }
                        break;
                }
                // This is the same retry rule as the reset action. FailedDestinationOffline takes
                // priority over FailedTooManyRetries.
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
        /// On success the MS1 echoes back "&lt;timeT&gt; &lt;milliseconds&gt;". FAILED ends the
        /// action as failed, and BAD or any other text is retried.
        /// </summary>
        private bool ParseMS1SetTimeResponse( string response )
        {
            bool parseSucceeded = false;
            if( !String.IsNullOrEmpty( response ) )
            {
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
                        // The reply is split on spaces with empty entries removed, so repeated
                        // spaces between the two values are tolerated.
                        string[] tokens = response.Split( new string[] {" "}, StringSplitOptions.RemoveEmptyEntries );
                        if( tokens.Length == 2 )
                        {
                            // Both tokens must equal the strings sent exactly. A clock that echoes
                            // different values counts as a failed attempt.
                            if( (tokens[0] == TimeT) && (tokens[1] == Milliseconds) )
                            {
                                parseSucceeded = true;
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

        private bool SendSetMS1TimeCommand()
        {
            RetryCount++;
            // This builds "T <timeT> <milliseconds>\r\n" from the values fixed in the constructor.
            var syncTimeReqBuilder = new StringBuilder( "T " );
            syncTimeReqBuilder.Append( TimeT );
            syncTimeReqBuilder.Append( " " );
            syncTimeReqBuilder.Append( Milliseconds );
            syncTimeReqBuilder.Append( "\r\n" );
            return (SendSingleCommand( syncTimeReqBuilder.ToString(), ParseMS1SetTimeResponse ));
        }

        private void ChangeSetMS1TimeState( MS1SetTimeStates newState )
        {
            _ms1SetTimeState = newState;
        }

        /// <summary>
        ///   Specifies the state that the MS1SetTimeAction is in denoting what needs
        ///   to be done next (State Machine).
        /// </summary>
        private enum MS1SetTimeStates
        {
            WaitingToExecute,
            Done
        }
    }
}
