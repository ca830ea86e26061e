/*
 * Asks a scheduler server for its version details over a one-shot TCP exchange on
 * MS1ServersSocketProtocol.SchedulerPort and keeps the parsed values in a ScheduleVersionInfo. The
 * state machine calls QueryVersion, which sends "Q" through the base class's SendSingleCommand;
 * the base class passes the reply line to the private parser wrapper, which fills
 * _scheduleVersionInfo in place. The public properties read from that same object, so their values
 * are only meaningful after a successful run. The static parser is internal, so other code can
 * parse the same reply format into its own ScheduleVersionInfo.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Config;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class SchedulerQueryVersionInfoAction : TCPSocketProtocolAction
    {
        private enum SchedulerQueryVersionInfoStates
        {
            WaitingToExecute,
            Done
        }

        /// <summary>
        /// Set to Done only after a reply has been parsed; until then every loop pass makes one
        /// more attempt.
        /// </summary>
        private SchedulerQueryVersionInfoStates _schedulerQueryVersionInfoState = SchedulerQueryVersionInfoStates.WaitingToExecute;
        /// <summary>
        /// Shared target that the parser writes into and every public property reads from.
        /// </summary>
        private ScheduleVersionInfo _scheduleVersionInfo = new ScheduleVersionInfo();

        public SchedulerQueryVersionInfoAction(Byte world, DeviceTypeId ms1, IPAddress ip)
        {
            World = world;
            Device = ms1;
            IP = ip;
            Port = MS1ServersSocketProtocol.SchedulerPort;
        }

        public Boolean SchedulerEnabled
        {
            get { return _scheduleVersionInfo.SchedulerEnabled; }
            private set { _scheduleVersionInfo.SchedulerEnabled = value; }
        }

        public DateTime DateofGeneration
        {
            get { return _scheduleVersionInfo.DateOfGeneration; }
            private set { _scheduleVersionInfo.DateOfGeneration = value; }
        }

        public ConfigId ConfigVersion
        {
            get { return _scheduleVersionInfo.ConfigVersion; }
            private set { _scheduleVersionInfo.ConfigVersion = value; }
        }

        public DateTime DateScheduleEnabledWasLastChanged
        {
            get { return _scheduleVersionInfo.DateScheduleEnabledWasLastChanged; }
            private set { _scheduleVersionInfo.DateScheduleEnabledWasLastChanged = value; }
        }

        /// <summary>
        /// Builds a new ScheduleVersionInfo from the four current values on each read, rather than
        /// returning the internal _scheduleVersionInfo object.
        /// </summary>
        public ScheduleVersionInfo ScheduleVersion
        {
            get
            {
                return new ScheduleVersionInfo(
                                ConfigVersion,
                                DateofGeneration,
                                SchedulerEnabled,
                                DateScheduleEnabledWasLastChanged
                          );
            }
        }

        private SchedulerQueryVersionInfoStates State
        {
            get { return _schedulerQueryVersionInfoState; }
        }

        //
        // SCHD Q\r\n SUCCESSFUL -> \n
        // SCHD CURRENT_TIME_IN_SECONDS_FROM_EPOCH_IN_HEX SCHEDULER_CONFIG_VERSION_TIME_T_CONFIG_ID_IN_HEX SCHEDULER_CONFIG_VERSION_TIME_T_GENERATED_ID_IN_HEX SCHEDULER_ENABLED SCHEDULE_ENABLED_LAST_TIME_CHANGED_IN_HEX
        // SCHD CURRENT_TIME_IN_SECONDS_FROM_EPOCH_IN_HEX SCHEDULER_CONFIG_VERSION_TIME_T_CONFIG_ID_IN_HEX SCHEDULER_CONFIG_VERSION_TIME_T_GENERATED_ID_IN_HEX SCHEDULER_ENABLED SCHEDULE_ENABLED_LAST_TIME_CHANGED_IN_HEX SCHEDULER_CONFIG_VERSION_COUNTER_VALUE_IN_HEX SCHEDULER_CONFIG_VERSION_AUTO_GENERATED
        // SCHD BAD -> SCHEDULER IS OFFLINE (CURRENTLY INITIALIZING AFTER BOOTUP, ETC...)
        //
        internal static bool ParseSchedulerVersionResponse(string response, NetworkAction action, ScheduleVersionInfo scheduleVersion)
        {
            // Stays false for a null or empty reply, so a closed connection or an empty line
            // counts as a failed attempt.
            Boolean result = false;

            if (!String.IsNullOrEmpty(response))
            {
                // Upper-casing first makes the "FAILED" and "BAD" checks, the "E" flag and the Y/N
                // flag case-insensitive.
                response = response.ToUpper(CultureInfo.InvariantCulture);
                if (response == "FAILED")
                {
                    // "FAILED" returns true so the state machine stops retrying; the failure is
                    // recorded through the Failed status bit instead.
                    result = true;
                    if (action != null)
                    {
                        action.SetStatusBit(NetworkActionStatus.Failed);
                    }
                }
                else if (response != "BAD")
                {
                    // Splitting with RemoveEmptyEntries treats runs of spaces as one separator, so
                    // "A  B" yields two tokens.
                    String[] ar = response.Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    // Six tokens in order: generation time, config id, two time values, the
                    // enabled flag and the last-changed time. The numbers are hex, so a config id
                    // token "1A" becomes 26.
                    if (ar.Length == 6)
                    {
                        scheduleVersion.DateOfGeneration = ExtractDateTime(ar[0]);
                        scheduleVersion.ConfigVersion = new ConfigId(ExtractUInt32(ar[1]), ExtractDateTime(ar[2]), ExtractDateTime(ar[3]), false, 0);
                        // Only an exact "E" counts as enabled; any other token, for example "D",
                        // stores false.
                        if (ar[4] == "E") scheduleVersion.SchedulerEnabled = true;
                        else scheduleVersion.SchedulerEnabled = false;
                        scheduleVersion.DateScheduleEnabledWasLastChanged = ExtractDateTime(ar[5]);
                        result = true;
                    }
                    else if (ar.Length == 8)
                    {
                        scheduleVersion.DateOfGeneration = ExtractDateTime(ar[0]);
                        scheduleVersion.ConfigVersion = new ConfigId(ExtractUInt32(ar[1]), ExtractDateTime(ar[2]), ExtractDateTime(ar[3]), ExtractYesOrNo(ar[6]), ExtractUInt32(ar[7]));
                        if (ar[4] == "E") scheduleVersion.SchedulerEnabled = true;
                        else scheduleVersion.SchedulerEnabled = false;
                        scheduleVersion.DateScheduleEnabledWasLastChanged = ExtractDateTime(ar[5]);
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Matches ParseResponseDelegate and binds this action and its own info object, so a parsed
        /// reply fills this instance's properties.
        /// </summary>
        private Boolean ParseSchedulerVersionResponse(String response)
        {
            return ParseSchedulerVersionResponse(response, this, _scheduleVersionInfo);
        }

        private Boolean QueryVersion()
        {
            // SendSingleCommand's two-argument overload also closes the session with ".\r\n" after
            // the reply is read.
            String command = "Q\r\n";
            return SendSingleCommand(command, ParseSchedulerVersionResponse);
        }

        /// <summary>
        /// Runs on the caller's thread and loops until a reply parses or the retry limit ends the
        /// action.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while (State != SchedulerQueryVersionInfoStates.Done)
            {
                switch (State)
                {
                    case SchedulerQueryVersionInfoStates.WaitingToExecute:
                        if (QueryVersion())
                        {
                            SetStatusBit(NetworkActionStatus.Finished);
                            ChangeSchedulerQueryVersionInfoState(SchedulerQueryVersionInfoStates.Done);
                        }
                        break;
                }

                // RetryCount rises once inside every SendSingleCommand call. Because the test is
                // >=, a limit of 3 ends the loop once the third counted attempt has been made.
                if (RetryCount >= NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    // A FailedDestinationOffline result set elsewhere is kept as the reason
                    // instead of being reported as too many retries.
                    if (!IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                }

                // The loop ends on Finished from either a success or the retry limit, not only
                // when the state reaches Done.
                if (IsFinished)
                {
                    break;
                }
            }
        }

        private void ChangeSchedulerQueryVersionInfoState(SchedulerQueryVersionInfoStates newState)
        {
            _schedulerQueryVersionInfoState = newState;
        }
    }
}
