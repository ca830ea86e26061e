using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;

using Teltetia.Devices;
using Teltetia.Framework;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.ControlHandleProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Network.ControlHandles;
using Teltetia.Network.NetworkSemaphores;
using Teltetia.Network.NetworkActions.ControlHandleActions;



namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Sets a control-handle state on a list of devices: it takes a network-wide lock unless one is
    /// already held, broadcasts the set, and then retries each device that has not acknowledged on
    /// its own.
    /// </summary>
    public class ControlHandleSetAction : NetworkAction
    {
        enum ControlHandleSetState
        {
            WaitingToExecute,
            AcquiringTheSemaphore,
            WaitingToSendPacket,
            WaitingForAcks,
            Done
        }

        private DeviceTypeId _sourceDevice;
        private List<DeviceTypeId> _deviceList;
        private ControlHandle _controlHandle;
        private NetworkSemaphore _networkSemaphore;

        private ControlHandleSetState _controlHandleSetActionState;

        private DateTime _sequenceNumberDateTime;

        private object _deviceAckListLock = new object();
        private List<DeviceTypeId> _devicesThatHaveAcked = new List<DeviceTypeId>();
        private List<DeviceTypeId> _devicesThatHaveNotAcked;

        private bool _invincibility;

        public ControlHandleSetAction(byte world, List<DeviceTypeId> deviceList, ControlHandle controlHandle)
        {
            World = world;

            _deviceList = deviceList;
            // A copy is made so that removing acknowledged devices leaves the caller's list and
            // Devices unchanged; a null list leaves both null.
            _devicesThatHaveNotAcked = deviceList != null ? new List<DeviceTypeId>(deviceList) : null;

            _controlHandle = controlHandle;

            _sourceDevice = NetworkService.GUIDeviceTypeId;
            _sequenceNumberDateTime = DateTime.Now;
            _invincibility = false;

            SetStatusBit(NetworkActionStatus.Initialised);
        }

        public List<DeviceTypeId> Devices
        {
            get
            {
                return _deviceList;
            }
        }

        public ControlHandle ControlHandle
        {
            get
            {
                return _controlHandle;
            }
        }

        public NetworkSemaphore Semaphore
        {
            get { return _networkSemaphore; }
            private set { _networkSemaphore = value; }
        }

        public DeviceTypeId SourceDevice
        {
            get
            {
                return _sourceDevice;
            }
        }
      
        public DateTime SequenceNumberDateTime
        {
            get { return _sequenceNumberDateTime; }
        }

        public bool Invincibility
        {
            get
            {
                return _invincibility;
            }
        }

        private void AcquireSemaphore()
        {
            // The claim is made through the semaphore service, which keeps it pending and grants it
            // when no other device objects in time; the request sends what the service holds.
            ControlHandleService.AcquireNetworkSemaphoreForControlHandleId(World, this.ControlHandle.ControlHandleId, 3000);
            // The numbers passed here (0 and 3000) are given to the semaphore as they stand.
            NetworkSemaphore semaphore = new NetworkSemaphore(World, NetworkSemaphoreTypes.ControlHandleProtocol, this.ControlHandle.ControlHandleId, 0, 3000, NetworkService.GUIDeviceTypeId);
            NetworkSemaphoreRequestAction networkSemaphoreAction = new NetworkSemaphoreRequestAction(World, NetworkService.GUIDeviceTypeId, NetworkSemaphoreService.GetCurrentStatusOfSemaphore(semaphore));

            // Register for notification of updated semaphore
            networkSemaphoreAction.NetworkSemaphoreUpdated += OnNetworkSemaphoreUpdated;

            // This runs to its end here, so Semaphore is set before the next state reads it when
            // the claim is leased by us, and stays null when it is not.
            networkSemaphoreAction.Execute();
        }

        private void OnNetworkSemaphoreUpdated(byte world, NetworkSemaphore semaphore)
        {
            this.Semaphore = semaphore;
        }

        private void SendControlHandleSetPacket()
        {
            // All sends within this action carry the same sequence time, fixed in the constructor.
            PacketToSend = new ControlHandleSetPacket(SourceDevice, this.SequenceNumberDateTime, (UInt16)0, this.ControlHandle.ControlHandleId, this.ControlHandle.ControlHandleState, ControlHandle.SequenceNumber, Invincibility);
            ResponseRequired = true;
            ReceiveTimeout = NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds;
        }

        private bool HandleControlHandleSetAck(ControlHandleAckPacket replyPacket)
        {
            if (replyPacket != null
                && (replyPacket.ControlHandleSection.ControlHandle == this.ControlHandle.ControlHandleId)
                && (replyPacket.ControlHandleSection.ControlHandleState == this.ControlHandle.ControlHandleState))
            {
                AddToAckList(replyPacket.DeviceSection.DeviceTypeId);
                return true;
            }

            return false;
        }

        private void AddToAckList(DeviceTypeId device)
        {
            lock (_deviceAckListLock)
            {
                if (!_devicesThatHaveAcked.Exists(delegate(DeviceTypeId a) { return a == device; }))
                {
                    _devicesThatHaveAcked.Add(device);
                }
            }
        }

        /// <summary>
        /// Returns true when at least one device has not acknowledged; each of those devices gets
        /// its own set action, built from the broadcast packet.
        /// </summary>
        private bool CheckAckList()
        {
            bool retVal = false;

            foreach (DeviceTypeId device in this.Devices)
            {
                bool found = false;
                lock (_deviceAckListLock)
                {
                    foreach (DeviceTypeId a in _devicesThatHaveAcked)
                    {
                        if (a == device)
                        {
                            found = true;
                            break;
                        }
                    }
                }

                if (found == false)
                {
                    retVal = true;
                    // Send a device control handle act for this device, if we haven't already sent one.
                    DeviceControlHandleSetAction deviceControlHandleSetAction = new DeviceControlHandleSetAction(this.World, device, PacketToSend as ControlHandleSetPacket);
                    deviceControlHandleSetAction.ProgressChanged += OnDeviceControlHandleSetActionProgressChanged;
                    deviceControlHandleSetAction.ExecuteAsync();
                }
            }

            return retVal;
        }

        private void OnDeviceControlHandleSetActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, String text)
        {
            DeviceControlHandleSetAction deviceControlHandleSetAction = sender as DeviceControlHandleSetAction;

            // A per-device action counts as done when it finishes or fails, so a failed device
            // still counts toward completion and does not block the wait.
            if (NetworkAction.IsActionFinished(status) || !NetworkAction.WasActionSuccessful(status))
            {
                AddToAckList(deviceControlHandleSetAction.Device);

                lock (_deviceAckListLock)
                {
                    // The counts are compared, not the device ids; each device is recorded only once.
                    if (this.Devices.Count == _devicesThatHaveAcked.Count)
                    {
                        WaitHandle.Set();
                    }
                }
            }
        }
                 
        protected override void RunNetworkActionStateMachine()
        {
            // Break out of the loop when the state reaches the Done state.
            while (_controlHandleSetActionState != ControlHandleSetState.Done)
            {
                switch (_controlHandleSetActionState)
                {
                    case ControlHandleSetState.WaitingToExecute:
                        // Before making any chnages / switching to a control handle, we need to acquire a semaphore for.
                        // But only if we haven't dealt with this control handle recently by us:
                        if (!ControlHandleService.IsNetworkSemaphoreForControlHandleIdAcquiredByUs(World, this.ControlHandle.ControlHandleId))
                        {
                            AcquireSemaphore();
                            // Move to the wait for response.
                            ChangeControlHandleSetActionState(ControlHandleSetState.AcquiringTheSemaphore);
                        }
                        else
                        {
                            // Move to the wait for response.
                            ChangeControlHandleSetActionState(ControlHandleSetState.WaitingToSendPacket);
                        }
                        break;

                    case ControlHandleSetState.AcquiringTheSemaphore:
                        // The claim is answered once its pending time has passed with no other
                        // device objecting, so until it is leased by us or held by someone else it
                        // is read back again; without a semaphore leased by us the set does not go
                        // ahead.
                        if (Semaphore == null && !ControlHandleService.IsNetworkSemaphoreForControlHandleIdAcquiredBySomeoneElse(World, this.ControlHandle.ControlHandleId))
                        {
                            AcquireSemaphore();
                        }
                        else if (Semaphore == null || !Semaphore.IsLeasedByUs)
                        {
                            // Clean-up
                            SetStatusBit(NetworkActionStatus.Failed);
                            ChangeControlHandleSetActionState(ControlHandleSetState.Done);
                            return;
                        }
                        else
                        {
                            ChangeControlHandleSetActionState(ControlHandleSetState.WaitingToSendPacket);
                        }
                        break;

                    case ControlHandleSetState.WaitingToSendPacket:
                        // Send packet.
                        SendControlHandleSetPacket();

                        // Move to the wait for response.
                        ChangeControlHandleSetActionState(ControlHandleSetState.WaitingForAcks);
                        break;


                    case ControlHandleSetState.WaitingForAcks:
                        // With an empty device list, or when every device has already
                        // acknowledged, this finishes at once without waiting.
                        if ((this.Devices.Count > 0) && CheckAckList())
                        {
                            // Only need to wait if we actually activated any device procedures.
                            if (_devicesThatHaveAcked.Count < this.Devices.Count)
                            {
                                // The wait has no timeout and depends on each per-device action
                                // reporting back.
                                WaitHandle.WaitOne();
                            }
                        }

                        // Clean-up
                        ChangeControlHandleSetActionState(ControlHandleSetState.Done);

                        // Notify that we have finished.
                        this.SetStatusBit(NetworkActionStatus.Finished);

                        break;
                }

                if (this.IsFinished)
                {
                    return;
                }

                // After the broadcast is sent, the wait for its acks ends when all devices
                // acknowledge or after one receive timeout, and then the individual retries begin.
                if (PacketToSend != null)
                {
                    // Transmit the packet
                    NetworkService.RegisterTransmitAction(this);

                    WaitHandle.WaitOne(this.ReceiveTimeout, false);

                    // See if we have timed out, and if so, cancel the wait for response.
                    lock (actionLock)
                    {
                        if (this.ResponseRequired && PacketReceived == null)
                        {
                            NetworkService.ReceiveActionTimedout(this);
                        }
                    }
                }
            }
        }

        internal override Boolean AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            // Check the teltetiaPacket type, and it matches the state we are in.
            if ((packet is ControlHandleAckPacket)
                && (System.Threading.Monitor.TryEnter(actionLock)))
            {
                if (HandleControlHandleSetAck(packet as ControlHandleAckPacket))
                {
                    // A device is removed from the pending list only when its ack matches both the
                    // handle id and the state that was sent.
                    _devicesThatHaveNotAcked.Remove((packet as ControlHandleAckPacket).DeviceSection.DeviceTypeId);
                }

                System.Threading.Monitor.Exit(actionLock);

                // If all devices have ACK'd, then we are done, so clear the wait handle.
                if (_devicesThatHaveNotAcked.Count == 0)
                {
                    ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                    WaitHandle.Set();
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }


        private void ChangeControlHandleSetActionState(ControlHandleSetState newState)
        {
            _controlHandleSetActionState = newState;
        }
    }
}
