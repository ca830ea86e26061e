/*
 * Asks a device server on TCP port 8030 for the version of its TTS sequence list and keeps the
 * parsed values in a TTSSequenceListVersionInfo. The state machine calls QueryVersion, which sends
 * "QT" through SendSingleCommand; the reply line comes back to the private parser wrapper, which
 * fills _ttsSequenceListVersionInfo in place. DateofGeneration and ConfigVersion read from that
 * object after a successful run. The static parser is internal, so other code can parse the same
 * reply into its own info object.
 */
using System;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class TTSSequenceListQueryVersionInfoAction : TCPSocketProtocolAction
    {
        private enum TTSSequenceListQueryVersionInfoStates
        {
            WaitingToExecute,
            Done
        }

        private TTSSequenceListQueryVersionInfoStates _ttsSequenceListQueryVersionInfoState = TTSSequenceListQueryVersionInfoStates.WaitingToExecute;

        /// <summary>
        /// Shared target that the parser fills and both public properties read from.
        /// </summary>
        private TTSSequenceListVersionInfo _ttsSequenceListVersionInfo = new TTSSequenceListVersionInfo();

        public TTSSequenceListQueryVersionInfoAction(Byte world, DeviceTypeId mb1, IPAddress ip)
        {
            World = world;
            Device = mb1;
            IP = ip;
            Port = 8030;
        }

        public DateTime DateofGeneration
        {
            get { return _ttsSequenceListVersionInfo.DateOfGeneration; }
            private set { _ttsSequenceListVersionInfo.DateOfGeneration = value; }
        }

        public ConfigId ConfigVersion
        {
            get { return _ttsSequenceListVersionInfo.ConfigVersion; }
            private set { _ttsSequenceListVersionInfo.ConfigVersion = value; }
        }

        private TTSSequenceListQueryVersionInfoStates State
        {
            get { return _ttsSequenceListQueryVersionInfoState; }
        }

        internal static Boolean ParseTTSSequenceListVersionResponse(String response, NetworkAction action, TTSSequenceListVersionInfo ttsSequenceListVersion)
        {
            Boolean result = false;

            if (!String.IsNullOrEmpty(response))
            {
                response = response.ToUpper(CultureInfo.InvariantCulture);
                // The reply is upper-cased first, so "failed" matches too. It returns true so
                // retrying stops, and the failure is recorded with the Failed status bit.
                if (response == "FAILED")
                {
                    result = true;
                    if (action != null)
                    {
                        action.SetStatusBit(NetworkActionStatus.Failed);
                    }
                }
                else if (response != "BAD")
                {
                    String[] ar = response.Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    // Four tokens: generation time, hex config id and two hex time values; the
                    // last two ConfigId arguments default to false and 0.
                    if (ar.Length == 4)
                    {
                        ttsSequenceListVersion.DateOfGeneration = ExtractDateTime(ar[0]);
                        ttsSequenceListVersion.ConfigVersion = new ConfigId(ExtractUInt32(ar[1]), ExtractDateTime(ar[2]), ExtractDateTime(ar[3]), false, 0);
                        result = true;
                    }
                    else if (ar.Length == 6)
                    {
                        ttsSequenceListVersion.DateOfGeneration = ExtractDateTime(ar[0]);
                        ttsSequenceListVersion.ConfigVersion = new ConfigId(ExtractUInt32(ar[1]), ExtractDateTime(ar[2]), ExtractDateTime(ar[3]), ExtractYesOrNo(ar[4]), ExtractUInt32(ar[5]));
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
        /// Matches ParseResponseDelegate and binds this action and its own info object, so parsing
        /// fills this instance.
        /// </summary>
        private Boolean ParseTTSSequenceListVersionResponse(String response)
        {
            return ParseTTSSequenceListVersionResponse(response, this, _ttsSequenceListVersionInfo);
        }

        private Boolean QueryVersion()
        {
            String command = "QT\r\n";
            return SendSingleCommand(command, ParseTTSSequenceListVersionResponse);
        }

        protected override void RunNetworkActionStateMachine()
        {
            while (State != TTSSequenceListQueryVersionInfoStates.Done)
            {
                switch (State)
                {
                    case TTSSequenceListQueryVersionInfoStates.WaitingToExecute:
                        if (QueryVersion())
                        {
                            SetStatusBit(NetworkActionStatus.Finished);
                            ChangeTTSSequenceListQueryVersionInfoState(TTSSequenceListQueryVersionInfoStates.Done);
                        }
                        break;
                }

                // Uses > rather than >=: with a limit of 3, the loop ends after RetryCount reaches
                // 4, which means four counted attempts.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    // An offline failure already recorded is kept as the reason instead of
                    // FailedTooManyRetries.
                    if (!IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                }

                if (IsFinished)
                {
                    break;
                }
            }
        }

        private void ChangeTTSSequenceListQueryVersionInfoState(TTSSequenceListQueryVersionInfoStates newState)
        {
            _ttsSequenceListQueryVersionInfoState = newState;
        }
    }
}
