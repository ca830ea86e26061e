/*
 * Sends a new address, subnet mask, default gateway and two DNS servers to an MS1 device. It uses
 * the device's TCP command connection on port 8030, addressed at the device's current IP. The
 * constructor turns the byte arrays into IPAddress values. SendChangeDeviceIPCommand formats them
 * into one text command, with the mask written as a prefix length from GenerateCIDRSubnetMask.
 * ParseChangeMS1IPResponse then decides from the reply keyword whether to stop or resend.
 * RunNetworkActionStateMachine repeats the send until the parser accepts a reply or RetryCount
 * passes the default retry limit.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Protocols;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class MS1SetIPUsingIPAction : TCPSocketProtocolAction
    {
        #region Properties

        public IPAddress NewIPAddress
        {
            get
            {
                return _newIPAddress;
            }
            private set
            {
                _newIPAddress = value;
            }
        }

        public IPAddress NewSubnetMask
        {
            get
            {
                return _newSubnetMask;
            }
            private set
            {
                _newSubnetMask = value;
            }
        }

        public IPAddress NewDefaultGateway
        {
            get
            {
                return _newDefaultGateway;
            }
            private set
            {
                _newDefaultGateway = value;
            }
        }

        public IPAddress NewDNS1
        {
            get
            {
                return _newDNS1;
            }
            private set
            {
                _newDNS1 = value;
            }
        }

        public IPAddress NewDNS2
        {
            get
            {
                return _newDNS2;
            }
            private set
            {
                _newDNS2 = value;
            }
        }

        private ChangeMS1IPAddressViaIPStates State
        {
            get { return _changeMS1IPAddressViaIPStates; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// The IPAddress byte-array constructor throws on null or on a length other than 4 or 16,
        /// so bad input fails here, before anything is sent.
        /// </summary>
        public MS1SetIPUsingIPAction(byte world, DeviceTypeId ms1, System.Net.IPAddress existingIP, byte[] newIPAddress, byte[] newSubnetMask, byte[] newDefaultGateway, byte[] newDNS1, byte[] newDNS2)
        {
            World = world;
            Device = ms1;
            this.IP = existingIP; // The current IP address of the device being changed.

            NewIPAddress = new IPAddress(newIPAddress);
            NewSubnetMask = new IPAddress(newSubnetMask);
            NewDefaultGateway = new IPAddress(newDefaultGateway);
            NewDNS1 = new IPAddress(newDNS1);
            NewDNS2 = new IPAddress( newDNS2);

            base.Port = 8030; //Config port
        }

        #endregion

        #region Functions

        protected override void RunNetworkActionStateMachine()
        {
            base.RunNetworkActionStateMachine();
            while (State != ChangeMS1IPAddressViaIPStates.Done)
            {
                switch (State)
                {
                    case ChangeMS1IPAddressViaIPStates.WaitingToExecute:
                        // A true result, including an accepted FAILED reply, ends the action. The
                        // counter is reset so the retry check below cannot also flag
                        // FailedTooManyRetries.
                        if (SendChangeDeviceIPCommand())
                        {
                            ResetRetryCounter();
                            ChangeChangeDeviceIPAddressViaIPState(ChangeMS1IPAddressViaIPStates.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        break;
                }

                // Once RetryCount exceeds DefaultRetryLimit the action finishes. It is flagged
                // FailedTooManyRetries unless FailedDestinationOffline is already set.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (!IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                }
                // Needed to leave the loop after retries run out, because in that case the state
                // never reaches Done.
                if (IsFinished)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Only the replies OK, FAILED and BAD (in any case) are recognised, and the match is
        /// exact. Any other text, including one with surrounding spaces, falls through the switch
        /// and returns false, which causes a resend.
        /// </summary>
        private bool ParseChangeMS1IPResponse(string response)
        {
            bool commandSuccessfull = false;
            if (!string.IsNullOrEmpty(response))
            {
                response = response.ToUpper(CultureInfo.InvariantCulture);

                switch (response)
                {
                    case "OK":
                        commandSuccessfull = true;
                        break;
                    // FAILED returns true so the device is not asked again, and the Failed bit
                    // marks the result.
                    case "FAILED":
                        commandSuccessfull = true;
                        SetStatusBit(NetworkActionStatus.Failed);
                        break;
                    case "BAD":
                        commandSuccessfull = false;
                        break;
                }
            }
            return commandSuccessfull;
        }

        private bool SendChangeDeviceIPCommand()
        {
            RetryCount++;
            StringBuilder sb = new StringBuilder("IS ");
            sb.Append(NewIPAddress.ToString() + "/" + GenerateCIDRSubnetMask(NewSubnetMask).ToString());
            sb.Append(" ");
            sb.Append(NewDefaultGateway.ToString());
            sb.Append(" ");
            sb.Append(NewDNS1.ToString());
            sb.Append(" ");
            sb.Append(NewDNS2.ToString());
            sb.Append("\r\n");
            return SendSingleCommand(sb.ToString(), new ParseResponseDelegate(ParseChangeMS1IPResponse), false);
        }

        private int GenerateCIDRSubnetMask(IPAddress subnetMask)
        {
            int CIDRSubnetMask = 0;

            foreach (byte b in subnetMask.GetAddressBytes())
            {
                byte tmp = b;
                for (int i = 0; i < 8; i++)
                {
                    // 0x80 tests the top bit. Shifting tmp left by one each round brings the next
                    // bit into that position.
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

        private void ChangeChangeDeviceIPAddressViaIPState(ChangeMS1IPAddressViaIPStates newState)
        {
            _changeMS1IPAddressViaIPStates = newState;
        }

        #endregion

        #region Data

        private ChangeMS1IPAddressViaIPStates _changeMS1IPAddressViaIPStates;
        private IPAddress _newIPAddress;
        private IPAddress _newSubnetMask;
        private IPAddress _newDefaultGateway;
        private IPAddress _newDNS1;
        private IPAddress _newDNS2;

        private enum ChangeMS1IPAddressViaIPStates : int
        {
            WaitingToExecute = 0,
            Done = 1
        };
        #endregion
    }
}
