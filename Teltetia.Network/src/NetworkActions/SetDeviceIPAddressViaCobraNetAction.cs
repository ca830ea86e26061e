/*
 * Writes a control IP address, subnet mask, gateway and two DNS entries to a device through the
 * packet-based config protocol. UpdateWasSuccessful then reports whether the device took them.
 * SendMS1IPSet builds a ConfigIPAddressPacket, and RunNetworkActionStateMachine registers it with
 * NetworkService and waits on WaitHandle. AttemptToProcessResponsePacket stores a matching reply
 * under actionLock, and HandleConfigIPAddressReponse decides whether to finish or resend. When
 * ForceUpdate is set, the reply's addresses are compared with the requested ones; otherwise they
 * replace the requested ones. The timeout and retry limit come from settings specific to this
 * action.
 */
using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.IPConfigProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class SetDeviceIPAddressViaCobraNetAction : NetworkAction
    {
        #region Properties

        /// <summary>
        /// Meaningful only after a reply has been handled; it stays false if retries run out.
        /// </summary>
        public bool UpdateWasSuccessful
        {
            get
            {
                return _updateWasSuccessful;
            }
            private set
            {
                _updateWasSuccessful = value;
            }
        }

        public bool ForceUpdate
        {
            get
            {
                return _forceUpdate;
            }
            private set
            {
                _forceUpdate = value;
            }
        }

        public DeviceTypeId Device
        {
            get
            {
                return _device;
            }
            private set
            {
                _device = value;
            }
        }

        /// <summary>
        /// Holds the value to send. When ForceUpdate is false, a handled reply overwrites this and
        /// the other address properties with the values the device reports.
        /// </summary>
        public byte[] ControlIPAddress
        {
            get
            {
                return _controlIPAddress;
            }
            set
            {
                _controlIPAddress = value;
            }
        }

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

        #endregion

        #region Constructors

        /// <summary>
        /// The arrays are stored as given and sent in every attempt. With ForceUpdate true they are
        /// also compared byte by byte with the reply, so each must be exactly four bytes to ever
        /// match.
        /// </summary>
        public SetDeviceIPAddressViaCobraNetAction(byte world, DeviceTypeId device, byte[] controlIPAddress, byte[] controlIPSubnetMask, byte[] gateway, byte[] DNS1, byte[] DNS2, bool forceUpdate)
        {
            World = world;
            Device = device;
            ControlIPAddress = controlIPAddress;
            ControlSubnetMask = controlIPSubnetMask;
            Gateway = gateway;
            this.DNS1 = DNS1;
            this.DNS2 = DNS2;
            ForceUpdate = forceUpdate;
            SetStatusBit(NetworkActionStatus.Initialised);
        }

        /// <summary>
        /// The gateway and both DNS entries default to new four-byte zero arrays. With ForceUpdate
        /// true, the reply must then report zeros for them for UpdateWasSuccessful to become true.
        /// </summary>
        public SetDeviceIPAddressViaCobraNetAction(byte world, DeviceTypeId device, byte[] controlIPAddress, byte[] controlIPSubnetMask, bool forceUpdate) : this(world, device, controlIPAddress, controlIPSubnetMask, new byte[4], new byte[4], new byte[4], forceUpdate)
        {
        }

        /// <summary>
        /// Same as the full constructor, with both DNS entries zero-filled.
        /// </summary>
        public SetDeviceIPAddressViaCobraNetAction(byte world, DeviceTypeId device, byte[] controlIPAddress, byte[] controlIPSubnetMask, byte[] gateway, bool forceUpdate) : this(world, device, controlIPAddress, controlIPSubnetMask, gateway, new byte[4], new byte[4], forceUpdate)
        {
        }

        #endregion

        #region Functions
        /// <summary>
        /// Returns true to finish the action and false to resend. A reply counts only if it is
        /// non-null, has a sequence section whose Time equals that of the packet last built by
        /// SendMS1IPSet, and has an acknowledge section; anything else is logged to the console and
        /// returns false.
        /// </summary>
        private bool HandleConfigIPAddressReponse(ConfigIPResponsePacket replyPacket)
        {
            ConfigIPAddressPacket setPacket = (ConfigIPAddressPacket)PacketToSend;

            if (replyPacket != null && replyPacket.SequenceNumberSection != null && replyPacket.SequenceNumberSection.Time == setPacket.SequenceNumberSection.Time && replyPacket.AcknowledgeSection != null)
            {
                if (ForceUpdate)
                {
                    // In forced mode a negative acknowledgement is not final: returning false
                    // makes the state machine send the same request again.
                    if (replyPacket.AcknowledgeSection.IsAck == false)
                    {
                        return false;
                    }
                    else
                    {
                        UpdateWasSuccessful = false;
                        if (IsTheSameIPAddress(ControlIPAddress, replyPacket.IpAddressSection.ControlIPAddress) &&
                            IsTheSameIPAddress(ControlSubnetMask, replyPacket.IpAddressSection.ControlSubnetMask) &&
                            IsTheSameIPAddress(Gateway, replyPacket.IpAddressSection.Gateway) &&
                            IsTheSameIPAddress(DNS1, replyPacket.IpAddressSection.DNS1) &&
                            IsTheSameIPAddress(DNS2, replyPacket.IpAddressSection.DNS2))
                        {
                            UpdateWasSuccessful = true;
                        }
                    }
                }
                else
                {
                    // Without ForceUpdate, any well-formed reply is final. Its addresses replace
                    // the requested ones, so afterwards the properties show what the device
                    // reports, and the acknowledgement alone sets UpdateWasSuccessful.
                    this.ControlIPAddress = replyPacket.IpAddressSection.ControlIPAddress;
                    this.ControlSubnetMask = replyPacket.IpAddressSection.ControlSubnetMask;
                    this.Gateway = replyPacket.IpAddressSection.Gateway;
                    this.DNS1 = replyPacket.IpAddressSection.DNS1;
                    this.DNS2 = replyPacket.IpAddressSection.DNS2;

                    if (replyPacket.AcknowledgeSection.IsAck == true)
                    {
                        UpdateWasSuccessful = true;
                    }
                    else
                    {
                        UpdateWasSuccessful = false;
                    }
                }

                return true;
            }
            // A null here means no ConfigIPResponsePacket was stored before the wait ended.
            if (replyPacket == null)
            {
                System.Console.WriteLine("Got no response");
            }
            else
            {
                System.Console.WriteLine("Got a bad response?");
            }
            return false;
        }

        /// <summary>
        /// Each call builds a new packet from the current property values, uses this action's own
        /// timeout, requires a reply and counts one attempt. The transmit happens later in
        /// RunNetworkActionStateMachine.
        /// </summary>
        private void SendMS1IPSet()
        {
            PacketToSend = new ConfigIPAddressPacket(NetworkService.GUIDeviceTypeId, this.Device, this.ControlIPAddress, this.ControlSubnetMask, this.Gateway, this.DNS1, this.DNS2, this.ForceUpdate);
            ReceiveTimeout = NetworkSettingsProvider.Settings.SetDeviceIPAddressViaCobraNetTimeoutInMilliseconds;
            ResponseRequired = true;
            RetryCount++;
        }

        protected override void RunNetworkActionStateMachine()
        {
            while (_setDeviceIPActionState != SetDeviceIPAddressActionStates.Done)
            {
                switch (_setDeviceIPActionState)
                {
                    case SetDeviceIPAddressActionStates.WaitingToExecute:
                        {
                            SendMS1IPSet();
                            ChangeSetDeviceIPActionState(SetDeviceIPAddressActionStates.WaitingForConfigIPAddressResponse);
                            break;
                        }
                    case SetDeviceIPAddressActionStates.WaitingForConfigIPAddressResponse: // Waiting for anwser from requesting an address or asking for an address
                        {
                            // After a timeout PacketReceived is null, which
                            // HandleConfigIPAddressReponse logs and rejects, so the request is
                            // rebuilt and resent.
                            if (HandleConfigIPAddressReponse(PacketReceived as ConfigIPResponsePacket))
                            {
                                ChangeSetDeviceIPActionState(SetDeviceIPAddressActionStates.Done);
                                SetStatusBit(NetworkActionStatus.Finished);
                            }
                            else
                            {
                                SendMS1IPSet(); // Try again
                            }
                            break;
                        }
                }

                // With a limit of 2, the third SendMS1IPSet raises RetryCount to 3 and the action
                // finishes here before that packet is transmitted. It is flagged
                // FailedTooManyRetries unless FailedDestinationOffline is already set.
                if (RetryCount > NetworkSettingsProvider.Settings.SetDeviceIPAddressViaCobraNetRetryLimit)
                {
                    if (IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                    ChangeSetDeviceIPActionState(SetDeviceIPAddressActionStates.Done);
                }
                if (IsFinished)
                {
                    return;
                }

                // Registers the prepared packet and waits up to ReceiveTimeout for a signal. Then,
                // under actionLock, it reports a timeout to NetworkService if no reply was stored.
                if (PacketToSend != null)
                {
                    NetworkService.RegisterTransmitAction(this);
                    WaitHandle.WaitOne(ReceiveTimeout, false); // false is important because if there are any pending messages on the UI thread, a true here will stop the program from continuing! :O
                    lock (actionLock)
                    {
                        if (ResponseRequired)
                        {
                            if (PacketReceived == null)
                            {
                                NetworkService.ReceiveActionTimedout(this);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the caller's thread. Because of TryEnter, a reply that arrives while the state
        /// machine holds actionLock is refused with false rather than blocking. An accepted reply
        /// is stored, WaitingForResponse is cleared and the waiting loop is woken.
        /// </summary>
        internal override bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            if (packet is ConfigIPResponsePacket && sourceDevice == this.Device && System.Threading.Monitor.TryEnter(actionLock))
            {
                PacketReceived = packet;
                ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                WaitHandle.Set();

                System.Threading.Monitor.Exit(actionLock);
                return true;
            }
            return false;
        }

        private void ChangeSetDeviceIPActionState(SetDeviceIPAddressActionStates newState)
        {
            _setDeviceIPActionState = newState;
        }

        /// <summary>
        /// Two nulls compare equal, and exactly one null does not. Otherwise the first array must
        /// be four bytes long and the same length as the second, and every byte must match.
        /// {1,2,3,4} against {1,2,3,4} is true, while a pair of 16-byte arrays is always false.
        /// </summary>
        public static bool IsTheSameIPAddress(byte[] ip1, byte[] ip2)
        {
            if (ip1 == null || ip2 == null)
            {
                return ip1 == ip2;
            }

            if (ip1.Length != 4 || ip1.Length != ip2.Length)
            {
                return false;
            }

            for (int i = 0; i < ip1.Length; i++)
            {
                if (ip1[i] != ip2[i])
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Data

        /// <summary>
        /// Defaults to WaitingToExecute (0), so the first pass sends.
        /// </summary>
        private SetDeviceIPAddressActionStates _setDeviceIPActionState;
        private DeviceTypeId _device;
        private byte[] _controlIPAddress;
        private byte[] _controlSubnetMask;
        private byte[] _gateway;
        private byte[] _DNS1;
        private byte[] _DNS2;
        private bool _forceUpdate;
        private bool _updateWasSuccessful;

        private enum SetDeviceIPAddressActionStates : int
        {
            // Start state
            WaitingToExecute = 0,
            WaitingForConfigIPAddressResponse = 1,

            // End state
            Done = 2 // Must be last, for error checking.
        };
        #endregion
    }
}
