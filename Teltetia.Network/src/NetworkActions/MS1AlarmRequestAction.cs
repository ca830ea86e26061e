using System;
using System.Collections.Generic;
using System.Globalization;

using Teltetia.Network.Alarms;
using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Services;
using Teltetia.Network.Time;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Class which handles an alarm request from an MS1
    /// </summary>
    public class MS1AlarmRequestAction :
        TCPSocketProtocolAction
    {
        /// <summary>
        /// Records in a reply are separated by '-' and the fields within a record by ':'. A
        /// record's subnumber field may itself hold a "start,stop" range split on ','.
        /// </summary>
        private const char AlarmStringSeparator = '-';
        private const char AlarmRecordFieldSeparator = ':';
        /// <summary>
        /// This is the string form of the range separator. It is used with string.Contains, which
        /// takes only a string on this framework.
        /// </summary>
        private static string AlarmRecordSubIdRangeSeparatorString = new string(',', 1);
        private const char AlarmRecordSubIdRangeSeparator = ',';
        private MS1AlarmRequestActionStates ms1AlarmRequestActionState;
        private DateTime fromDate;
        private List<AlarmRecord> alarms;

        /// <summary>
        /// Network action which will handle the protocol conversation in order to query the MS1
        /// for its set of alarms
        /// </summary>
        /// <param name="world">Kermit network</param>
        /// <param name="ms1">Device type id of the MS1</param>
        /// <param name="ip">IP address of the MS1</param>
        /// <param name="fromDate">Date from which to check for alarms on the MS1</param>
        public MS1AlarmRequestAction(
            byte world,
            DeviceTypeId ms1,
            System.Net.IPAddress ip,
            DateTime fromDate)
            : base()
        {
            this.World = world;
            this.Device = ms1;
            this.FromDate = fromDate;
            this.Alarms = new List<AlarmRecord>();
            IP = ip;
            // The MS1 alarm query is always made on TCP port 8040.
            this.Port = MS1ServersSocketProtocol.AlarmServerPort;
        }

        /// <summary>
        /// Date from which to check alarms
        /// </summary>
        public DateTime FromDate
        {
            get { return fromDate; }
            private set { fromDate = value; }
        }

        /// <summary>
        /// The set of alarms received from the MS1 if any
        /// </summary>
        public List<AlarmRecord> Alarms
        {
            get { return alarms; }
            private set { alarms = value; }
        }

        /// <summary>
        /// Returns true when the conversation is over: an OK reply, with or without alarms, or a
        /// FAILED reply. Returns false for BAD, null, empty or any other reply, so the command is
        /// not treated as done. Example: "3:4,6:1:1000:0:2:0OK" adds three records.
        /// </summary>
        private bool ParseResponseForQueryAlarms(string response)
        {
            bool commandCompleted = false;

            if (!string.IsNullOrEmpty(response))
            {
                // The reply is uppercased first so that "ok", "none" and "failed" match the same
                // as their uppercase forms.
                response = response.ToUpper(CultureInfo.InvariantCulture);
                if (response.EndsWith("OK"))
                {
                    // A reply of "NONE...OK" completes the command and leaves Alarms empty.
                    if (!response.StartsWith("NONE".ToUpperInvariant()))
                    {
                        // The trailing "OK" is removed before splitting. RemoveEmptyEntries drops
                        // empty pieces, such as those from a trailing or doubled '-'.
                        string[] alarmRanges =
                            response.Substring(0, response.Length - "OK".Length).Split(new char[] { AlarmStringSeparator }, StringSplitOptions.RemoveEmptyEntries);
                        ExtractAlarmsFromAlarmRangeStrings(alarmRanges);
                    }
                    commandCompleted = true;
                }
                else if (response == "FAILED")
                {
                    commandCompleted = true;
                    this.SetStatusBit(NetworkActionStatus.Failed);
                }
                else if (response == "BAD")
                {
                    // The command was not received as expected and is typically invalid and will not execute
                    commandCompleted = false;
                }
            }

            return commandCompleted;
        }

        /// <summary>
        /// A record is used only if it has exactly seven fields: group, subnumber or range, state,
        /// time, reset value, write count and last written year. Any record that fails a parse is
        /// skipped silently, and the remaining records are still added.
        /// </summary>
        private void ExtractAlarmsFromAlarmRangeStrings(string[] alarms)
        {
            // For each alarm range extract the possible alarms
            foreach (string alarmRange in alarms)
            {
                string[] alarmFields = alarmRange.Split(AlarmRecordFieldSeparator);
                if (alarmFields.Length == 7)
                {
                    ushort groupId;
                    if (ushort.TryParse(alarmFields[0], out groupId))
                    {
                        // The Device Subnumber could be a single device subnumber or a device subnumber RANGE expressed as:
                        //    xxx,yyy
                        // This represents {device subnumbers xxx to yyy inclusive}

                        uint alarmState;
                        if (uint.TryParse(alarmFields[2], out alarmState))
                        {
                            // The state is parsed as a uint and then truncated to a byte, so 258
                            // becomes 2.
                            AlarmStates state = (AlarmStates)(byte)alarmState;
                            uint kermitTime;
                            if (uint.TryParse(alarmFields[3], out kermitTime))
                            {
                                DateTime lastUpdatedTime = KermitTime.ConvertToDateTimeFromTimeT(kermitTime);
                                ushort alarmResetValue;
                                ushort alarmWriteCount;
                                ushort lastWrittenYear;

                                // Update alarm inventory
                                if (ushort.TryParse(alarmFields[4], out alarmResetValue) &&
                                    ushort.TryParse(alarmFields[5], out alarmWriteCount) &&
                                    ushort.TryParse(alarmFields[6], out lastWrittenYear))
                                {
                                    // When a range is given, one inventory instance is shared by
                                    // every record created from it.
                                    AlarmInventory alarmInventory = new AlarmInventory(alarmResetValue, alarmWriteCount, lastWrittenYear);

                                    if (alarmFields[1].Contains(AlarmRecordSubIdRangeSeparatorString))
                                    {
                                        // Device subnumber contains a comma which represents a RANGE

                                        string[] deviceSubnumbers = alarmFields[1].Split(AlarmRecordSubIdRangeSeparator);
                                        byte start, stop;
                                        // A range needs exactly two byte values. "4,6" adds
                                        // subnumbers 4, 5 and 6, and nothing is added when start
                                        // is greater than stop. The loop counter is an int, so a
                                        // stop of 255 ends the loop and does not wrap.
                                        if (deviceSubnumbers.Length == 2 &&
                                            byte.TryParse(deviceSubnumbers[0], out start) &&
                                            byte.TryParse(deviceSubnumbers[1], out stop))
                                        {
                                            // We have a range of alarms to iterate through!
                                            for (int deviceSubNumber = start; deviceSubNumber <= stop; deviceSubNumber++)
                                            {
                                                AlarmRecord alarmRecord =
                                                    new AlarmRecord(groupId, (byte)deviceSubNumber, state, lastUpdatedTime, alarmInventory);
                                                this.Alarms.Add(alarmRecord);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Device subnumber is a single device
                                        byte deviceSubId;
                                        if (byte.TryParse(alarmFields[1], out deviceSubId))
                                        {
                                            AlarmRecord alarmRecord =
                                            new AlarmRecord(groupId, deviceSubId, state, lastUpdatedTime, alarmInventory);
                                            this.Alarms.Add(alarmRecord);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private bool SendRequestAlarmStatusCommand()
        {
            // The from-date is sent as eight hex digits and uppercased afterwards. Example: time
            // 0x5f5e1000 goes out as "Q A T:5F5E1000\r\n".
            string command = string.Format("Q A T:{0:x8}", KermitTime.ConvertToTimeTFromDateTime(this.FromDate)) +
                "\r\n";
            return SendSingleCommand(command.ToUpper(CultureInfo.InvariantCulture), ParseResponseForQueryAlarms);
        }

        /// <summary>
        /// State machine for the MS1 alarm request
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            // The base state machine runs before this one.
            base.RunNetworkActionStateMachine();

            // The loop repeats while the state stays WaitingToExecute. It ends only on Done or
            // when the retry count passes the limit.
            while (ms1AlarmRequestActionState != MS1AlarmRequestActionStates.Done)
            {
                switch (ms1AlarmRequestActionState)
                {
                    case MS1AlarmRequestActionStates.WaitingToExecute:
                        {
                            // A FAILED reply also counts as completion. The alarm service then
                            // receives the list as it stands, and Finished is set alongside
                            // Failed.
                            if (this.SendRequestAlarmStatusCommand())
                            {
                                // Signal new values to the alarm service
                                AlarmService.OnUpdatedAlarmInformationArrivedFromTheNetwork(World, Device, this.Alarms);
                                ChangeMS1AlarmRequestActionState(MS1AlarmRequestActionStates.Done);
                                SetStatusBit(NetworkActionStatus.Finished);
                            }
                        }
                        break;
                    case MS1AlarmRequestActionStates.Done:
                        {
                        }
                        break;
                }

                // Check if we have used all our retries
                if (RetryCount > Settings.NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    // The action ends once the retry count exceeds the default limit, not when it
                    // reaches it.
                    this.SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.FailedTooManyRetries);
                    break;
                }
            }
        }

        private void ChangeMS1AlarmRequestActionState(MS1AlarmRequestActionStates newState)
        {
            ms1AlarmRequestActionState = newState;
        }

        private enum MS1AlarmRequestActionStates
        {
            WaitingToExecute = 0,
            Done = 1,
            Aborting = 2
        }
    }
}
