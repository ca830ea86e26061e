/*
 * Sends an ELD status request for one MAC address and waits for the matching reply, resending
 * until the retry limit is exceeded. The reply handler is subscribed to ELDProtocolHandler while
 * the action runs. It accepts only a packet whose source MAC and request timestamp match, stores
 * it in PacketReceived and wakes the state machine. The state machine then copies the channel,
 * fault, known and device values from the reply.
 */
using System;
using System.Threading;
using Teltetia.Devices;
using Teltetia.Network.NetworkInterface;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.ELDProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Requests the status of an ELD identified by its MAC address.
    /// </summary>
    public class ELDStatusRequestAction : NetworkAction
    {
        #region ELD Request States
        private enum RequestActionState
        {
            WaitingToExecute,
            WaitingForReply,
            Done,
            Aborting
        }
        #endregion
 
        #region Fields

        private RequestActionState requestActionState;
        private byte[] macAddress;

        /// <summary>
        /// These stay at their defaults unless a reply with a status section is handled.
        /// </summary>
        private byte channel = 0;
        private bool known = false;
        private bool fault = false;

        private DateTime timeOfRequest;
        private DeviceTypeId device = DeviceTypeId.Empty;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for EldStatusRequestAction.
        /// </summary>
        /// <param name="macAddress">This is the ELD's MAC address to query for this eld status</param>
        public ELDStatusRequestAction(byte world, byte[] macAddress)
        {
            // Initialised is set here; the state starts at WaitingToExecute, the enum's first
            // value.
            World = world;
            this.macAddress = macAddress;
            SetStatusBit(NetworkActionStatus.Initialised);
        }
        #endregion

        #region Properties

        public byte[] MACAddress
        {
            get { return macAddress; }
        }

        public DeviceTypeId Device
        {
            get { return device; }
        }

        public byte Channel
        {
            get { return channel; }
        }

        public bool Known
        {
            get { return known; }
        }

        public bool Fault
        {
            get { return fault; }
        }

        private DateTime TimeOfRequest
        {
            get { return timeOfRequest; }
            set { timeOfRequest = value; }
        }
        #endregion

        /// <summary>
        /// Rebuilds the current time from its fields down to whole milliseconds, dropping finer
        /// ticks, so it can equal the reply's TimeWithMillisecondPrecision in the arrival handler.
        /// Each send increments RetryCount, so the first send already counts as one.
        /// </summary>
        private void SendRequestPacket()
        {
            DateTime now = DateTime.Now;
            TimeOfRequest = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond);
            PacketToSend = new ELDStatusRequestPacket(MACAddress, TimeOfRequest, Convert.ToUInt16(TimeOfRequest.Millisecond));
            ReceiveTimeout = NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds;
            ResponseRequired = false;
            RetryCount++;
        }

        private bool HandleELDStatusRequestPacketResponse(ELDStatusReplyPacket replyPacket)
        {
            // A reply without a status section counts as not handled, which leads to a resend.
            if ( replyPacket != null && replyPacket.EldStatusSection != null )
            {
                channel = replyPacket.EldStatusSection.Channel;
                fault = replyPacket.EldStatusSection.Fault;
                known = replyPacket.EldStatusSection.Known;
                device = replyPacket.EldStatusSection.Device;
                return true;
            }
            return false;
        }

        protected override void RunNetworkActionStateMachine()
        {
            while (requestActionState != RequestActionState.Done)
            {
                switch (requestActionState)
                {
                    case RequestActionState.WaitingToExecute:
                        ResetRetryCounter();
                        // Subscribed before the first send so that an early reply reaches the
                        // handler.
                        ELDProtocolHandler.ELDStatusReplyPacketArrived += new KermitPacketArrivedHandler(OnEldStatusReplyPacketArrived);
                        SendRequestPacket();
                        requestActionState = RequestActionState.WaitingForReply;
                        break;
                    case RequestActionState.WaitingForReply:
                        if (HandleELDStatusRequestPacketResponse(PacketReceived as ELDStatusReplyPacket))
                        {
                            ResetRetryCounter();
                            requestActionState = RequestActionState.Done;
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        else
                            SendRequestPacket();
                        break;
                }
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);

                    SetStatusBit(NetworkActionStatus.Finished);
                    requestActionState = RequestActionState.Done;
                }

                // Every exit path unsubscribes here, since Done is only ever reached together with
                // Finished.
                if (IsFinished)
                {
                    ELDProtocolHandler.ELDStatusReplyPacketArrived -= new KermitPacketArrivedHandler(OnEldStatusReplyPacketArrived);
                    return;
                }

                // Each pass queues the packet, then blocks until the arrival handler signals or
                // ReceiveTimeout elapses. A PacketReceived that is still null, checked under the
                // lock, is reported as a timeout.
                NetworkService.RegisterTransmitAction(this);
                WaitHandle.WaitOne(ReceiveTimeout, false);
                lock (actionLock)
                {
                    if (PacketReceived == null)
                        NetworkService.ReceiveActionTimedout(this);
                }
            }
        }

        /// <summary>
        /// Because of TryEnter, a reply that arrives while the state machine holds actionLock is
        /// dropped rather than blocking the raising thread. The exact timestamp match ties a reply
        /// to the latest request, so replies to earlier sends are ignored.
        /// </summary>
        private void OnEldStatusReplyPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            ELDStatusReplyPacket replyPacket = packet as ELDStatusReplyPacket;
            if (replyPacket != null && replyPacket.SequenceNumberSection != null &&
               NetworkInterface.MACAddress.IsTheSameMACAddress(MACAddress, replyPacket.Source) && 
               TimeOfRequest == replyPacket.SequenceNumberSection.TimeWithMillisecondPrecision && 
               Monitor.TryEnter(actionLock))
            {
                PacketReceived = packet;
                ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                WaitHandle.Set();
                Monitor.Exit(actionLock);
            }
        }
    }
}
