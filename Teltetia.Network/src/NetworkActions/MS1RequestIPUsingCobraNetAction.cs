using System;
using System.Linq;
using System.Threading;
using Teltetia.Devices;
using Teltetia.Network.Services;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.IPConfigProtocol;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// This action is used to fetch the IP addresses of a MS1 over CobraNet.
    /// It is used typically when over interworld tunneling where two interworlds exist between the current world
    /// and the world that hold the MS1
    /// </summary>
    public class MS1RequestIPUsingCobraNetAction : NetworkAction
    {
        /// <summary>
        /// Defines the state machine stages.
        /// </summary>
        private enum MS1RequestIPConfigActionState
        {
            /// <summary>
            /// Indicates the action hasn't started to run yet
            /// </summary>
            WaitingToExecute,

            /// <summary>
            /// Indicates the action is waiting for the Interworld gateway to find the alternate gateway and mark
            /// the current gateway as unused.
            /// </summary>
            WaitingForInterworldConnectionToBeMarkedUnusable,

            /// <summary>
            /// Indicates that the action is waiting for a response to the API's command to fetch the config from the MS1.
            /// </summary>
            WaitingForConfigIPAddressResponse,

            /// <summary>
            /// Indicates the action is about to shutdown.
            /// </summary>
            Done,
        };

        #region Private Attributes
        /// <summary>
        /// The current state for this action.
        /// </summary>
        private MS1RequestIPConfigActionState _configRequestMS1IPState;

        /// <summary>
        /// The MS1 that is asked for its addresses; incoming replies are only accepted when their
        /// source equals this device.
        /// </summary>
        private DeviceTypeId _ms1;
        private bool _breakInterwoldTunnelToFindOut;

        private Byte[] _controlIPAddress;
        private Byte[] _controlSubnetMask;
        private Byte[] _voipIPAddress;
        private Byte[] _voipSubnetMask;
        private Byte[] _gateway;
        private Byte[] _DNS1;
        private Byte[] _DNS2;

        /// <summary>
        /// Both flags must be set before an interworld tunnelling path change wakes the waiting
        /// thread: the old gateway to the MS1 has gone and another gateway for the same world has
        /// come up.
        /// </summary>
        private bool _interworldConnectionLost;
        private bool _newInterworldConnectionMade;
        #endregion

        #region Constructors
        /// <summary>
        /// Convenience overload that never breaks an interworld gateway before asking.
        /// </summary>
        public MS1RequestIPUsingCobraNetAction(byte world, DeviceTypeId ms1)
            : this(world, ms1, false)
        {
        }

        /// <summary>
        /// Guards the check of the two interworld flags made by the connection event handlers. The
        /// response path locks actionLock instead, so this lock does not serialise against packet
        /// arrival.
        /// </summary>
        private readonly object _actionLock = new object();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="world">The world the MS1 belongs to</param>
        /// <param name="ms1">The MS1 device</param>
        /// <param name="breakInterwoldTunnelToFindOut">
        /// Indicates that this action should break the current interworld gateway 
        /// if this is the gateway in the current world that the MS1 exists on, otherwise
        /// a request to fetch the MS1's IP would not get out.
        /// </param>
        public MS1RequestIPUsingCobraNetAction(byte world, DeviceTypeId ms1, bool breakInterwoldTunnelToFindOut)
        {
            World = world;
            MS1 = ms1;
            BreakInterwoldTunnelToFindOut = breakInterwoldTunnelToFindOut;

            SetStatusBit(NetworkActionStatus.Initialised);
        }
        #endregion

        #region Properties

        public DeviceTypeId MS1
        {
            get { return _ms1; }
            private set { _ms1 = value; }
        }

        public bool BreakInterwoldTunnelToFindOut
        {
            get { return _breakInterwoldTunnelToFindOut; }
            private set { _breakInterwoldTunnelToFindOut = value; }
        }

        public byte[] ControlIPAddress
        {
            get { return _controlIPAddress; }
            set { _controlIPAddress = value; }
        }

        public byte[] ControlSubnetMask
        {
            get { return _controlSubnetMask; }
            set { _controlSubnetMask = value; }
        }

        public byte[] VOIPIPAddress
        {
            get { return _voipIPAddress; }
            set { _voipIPAddress = value; }
        }

        public byte[] VOIPSubnetMask
        {
            get { return _voipSubnetMask; }
            set { _voipSubnetMask = value; }
        }

        public byte[] Gateway
        {
            get { return _gateway; }
            set { _gateway = value; }
        }

        public byte[] DNS1
        {
            get { return _DNS1; }
            set { _DNS1 = value; }
        }

        public byte[] DNS2
        {
            get { return _DNS2; }
            set { _DNS2 = value; }
        }

        #endregion

        /// <summary>
        /// Handles a response to the ConfigIPRequestPacket
        /// </summary>
        /// <param name="replyPacket">The reply packet</param>
        /// <returns>true if the reply packet was valid</returns>
        private bool HandleConfigIPAddressReponse(ConfigIPResponsePacket replyPacket)
        {
            // The reply is matched to the request by the sequence section's Time value, so
            // PacketToSend must still hold the request that was sent last.
            var ourRequest = (ConfigIPAddressPacket)this.PacketToSend;

            // A reply needs a sequence section, a matching Time and an acknowledge section;
            // anything else counts as a failed attempt and causes a resend.
            if (replyPacket != null && replyPacket.SequenceNumberSection != null && replyPacket.SequenceNumberSection.Time == ourRequest.SequenceNumberSection.Time && replyPacket.AcknowledgeSection != null)
            {
                // For the time being once again assume everything is ok.
                ControlIPAddress = replyPacket.IpAddressSection.ControlIPAddress;
                // The address arrays are taken as given from the reply; their length and content
                // are not checked here.
                ControlSubnetMask = replyPacket.IpAddressSection.ControlSubnetMask;
                VOIPIPAddress = replyPacket.IpAddressSection.VOIPIPAddress;
                VOIPSubnetMask = replyPacket.IpAddressSection.VOIPSubnetMask;
                Gateway = replyPacket.IpAddressSection.Gateway;
                DNS1 = replyPacket.IpAddressSection.DNS1;
                DNS2 = replyPacket.IpAddressSection.DNS2;

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A helper routine that creates the packet that will be sent to the MS1 requesting the IP addresses,
        /// sets the receive time to how long to wait before giving up on the response and sets the flag indicating a
        /// response is required.
        /// </summary>
        private void SendMS1IPRequest()
        {
            // The five zeroed address arrays and the trailing false make this a query rather than
            // a request to set new addresses.
            PacketToSend = new ConfigIPAddressPacket(NetworkService.GUIDeviceTypeId, MS1,
                new byte[] { 0x00, 0x00, 0x00, 0x00 }, new byte[] { 0x00, 0x00, 0x00, 0x00 }, new byte[] { 0x00, 0x00, 0x00, 0x00 }, new byte[] { 0x00, 0x00, 0x00, 0x00 }, new byte[] { 0x00, 0x00, 0x00, 0x00 }, false);

            ReceiveTimeout = NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds;
            ResponseRequired = true;
            // Each send counts as one retry, so the first request already sets RetryCount to 1 and
            // the limit check below includes it.
            RetryCount++;            
        }

        /// <summary>
        /// Runs the state machine that sends a request to an MS1 asking it to supply it's network adapter IP
        /// addresses using CobraNet i.e. even if the MS1 exists on the other side of an Interworld tunnel.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            // Each pass runs one state step, then either finishes or sends PacketToSend and blocks
            // until a reply or a timeout.
            while (_configRequestMS1IPState != MS1RequestIPConfigActionState.Done)
            {
                switch (_configRequestMS1IPState)
                {
                    case MS1RequestIPConfigActionState.WaitingToExecute:
                        if (BreakInterwoldTunnelToFindOut)
                        {
                            // When the tunnel is in use, the gateway is marked unusable and the
                            // thread waits for an event that shows traffic has moved to another
                            // path.
                            if (InterworldService.IsInterworldTunnelInUse(World, MS1))
                            {
                                // Register for some events that we'll be needing in the wait stage.
                                InterworldService.InterworldConnectionLost += new InterworldConnectionHandler(OnInterworldConnectionLost);
                                InterworldService.InterworldConnectionEstablished += new InterworldConnectionHandler(OnInterworldConnectionEstablished);
                                NetworkService.ActiveNetworkPathChanged += new EventHandler(OnActiveNetworkPathChanged);

                                // Handlers are attached before the gateway is marked so that a
                                // path change raised straight away is not missed.
                                InterworldService.MarkInterworldGatewayAsTemporarilyUnusable(World, MS1);

                                // Wait for the interworld tunnel to be broken until we request the IP addresses - we shouldn't wait too long, but 
                                // this should only occur when the interworld tunnel is already in use which should be pretty rare.
                                if (!WaitHandle.WaitOne(NetworkSettingsProvider.Settings.TimeToWaitForAnInterworldConnectionToBeBrokenInMilliseconds))
                                {
                                    // We timedout so we have to try again
                                    InterworldService.InterworldConnectionEstablished -= new InterworldConnectionHandler(OnInterworldConnectionEstablished);
                                    // On a timeout the handlers are removed and the state stays
                                    // WaitingToExecute, so the next pass marks the gateway again.
                                    // The retry limit below ends the loop.
                                    InterworldService.InterworldConnectionLost -= new InterworldConnectionHandler(OnInterworldConnectionLost);
                                    NetworkService.ActiveNetworkPathChanged -= new EventHandler(OnActiveNetworkPathChanged);

                                    RetryCount++;
                                    break;
                                }

                                // stop listening for events!
                                InterworldService.InterworldConnectionEstablished -= new InterworldConnectionHandler(OnInterworldConnectionEstablished);
                                InterworldService.InterworldConnectionLost -= new InterworldConnectionHandler(OnInterworldConnectionLost);
                                NetworkService.ActiveNetworkPathChanged -= new EventHandler(OnActiveNetworkPathChanged);
                            }
                            else
                            {
                                // If we are here, then this request is going out of a interworld gateway so we need to break it first so there is a network path we can use.
                                InterworldService.MarkInterworldGatewayAsTemporarilyUnusable(World, MS1);
                            }
                        }

                        // Reached with or without a gateway break; from here on, only the response
                        // state runs.
                        SendMS1IPRequest();
                        ChangeConfigRequestMS1IPState(MS1RequestIPConfigActionState.WaitingForConfigIPAddressResponse);

                        break;

                    case MS1RequestIPConfigActionState.WaitingForConfigIPAddressResponse:
                        // PacketReceived is null after a timeout, which also leads to a resend.
                        if (HandleConfigIPAddressReponse(PacketReceived as ConfigIPResponsePacket) == true)
                        {
                            ChangeConfigRequestMS1IPState(MS1RequestIPConfigActionState.Done);

                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        else
                        {
                            SendMS1IPRequest();
                        }
                        break;
                }

                // If we timedout or too many retries occurred.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    // A destination offline failure that is already recorded is kept, rather than
                    // being replaced by a too many retries failure.
                    if (IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    // Example: with a limit of 3, the fourth send makes RetryCount 4 and the
                    // action ends as failed.
                    ChangeConfigRequestMS1IPState(MS1RequestIPConfigActionState.Done);
                    SetStatusBit(NetworkActionStatus.Finished);
                }

                // Check to see if we finished.
                if (IsFinished)
                {
                    // This runs on success and on failure, so a gateway marked unusable earlier is
                    // always released before the action returns.
                    if(BreakInterwoldTunnelToFindOut)
                    {
                        // In all cases just mark the interworld gateway as usable so we don't forever stop sending out through this gateway
                        InterworldService.MarkInterworldGatewayAsUsable(World, MS1);
                    }
                        
                    return;
                }

                if (PacketToSend != null)
                {
                    NetworkService.RegisterTransmitAction(this);
                    // Returns early when WaitHandle is set by a reply or by an interworld event.
                    WaitHandle.WaitOne(ReceiveTimeout, false);

                    // Required to prevent packets getting dropped between
                    // when the timeout triggered and the packet was
                    // received.
                    lock (actionLock)
                    {
                        // Holding the lock stops a reply from being stored after the timeout
                        // decision but before the network service is told.
                        if (ResponseRequired && PacketReceived == null)
                        {
                            // Inform the network service that this hasn't worked
                            NetworkService.ReceiveActionTimedout(this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determine if this action needs a packet that just arrived
        /// </summary>
        /// <param name="sourceDevice">the address of the destination of this packet</param>
        /// <param name="packet">the packet to determine if it is required by us or not</param>
        /// <returns>true if the packet was required by this action otherwise false</returns>
        internal override bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            ConfigIPResponsePacket ackPacket = packet as ConfigIPResponsePacket;

            // TryEnter does not block. If the state machine holds the lock, the packet is turned
            // down and left for other actions.
            if (ackPacket != null && sourceDevice == MS1)
            {
                if (Monitor.TryEnter(actionLock))
                {
                    PacketReceived = ackPacket;
                    ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                    WaitHandle.Set();
                    Monitor.Exit(actionLock);

                    return true;
                }
            }

            return false;
        }

        // Called when either the interworld connection has been broken, or was established, or the active network path changed
        private void OnActiveNetworkPathChanged(object sender, EventArgs e)
        {
            // Wakes the thread waiting for the tunnel to be broken, so the request can be sent
            // over the new path.
            WaitHandle.Set(); // - this will cause us to check more later on.
        }

        // Called when the interworld connection has been broken
        private void OnInterworldConnectionLost(object src, InterworldConnectionEventArg e)
        {
            // Only the loss of the connection that served this MS1 counts.
            if (e.MS1 == MS1)
            {
                _interworldConnectionLost = true;
                if (NetworkService.ActiveNetworkPath == TeltetiaNetworkPaths.InterworldTunnelling)
                {
                    lock (_actionLock)
                    {
                        if (_interworldConnectionLost && _newInterworldConnectionMade)
                        {
                            WaitHandle.Set(); // - this will cause us to check more later on.
                        }
                    }
                }
            }
        }

        // Called when an interworld connection has been successfully made
        private void OnInterworldConnectionEstablished(object src, InterworldConnectionEventArg e)
        {
            // A new connection counts only if it serves this world through a different MS1,
            // meaning the traffic found another way.
            if (e.World == World && e.MS1 != MS1)
            {
                _newInterworldConnectionMade = true;
                if (NetworkService.ActiveNetworkPath == TeltetiaNetworkPaths.InterworldTunnelling)
                {
                    lock (_actionLock)
                    {
                        if (_interworldConnectionLost && _newInterworldConnectionMade)
                        {
                            WaitHandle.Set(); // - this will cause us to check more later on.
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Helper function to change the Config MS1 state
        /// </summary>
        /// <param name="newState">New state to change to</param>
        private void ChangeConfigRequestMS1IPState(MS1RequestIPConfigActionState newState)
        {
            _configRequestMS1IPState = newState;
        }
    }
}
