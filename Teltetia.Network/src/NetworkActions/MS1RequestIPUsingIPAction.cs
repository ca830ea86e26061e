/*
 * Asks an MS1 device over a TCP command connection for its current network settings. The reply is
 * stored as byte arrays for the subnet mask, the gateway and two DNS servers. The constructor
 * fixes the target address and port 8030. RunNetworkActionStateMachine first calls the base state
 * machine, then sends the command through SendSingleCommand, which passes the reply text to
 * ParseRequestMS1IPResponse. A true result from the parser finishes the action; otherwise the loop
 * resends until RetryCount exceeds the default retry limit.
 */
using System;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Protocols;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class MS1RequestIPUsingIPAction : TCPSocketProtocolAction
    {
        #region Properties

        /// <summary>
        /// Null until a reply with four fields is parsed; it then holds the bytes of the first
        /// field. Gateway, DNS1 and DNS2 take the second, third and fourth fields.
        /// </summary>
        public byte[] ControlSubnetMask
        {
            get
            {
                return _controlSubnetMask;
            }
            set
            {
                _controlSubnetMask = value;
            }
        }

        public byte[] Gateway
        {
            get
            {
                return _gateway;
            }
            set
            {
                _gateway = value;
            }
        }

        public byte[] DNS1
        {
            get
            {
                return _DNS1;
            }
            set
            {
                _DNS1 = value;
            }
        }

        public byte[] DNS2
        {
            get
            {
                return _DNS2;
            }
            set
            {
                _DNS2 = value;
            }
        }

        private MS1RequestIPActionState State
        {
            get { return _requestMS1IPState; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Sets the Initialised bit only; no connection is made until the state machine runs.
        /// </summary>
        public MS1RequestIPUsingIPAction(byte world, DeviceTypeId ms1, System.Net.IPAddress controlIP)
        {
            World = world;
            Device = ms1;
            this.IP = controlIP;
            base.Port = 8030; //Config port
            SetStatusBit(NetworkActionStatus.Initialised);
        }

        #endregion

        #region Functions

        protected override void RunNetworkActionStateMachine()
        {
            base.RunNetworkActionStateMachine();
            // Each pass through WaitingToExecute makes one send attempt, and the state moves to
            // Done only when the parser accepts the reply.
            while (State != MS1RequestIPActionState.Done)
            {
                switch (State)
                {
                    case MS1RequestIPActionState.WaitingToExecute:
                        // SendChangeDeviceIPCommand counts the attempt before sending, so
                        // RetryCount already includes this try. On success ResetRetryCounter is
                        // called before the retry check below runs.
                        if (SendChangeDeviceIPCommand())
                        {
                            ResetRetryCounter();
                            ChangeRequestMS1IPState(MS1RequestIPActionState.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        break;
                }

                // With a limit of 3, the fourth failed send leaves RetryCount at 4 and ends the
                // action. FailedTooManyRetries is added only when FailedDestinationOffline is not
                // already set, so that more specific reason is kept.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (!IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                }
                // When retries run out the state is still WaitingToExecute, so the while condition
                // would not stop the loop; this check is what returns in that case.
                if (IsFinished)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Returns true when the reply should end the action and false to trigger a resend. A null
        /// or empty reply returns false.
        /// </summary>
        private bool ParseRequestMS1IPResponse(string response)
        {
            bool commandSuccessfull = false;
            if (!string.IsNullOrEmpty(response))
            {
                // Upper-casing with the invariant culture makes the keyword checks
                // case-insensitive, so "failed" matches FAILED.
                response = response.ToUpper(CultureInfo.InvariantCulture);

                if (response == "FAILED")
                {
                    // FAILED is treated as a final answer: the parser returns true so no resend
                    // happens, and the Failed bit records the outcome.
                    commandSuccessfull = true;
                    SetStatusBit(NetworkActionStatus.Failed);
                }
                else if (response == "BAD")
                {
                    // BAD returns false, so the same command is sent again on the next pass.
                    commandSuccessfull = false;
                }
                else
                {
                    // This should be in the form of "255.255.255.0 10.0.200.1 192.168.10.22 8.8.8.8"
                    string[] ipAddress = response.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    // A reply with any other number of fields, such as three, is rejected and
                    // resent. IPAddress.Parse throws on a field that is not an address, and
                    // nothing here catches that exception.
                    if (ipAddress.Length == 4)
                    {
                        // The field order is fixed: mask, gateway, first DNS, second DNS.
                        ControlSubnetMask = IPAddress.Parse(ipAddress[0]).GetAddressBytes();
                        Gateway = IPAddress.Parse(ipAddress[1]).GetAddressBytes();
                        DNS1 = IPAddress.Parse(ipAddress[2]).GetAddressBytes();
                        DNS2 = IPAddress.Parse(ipAddress[3]).GetAddressBytes();
                        commandSuccessfull = true;
                    } 
                    else
                    {
                        commandSuccessfull = false;
                    }
                }
            }
            return commandSuccessfull;
        }

        /// <summary>
        /// Increments RetryCount before sending, so every attempt counts, including the one that
        /// succeeds.
        /// </summary>
        private bool SendChangeDeviceIPCommand()
        {
            RetryCount++;
            return SendSingleCommand("IR\r\n", new ParseResponseDelegate(ParseRequestMS1IPResponse));
        }

        private int GenerateCIDRSubnetMask(IPAddress subnetMask)
        {
            int CIDRSubnetMask = 0;

            foreach (byte b in subnetMask.GetAddressBytes())
            {
                byte tmp = b;
                for (int i = 0; i < 8; i++)
                {
                    if ((tmp & 0x80) > 0)
                    {
                        CIDRSubnetMask++;
                    }
                    else
                    {
                        return CIDRSubnetMask;
                    }
                    tmp <<= 1;
                }
            }

            return CIDRSubnetMask;
        }

        private void ChangeRequestMS1IPState(MS1RequestIPActionState newState)
        {
            _requestMS1IPState = newState;
        }

        #endregion

        #region Data

        MS1RequestIPActionState _requestMS1IPState;
        byte[] _controlSubnetMask;
        byte[] _gateway;
        byte[] _DNS1;
        byte[] _DNS2;

        private enum MS1RequestIPActionState : int
        {
            WaitingToExecute = 0,
            Done = 1
        };
        #endregion
    }
}
