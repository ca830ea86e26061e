/*
 * Asks an MS1 for its time zone and current device time by sending the text command QZ over a TCP
 * socket on port 8030. The state machine sends the query once per pass until the reply parses, a
 * FAILED reply is received, or the retry count passes the configured limit. A successful parse
 * fills TimeZone and CurrentTime.
 */
using System;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Network.Threading;
using Teltetia.Network.Time;

namespace Teltetia.Network.NetworkActions
{
    public class MS1RequestTimeZoneAction : TCPSocketProtocolAction
    {
        enum MS1RequestTimeZoneStates
        {
            WaitingToExecute,
            Done,
        }

        private MS1RequestTimeZoneStates _ms1RequestTimeZoneState;
        private DateTime _currentTime;
        private string _timeZone;

        public MS1RequestTimeZoneAction(byte world, DeviceTypeId ms1, IPAddress ip)
        {
            this.World = world;
            this.Device = ms1;
            this.IP = ip;
            this.Port = 8030;
        }

        public string TimeZone
        {
            get { return _timeZone; }
            private set
            {
                _timeZone = value; 
            }
        }
        public DateTime CurrentTime
        {
            get { return _currentTime; }
            private set
            {
                _currentTime = value;
            }
        }

        private MS1RequestTimeZoneStates State
        {
            get
            {
                return _ms1RequestTimeZoneState;
            }
        }

        private bool QueryTimeZone()
        {
            string ms1RequestTimeZoneCmd = "QZ\r\n";

            // The parser is passed in as a callback, and SendSingleCommand's result is what the
            // state machine uses as success.
            return SendSingleCommand(ms1RequestTimeZoneCmd, ParseMS1TimeZone);
        }

        /**
         * MS1's Response to the QZ command is of the form:
         * 
         *       <current timezone> <current time in time_t format>
         * Replace 'current timezone' for the MS1's current Time Zone, such as 'EST'
         * Replace 'current time in time_t format' for the MS1's current time, in time_t format
         * 
         * Example:
         *      
         *       Q> QZ
         *       E> EST 1234567890
         * 
         **/
        private bool ParseMS1TimeZone(string response)
        {
            // Starts as false, so an empty reply, a BAD reply, or a reply with the wrong token
            // count all report failure and lead to another attempt.
            bool parseWasSuccessful = false;

            if (!String.IsNullOrEmpty(response))
            {
                // After upper-casing, the time zone is stored in upper case, and "failed" or "bad"
                // match the comparisons below.
                response = response.ToUpper(CultureInfo.InvariantCulture);
                if (response == "FAILED") // MS1 was tell us that the access point is the wrong world (shouldn't happen)
                {
                    // FAILED counts as parsed so the query is not repeated. This sets Failed, and
                    // the state machine then adds Finished.
                    parseWasSuccessful = true;
                    SetStatusBit(NetworkActionStatus.Failed);
                }
                else if (response == "BAD") // The MS1 didn't understand the command
                {
                }
                else
                {
                    string[] results = response.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    // Example: "EST 1234567890" splits into two tokens, giving TimeZone "EST" and
                    // a time_t of 1234567890. A reply with one or three tokens is rejected.
                    if (results.Length == 2)
                    {
                        TimeZone = results[0];

                        uint timeT;
                        // A negative or non-numeric time token does not fail the parse;
                        // CurrentTime falls back to the epoch instead.
                        if (uint.TryParse(results[1], out timeT))
                        {
                            CurrentTime = KermitTime.ConvertToDateTimeFromTimeT(timeT);
                        }
                        else
                        {
                            CurrentTime = KermitTime.TheEpoch;
                        }
                        parseWasSuccessful = true;
                    }
                    else
                    {
                        parseWasSuccessful = false;
                    }

                }
            }

            return parseWasSuccessful;
        }

        protected override void RunNetworkActionStateMachine()
        {

            while (State != MS1RequestTimeZoneStates.Done)
            {
                switch (State)
                {
                    case MS1RequestTimeZoneStates.WaitingToExecute:
                        // Each pass while in WaitingToExecute sends QZ again; only a parsed reply
                        // moves the state to Done.
                        if (QueryTimeZone())
                        {
                            ResetRetryCounter();
                            ChangeMS1RequestTimeZoneState(MS1RequestTimeZoneStates.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        break;

                }
                // The action ends when RetryCount exceeds the limit, for example at 4 with a limit
                // of 3. Any FailedDestinationOffline reason that is already set is kept.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (!IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                }

                // This exit ends the loop after a FAILED reply or after too many retries, while
                // the state is not Done.
                if (IsFinished)
                {
                    break;
                }
            }
        }

        private void ChangeMS1RequestTimeZoneState(MS1RequestTimeZoneStates newState)
        {
            _ms1RequestTimeZoneState = newState;
        }
    }
}
