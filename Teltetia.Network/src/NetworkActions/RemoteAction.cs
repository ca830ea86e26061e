/*
 * Sends a remote-set packet to a device and waits for a matching RemoteAckPacket or
 * RemoteDataReplyPacket, resending until one arrives or the retry limit is passed. A reply matches
 * when its RemoteId equals the action's and its sequence section carries the same Time and Index.
 * Those are fixed at construction, so every resend uses the same sequence. The state machine
 * registers with NetworkService, blocks on WaitHandle for up to ReceiveTimeout, then inspects
 * PacketReceived. AttemptToProcessResponsePacket, called with incoming packets, stores a match and
 * signals the handle, and actionLock keeps the two sides from working on PacketReceived at once.
 */
using System;

using Teltetia.Devices;
using Teltetia.Network.Protocols.RemoteProtocol;
using Teltetia.Network.Settings;
using Teltetia.Network.Services;
using Teltetia.Network.Protocols;

namespace Teltetia.Network.NetworkActions
{
    public class RemoteAction : NetworkAction
    {
        private enum RemoteActionState
        {
            WaitingToExecute,
            WaitingForTestAck,
            Done,
        }

        /// <summary>
        /// Null unless the MAC constructor is used. A non-null value selects the RemoteSetPacket
        /// overload that carries the MAC.
        /// </summary>
        private byte[] macAddress;
        /// <summary>
        /// When false, a reply from any device of the same DeviceType is accepted. When true, the
        /// source must equal Device.
        /// </summary>
        private bool _requireExactDeviceMatch;
        private DeviceTypeId _device;
        private DateTime _time;
        private ushort _index;
        private uint _remoteId;
        private uint _remoteValue;
        private uint _returnValue;
        private byte[] _blob;
        private RemoteActionState _testActionState;

        /// <summary>
        /// Uses the local world and the current time as the sequence stamp.
        /// </summary>
        public RemoteAction(DeviceTypeId device, uint remoteId, uint remoteValue, bool requireResponseFromExactDevice)
            : this(NetworkService.LocalWorldID, device, DateTime.Now, remoteId, remoteValue, requireResponseFromExactDevice)
        {
        }

        public RemoteAction(byte world, DeviceTypeId device, uint remoteId, uint remoteValue, bool requireResponseFromExactDevice)
            : this(world, device, DateTime.Now, remoteId, remoteValue, requireResponseFromExactDevice)
        {
        }

        public RemoteAction(byte world, DeviceTypeId device, DateTime time, uint remoteId, uint remoteValue, bool requireResponseFromExactDevice)
        {
            this.World = world;
            _device = device;
            // Drops the sub-second part: 12:34:56.789 becomes Time 12:34:56 and Index 789. Index
            // therefore runs from 0 to 999, and the Time and Index pair identifies this request in
            // replies.
            _time = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
            _index = (ushort)time.Millisecond;
            _remoteId = remoteId;
            _remoteValue = remoteValue;
            _requireExactDeviceMatch = requireResponseFromExactDevice;
            SetStatusBit(NetworkActionStatus.Initialised);
        }

        /// <summary>
        /// Forces exact device matching. The MAC is assigned after the chained constructor has run.
        /// </summary>
        public RemoteAction(byte[] macAddress, DeviceTypeId device, uint remoteId, uint remoteValue)
            : this(device, remoteId, remoteValue, true)
        {
            this.macAddress = macAddress;
        }

        public byte[] MACAddress
        {
            get { return macAddress; }
        }

        public DeviceTypeId Device
        {
            get { return _device; }
        }

        public DateTime Time
        {
            get { return _time; }
        }

        public ushort Index
        {
            get { return _index; }
        }

        public uint RemoteId
        {
            get { return _remoteId; }
        }

        public uint Value
        {
            get { return _remoteValue; }
        }

        public uint ReturnValue
        {
            get { return _returnValue; }
        }

        public byte[] Blob
        {
            get { return _blob; }
        }

        /// <summary>
        /// Builds a fresh packet on each call but with the same Time and Index, so a late reply to
        /// an earlier send still matches. Each call counts as one try.
        /// </summary>
        private void SendRemoteSetProtocolPacket()
        {
            if (this.MACAddress == null)
            {
                PacketToSend = new RemoteSetPacket(Device, Time, Index, RemoteId, Value);
            }
            else
            {
                PacketToSend = new RemoteSetPacket(MACAddress, Device, Time, Index, RemoteId, Value);
            }

            ReceiveTimeout = NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds;
            ResponseRequired = true;

            RetryCount++;
        }

        /// <summary>
        /// Checks the same fields as AttemptToProcessResponsePacket. The value is logged in decimal
        /// and as eight-digit hex, so 255 appears as "255 or 0x000000FF".
        /// </summary>
        private bool HandleRemoteAckPacket(RemoteAckPacket replyPacket)
        {
            if (replyPacket != null &&
                replyPacket.RemoteSection != null &&
                replyPacket.RemoteSection.RemoteId == RemoteId &&
                replyPacket.SequenceNumberSection != null &&
                replyPacket.SequenceNumberSection.Time == Time &&
                replyPacket.SequenceNumberSection.Index == Index)
            {
                _returnValue = replyPacket.RemoteSection.Value;

                NetworkServiceConsole.LogToConsole(this, "Return value: " + replyPacket.RemoteSection.Value.ToString() + " or 0x" + replyPacket.RemoteSection.Value.ToString("X8"));
                return true;
            }
            return false;
        }

        private bool HandleRemoteDataReplyPacket(RemoteDataReplyPacket replyPacket)
        {
            if (replyPacket != null &&
                replyPacket.RegressionSection != null &&
                replyPacket.RegressionSection.RemoteId == RemoteId &&
                replyPacket.SequenceNumberSection != null &&
                replyPacket.SequenceNumberSection.Time == Time &&
                replyPacket.SequenceNumberSection.Index == Index)
            {
                // Only Blob is stored on this path; ReturnValue is left unchanged.
                _blob = replyPacket.RegressionSection.Blob;

                return true;
            }
            return false;
        }

        protected override void RunNetworkActionStateMachine()
        {
            while (_testActionState != RemoteActionState.Done)
            {
                switch (_testActionState)
                {
                    case RemoteActionState.WaitingToExecute:
                        // Resets once per run. Resends from the wait state keep adding to the
                        // count.
                        ResetRetryCounter();

                        NetworkServiceConsole.LogToConsole(this, "Sending test protocol packet to " + Device.ToString());
                        SendRemoteSetProtocolPacket();
                        ChangeRemoteActionState(RemoteActionState.WaitingForTestAck);
                        break;
                    case RemoteActionState.WaitingForTestAck:
                        bool success = false;
                        // PacketReceived is null after a timeout, so neither branch runs and the
                        // packet is resent.
                        if (PacketReceived is RemoteAckPacket)
                        {
                            if (HandleRemoteAckPacket(PacketReceived as RemoteAckPacket))
                            {
                                success = true;
                            }
                        }
                        else if (PacketReceived is RemoteDataReplyPacket)
                        {
                            if (HandleRemoteDataReplyPacket(PacketReceived as RemoteDataReplyPacket))
                            {
                                success = true;
                            }
                        }

                        if (success == true)
                        {
                            ChangeRemoteActionState(RemoteActionState.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        else
                        {
                            NetworkServiceConsole.LogToConsole(this, "Re-sending the test protocol packet");
                            SendRemoteSetProtocolPacket();
                        }

                        break;
                }

                // Checked after the send has incremented RetryCount but before
                // RegisterTransmitAction. The send that pushes the count above the limit is
                // therefore built but never transmitted. If FailedDestinationOffline is already
                // set, it stays the only failure reason.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                    ChangeRemoteActionState(RemoteActionState.Done);
                }

                // On success Finished was just set, so the method returns without registering
                // another transmission.
                if (IsFinished)
                {
                    return;
                }

                NetworkService.RegisterTransmitAction(this);
                // Returns when AttemptToProcessResponsePacket signals the handle, or after
                // ReceiveTimeout milliseconds.
                base.WaitHandle.WaitOne(ReceiveTimeout, false);

                // While this thread holds actionLock, a concurrent AttemptToProcessResponsePacket
                // fails its TryEnter and returns false. PacketReceived therefore cannot change
                // between the null test and the timeout report.
                lock (actionLock)
                {
                    if (ResponseRequired && PacketReceived == null)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Timed out...");
                        NetworkService.ReceiveActionTimedout(this);
                    }
                }
            }
        }

        internal override bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            bool matchedPacket = false;
            // With _requireExactDeviceMatch false, a reply from another device of Device's
            // DeviceType is considered. With it true, only a source equal to Device is considered.
            if ((!_requireExactDeviceMatch && sourceDevice.DeviceType == Device.DeviceType) || sourceDevice == Device)
            {
                if (packet is RemoteAckPacket)
                {
                    RemoteAckPacket replyPacket = packet as RemoteAckPacket;

                    if (replyPacket.RemoteSection != null &&
                        replyPacket.RemoteSection.RemoteId == RemoteId &&
                        replyPacket.SequenceNumberSection != null &&
                        replyPacket.SequenceNumberSection.Time == Time &&
                        replyPacket.SequenceNumberSection.Index == Index)
                    {
                        matchedPacket = true;
                    }
                }
                else if (packet is RemoteDataReplyPacket)
                {
                    RemoteDataReplyPacket replyPacket = packet as RemoteDataReplyPacket;

                    if (replyPacket.RegressionSection != null &&
                        replyPacket.RegressionSection.RemoteId == RemoteId &&
                        replyPacket.SequenceNumberSection != null &&
                        replyPacket.SequenceNumberSection.Time == Time &&
                        replyPacket.SequenceNumberSection.Index == Index)
                    {
                        matchedPacket = true;
                    }
                }

                if (matchedPacket)
                {
                    // TryEnter does not block. If the state machine holds the lock, the packet is
                    // refused and false is returned rather than stalling the receiving thread.
                    if (System.Threading.Monitor.TryEnter(actionLock))
                    {
                        // The packet is stored before Set, so the woken state machine finds it.
                        PacketReceived = packet;
                        ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                        base.WaitHandle.Set();
                        System.Threading.Monitor.Exit(actionLock);
                        return true;
                    }
                }
            }
            return false;
        }


        private void ChangeRemoteActionState(RemoteActionState newState)
        {
            _testActionState = newState;
        }
    }
}
