/*
 * Network action that sends a control-handle set packet to one device and waits for a matching
 * acknowledgement, resending until it arrives or the retry limit is passed.
 * RunNetworkActionStateMachine loops through the send, wait and check steps on its own thread.
 * AttemptToProcessResponsePacket, called by the network layer when packets arrive, stores an
 * acknowledgement and signals the wait handle. Both sides share PacketReceived and use actionLock
 * so that storing a reply and checking for a timeout never overlap.
 */
using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Services;
using Teltetia.Network.Protocols.ControlHandleProtocol;
using Teltetia.Network.Settings;
using System.Threading;

namespace Teltetia.Network.NetworkActions.ControlHandleActions
{
    internal class DeviceControlHandleSetAction : NetworkAction
    {
        private enum DeviceControlHandleSetState
        {
            WaitingToExecute,
            WaitingForControlHandleSetAck,
            Done,
        }
        private DeviceTypeId _deviceTypeId;
        private ControlHandleSetPacket _packet;
        private DeviceControlHandleSetState _deviceControlHandleSetState;

        public DeviceControlHandleSetAction(byte world, DeviceTypeId device, ControlHandleSetPacket controlHandleSetPacket)
        {
            this.World = world;
            this._deviceTypeId = device;

            // The action keeps its own packet built from the one passed in, aimed at this device,
            // and later compares acknowledgements against it.
            this._packet=new ControlHandleSetPacket(controlHandleSetPacket);
            this._packet.DestinationDevice = device;

            SetStatusBit(NetworkActionStatus.Initialised);
        }

        public DeviceTypeId Device
        {
            get
            {
                return _deviceTypeId;
            }
        }

        /// <summary>
        /// Only prepares the outgoing state; the actual send happens when the loop registers the
        /// action with NetworkService. Each call adds one to RetryCount, so the first send and
        /// every resend count toward the limit.
        /// </summary>
        private void SendUnicastControlHandleSetPacket()
        {
            PacketToSend = _packet;
            PacketToSend.DestinationDevice = Device;
            ReceiveTimeout = NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds;
            ResponseRequired = true;
            RetryCount++;
        }

        /// <summary>
        /// A reply counts as an acknowledgement only when its handle and state both equal those in
        /// the sent packet. A null reply, a missing section or any mismatch returns false, which
        /// makes the loop resend.
        /// </summary>
        private bool HandleControlHandleSetAck(ControlHandleAckPacket replyPacket)
        {
            if (replyPacket != null)
            {
                if (replyPacket.ControlHandleSection != null)
                {
                    //We currently don't check IP address
                    if (replyPacket.ControlHandleSection.ControlHandle == _packet.ControlHandleSection.ControlHandle &&
                        replyPacket.ControlHandleSection.ControlHandleState == _packet.ControlHandleSection.ControlHandleState)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Each pass runs one state step, checks the retry limit, and then either returns or queues
        /// the packet and blocks until a reply signals the wait handle or ReceiveTimeout passes.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while (_deviceControlHandleSetState != DeviceControlHandleSetState.Done)
            {
                switch (_deviceControlHandleSetState)
                {
                    // Clears the retry count before the first send, so retries counted by an
                    // earlier run of the action do not count here.
                    case DeviceControlHandleSetState.WaitingToExecute:
                        ResetRetryCounter();
                        SendUnicastControlHandleSetPacket();
                        ChangeDeviceControlHandleSetState(DeviceControlHandleSetState.WaitingForControlHandleSetAck);
                        break;
                    case DeviceControlHandleSetState.WaitingForControlHandleSetAck:

                        // A null PacketReceived or a packet of another type becomes null through
                        // the "as" cast and fails the check, so a timeout leads to a resend.
                        if (HandleControlHandleSetAck(PacketReceived as ControlHandleAckPacket))
                        {
                            ChangeDeviceControlHandleSetState(DeviceControlHandleSetState.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        else
                        {
                            SendUnicastControlHandleSetPacket();
                        }

                        break;
                }
                
                // Passing the limit ends the action. FailedTooManyRetries is set only if the
                // destination-offline flag is not already set, so the more specific reason is
                // kept.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if(IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }

                    SetStatusBit(NetworkActionStatus.Finished);
                    ChangeDeviceControlHandleSetState(DeviceControlHandleSetState.Done);
                    NetworkServiceConsole.LogToConsole(this, "CH Set failed! Too many retries on "+this.Device.ToString());
                }

                if (IsFinished)
                {
                    return;
                }
                else
                {
                    // Queues PacketToSend for transmission and then blocks. Set() in
                    // AttemptToProcessResponsePacket ends the wait early when an acknowledgement
                    // arrives.
                    NetworkService.RegisterTransmitAction(this);
                    WaitHandle.WaitOne(ReceiveTimeout, false);
                    // Checked under the same lock that AttemptToProcessResponsePacket takes, so a
                    // reply that arrives right at the timeout is either stored or reported as a
                    // timeout, never both.
                    lock (actionLock)
                    {
                        if (ResponseRequired && PacketReceived == null)
                        {
                            NetworkService.ReceiveActionTimedout(this);
                        }
                    }
                } //end of else claus	
            }
        }

        /// <summary>
        /// Returns true only when the packet was taken by this action.
        /// </summary>
        internal override bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            // Accepts only an acknowledgement from the target device. TryEnter does not block: if
            // the state machine holds the lock, this returns false and the packet is not taken.
            if (packet is ControlHandleAckPacket && sourceDevice == Device && Monitor.TryEnter(actionLock))
            {
                try
                {
                    PacketReceived = packet;
                    ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                    WaitHandle.Set();
                    return true;
                }
                finally
                {
                    Monitor.Exit(actionLock);
                }
            }
            return false;
        }


        private void ChangeDeviceControlHandleSetState(DeviceControlHandleSetState newState)
        {
            _deviceControlHandleSetState = newState;
        }
    }
}
