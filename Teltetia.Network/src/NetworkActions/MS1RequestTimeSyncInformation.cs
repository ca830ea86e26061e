/*
 * Asks an MS1 for its time sync information by sending the text command QS over a TCP socket on
 * port 8030. The one-line reply is parsed into the MS1's world, its config version, whether it is
 * the timesync master, and its current device time, together with the local clock reading taken at
 * parse time. The state machine resends the query until a reply parses, the retry count passes the
 * configured limit, or Abort moves it to Aborting. TimeInWorld builds its snapshot from the parsed
 * values on the first read and keeps it, so it should be read only after a successful parse.
 */
using System;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Network.Threading;
using Teltetia.Network.Time;

namespace Teltetia.Network.NetworkActions
{
    public class MS1RequestTimeSyncInformation : TCPSocketProtocolAction, IAbortable
    {
        enum MS1RequestTimeSyncInformationStates
        {
            WaitingToExecute,
            Aborting,
            Done,
        }

        private MS1RequestTimeSyncInformationStates _ms1RequestTimeSyncInformationState;
        private ConfigId _configId;
        private byte _ms1sWorld;
        private bool _isTimeSyncMaster;
        private DateTime _currentTime;
        private DateTime _localTime;
        /// <summary>
        /// Built lazily by the TimeInWorld getter; once created, it is never rebuilt from later
        /// parses.
        /// </summary>
        private TimeInWorld _timeInWorld;

        public MS1RequestTimeSyncInformation(byte world, DeviceTypeId ms1, IPAddress ip)
        {
            this.World = world;
            this.Device = ms1;
            this.IP = ip;
            // The same fixed port is used by the time zone query to the MS1.
            this.Port = 8030;
        }

        public ConfigId ConfigVersion
        {
            get { return _configId; }
            private set
            {
                _configId = value; 
            }
        }
        public byte MS1sWorld
        {
            get { return _ms1sWorld; }
            private set { _ms1sWorld = value; }
        }
        public bool IsTimeSyncMaster
        {
            get
            {
                return _isTimeSyncMaster;
            }
            private set
            {
                _isTimeSyncMaster = value;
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
        public DateTime LocalTime
        {
            get { return _localTime; }
            private set
            {
                _localTime = value;
            }
        }

        internal TimeInWorld TimeInWorld
        {
            get
            {
                // The snapshot is created once. If it is read before a successful parse, it caches
                // the fields' default values, such as DateTime.MinValue for both times.
                if (_timeInWorld == null)
                {
                    _timeInWorld = new TimeInWorld();
                    _timeInWorld.ConfigId = ConfigVersion;
                    _timeInWorld.LocalGUITimeOfLastUpdate = LocalTime;
                    _timeInWorld.TimeInWorldAtLastUpdate = CurrentTime;
                    _timeInWorld.SourceOfTime = Device;
                    _timeInWorld.World = World;
                }
                return _timeInWorld;
            }
        }

        private MS1RequestTimeSyncInformationStates State
        {
            get
            {
                return _ms1RequestTimeSyncInformationState;
            }
        }

        private bool QueryTimeSyncInformation()
        {
            string ms1RequestTimeSyncInformationCommand = "QS\r\n";

            // The parser is passed in as a callback. Whatever SendSingleCommand returns is what
            // the state machine treats as success; true ends the action.
            return SendSingleCommand(ms1RequestTimeSyncInformationCommand, ParseMS1TimeSyncInformation);
        }

        /**
         * MS1's Response to the QS command is of the form:
         * 
         *       <MS1 World> <current config version number> <current config version date> <current config version time> <timesync master> <current time in time_t format>
         * Replace 'MS1 World' with the MS1's world,
         * Replace 'current config version number' with MS1's current config version
         * Replace 'current config version date' with the date of the MS1's current config (in the format YYYY/MM/DD)
         * Replace 'current config version time' with the time of the MS1's current config (in the format HH:MM:SS)
         * Replace 'timesync master' with 'Y' or 'N'
         * Replace 'current time in time_t format' for the MS1's current time, in time_t format
         * 
         * Example:
         * 
         *       
         *       Q> QS
         *       E> 1 1 2011/02/16 14:14:01 Y 2234567890
         * 
         **/
        private bool ParseMS1TimeSyncInformation(string response)
        {
            // Starts as false, so a null or empty reply, a BAD reply, or a reply with the wrong
            // token count all report failure and lead to another attempt.
            bool parseWasSuccessful = false;

            if (!String.IsNullOrEmpty(response))
            {
                // Upper-casing with the invariant culture means replies such as "failed", "bad" or
                // a lower-case "y" still match the upper-case comparisons below.
                response = response.ToUpper(CultureInfo.InvariantCulture);
                if (response == "FAILED") // MS1 was tell us that the access point is the wrong world (shouldn't happen)
                {
                    // FAILED counts as a successful parse, so the loop stops instead of retrying.
                    // This sets the Failed bit, and the state machine then adds Finished.
                    parseWasSuccessful = true;
                    SetStatusBit(NetworkActionStatus.Failed);
                }
                else if (response == "BAD") // The MS1 didn't understand the command
                {
                }
                else
                {
                    NetworkServiceConsole.LogToConsole(this, "Timesync Response: " + response + " from: " + Device);

                    // Splits on single spaces and drops empty entries, so runs of spaces do not
                    // create empty tokens. The number of tokens then selects the reply format.
                    string[] results = response.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    // Example: "1 1 2011/02/16 14:14:01 Y 2234567890" gives six tokens. That
                    // yields world 1, config version 1, the config date and time, master true, and
                    // time_t 2234567890. The ConfigId gets false and 0 for the two values this
                    // format lacks.
                    if (results.Length == 6) // OLD FORMAT
                    {
                        MS1sWorld = ExtractByte(results[0]);
                        ConfigVersion = new ConfigId(ExtractUInt32(results[1]),
                                                     ExtractDateTime(results[2]),
                                                     ExtractDateTime(results[3]),
                                                     false,
                                                     0);
                        // Only the exact token "Y" means master; any other text, including "YES",
                        // sets false.
                        if (results[4] == "Y")
                        {
                            IsTimeSyncMaster = true;
                        }
                        else
                        {
                            IsTimeSyncMaster = false;
                        }
                        uint timeT;
                        // 2234567890 parses as a uint because it is below 4294967295, even though
                        // it is above int.MaxValue. A negative or non-numeric token falls back to
                        // the epoch instead of failing the parse.
                        if (uint.TryParse(results[5], out timeT))
                        {
                            CurrentTime = KermitTime.ConvertToDateTimeFromTimeT(timeT);
                        }
                        else
                        {
                            CurrentTime = KermitTime.TheEpoch;
                        }
                        // Local clock reading at parse time; TimeInWorld pairs it with
                        // CurrentTime.
                        LocalTime = DateTime.Now;
                        parseWasSuccessful = true;
                    }
                    else if (results.Length == 8) // NEW FORMAT
                    {
                        // Eight tokens: the first six are read as in the six-token format. Token 6
                        // is read as yes/no and token 7 as a uint, and both go into the ConfigId.
                        MS1sWorld = ExtractByte(results[0]);
                        ConfigVersion = new ConfigId(ExtractUInt32(results[1]),
                                                     ExtractDateTime(results[2]),
                                                     ExtractDateTime(results[3]),
                                                     ExtractYesOrNo(results[6]),
                                                     ExtractUInt32(results[7]));
                        if (results[4] == "Y")
                        {
                            IsTimeSyncMaster = true;
                        }
                        else
                        {
                            IsTimeSyncMaster = false;
                        }
                        uint timeT;
                        if (uint.TryParse(results[5], out timeT))
                        {
                            CurrentTime = KermitTime.ConvertToDateTimeFromTimeT(timeT);
                        }
                        else
                        {
                            CurrentTime = KermitTime.TheEpoch;
                        }
                        LocalTime = DateTime.Now;
                        parseWasSuccessful = true;
                    }
                    else
                    {
                        // Any other token count, including a one-word reply, is treated as
                        // unparsed, so the query is sent again.
                        parseWasSuccessful = false;
                    }
                }
            }

            return parseWasSuccessful;
        }

        protected override void RunNetworkActionStateMachine()
        {
            while (State != MS1RequestTimeSyncInformationStates.Done)
            {
                switch (State)
                {
                    case MS1RequestTimeSyncInformationStates.WaitingToExecute:
                        // Each pass while in WaitingToExecute sends QS again; the state changes
                        // only when a reply parses.
                        if (QueryTimeSyncInformation())
                        {
                            // On success the retry counter goes back to zero, so the retry limit
                            // check below cannot fire on this pass.
                            ResetRetryCounter();
                            ChangeMS1RequestTimeSyncInformationState(MS1RequestTimeSyncInformationStates.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        break;
                    case MS1RequestTimeSyncInformationStates.Aborting:
                        // Aborting sets Finished and Failed together; the IsFinished check below
                        // then leaves the loop while the state is still Aborting.
                        SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                        break;
                }

                // The check is strictly greater than: with a limit of 3, the action ends when
                // RetryCount reaches 4.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    // If the destination was already marked offline, that reason is kept and
                    // FailedTooManyRetries is not added.
                    if (!IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                }

                // This exit is how the loop ends after a failure or an abort, because only a
                // successful parse sets the Done state.
                if (IsFinished)
                {
                    break;
                }
            }
        }

        private void ChangeMS1RequestTimeSyncInformationState(MS1RequestTimeSyncInformationStates newState)
        {
            _ms1RequestTimeSyncInformationState = newState;
        }

        #region IAbortable Members
        public void Abort()
        {
            // Event handlers are removed before the state changes. The running loop sees Aborting
            // on its next pass.
            RemoveEventHandlers();
            ChangeMS1RequestTimeSyncInformationState(MS1RequestTimeSyncInformationStates.Aborting);
        }
        #endregion
    }
}
