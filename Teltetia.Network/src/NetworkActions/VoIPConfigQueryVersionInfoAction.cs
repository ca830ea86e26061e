/*
 * Asks a device server on TCP port 8030 for the version of its VoIP configuration and keeps the
 * parsed values in a VoIPConfigVersionInfo. The state machine calls QueryVersion, which sends "QV"
 * through SendSingleCommand; the reply line reaches the private parser wrapper, which fills
 * _voipConfigListVersionInfo in place. DateofGeneration and ConfigVersion read from that object
 * after a successful run.
 */
using System;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class VoIPConfigQueryVersionInfoAction : TCPSocketProtocolAction
    {
        private enum VOIPConfigQueryVersionInfoStates
        {
            WaitingToExecute,
            Done
        }

        private VOIPConfigQueryVersionInfoStates _voipConfigQueryVersionInfoState = VOIPConfigQueryVersionInfoStates.WaitingToExecute;

        /// <summary>
        /// Shared target written by the parser and read by both public properties.
        /// </summary>
        private VoIPConfigVersionInfo _voipConfigListVersionInfo = new VoIPConfigVersionInfo();

        public VoIPConfigQueryVersionInfoAction(Byte world, DeviceTypeId mb1, IPAddress ip)
        {
            World = world;
            Device = mb1;
            IP = ip;
            Port = 8030;
        }

        public DateTime DateofGeneration
        {
            get { return _voipConfigListVersionInfo.DateOfGeneration; }
            private set { _voipConfigListVersionInfo.DateOfGeneration = value; }
        }

        public ConfigId ConfigVersion
        {
            get { return _voipConfigListVersionInfo.ConfigVersion; }
            private set { _voipConfigListVersionInfo.ConfigVersion = value; }
        }

        private VOIPConfigQueryVersionInfoStates State
        {
            get { return _voipConfigQueryVersionInfoState; }
        }

        internal static Boolean ParseVOIPConfigVersionResponse(String response, NetworkAction action, VoIPConfigVersionInfo voipConfigVersion)
        {
            Boolean result = false;

            if (!String.IsNullOrEmpty(response))
            {
                // Upper-casing lets "failed" and "bad" match and makes the Y/N flag
                // case-insensitive.
                response = response.ToUpper(CultureInfo.InvariantCulture);
                if (response == "FAILED")
                {
                    // "FAILED" returns true so no retry follows; the failure shows only through
                    // the Failed status bit.
                    result = true;
                    if (action != null)
                    {
                        action.SetStatusBit(NetworkActionStatus.Failed);
                    }
                }
                else if (response != "BAD")
                {
                    String[] ar = response.Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    // Only the six-token form is accepted: generation time, hex config id, two hex
                    // times, a Y/N flag and a hex counter. The four-token form that other version
                    // queries allow is rejected here.
                    if (ar.Length == 6)
                    {
                        voipConfigVersion.DateOfGeneration = ExtractDateTime(ar[0]);
                        voipConfigVersion.ConfigVersion = new ConfigId(ExtractUInt32(ar[1]), ExtractDateTime(ar[2]), ExtractDateTime(ar[3]), ExtractYesOrNo(ar[4]), ExtractUInt32(ar[5]));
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
        /// Matches ParseResponseDelegate and binds this action and its own info object, so the
        /// reply fills this instance.
        /// </summary>
        private Boolean ParseVOIPConfigVersionResponse(String response)
        {
            return ParseVOIPConfigVersionResponse(response, this, _voipConfigListVersionInfo);
        }

        private Boolean QueryVersion()
        {
            String command = "QV\r\n";
            return SendSingleCommand(command, ParseVOIPConfigVersionResponse);
        }

        protected override void RunNetworkActionStateMachine()
        {
            while (State != VOIPConfigQueryVersionInfoStates.Done)
            {
                switch (State)
                {
                    case VOIPConfigQueryVersionInfoStates.WaitingToExecute:
                        if (QueryVersion())
                        {
                            SetStatusBit(NetworkActionStatus.Finished);
                            ChangeVoIPConfigQueryVersionInfoState(VOIPConfigQueryVersionInfoStates.Done);
                        }
                        break;
                }

                // With > and a limit of 3, the loop ends once RetryCount reaches 4, which allows
                // four counted attempts.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    // A previously recorded offline failure is kept as the reason.
                    if (!IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                }

                // Ends the loop on Finished from either a parsed reply or the retry limit.
                if (IsFinished)
                {
                    break;
                }
            }
        }

        private void ChangeVoIPConfigQueryVersionInfoState(VOIPConfigQueryVersionInfoStates newState)
        {
            _voipConfigQueryVersionInfoState = newState;
        }
    }
}
