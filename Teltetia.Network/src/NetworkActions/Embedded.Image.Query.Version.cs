/*
 * Queries one device for its firmware version and flash bank through a retrying request and reply
 * exchange. RunNetworkActionStateMachine builds a CodeUpdateQueryPacket, registers the action for
 * transmit and blocks on WaitHandle for up to ReceiveTimeout. AttemptToProcessResponsePacket runs
 * on the receive side, stores a matching reply in PacketReceived and signals the handle. The next
 * pass parses that reply into FirmwareVersion, and a missing or unparsable reply sends the query
 * again. Both sides share actionLock, and the action ends Finished either with a parsed version or
 * with a failure bit once RetryCount passes GetQueryRetryLimit.
 */
using System;
using Teltetia.Devices;
using Teltetia.Network.Firmware;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.CodeUpdateProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Asks one device for its firmware version and flash bank, retrying until a reply parses or
    /// the retry limit is passed.
    /// </summary>
    public class QueryFirmwareVersionAction : NetworkAction
    {
        /// <summary>
        /// Starts at WaitingToExecute, the enum's zero value, so the first pass of the state
        /// machine sends the first query.
        /// </summary>
        private QueryFirmwareVersionActionStates queryFirmwareVersionActionState;
        private DeviceTypeId device;
        private byte[] macAddressForIdSwitchLessDevices;
        private bool queryingAfterDeviceReboot;
        /// <summary>
        /// Stays null until a reply of the query subtype arrives, and is replaced by a new object
        /// on each such reply.
        /// </summary>
        private FirmwareVersion firmwareVersion;

        /// <summary>
        /// A non-null macAddress becomes the packet destination and the only thing matched on
        /// replies, and a null one behaves like the constructor below.
        /// </summary>
        public QueryFirmwareVersionAction(byte world, DeviceTypeId device, byte[] macAddress,
            bool queryingAfterDeviceReboot) : this(world, device, queryingAfterDeviceReboot)
        {
            this.MACAddressForIdSwitchLessDevices = macAddress;
        }

        /// <summary>
        /// Only records settings and sets Initialised, so nothing is sent until the state machine
        /// runs.
        /// </summary>
        public QueryFirmwareVersionAction(byte world, DeviceTypeId device, bool queryingAfterDeviceReboot)
        {
            this.World = world;

            this.device = device;
            this.queryingAfterDeviceReboot = queryingAfterDeviceReboot;

            this.SetStatusBit(NetworkActionStatus.Initialised);
        }

        public DeviceTypeId Device
        {
            get { return device; }
        }

        public byte[] MACAddressForIdSwitchLessDevices
        {
            get { return macAddressForIdSwitchLessDevices; }
            private set { macAddressForIdSwitchLessDevices = value; }
        }

        /// <summary>
        /// After a reboot the device may be slow to answer, so GetQueryRetryLimit picks a separate
        /// retry limit for this case.
        /// </summary>
        public bool QueryingAfterDeviceReboot
        {
            get { return queryingAfterDeviceReboot; }
        }

        public FirmwareVersion FirmwareVersion
        {
            get { return firmwareVersion; }
        }

        /// <summary>
        /// Each call builds a fresh query packet and counts one more attempt in RetryCount.
        /// </summary>
        private void QueryDeviceFirmwareVersion()
        {
            this.PacketToSend = new CodeUpdateQueryPacket(Device);

            // The general timeout is used even after a reboot, because only the retry limit
            // differs for that case.
            this.ReceiveTimeout = NetworkSettingsProvider.Settings.FirmwareDownloadGeneralTimeoutInMilliseconds;
            this.ResponseRequired = true;
            this.RetryCount++;

            if (MACAddressForIdSwitchLessDevices != null)
            {
                this.PacketToSend.Destination = MACAddressForIdSwitchLessDevices;
            }
        }

        /// <summary>
        /// A new FirmwareVersion object is made for each matching reply, so a reply that fails to
        /// parse can still leave a partly filled FirmwareVersion.
        /// </summary>
        private bool HandleQueryDeviceFirmwareVersionResponse(CodeUpdateReplyPacket replyPacket)
        {
            bool successful = false;

            // Replies of another code-update subtype fail this check and return false, so the
            // query is sent again.
            if (replyPacket != null && replyPacket.ProtocolSubtypeSection != null &&
                replyPacket.ProtocolSubtypeSection.ProtocolSubtype == KermitProtocolSubtypeNumbers.CodeUpdateQuery)
            {
                firmwareVersion = new FirmwareVersion();
                // The reply puts the flash bank number in the sequence index field.
                firmwareVersion.FlashBank = (FlashBank) replyPacket.SequenceNumberSection.Index;

                // Fills in the object just created, and its result alone decides success.
                successful = FirmwareVersion.ExtractFirmwareVersionInformation(replyPacket.StringSection,
                    replyPacket.CobraNetCRCsSection, FirmwareVersion);
            }

            return successful;
        }

        /// <summary>
        /// Each pass checks the previous reply, resends the query on failure, and then waits for a
        /// reply or a timeout before the next pass.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while (queryFirmwareVersionActionState != QueryFirmwareVersionActionStates.Done)
            {
                // Service the current network request state
                switch (queryFirmwareVersionActionState)
                {
                    case QueryFirmwareVersionActionStates.WaitingToExecute:
                        this.QueryDeviceFirmwareVersion();
                        ChangeQueryFirmwareVersionActionState(
                            QueryFirmwareVersionActionStates.WaitingForQueryResponse);
                        break;

                    case QueryFirmwareVersionActionStates.WaitingForQueryResponse:
                        // This handles the reply to the query sent on the previous pass, since the
                        // WaitingToExecute case only sends and moves to this state.
                        if (HandleQueryDeviceFirmwareVersionResponse(this.PacketReceived as CodeUpdateReplyPacket) ==
                            true)
                        {
                            this.ResetRetryCounter();

                            SetStatusBit(NetworkActionStatus.Finished);
                            ChangeQueryFirmwareVersionActionState(QueryFirmwareVersionActionStates.Done);
                        }
                        else
                        {
                            // A missing reply and a reply that does not parse both lead here, so
                            // each resend counts against the retry limit.
                            QueryDeviceFirmwareVersion();
                        }
                        break;
                }

                // RetryCount goes up on every query sent, including the first, so the query is
                // sent at most the limit plus one times.
                if (RetryCount > GetQueryRetryLimit())
                {
                    if (this.IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                    {
                        NetworkServiceConsole.LogToConsole(this,
                            "@ " + DateTime.Now.Ticks.ToString() + " QFA to " + Device.ToString() +
                            " -> RRRRRRRRRRRRRRRRR too many retries  <-- " + Device.ToString());
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    else
                    {
                        NetworkServiceConsole.LogToConsole(this,
                            "@ " + DateTime.Now.Ticks.ToString() + " QFA to " + Device.ToString() +
                            " -> OOOOOOOOOOOOOOOOO device offline  <-- " + Device.ToString());
                    }

                    // Finished is set on both failure paths, so IsFinished below stops the loop
                    // before another transmit.
                    SetStatusBit(NetworkActionStatus.Finished);
                    ChangeQueryFirmwareVersionActionState(QueryFirmwareVersionActionStates.Done);
                }

                // Because this check comes before RegisterTransmitAction, a pass that succeeds or
                // exceeds the limit never sends the packet built in that pass.
                if (IsFinished == true)
                {
                    return;
                }

                NetworkService.RegisterTransmitAction(this);

                // Returns early when AttemptToProcessResponsePacket sets the handle, or after
                // ReceiveTimeout milliseconds otherwise.
                WaitHandle.WaitOne(ReceiveTimeout, false);

                // The receive side tries to take the same lock, so reporting a timeout cannot
                // overlap the storing of a late reply.
                lock (this.actionLock)
                {
                    if (this.ResponseRequired && this.PacketReceived == null)
                    {
                        NetworkServiceConsole.LogToConsole(this,
                            "@ " + DateTime.Now.Ticks.ToString() + " QFA to " + Device.ToString() +
                            " -> Timed out...@ " + DateTime.Now.ToString("hh:mm:ss:fff"));
                        NetworkService.ReceiveActionTimedout(this);
                    }
                }
            }
        }

        /// <summary>
        /// For example, with a limit of 3 the check RetryCount &gt; 3 first stops the action after
        /// the fourth query, and a larger after-reboot limit gives a rebooting device more
        /// attempts.
        /// </summary>
        private int GetQueryRetryLimit()
        {
            if (this.queryingAfterDeviceReboot)
            {
                return NetworkSettingsProvider.Settings.FirmwareDownloadQueryAfterRebootRetryLimit;
            }
            else
            {
                return NetworkSettingsProvider.Settings.FirmwareDownloadGeneralRetryLimit;
            }
        }

        /// <summary>
        /// Only the source is checked here, not the reply subtype; the subtype is checked in
        /// HandleQueryDeviceFirmwareVersionResponse.
        /// </summary>
        internal override bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            if (packet as CodeUpdateReplyPacket != null)
            {
                // With a MAC set the device type id is ignored, and without one only the type id
                // is compared.
                if (((MACAddressForIdSwitchLessDevices == null) && (sourceDevice == this.Device))
                    || NetworkInterface.MACAddress.IsTheSameMACAddress(MACAddressForIdSwitchLessDevices, packet.Source))
                {
                    // TryEnter does not block, so a reply that arrives while the state machine
                    // holds the lock is logged and dropped, and that attempt ends in a timeout and
                    // a resend.
                    if (System.Threading.Monitor.TryEnter(actionLock))
                    {
                        this.PacketReceived = packet;

                        this.ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                        // Setting the handle wakes the WaitOne in the state machine before the
                        // timeout runs out.
                        WaitHandle.Set();

                        System.Threading.Monitor.Exit(actionLock);

                        return true;
                    }
                    else
                    {
                        NetworkServiceConsole.LogToConsole(this,
                            "@ " + DateTime.Now.Ticks.ToString() + " QFA to " + Device.ToString() +
                            " -> Can't get lock to process packet");
                    }
                }
            }

            // Other packet types and other sources are reported as not taken by this action.
            return false;
        }

        private void ChangeQueryFirmwareVersionActionState(QueryFirmwareVersionActionStates newState)
        {
            queryFirmwareVersionActionState = newState;
        }

        /// <summary>
        /// WaitingToExecute must stay the first member, because the state field's default value
        /// selects it.
        /// </summary>
        private enum QueryFirmwareVersionActionStates
        {
            WaitingToExecute,
            WaitingForQueryResponse,
            Done
        }
    }
}
