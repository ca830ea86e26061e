/*
 * Sends one control handle request packet for a given control handle and waits for a reply packet
 * carrying the same control handle id. The state machine subscribes to the protocol handler's
 * reply event before sending. OnControlHandleReplyPacketArrived stores a matching reply in
 * PacketReceived and signals WaitHandle to wake the loop early. Each loop round builds the packet,
 * queues it for transmission, waits up to ReceiveTimeout, then checks what arrived. With no reply
 * it resends until RetryCount passes the configured retry limit, and the event subscription is
 * removed on the return that ends the loop.
 */
using System;

using Teltetia.Devices;
using Teltetia.Framework;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.ControlHandleProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Network.ControlHandles;


namespace Teltetia.Network.NetworkActions
{
    public class ControlHandleRequestAction : NetworkAction
    {
        enum ControlHandleRequestState
        {
            WaitingToExecute,
            WaitingToSendPacket,
            WaitingForResponse,
            Done
        }

        /// <summary>
        /// Starts at WaitingToExecute, the enum's default value, since the constructor does not set
        /// it.
        /// </summary>
        private ControlHandleRequestState _controlHandleRequestState;

        private ControlHandle _controlHandle;

        public ControlHandleRequestAction(byte world, ControlHandle controlHandle)
        {
            World = world;

            _controlHandle = controlHandle;

            SetStatusBit(NetworkActionStatus.Initialised);
        }

        public ControlHandle ControlHandle
        {
            get
            {
                return _controlHandle;
            }
        }

        private void SendControlHandleRequestPacket()
        {
            // Rebuilt on each send; RegisterTransmitAction in the state machine loop is what
            // queues it for transmission.
            PacketToSend = new ControlHandleRequestPacket(NetworkService.GUIDeviceTypeId, this.ControlHandle);
            // With no response required, the timeout branch after the wait never calls
            // ReceiveActionTimedout; the wait itself still bounds each round to ReceiveTimeout.
            ResponseRequired = false;
            ReceiveTimeout = NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds;
            // Counts every send, the first included: with a retry limit of 3, the fourth call
            // makes RetryCount 4, and the check after the switch ends the action before that
            // packet is transmitted.
            RetryCount++;
        }

        private bool HandleControlHandleRequestAck(ControlHandleReplyPacket replyPacket)
        {
            // Any non-null reply counts as the acknowledgement, because the control handle id was
            // already matched in OnControlHandleReplyPacketArrived before the packet was stored.
            if (replyPacket != null)
            {
                return true;
            }

            return false;
        }
        
        protected override void RunNetworkActionStateMachine()
        {
            // Break out of the loop when the state reaches the Done state.
            while (_controlHandleRequestState != ControlHandleRequestState.Done)
            {
                switch (_controlHandleRequestState)
                {
                    case ControlHandleRequestState.WaitingToExecute:

                        // Register for incoming control handle reply packets
                        ControlHandleProtocolHandler.ControlHandleReplyPacketArrived += OnControlHandleReplyPacketArrived;

                        // Send packet.
                        SendControlHandleRequestPacket();

                        // Move to the wait for response.
                        ChangeControlHandleRequestActionState(ControlHandleRequestState.WaitingForResponse);
                        break;


                    case ControlHandleRequestState.WaitingForResponse:
                        // The as cast gives null when nothing has arrived yet, so a round with no
                        // reply falls to the resend branch.
                        if (HandleControlHandleRequestAck(this.PacketReceived as ControlHandleReplyPacket))
                        {
                            // Response handled, so clean-up properly.
                            ChangeControlHandleRequestActionState(ControlHandleRequestState.Done);

                            // Notify that we have finished.
                            this.SetStatusBit(NetworkActionStatus.Finished);
                        }
                        else
                        {
                            // Send packet again.
                            SendControlHandleRequestPacket();
                        }

                        break;
                }

                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    NetworkServiceConsole.LogToConsole(this, "Finished due to retries... " + this.Status.ToString());
                    // An already set destination-offline failure is kept as the reason instead of
                    // being overlaid with the retry failure.
                    if (this.IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                    {
                        // Flag that we have timed out.
                        this.SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }

                    this.SetStatusBit(NetworkActionStatus.Finished);
                }

                if (this.IsFinished)
                {
                    // The handler added in WaitingToExecute is detached here, so replies stop
                    // reaching this finished action.
                    ControlHandleProtocolHandler.ControlHandleReplyPacketArrived -= OnControlHandleReplyPacketArrived;
                    return;
                }

                // Transmit the packet
                NetworkService.RegisterTransmitAction(this);

                // Returns early when the reply handler signals WaitHandle, otherwise after
                // ReceiveTimeout milliseconds.
                WaitHandle.WaitOne(this.ReceiveTimeout, false);

                // See if we have timed out, and if so, cancel the wait for response.
                lock (actionLock)
                {
                    if (this.ResponseRequired && PacketReceived == null)
                    {
                        // Timed out
                        NetworkServiceConsole.LogToConsole(this, "Timed out... @ " + DateTime.Now.Ticks.ToString());
                        NetworkService.ReceiveActionTimedout(this);
                    }
                }
            }
        }

        private void OnControlHandleReplyPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType) 
        {
            // Check the teltetiaPacket type, and it matches the state we are in.
            if ((packet is ControlHandleReplyPacket)
                && ((packet as ControlHandleReplyPacket).ControlHandleSection.ControlHandle == this.ControlHandle.ControlHandleId)
                && (System.Threading.Monitor.TryEnter(actionLock)))
            {
                PacketReceived = packet;

                ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                WaitHandle.Set();

                System.Threading.Monitor.Exit(actionLock);
            }
        }


        private void ChangeControlHandleRequestActionState(ControlHandleRequestState newState)
        {
            _controlHandleRequestState = newState;
        }
    }
}
