/*
 * Sends IP configuration values (control address, subnet mask, gateway and two DNS entries) to one
 * MS1 device and waits for its ConfigIPResponsePacket, resending until the configured retry limit
 * is passed. When the interworld tunnel through that device is in use, the first state marks its
 * gateway temporarily unusable before sending. Three event handlers that signal WaitHandle then
 * hold the send until the link through that device is lost and another device's link is
 * established, or until the active network path changes. AttemptToProcessResponsePacket stores
 * replies from that device and wakes the loop, and HandleConfigIPAddressReponse decides, according
 * to ForceUpdate, whether the reply ends the action. The gateway is marked usable again whenever
 * the action finishes.
 */
using System;

using Teltetia.Devices;
using Teltetia.Framework;
using Teltetia.Network.IP;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.IPConfigProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class MS1SetIPUsingCobraNetAction : NetworkAction
    {
        enum MS1SetIPConfigActionState
        {
            WaitingToExecute,
            WaitingForConfigIPAddressResponse,
            Done
        }

        private MS1SetIPConfigActionState _configSetMS1IPActionState;

        private DeviceTypeId _ms1;
        private byte[] _controlIPAddress;
        private byte[] _controlSubnetMask;
        private byte[] _gateway;
        private byte[] _DNS1;
        private byte[] _DNS2;
        /// <summary>
        /// When true, the reply must carry a positive acknowledgement to end the action; when
        /// false, any matching reply ends it and its address values are copied into these
        /// properties.
        /// </summary>
        private bool _forceUpdate;
        /// <summary>
        /// Set only from an accepted reply; it stays false when the action ends through the retry
        /// limit.
        /// </summary>
        private bool _updateWasSuccessful;

        /// <summary>
        /// Guards the pair of interworld flags below and is separate from the base class actionLock
        /// used for replies.
        /// </summary>
        private object _actionLock = new object();
        /// <summary>
        /// Set by OnInterworldConnectionLost for this device; paired with the flag below so the
        /// first state wakes only once both events have been seen.
        /// </summary>
        private bool _interworldConnectionLost;
        private bool _newInterworldConnectionMade;

        public MS1SetIPUsingCobraNetAction(byte world, DeviceTypeId ms1, byte[] primaryIPAddress, byte[] primarySubnetMask, byte[] gateway, byte[] DNS1, byte[] DNS2, bool forceUpdate)
        {
            World = world;

            MS1 = ms1; 
            ControlIPAddress = primaryIPAddress;
            ControlSubnetMask = primarySubnetMask;
            Gateway = gateway;
            this.DNS1 = DNS1;
            this.DNS2 = DNS2;
            ForceUpdate = forceUpdate;

            SetStatusBit(NetworkActionStatus.Initialised);
        }

        /// <summary>
        /// Uses the DefaultIPSettings values for every address and forces the update.
        /// </summary>
        public MS1SetIPUsingCobraNetAction(byte world, DeviceTypeId ms1)
            : this(world, ms1, DefaultIPSettings.MS1ControlPortIP.GetAddressBytes(), DefaultIPSettings.MS1ControlPortSubnetMask.GetAddressBytes(), DefaultIPSettings.MS1DefaultGateway.GetAddressBytes(), DefaultIPSettings.MS1PrimaryDNS.GetAddressBytes(), DefaultIPSettings.MS1SecondaryDNS.GetAddressBytes(), true) 
        {
        }

        public Boolean UpdateWasSuccessful
        {
            get { return _updateWasSuccessful; }
            private set { _updateWasSuccessful = value; }
        }

        public Boolean ForceUpdate 
        {
            get { return _forceUpdate; }
            set { _forceUpdate = value; }
        }

        public DeviceTypeId MS1
        {
            get { return _ms1; }
            set { _ms1 = value; }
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


        private bool HandleConfigIPAddressReponse(ConfigIPResponsePacket replyPacket)
        {
            // PacketToSend is the packet built by SendMS1IPSet, so the reply is checked against
            // the sequence time of the request last sent.
            ConfigIPAddressPacket configIPPacketSent = (ConfigIPAddressPacket)this.PacketToSend;

            // A reply whose sequence time differs from the current request, or which lacks the
            // sequence or acknowledge section, is not accepted and leads to a resend.
            if (replyPacket != null
                && replyPacket.SequenceNumberSection != null
               && replyPacket.SequenceNumberSection.Time == configIPPacketSent.SequenceNumberSection.Time
               && replyPacket.AcknowledgeSection != null)
            {
                if (ForceUpdate)
                {
                    // A negative acknowledgement to a forced update is treated like no reply, so
                    // the state machine resends and counts another retry.
                    if (!replyPacket.AcknowledgeSection.IsAck)
                    {
                        return false;
                    }
                    else
                    {
                        UpdateWasSuccessful = true;
                    }
                }
                else
                {
                    // Without force, the device's reported values replace the ones held here, and
                    // UpdateWasSuccessful follows the acknowledge flag.
                    ControlIPAddress = replyPacket.IpAddressSection.ControlIPAddress;
                    ControlSubnetMask = replyPacket.IpAddressSection.ControlSubnetMask;

                    Gateway = replyPacket.IpAddressSection.Gateway;
                    DNS1 = replyPacket.IpAddressSection.DNS1;
                    DNS2 = replyPacket.IpAddressSection.DNS2;

                    if (replyPacket.AcknowledgeSection.IsAck)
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

            return false;
        }

        private void SendMS1IPSet()
        {
            PacketToSend = new ConfigIPAddressPacket(NetworkService.GUIDeviceTypeId, MS1, 
                                                     ControlIPAddress, ControlSubnetMask, 
                                                     Gateway, DNS1, DNS2, 
                                                     ForceUpdate);
            ReceiveTimeout = NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds;
            ResponseRequired = true;

            // Counts each send: with a retry limit of 3, the fourth send makes RetryCount 4, and
            // the action finishes before that packet is transmitted.
            RetryCount++;
        }

        protected override void RunNetworkActionStateMachine()
        {
            // Break out of the loop when the state reaches the Done state.
            while (_configSetMS1IPActionState != MS1SetIPConfigActionState.Done)
            {
                switch (_configSetMS1IPActionState)
                {
                    case MS1SetIPConfigActionState.WaitingToExecute:

                        // The path is changed before sending only when the device is carrying an
                        // interworld tunnel; otherwise the packet goes straight out.
                        if (InterworldService.IsInterworldTunnelInUse(this.World, this.MS1))
                        {
                            // Because the handlers are attached before the gateway is marked
                            // unusable, events that follow the marking reach them.
                            InterworldService.InterworldConnectionLost += new InterworldConnectionHandler(OnInterworldConnectionLost);
                            InterworldService.InterworldConnectionEstablished += new InterworldConnectionHandler(OnInterworldConnectionEstablished);
                            NetworkService.ActiveNetworkPathChanged += new EventHandler(OnActiveNetworkPathChanged);

                            InterworldService.MarkInterworldGatewayAsTemporarilyUnusable(this.World, this.MS1);

                            // WaitOne returns false when the configured time passes with no
                            // signal. The handlers are then detached, a retry is counted and the
                            // state stays WaitingToExecute, so the next round marks the gateway
                            // and waits again.
                            if (!WaitHandle.WaitOne(NetworkSettingsProvider.Settings.TimeToWaitForAnInterworldConnectionToBeBrokenInMilliseconds))
                            { 
                                InterworldService.InterworldConnectionEstablished -= new InterworldConnectionHandler(OnInterworldConnectionEstablished);
                                InterworldService.InterworldConnectionLost -= new InterworldConnectionHandler(OnInterworldConnectionLost);
                                NetworkService.ActiveNetworkPathChanged -= new EventHandler(OnActiveNetworkPathChanged);

                                RetryCount++;

                                break;
                            }
                            else
                            {
                                // Removing with a new delegate instance works because delegates
                                // compare equal by target and method.
                                InterworldService.InterworldConnectionEstablished -= new InterworldConnectionHandler(OnInterworldConnectionEstablished);
                                InterworldService.InterworldConnectionLost -= new InterworldConnectionHandler(OnInterworldConnectionLost);
                                NetworkService.ActiveNetworkPathChanged -= new EventHandler(OnActiveNetworkPathChanged);
                            }
                        }

                        // Send packet.
                        SendMS1IPSet();

                        // Move to state to wait for the response.
                        ChangeConfigSetMB1IPActionState(MS1SetIPConfigActionState.WaitingForConfigIPAddressResponse);
                        break;

                    case MS1SetIPConfigActionState.WaitingForConfigIPAddressResponse:
                        // The as cast gives null when no reply was stored, which the handler
                        // treats as unaccepted and answers with a resend.
                        if (HandleConfigIPAddressReponse(this.PacketReceived as ConfigIPResponsePacket))
                        {
                            // Response handled, so clean-up properly.
                            ChangeConfigSetMB1IPActionState(MS1SetIPConfigActionState.Done);

                            // Notify that we have finished.
                            this.SetStatusBit(NetworkActionStatus.Finished);
                        }
                        else
                        {
                            // Send packet again.
                            SendMS1IPSet();
                        }
                        break;
                }

                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    // An already set FailedDestinationOffline is kept as the reason instead of
                    // FailedTooManyRetries.
                    if (this.IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                    {
                        // Flag that we have timed out.
                        this.SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }

                    this.SetStatusBit(NetworkActionStatus.Finished);

                    ChangeConfigSetMB1IPActionState(MS1SetIPConfigActionState.Done);

                }

                // Reached on both successful and retry-limit endings, so the gateway marked
                // unusable in the first state is released in either case; the call is made even
                // when the tunnel was not in use.
                if (this.IsFinished)
                {
                    // Mark the pathway as usable again.
                    InterworldService.MarkInterworldGatewayAsUsable(World, MS1);

                    return;
                }

                // PacketToSend is still null while the first state is waiting for the interworld
                // change, so nothing is transmitted in those rounds.
                if (PacketToSend != null)
                {
                    // Transmit the packet
                    NetworkService.RegisterTransmitAction(this);

                    // Woken early by AttemptToProcessResponsePacket, otherwise returns after
                    // ReceiveTimeout.
                    WaitHandle.WaitOne(this.ReceiveTimeout, false);

                    // See if we have timed out, and if so, cancel the wait for response.
                    lock (actionLock)
                    {
                        if (this.ResponseRequired && PacketReceived == null)
                        {
                            // Timed out
                            NetworkService.ReceiveActionTimedout(this);
                        }
                    }
                }
            }
        }

        internal override Boolean AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            // Check the teltetiaPacket type, and it matches the state we are in.
            if (packet is ConfigIPResponsePacket)
            {
                // Replies from other devices are refused. TryEnter does not block, so a reply that
                // arrives while the state machine holds actionLock is refused as well and false is
                // returned.
                if (sourceDevice == MS1 && System.Threading.Monitor.TryEnter(actionLock))
                {
                    PacketReceived = packet;

                    ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                    WaitHandle.Set();

                    System.Threading.Monitor.Exit(actionLock);

                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Any change of active path ends the first state's wait, whatever the new path is.
        /// </summary>
        private void OnActiveNetworkPathChanged(object sender, EventArgs e)
        {
            // Wake-up and move onto the next state and wait for our response.
            WaitHandle.Set();
        }

        private void OnInterworldConnectionLost(object src, InterworldConnectionEventArg e)
        {
            // Only a lost connection through this action's own device counts.
            if (e.MS1 == this.MS1)
            {
                _interworldConnectionLost = true;

                // WaitHandle is signalled only while the network uses interworld tunnelling; on
                // any other path this handler just records the flag.
                if (NetworkService.ActiveNetworkPath == TeltetiaNetworkPaths.InterworldTunnelling)
                {
                    lock (_actionLock)
                    {
                        if (_interworldConnectionLost && _newInterworldConnectionMade)
                        {
                            WaitHandle.Set();
                        }
                    }
                }
            }
        }

        private void OnInterworldConnectionEstablished(object src, InterworldConnectionEventArg e)
        {
            // A new connection counts only when it is in the same world and goes through a
            // different MS1 device.
            if (e.World == this.World && e.MS1 != this.MS1)
            {
                _newInterworldConnectionMade = true;

                if (NetworkService.ActiveNetworkPath == TeltetiaNetworkPaths.InterworldTunnelling)
                {
                    lock (_actionLock)
                    {
                        if (_interworldConnectionLost && _newInterworldConnectionMade)
                        {
                            WaitHandle.Set();
                        }
                    }
                }
            }
        }

        private void ChangeConfigSetMB1IPActionState(MS1SetIPConfigActionState newState)
        {
            _configSetMS1IPActionState = newState;
        }
    }
}
