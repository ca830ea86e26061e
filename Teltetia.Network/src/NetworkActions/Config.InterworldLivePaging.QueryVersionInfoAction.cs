/*
 * Queries a device over TCP port 8030 for the version of its interworld live paging configuration
 * and keeps the parsed result for callers to read. RunNetworkActionStateMachine sends a single
 * command and passes the text reply to the parser. The parser fills a shared
 * InterworldLivePagingConfigVersionInfo, and the DateofGeneration and ConfigVersion properties
 * read from that object. The loop ends in three ways: a successful parse moves the state to Done,
 * the retry limit marks the action finished, or something else sets the finished flag.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class InterworldLivePagingConfigQueryVersionInfoAction : TCPSocketProtocolAction
    {
        /// <summary>
        /// World, Device and IP are stored on inherited members for the TCP exchange, and the port
        /// is fixed at 8030 regardless of the caller.
        /// </summary>
        public InterworldLivePagingConfigQueryVersionInfoAction(byte world, DeviceTypeId mb1, IPAddress ip)
        {
            this.World = world;
            this.Device = mb1;

            this.IP = ip;
            this.Port = 8030;
        }

        /// <summary>
        /// This property and ConfigVersion read the shared info object. Until a reply with four or
        /// six fields has been parsed, they return whatever a freshly constructed
        /// InterworldLivePagingConfigVersionInfo holds.
        /// </summary>
        public DateTime DateofGeneration
        {
            get
            {
                return _interworldLivePagingConfigVersionInfo.DateOfGeneration;
            }
            private set
            {
                _interworldLivePagingConfigVersionInfo.DateOfGeneration = value;
            }
        }

        public ConfigId ConfigVersion
        {
            get
            {
                return _interworldLivePagingConfigVersionInfo.ConfigVersion;
            }
            private set
            {
                _interworldLivePagingConfigVersionInfo.ConfigVersion = value;
            }
        }

        /// <summary>
        /// Reads the backing field. The state changes only through
        /// ChangeInterworldLivePagingConfigQueryVersionInfoState.
        /// </summary>
        private InterworldLivePagingConfigQueryVersionInfoActionStates State
        {
            get { return this._interworldLivePagingConfigQueryVersionInfoState; }
        }

        /// <summary>
        /// The method is static and writes into whatever info object it is given, so action may be
        /// null. In that case a "FAILED" reply only returns true. It returns false for a null or
        /// empty reply, for "BAD", and for any field count other than four or six.
        /// </summary>
        internal static bool ParseInterworldLivePagingConfigVersionResponse(string response, NetworkAction action, InterworldLivePagingConfigVersionInfo interworldLivePagingConfigVersion)
        {
            bool successful = false;

            if (!string.IsNullOrEmpty(response))
            {
                // Uppercasing first makes the keyword checks case-insensitive, so "failed"
                // matches. It also means every field handed to the Extract helpers arrives
                // uppercase.
                response = response.ToUpper(CultureInfo.InvariantCulture);
                if (response == "FAILED")
                {
                    // Treat a "FAILED" response as success, because it just means the device is a secondary controller.
                    successful = true;

                    // Based on this info, we will never try to query the IWLP secondary controller again.
                    if (null != action)
                    {
                        action.SetStatusBit(NetworkActionStatus.Failed);
                    }
                }
                else if (response != "BAD")
                {
                    // With RemoveEmptyEntries, runs of spaces do not create empty fields. For
                    // example, "A  B C D" with a double space still yields four fields and takes
                    // the four-field branch.
                    string[] settingFields = response.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    // The four-field form has no values for the last two ConfigId arguments, so
                    // false and 0 are passed. The six-field form reads them from fields 4 and 5.
                    if (settingFields.Length == 4)
                    {
                        // Extract Date of Generation
                        interworldLivePagingConfigVersion.DateOfGeneration = ExtractDateTime(settingFields[0]);

                        // ConfigId
                        interworldLivePagingConfigVersion.ConfigVersion = new ConfigId(
                                                                              ExtractUInt32(settingFields[1]),
                                                                              ExtractDateTime(settingFields[2]),
                                                                              ExtractDateTime(settingFields[3]),
                                                                              false, 0);

                        successful = true;
                    }
                    else if (settingFields.Length == 6)
                    {
                        // Extract Date of Generation
                        interworldLivePagingConfigVersion.DateOfGeneration = ExtractDateTime(settingFields[0]);

                        // ConfigId
                        interworldLivePagingConfigVersion.ConfigVersion = new ConfigId(
                                                                              ExtractUInt32(settingFields[1]),
                                                                              ExtractDateTime(settingFields[2]),
                                                                              ExtractDateTime(settingFields[3]),
                                                                              ExtractYesOrNo(settingFields[4]),
                                                                              ExtractUInt32(settingFields[5]));

                        successful = true;
                    }
                    else
                    {
                        successful = false;
                    }
                }
                else
                {
                    successful = false;
                }
            }

            return successful;
        }

        /// <summary>
        /// This binds the action and its own info object, so the parser fits the single-string
        /// callback handed to SendSingleCommand.
        /// </summary>
        private bool ParseInterworldLivePagingConfigVersionResponse(string response)
        {
            return ParseInterworldLivePagingConfigVersionResponse(response, this, _interworldLivePagingConfigVersionInfo);
        }

        private bool QueryVersion()
        {
            // Ask InterworldLivePaging for it's version
            string cmd = "QLP\r\n";
            // The parser is given as the reply callback, and the state machine treats a true
            // result as completion.
            return SendSingleCommand(cmd, ParseInterworldLivePagingConfigVersionResponse);
        }

        /// <summary>
        /// The loop leaves only when the state is Done or IsFinished is true. While the query keeps
        /// failing, the retry check below is what eventually ends it.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while (this.State != InterworldLivePagingConfigQueryVersionInfoActionStates.Done)
            {
                // Service the current network request state
                switch (this.State)
                {
                    case InterworldLivePagingConfigQueryVersionInfoActionStates.WaitingToExecute:
                        // query InterworldLivePagingConfig version
                        if (QueryVersion())
                        {
                            // success
                            SetStatusBit(NetworkActionStatus.Finished);
                            // A "FAILED" reply also arrives here as success, so the action
                            // finishes with both Finished and Failed set.
                            ChangeInterworldLivePagingConfigQueryVersionInfoState(InterworldLivePagingConfigQueryVersionInfoActionStates.Done);
                        }

                        break;
                }

                // The test is strictly greater-than, so with a limit of 3 a RetryCount of 4 ends
                // the action. If the destination was already flagged offline, that flag is kept
                // instead of adding FailedTooManyRetries.
                if (this.RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (!this.IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }

                    SetStatusBit(NetworkActionStatus.Finished);
                }

                if (this.IsFinished == true)
                {
                    return;
                }
            }
        }

        private void ChangeInterworldLivePagingConfigQueryVersionInfoState(InterworldLivePagingConfigQueryVersionInfoActionStates newState)
        {
            this._interworldLivePagingConfigQueryVersionInfoState = newState;
        }

        /// <summary>
        /// There are only two states: the query is either still pending or complete.
        /// </summary>
        private enum InterworldLivePagingConfigQueryVersionInfoActionStates
        {
            WaitingToExecute,
            Done
        }

        private InterworldLivePagingConfigQueryVersionInfoActionStates _interworldLivePagingConfigQueryVersionInfoState = InterworldLivePagingConfigQueryVersionInfoActionStates.WaitingToExecute;
        private InterworldLivePagingConfigVersionInfo _interworldLivePagingConfigVersionInfo = new InterworldLivePagingConfigVersionInfo();
    }
}
