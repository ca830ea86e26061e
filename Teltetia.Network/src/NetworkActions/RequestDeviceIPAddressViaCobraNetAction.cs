/*
 * Queries a device's IP configuration over the packet-based config protocol. It keeps the control
 * address and mask, the VOIP address and mask, the gateway and two DNS entries from the reply.
 * RunNetworkActionStateMachine builds a ConfigIPAddressPacket, registers the action with
 * NetworkService for transmission and waits on WaitHandle. Meanwhile, callers of
 * AttemptToProcessResponsePacket store a matching reply in PacketReceived and signal the handle.
 * The next pass checks the reply with HandleConfigIPAddressReponse and either finishes or builds a
 * new request, until RetryCount passes the default limit. actionLock is shared between the waiting
 * loop and that reply path.
 */
using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.IPConfigProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class RequestDeviceIPAddressViaCobraNetAction : NetworkAction
    {
        #region Properties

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
        /// Null until a matching reply arrives. All seven address properties are assigned the
        /// arrays from that reply's IpAddressSection.
        /// </summary>
        public byte[] ControlIPAddress
        {
            get
            {
                return _controlIPAddress;
            }
            private set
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
            private set
            {
                _controlSubnetMask = value;
            }
        }

        public byte[] VOIPIPAddress
        {
            get
            {
                return _voipIPAddress;
            }
            private set
            {
                _voipIPAddress = value;
            }
        }
        public byte[] VOIPSubnetMask
        {
            get
            {
                return _voipSubnetMask;
            }
            private set
            {
                _voipSubnetMask = value;
            }
        }

        public byte[] Gateway
        {
            get
            {
                return _gateway;
            }
            private set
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
            private set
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
            private set
            {
                _DNS2 = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Only records the target; the first request packet is built when the state machine runs.
        /// </summary>
        public RequestDeviceIPAddressViaCobraNetAction(byte world, DeviceTypeId device)
        {
            World = world;
            Device = device;
            SetStatusBit(NetworkActionStatus.Initialised);
        }

        #endregion

        #region Functions
        /// <summary>
        /// Accepts a reply only if it exists, has a sequence section whose Time equals that of the
        /// packet last built by SendDeviceIPRequest, and has an acknowledge section. Returning
        /// false makes the state machine build and send a new request.
        /// </summary>
        private bool HandleConfigIPAddressReponse(ConfigIPResponsePacket replyPacket)
        {
            // The cast holds because SendDeviceIPRequest is the only code in this class that
            // assigns PacketToSend.
            ConfigIPAddressPacket setPacket = (ConfigIPAddressPacket)PacketToSend;

            if (replyPacket != null && replyPacket.SequenceNumberSection != null && replyPacket.SequenceNumberSection.Time == setPacket.SequenceNumberSection.Time && replyPacket.AcknowledgeSection != null)
            {
                this.ControlIPAddress = replyPacket.IpAddressSection.ControlIPAddress;
                this.ControlSubnetMask = replyPacket.IpAddressSection.ControlSubnetMask;
                this.VOIPIPAddress = replyPacket.IpAddressSection.VOIPIPAddress;
                this.VOIPSubnetMask = replyPacket.IpAddressSection.VOIPSubnetMask;
                this.Gateway = replyPacket.IpAddressSection.Gateway;
                this.DNS1 = replyPacket.IpAddressSection.DNS1;
                this.DNS2 = replyPacket.IpAddressSection.DNS2;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Each call builds a new packet with zero-filled four-byte address fields and the force
        /// flag set to false. It sets the default timeout, marks a reply as required and counts one
        /// attempt. It only prepares state; the transmit happens later in the loop through
        /// RegisterTransmitAction.
        /// </summary>
        private void SendDeviceIPRequest()
        {
            PacketToSend = new ConfigIPAddressPacket(NetworkService.GUIDeviceTypeId, this.Device, new byte[4], new byte[4], new byte[4], new byte[4], new byte[4], false);
            ReceiveTimeout = NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds;
            ResponseRequired = true;
            RetryCount++;
        }

        protected override void RunNetworkActionStateMachine()
        {
            // The first pass sends and moves to WaitingForConfigIPAddressResponse; later passes
            // check PacketReceived after each wait.
            while (_configRequestDeviceIPState != RequestDeviceIPAddressAcionStates.Done)
            {
                switch (_configRequestDeviceIPState)
                {
                    case RequestDeviceIPAddressAcionStates.WaitingToExecute:
                        {
                            SendDeviceIPRequest();
                            ChangeRequestDeviceIPState(RequestDeviceIPAddressAcionStates.WaitingForConfigIPAddressResponse);
                            break;
                        }
                    case RequestDeviceIPAddressAcionStates.WaitingForConfigIPAddressResponse: // Waiting for anwser from requesting an address or asking for an address
                        {
                            // The as cast yields null when nothing usable arrived, and
                            // HandleConfigIPAddressReponse rejects null, so a timeout leads to
                            // another request.
                            if (HandleConfigIPAddressReponse(PacketReceived as ConfigIPResponsePacket))
                            {
                                ChangeRequestDeviceIPState(RequestDeviceIPAddressAcionStates.Done);
                                SetStatusBit(NetworkActionStatus.Finished);
                            }
                            else
                            {
                                SendDeviceIPRequest(); // Try again
                            }
                            break;
                        }
                }

                // With a limit of 3, the fourth call to SendDeviceIPRequest raises RetryCount to
                // 4, and the action stops here, so that last request is never transmitted.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    ChangeRequestDeviceIPState(RequestDeviceIPAddressAcionStates.Done);
                    SetStatusBit(NetworkActionStatus.Finished);
                }
                if (IsFinished)
                {
                    return;
                }
                
                // Reached only while the action is unfinished, so PacketToSend holds the request
                // just prepared.
                if (PacketToSend != null)
                {
                    // Queues this action for sending, then waits up to ReceiveTimeout milliseconds
                    // for AttemptToProcessResponsePacket to signal WaitHandle. A timeout and a
                    // signal both continue to the same check.
                    NetworkService.RegisterTransmitAction(this);

                    WaitHandle.WaitOne(ReceiveTimeout, false); // false is important because if there are any pending messages on the UI thread, a true here will stop the program from continuing! :O
                    // Taking actionLock after the wait means a reply arriving now either completes
                    // first or is refused by TryEnter, so the null test below sees a settled
                    // PacketReceived.
                    lock (actionLock)
                    {
                        if (ResponseRequired)
                        {
                            if (PacketReceived == null)
                            {
                                // The timeout is reported to NetworkService only when no reply was
                                // stored; the loop then runs again and the response state sends a
                                // new request.
                                NetworkService.ReceiveActionTimedout(this);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Claims a packet only when it is a ConfigIPResponsePacket from the target device and
        /// actionLock can be taken without blocking. If the state machine holds the lock, false is
        /// returned and the packet is not taken.
        /// </summary>
        internal override bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            if (packet is ConfigIPResponsePacket && sourceDevice == this.Device && System.Threading.Monitor.TryEnter(actionLock))
            {
                PacketReceived = packet;
                ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                // Setting WaitHandle wakes the WaitOne in RunNetworkActionStateMachine before its
                // timeout.
                WaitHandle.Set();

                // The lock is released explicitly because TryEnter was used instead of a lock
                // block. Returning true tells the caller the packet was accepted.
                System.Threading.Monitor.Exit(actionLock);
                return true;
            }
            return false;
        }

        private void ChangeRequestDeviceIPState(RequestDeviceIPAddressAcionStates newState)
        {
            _configRequestDeviceIPState = newState;
        }

        #endregion

        #region Data

        /// <summary>
        /// Starts at WaitingToExecute (0), the default value.
        /// </summary>
        private RequestDeviceIPAddressAcionStates _configRequestDeviceIPState;
        private DeviceTypeId _device;
        private byte[] _controlIPAddress;
        private byte[] _controlSubnetMask;
        private byte[] _voipIPAddress;
        private byte[] _voipSubnetMask;
        private byte[] _gateway;
        private byte[] _DNS1;
        private byte[] _DNS2;

        private enum RequestDeviceIPAddressAcionStates : int
        {
            // Start state
            WaitingToExecute = 0,
            WaitingForInterworldConnectionToBeMarkedUnusable = 1,
            WaitingForConfigIPAddressResponse = 2,

            // End state
            Done = 3 // Must be last, for error checking.
        };
        #endregion
    }
}
