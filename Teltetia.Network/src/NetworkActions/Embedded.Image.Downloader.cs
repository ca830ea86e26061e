/*
 * Sends a firmware image to a device in three stages. First a prepare request carries the image
 * length and a handle. Then the image goes out in fixed-size data packets, each of which must be
 * acknowledged with the next sequence number. Finally, if requested, a done packet is sent.
 * RunNetworkActionStateMachine runs on the calling thread: it builds a packet, registers itself
 * with NetworkService for transmission, and waits on WaitHandle until a reply or a timeout.
 * AttemptToProcessResponsePacket is the receive side; it stores a matching reply under actionLock
 * and signals WaitHandle. RetryCount is shared by all stages and reset after each acknowledged
 * step.
 */
using System;
using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.CodeUpdateProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class EmbeddedFirmwareImageDownloader : NetworkAction
    {
        /// <summary>
        /// Selects which branch of the state machine runs. It starts at WaitingToExecute, the
        /// enum's default value.
        /// </summary>
        private FirmwareImageDownloaderStates firmwareImageDownloaderState;
        /// <summary>
        /// When set, this overrides each packet's destination, and replies are matched against it
        /// instead of the device id.
        /// </summary>
        private byte[] macAddressForIdSwitchLessDevices;
        private DeviceTypeId device;
        private FirmwareImageType firmwareImageType;
        private byte[] firmwareImage;
        private uint firmwareImageLength;
        private uint offsetToImage;
        /// <summary>
        /// Bytes of the image already acknowledged. This is also the read position relative to
        /// offsetToImage.
        /// </summary>
        private uint imageCounter;
        /// <summary>
        /// Size of the data packet still awaiting acknowledgement. It is cleared once that packet
        /// is acked.
        /// </summary>
        private UInt16 bytesJustSent;
        private UInt16 sequenceNumber;
        /// <summary>
        /// Set once per instance and sent in the prepare and data packets.
        /// </summary>
        private UInt16 handle;
        private uint valueToSendInCodeUpdateDonePacket;
        private bool allowCompletionWithoutReceptionOfCodeUpdateDoneReply;
        private bool needToSendCodeUpdateDonePacket;
        private bool multiPartFirmwareImageUpdateIsComplete;

        /// <summary>
        /// This constructor is the same as the full constructor below, plus a destination MAC. The
        /// MAC is assigned after the chained constructor has run.
        /// </summary>
        public EmbeddedFirmwareImageDownloader(byte world, DeviceTypeId device, byte[] macAddress,
            FirmwareImageType imageType, byte[] firmwareImage, uint firmwareImageLength, uint offsetToImage,
            uint valueToSendInCodeUpdateDonePacket, bool allowCompletionWithoutReceptionOfCodeUpdateDoneReply,
            bool needToSendCodeUpdateDonePacket, bool multiPartFirmwareImageUpdateIsComplete)
            : this(world, device, imageType, firmwareImage, firmwareImageLength, offsetToImage,
                valueToSendInCodeUpdateDonePacket, allowCompletionWithoutReceptionOfCodeUpdateDoneReply,
                needToSendCodeUpdateDonePacket, multiPartFirmwareImageUpdateIsComplete)
        {
            this.macAddressForIdSwitchLessDevices = macAddress;
        }

        /// <summary>
        /// The overloads that take no length or offset send the whole array starting at offset 0.
        /// firmwareImage must not be null, because its Length is read while chaining.
        /// </summary>
        public EmbeddedFirmwareImageDownloader(byte world, DeviceTypeId device, byte[] macAddress,
            FirmwareImageType firmwareImageType, byte[] firmwareImage, uint valueToSendInCodeUpdateDonePacket = 0,
            bool allowCompletionWithoutReceptionOfCodeUpdateDoneReply = false,
            bool needToSendCodeUpdateDonePacket = false, bool multiPartFirmwareImageUpdateIsComplete = false)
            : this(world, device, macAddress, firmwareImageType, firmwareImage, (uint) firmwareImage.Length, 0,
                valueToSendInCodeUpdateDonePacket, allowCompletionWithoutReceptionOfCodeUpdateDoneReply,
                needToSendCodeUpdateDonePacket, multiPartFirmwareImageUpdateIsComplete)
        {
        }

        public EmbeddedFirmwareImageDownloader(byte world, DeviceTypeId device, FirmwareImageType firmwareImageType,
            byte[] firmwareImage, uint valueToSendInCodeUpdateDonePacket = 0,
            bool allowCompletionWithoutReceptionOfCodeUpdateDoneReply = false,
            bool needToSendCodeUpdateDonePacket = false, bool multiPartFirmwareImageUpdateIsComplete = false)
            : this(world, device, firmwareImageType, firmwareImage, (uint) firmwareImage.Length, 0,
                valueToSendInCodeUpdateDonePacket, allowCompletionWithoutReceptionOfCodeUpdateDoneReply,
                needToSendCodeUpdateDonePacket, multiPartFirmwareImageUpdateIsComplete)
        {
        }

        /// <summary>
        /// This full constructor lets the image be a slice of a larger buffer, starting at
        /// offsetToImage and spanning firmwareImageLength bytes.
        /// </summary>
        public EmbeddedFirmwareImageDownloader(byte world, DeviceTypeId device, FirmwareImageType firmwareImageType,
            byte[] firmwareImage, uint firmwareImageLength, uint offsetToImage, uint valueToSendInCodeUpdateDonePacket,
            bool allowCompletionWithoutReceptionOfCodeUpdateDoneReply, bool needToSendCodeUpdateDonePacket,
            bool multiPartFirmwareImageUpdateIsComplete)
        {
            this.World = world;

            this.device = device;
            this.firmwareImageType = firmwareImageType;
            this.firmwareImage = firmwareImage;
            this.offsetToImage = offsetToImage;
            this.firmwareImageLength = firmwareImageLength;
            this.valueToSendInCodeUpdateDonePacket = valueToSendInCodeUpdateDonePacket;
            this.allowCompletionWithoutReceptionOfCodeUpdateDoneReply =
                allowCompletionWithoutReceptionOfCodeUpdateDoneReply;
            this.needToSendCodeUpdateDonePacket = needToSendCodeUpdateDonePacket;
            this.multiPartFirmwareImageUpdateIsComplete = multiPartFirmwareImageUpdateIsComplete;

            // Use the same handle for all packets sent by this order
            this.handle = (UInt16) DateTime.Now.ToFileTime();

            this.SetStatusBit(NetworkActionStatus.Initialised);
        }

        public DeviceTypeId Device
        {
            get { return device; }
        }

        public byte[] MACAddressForIdSwitchLessDevices
        {
            get { return macAddressForIdSwitchLessDevices; }
        }

        private UInt16 Handle
        {
            get { return handle; }
        }

        private UInt16 Sequence
        {
            get { return sequenceNumber; }
            set { sequenceNumber = value; }
        }

        /// <summary>
        /// Integer division drops an odd trailing byte from the count. For example, 1001 bytes are
        /// reported as 500 words.
        /// </summary>
        private uint FirmwareLengthIn16BitWords
        {
            get { return (firmwareImageLength / 2); }
        }

        public FirmwareImageType FirmwareImageType
        {
            get { return firmwareImageType; }
        }

        public byte[] FirmwareImage
        {
            get { return firmwareImage; }
        }

        public uint OffsetToImage
        {
            get { return offsetToImage; }
        }

        public uint FirmwareImageLength
        {
            get { return firmwareImageLength; }
        }

        public uint ValueToSendInCodeUpdateDonePacket
        {
            get { return valueToSendInCodeUpdateDonePacket; }
        }

        public bool AllowCompletionWithoutReceptionOfCodeUpdateDoneReply
        {
            get { return allowCompletionWithoutReceptionOfCodeUpdateDoneReply; }
        }

        public bool NeedToSendCodeUpdateDonePacket
        {
            get { return needToSendCodeUpdateDonePacket; }
        }

        public bool MultiPartFirmwareImageUpdateIsComplete
        {
            get { return multiPartFirmwareImageUpdateIsComplete; }
        }

        /// <summary>
        /// Builds the prepare packet with the prepare timeout and counts it as a retry. It also
        /// zeroes imageCounter and Sequence, so a resent prepare restarts the data phase from the
        /// start of the image.
        /// </summary>
        private void RequestCodeUpdate()
        {
            this.PacketToSend = new CodeUpdateRequestPacket(Device, FirmwareImageType, FirmwareLengthIn16BitWords,
                Handle);

            this.ReceiveTimeout = NetworkSettingsProvider.Settings.FirmwareDownloadPrepareTimeoutInMilliseconds;
            this.ResponseRequired = true;
            this.RetryCount++;

            if (MACAddressForIdSwitchLessDevices != null)
            {
                this.PacketToSend.Destination = MACAddressForIdSwitchLessDevices;
            }

            this.imageCounter = 0;
            this.Sequence = 0;
        }

        /// <summary>
        /// A nack sets Finished and Failed. A missing reply or one with the wrong subtype returns
        /// false without setting Failed, which the state machine treats as a reason to resend
        /// rather than to abort.
        /// </summary>
        private bool HandleRequestCodeUpdateResponse(CodeUpdateReplyPacket replyPacket)
        {
            bool successful = false;

            if (replyPacket != null && replyPacket.ProtocolSubtypeSection != null &&
                replyPacket.ProtocolSubtypeSection.ProtocolSubtype == KermitProtocolSubtypeNumbers.CodeUpdateRequest)
            {
                successful = replyPacket.AcknowledgeSection.IsAck;

                if (!successful)
                {
                    NetworkServiceConsole.LogToConsole(this,
                        "@ " + DateTime.Now.Ticks.ToString() + " FID to " + Device.ToString() +
                        " -> PPPPPPPPPPPPPPPP got a nack back from the prepare... " + Device.ToString());
                    SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                }
            }

            return successful;
        }

        private void SendCodeUpdateDataPacket()
        {
            // The percentage is computed from acknowledged bytes, before this packet is sent. For
            // example, 512 of 2048 bytes gives 25.
            this.PercentageComplete = (int) ((100.0f*imageCounter)/firmwareImageLength);

            // The chunk is the smaller of the configured packet size and the bytes remaining. With
            // a size of 256, a length of 1000 and 768 bytes done, 232 bytes are sent. Zero means
            // the whole image has been acknowledged.
            this.bytesJustSent = (ushort) Math.Min(
                NetworkSettingsProvider.Settings.FirmwareDownloadImageDataPerPacketSizeInBytes,
                (firmwareImageLength - imageCounter));

            if (bytesJustSent != 0)
            {
                // The data is read from offsetToImage + imageCounter, so a resend after a missing
                // ack carries the same bytes and sequence as before.
                this.PacketToSend = new CodeUpdateDataPacket(Device, this.Handle, this.Sequence, bytesJustSent,
                    firmwareImage, offsetToImage + imageCounter);

                this.ReceiveTimeout = NetworkSettingsProvider.Settings.FirmwareDownloadGeneralTimeoutInMilliseconds;
                this.ResponseRequired = true;
                this.RetryCount++;

                if (MACAddressForIdSwitchLessDevices != null)
                {
                    this.PacketToSend.Destination = MACAddressForIdSwitchLessDevices;
                }
            }
            else
            {
                // The data phase is over. The counter is reset so the done packet, if one is sent,
                // starts with fresh retries.
                this.ResetRetryCounter();

                if (NeedToSendCodeUpdateDonePacket)
                {
                    SendCodeUpdateDonePacket();
                    ChangeFirmwareImageDownloaderState(FirmwareImageDownloaderStates.WaitingForCodeDownloadDoneResponse);
                }
                else
                {
                    ChangeFirmwareImageDownloaderState(FirmwareImageDownloaderStates.Done);

                    // update progress with 100%
                    UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished);
                }
            }
        }

        /// <summary>
        /// The acknowledgement must carry the sequence number that follows the packet just sent;
        /// for example, after sending 3 the reply must say 4. Only then do imageCounter and
        /// Sequence advance. Any other reply leaves both unchanged, so the same chunk is sent
        /// again.
        /// </summary>
        private bool HandleSendCodeUpdateDataPacketResponse(CodeUpdateReplyPacket replyPacket)
        {
            bool successful = false;

            if (replyPacket != null && replyPacket.ProtocolSubtypeSection != null &&
                replyPacket.ProtocolSubtypeSection.ProtocolSubtype == KermitProtocolSubtypeNumbers.CodeUpdateData)
            {
                if (replyPacket.SequenceNumberSection.Index == (this.Sequence + 1))
                {
                    imageCounter += bytesJustSent;
                    bytesJustSent = 0;
                    Sequence++;
                    successful = true;
                }
            }

            return successful;
        }

        /// <summary>
        /// Built with the general timeout, and counted as a retry each time it is sent or resent.
        /// </summary>
        private void SendCodeUpdateDonePacket()
        {
            this.PacketToSend = new CodeUpdateDonePacket(Device, ValueToSendInCodeUpdateDonePacket,
                MultiPartFirmwareImageUpdateIsComplete);

            this.ReceiveTimeout = NetworkSettingsProvider.Settings.FirmwareDownloadGeneralTimeoutInMilliseconds;
            this.ResponseRequired = true;
            this.RetryCount++;

            if (MACAddressForIdSwitchLessDevices != null)
            {
                this.PacketToSend.Destination = MACAddressForIdSwitchLessDevices;
            }
        }

        /// <summary>
        /// The reply must be a positive acknowledgement with the CodeUpdateDone subtype; anything
        /// else, including a null reply, returns false.
        /// </summary>
        private bool HandleSendCodeUpdateDonePacketResponse(CodeUpdateReplyPacket replyPacket)
        {
            bool successful = false;

            if (replyPacket != null && replyPacket.ProtocolSubtypeSection != null &&
                replyPacket.ProtocolSubtypeSection.ProtocolSubtype == KermitProtocolSubtypeNumbers.CodeUpdateDone &&
                replyPacket.AcknowledgeSection.IsAck)
            {
                successful = true;
            }

            return successful;
        }

        /// <summary>
        /// Each pass does four things: it handles the reply to the previous packet, checks the
        /// retry limit and the finished flag, registers the next packet for transmission, and waits
        /// for a reply or the timeout. The timeout check runs under actionLock, so it cannot run at
        /// the same moment a reply is being stored.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while (firmwareImageDownloaderState != FirmwareImageDownloaderStates.Done)
            {
                // Service the current network request state
                switch (firmwareImageDownloaderState)
                {
                    case FirmwareImageDownloaderStates.WaitingToExecute:
                        RequestCodeUpdate();
                        // The prepare reply is only examined on the next pass, after the request
                        // has been sent and waited for.
                        ChangeFirmwareImageDownloaderState(FirmwareImageDownloaderStates.WaitingForCodeDownloadPrepareResponse);
                        break;

                    case FirmwareImageDownloaderStates.WaitingForCodeDownloadPrepareResponse:
                        if (HandleRequestCodeUpdateResponse(this.PacketReceived as CodeUpdateReplyPacket) == true)
                        {
                            this.ResetRetryCounter();

                            SendCodeUpdateDataPacket();

                            ChangeFirmwareImageDownloaderState(
                                FirmwareImageDownloaderStates.WaitingForCodeDownloadDataPacketAck);
                        }
                        else
                        {
                            // Failed is set only by a nack in HandleRequestCodeUpdateResponse. The
                            // action is already finished, so it stops at once instead of retrying.
                            if (IsStatusBitSet(NetworkActionStatus.Failed))
                            {
                                NetworkServiceConsole.LogToConsole(this,
                                    "@ " + DateTime.Now.Ticks.ToString() + " FID to " + Device.ToString() +
                                    " -> NNNNNNNNNNNNNNNNNNNN Abort cause we got a nack  <-- " + Device.ToString());
                                return;
                            }

                            this.RequestCodeUpdate();
                        }
                        break;

                    case FirmwareImageDownloaderStates.WaitingForCodeDownloadDataPacketAck:
                        if (HandleSendCodeUpdateDataPacketResponse(this.PacketReceived as CodeUpdateReplyPacket) ==
                            true)
                        {
                            this.ResetRetryCounter();

                            SendCodeUpdateDataPacket();
                        }
                        else
                        {
                            NetworkServiceConsole.LogToConsole(this,
                                "@ " + DateTime.Now.Ticks.ToString() + " FID to " + Device.ToString() +
                                " -> Resend data");
                            // Resending here increments RetryCount, so a chunk that keeps going
                            // unacknowledged eventually trips the retry limit below.
                            SendCodeUpdateDataPacket();
                        }
                        break;

                    case FirmwareImageDownloaderStates.WaitingForCodeDownloadDoneResponse:
                        if (HandleSendCodeUpdateDonePacketResponse(this.PacketReceived as CodeUpdateReplyPacket) ==
                            true)
                        {
                            ChangeFirmwareImageDownloaderState(FirmwareImageDownloaderStates.Done);

                            // update progress with 100%
                            UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished);
                        }
                        else if (AllowCompletionWithoutReceptionOfCodeUpdateDoneReply == true &&
                                 RetryCount == NetworkSettingsProvider.Settings.FirmwareDownloadGeneralRetryLimit)
                        {
                            ChangeFirmwareImageDownloaderState(FirmwareImageDownloaderStates.Done);

                            // update progress with 100%
                            UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished);
                        }
                        else
                        {
                            NetworkServiceConsole.LogToConsole(this,
                                "@ " + DateTime.Now.Ticks.ToString() + " FID to " + Device.ToString() +
                                " -> Resending download done...");
                            SendCodeUpdateDonePacket();
                        }
                        break;
                }

                // Exceeding the limit always finishes the action and moves it to Done.
                // FailedTooManyRetries is added only when the destination has not been flagged
                // offline.
                if (RetryCount > (NetworkSettingsProvider.Settings.FirmwareDownloadGeneralRetryLimit))
                {
                    if (this.IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                    {
                        NetworkServiceConsole.LogToConsole(this,
                            "@ " + DateTime.Now.Ticks.ToString() + " FID to " + Device.ToString() +
                            " -> RRRRRRRRRRRRRRRRR too many retries  <-- " + Device.ToString());
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    else
                    {
                        NetworkServiceConsole.LogToConsole(this,
                            "@ " + DateTime.Now.Ticks.ToString() + " FID to " + Device.ToString() +
                            " -> OOOOOOOOOOOOOOOOO device offline  <-- " + Device.ToString());
                    }

                    SetStatusBit(NetworkActionStatus.Finished);
                    ChangeFirmwareImageDownloaderState(FirmwareImageDownloaderStates.Done);
                }

                if (IsFinished == true)
                {
                    return;
                }

                // The packet prepared in this pass is handed to NetworkService for sending before
                // the wait begins.
                NetworkService.RegisterTransmitAction(this);

                // WaitOne returns early when AttemptToProcessResponsePacket signals the handle.
                // Otherwise it returns after ReceiveTimeout milliseconds.
                WaitHandle.WaitOne(ReceiveTimeout, false);

                lock (this.actionLock)
                {
                    // A reply was expected but none was stored during the wait, so the timeout is
                    // reported to NetworkService.
                    if (this.ResponseRequired && this.PacketReceived == null)
                    {
                        NetworkServiceConsole.LogToConsole(this,
                            "@ " + DateTime.Now.Ticks.ToString() + " FID to " + Device.ToString() +
                            " -> Timed out...@ " + DateTime.Now.ToString("hh:mm:ss:fff"));
                        NetworkService.ReceiveActionTimedout(this);
                    }
                }
            }
        }

        /// <summary>
        /// A reply is accepted only if it is a CodeUpdateReplyPacket from the expected sender.
        /// Without a MAC, the source device id must match; with a MAC, the packet's source address
        /// must match it.
        /// </summary>
        internal override bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            if (packet as CodeUpdateReplyPacket != null)
            {
                if (((MACAddressForIdSwitchLessDevices == null) && (sourceDevice == this.Device))
                    || NetworkInterface.MACAddress.IsTheSameMACAddress(MACAddressForIdSwitchLessDevices, packet.Source))
                {
                    // TryEnter does not block. If the state machine holds actionLock for its
                    // timeout check, the packet is logged and reported as not processed.
                    if (System.Threading.Monitor.TryEnter(actionLock))
                    {
                        this.PacketReceived = packet;

                        this.ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                        // Signalling the handle wakes the WaitOne in the state machine, so the
                        // reply is handled without waiting for the full timeout.
                        WaitHandle.Set();

                        System.Threading.Monitor.Exit(actionLock);

                        return true;
                    }
                    else
                    {
                        NetworkServiceConsole.LogToConsole(this,
                            "@ " + DateTime.Now.Ticks.ToString() + " FID to " + Device.ToString() +
                            " -> Can't get lock to process packet");
                    }
                }
            }

            return false;
        }

        private void ChangeFirmwareImageDownloaderState(FirmwareImageDownloaderStates newState)
        {
            firmwareImageDownloaderState = newState;
        }

        private enum FirmwareImageDownloaderStates
        {
            WaitingToExecute,
            WaitingForCodeDownloadPrepareResponse,
            WaitingForCodeDownloadDataPacketAck,
            WaitingForCodeDownloadDoneResponse,
            Done
        }
    }
}
