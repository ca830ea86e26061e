/*
 * Fetches one config block from a device, either the root block or a block named by GUID, and
 * builds it from one reply packet or from a stream of numbered sections.
 * RunNetworkActionStateMachine loops on a private state: it sends a request or acknowledgement,
 * registers for transmit or receive, and waits on WaitHandle. AttemptToProcessResponsePacket runs
 * when packets arrive; it accepts only packets that suit the current state, stores them in
 * PacketReceived under actionLock and signals WaitHandle. Every send adds to RetryCount and every
 * good reply resets it, so too many silent or bad replies in a row end the action as
 * FailedTooManyRetries.
 */
using System;
using System.Threading;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.ConfigProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Handles the retrieval of a specific config block. Can retrieve the root block by leaving guid null.
    /// </summary>
    public class ConfigBlockRetrievalAction : NetworkAction, IConfigAction
    {
        /// <summary>
        /// Execution starts at WaitingToExecute, the default value of the state field. From
        /// WaitingForDeviceConfigBlock it goes straight to Done for a single-packet reply, or
        /// through WaitingForLargeSectionBlock and WaitingToSendTheFinalAck for a sectioned one.
        /// Abort only leads to Done.
        /// </summary>
        private enum ConfigBlockRetrievalState
        {
            WaitingToExecute,
            WaitingForDeviceConfigBlock,
            WaitingForLargeSectionBlock,
            WaitingToSendTheFinalAck,
            Abort,
            Done
        }

        /// <summary>
        /// Transfer handle from the large header section; every later section must carry the same
        /// value.
        /// </summary>
        ushort _handle;
        /// <summary>
        /// Next section sequence the device is expected to send; it starts at 0 and rises by one
        /// for each section accepted.
        /// </summary>
        ushort _sequenceNumber;
        /// <summary>
        /// Write position in _configBlockByteArray for the next section's data.
        /// </summary>
        int _imageCounter;
        private bool _transferComplete;
        /// <summary>
        /// Set once a large header section arrives; after that HandleDeviceConfigBlock rejects any
        /// further header packets.
        /// </summary>
        private bool _multiPacketTransfer;
        ConfigBlockRetrievalState _configBlockUploadState;
        private DeviceTypeId _device;
        private ConfigBlockGUIDStructure _guid;
        private bool _isRootConfigRequest;
        private ConfigBlockBase _configBlock;
        private byte[] _configBlockByteArray;

        /// <summary>
        /// Multi Packet, specific GUID
        /// </summary>
        /// <param name="device"></param>
        /// <param name="guid"></param>
        public ConfigBlockRetrievalAction(byte world, DeviceTypeId device, ConfigBlockGUIDStructure guid)
        {
            // A null GUID is how the rest of the class tells a root request from a GUID request,
            // so this constructor cannot be used to ask for the root block.
            if (guid == null) throw new ArgumentNullException("guid");
            World = world;
            _device = device;
            _guid = guid;
            _isRootConfigRequest = false;
            SetStatusBit(NetworkActionStatus.Initialised);
        }

        /// <summary>
        /// Single Packet, Root Config Block
        /// </summary>
        public ConfigBlockRetrievalAction(byte world, DeviceTypeId device)
        {
            // _guid stays null here, so ConfigBlockGUID is null, and the matching and logging code
            // takes its root-block branches.
            World = world;
            _device = device;
            _isRootConfigRequest = true;
            SetStatusBit(NetworkActionStatus.Initialised);
        }

        public bool IsRootConfigBlockRequest { get { return _isRootConfigRequest; } }

        public DeviceTypeId Device { get { return _device; } }

        public ConfigBlockGUIDStructure ConfigBlockGUID { get { return _guid; } }

        public ConfigBlockBase ConfigBlock { get { return _configBlock; } }

        ushort Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }
        ushort Sequence
        {
            get { return _sequenceNumber; }
            set { _sequenceNumber = value; }
        }

        void SendRequestForBlock()
        {
            // Either kind of request may come back as one packet or as a sectioned transfer; that
            // depends only on whether the reply has a large header section.
            if (IsRootConfigBlockRequest)
            {
                PacketToSend = new ConfigRequestPacket(Device, false);
            }
            else
            {
                PacketToSend = new ConfigRequestPacket(Device, ConfigBlockGUID, false);
            }

            // Sets up the main loop: it registers a transmit for PacketToSend, then waits up to
            // ReceiveTimeout for AttemptToProcessResponsePacket to signal a reply.
            ResponseRequired = true;
            ReceiveTimeout = NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds;
            // Each resend adds one here, so a device that never answers fails the action once
            // RetryCount passes DefaultRetryLimit.
            RetryCount++;
        }

        bool HandleDeviceConfigBlock(DeviceConfigPacket replyPacket)
        {
            // It returns false for a missing packet or once a sectioned transfer is under way; the
            // caller then sends the request again and so uses up a retry.
            if (null != replyPacket && !_multiPacketTransfer)
            {
                // A large header section means the block's bytes follow in later numbered sections
                // under this handle, starting at sequence 0.
                if (null != replyPacket.LargeHeaderSection)
                {
                    // Large Block
                    _multiPacketTransfer = true;
                    Handle = replyPacket.LargeHeaderSection.Handle;
                    Sequence = 0;

                    // Confirm we've got the correct size for the initial block first our buffers will align
                    if (replyPacket.ConfigBlockSection.ConfigBlock.GetByteLength() == 10)
                    {
                        _imageCounter = 14;
                        // The buffer is sized to the length from the header, so later sections are
                        // checked against this size.
                        _configBlockByteArray = new byte[replyPacket.LargeHeaderSection.Length];
                        replyPacket.ConfigBlockSection.ConfigBlock.ConvertBlockToBytes(_configBlockByteArray, 0);

                        // copy the length
                        BigEndian.InsertBytes(replyPacket.LargeHeaderSection.Length, _configBlockByteArray, _imageCounter - 4);
                    }
                    else
                    {
                        NetworkServiceConsole.LogToConsole(this, "CBRA[" + Device.ToString() + "] !!!Bad length on the large section header block of a multi packet TX!!!");
                        NetworkServiceConsole.LogToConsole(this, "CBRA[" + Device.ToString() + "] Got: " + replyPacket.ConfigBlockSection.ConfigBlock.GetByteLength() + " vs: " + 14);
                        return false;
                    }

                }
                else
                {
                    // Small Block
                    _configBlock = replyPacket.ConfigBlockSection.ConfigBlock as ConfigBlockBase;
                }
                // For a single-packet reply, _configBlock may still be null if the block is not a
                // ConfigBlockBase; it is then used as it is.
                return true;
            }

            return false;

        }

        private bool HandleLargSectionBlock(DeviceConfigPacket replyPacket)
        {
            // A section is accepted only if its handle matches and its sequence is the expected
            // one. Anything else returns false, and the state machine acknowledges the last good
            // sequence again.
            if (replyPacket != null && replyPacket.LargeBlockSection != null)
            {
                if (Handle == replyPacket.LargeBlockSection.Handle && Sequence == replyPacket.LargeBlockSection.Sequence && replyPacket.LargeBlockSection.BinaryData != null)
                {
                    // copy the data
                    uint offsetCounter;
                    try
                    {
                        // Data that would run past the buffer sized from the header is rejected as
                        // a whole, and the buffer is left unchanged.
                        if (_imageCounter + replyPacket.LargeBlockSection.Length > _configBlockByteArray.Length)
                        {
                            NetworkServiceConsole.LogToConsole(this, "CBRA[" + Device.ToString() + "] Got too much data for the config block buffer we've alloc'ed?");
                            return false;
                        }
                        // OffsetToBinaryData says where the section's payload starts inside
                        // BinaryData. An offset or length past the end of BinaryData raises the
                        // IndexOutOfRangeException caught below.
                        offsetCounter = replyPacket.LargeBlockSection.OffsetToBinaryData;
                        for (int i = _imageCounter; i < _imageCounter + replyPacket.LargeBlockSection.Length; i++)
                        {
                            _configBlockByteArray[i] = replyPacket.LargeBlockSection.BinaryData[offsetCounter++];
                        }
                    }
                    catch (IndexOutOfRangeException)
                    {
                        NetworkServiceConsole.LogToConsole(this, "CBRA[" + Device.ToString() + "] Badly formed large block section??");
                        return false;
                    }

                    // The sequence and write position move on only after a full copy. For example,
                    // with header length 114 and sections of 60 and 40 bytes, _imageCounter goes
                    // 14, 74, 114.
                    Sequence++;
                    _imageCounter += replyPacket.LargeBlockSection.Length;

                    // The transfer ends only when the buffer is full and the device sends an empty
                    // section. In the example above, a zero-length section at sequence 2 sets the
                    // flag, while the section that fills the buffer does not.
                    if (_imageCounter >= _configBlockByteArray.Length && replyPacket.LargeBlockSection.Length == 0)
                    {
                        _transferComplete = true;
                    }
                    return true;
                }
                else
                {
                    NetworkServiceConsole.LogToConsole(this, "Large Block Section's Handle or Sequence not matched, or binary data is null!");
                }
            }
            else
            {
                NetworkServiceConsole.LogToConsole(this, "Reply packet is null or Large Block Section is null!");
            }
            return false;
        }

        private void SendDeviceConfigPacketSequenceAck(bool includeSequenceNumberSection)
        {
            // While sections are still coming, each acknowledgement also sets up a receive wait
            // for the next section.
            if (!_transferComplete)
            {
                if (includeSequenceNumberSection)
                {
                    // Sequence is already one past the accepted section, so this acknowledges the
                    // section just received. When Sequence is 0, Sequence - 1 is -1 as an int, and
                    // Math.Max clamps it to 0.
                    PacketToSend = new ConfigSequenceAckPacket(Device, Time.KermitTime.TheEpoch, (ushort)Math.Max(Sequence - 1, 0));
                }
                else
                {
                    PacketToSend = new ConfigSequenceAckPacket(Device);
                }

                ResponseRequired = true;

                // don't reset the retry counter here.
                ReceiveTimeout = NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds;
            }
            else
            {
                // we're in here if this is the last block we're transfering in a multipacket transfer

                PacketToSend = null;
                // With no packet, no response needed and a zero timeout, the main loop neither
                // transmits nor waits. The next pass then runs the WaitingToSendTheFinalAck state,
                // which builds the block.
                ResponseRequired = false;
                ReceiveTimeout = 0;
                ChangeConfigBlockRetrievalState(ConfigBlockRetrievalState.WaitingToSendTheFinalAck);
            }

            // This also adds one on the completion path, just after ResetRetryCounter, and on
            // resends.
            RetryCount++;
        }

        /// <summary>
        /// Runs until the state is Done, on the thread that executes the action. Each pass handles
        /// the current state, checks the retry limit, then unregisters and returns if finished, or
        /// else registers the pending transmit or receive and waits on WaitHandle.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            // Main state machine
            while ((_configBlockUploadState != ConfigBlockRetrievalState.Done))
            {
                switch (_configBlockUploadState)
                {
                    case ConfigBlockRetrievalState.WaitingToExecute:
                        // Register for packets received for this action
                        ConfigServerService.RegisterConfigAction(this);
                        SendRequestForBlock();
                        ChangeConfigBlockRetrievalState(ConfigBlockRetrievalState.WaitingForDeviceConfigBlock);
                        break;
                    case ConfigBlockRetrievalState.WaitingForDeviceConfigBlock:
                        // PacketReceived holds only a packet that AttemptToProcessResponsePacket
                        // accepted for this state; if none arrived the cast gives null, and the
                        // request is sent again.
                        if (HandleDeviceConfigBlock(PacketReceived as DeviceConfigPacket))
                        {
                            ResetRetryCounter();
                            if (_multiPacketTransfer)
                            {
                                ChangeConfigBlockRetrievalState(ConfigBlockRetrievalState.WaitingForLargeSectionBlock);
                                SendDeviceConfigPacketSequenceAck(false);
                            }
                            else
                            {
                                // The exact GUID comparison here is only logged. A block that
                                // differs from the one asked for is still kept, and the action
                                // finishes as successful.
                                if (ConfigBlockGUID != null)
                                {
                                    if (_configBlock.GUID.ToString() != ConfigBlockGUID.ToString())
                                    {
                                        NetworkServiceConsole.LogToConsole(this, "CBRA[" + Device.ToString() + "] Device sent us: " + _configBlock.GUID.ToString() + " but we asked for: " + ConfigBlockGUID.ToString());
                                    }
                                    else
                                    {
                                        NetworkServiceConsole.LogToConsole(this, "CBRA[" + Device.ToString() + "] Device sent us: " + _configBlock.GUID.ToString());
                                    }
                                }
                                ChangeConfigBlockRetrievalState(ConfigBlockRetrievalState.Done);
                                SetStatusBit(NetworkActionStatus.Finished);
                            }
                        }
                        else
                        {
                            // No good - req again...
                            SendRequestForBlock();
                        }
                        break;
                    case ConfigBlockRetrievalState.WaitingForLargeSectionBlock:
                        // Each accepted section is acknowledged with its sequence. A rejected or
                        // missing section gets the last acknowledgement again, or the initial one
                        // without a sequence if no section has been accepted.
                        if (HandleLargSectionBlock(PacketReceived as DeviceConfigPacket))
                        {
                            ResetRetryCounter();
                            SendDeviceConfigPacketSequenceAck(true);
                        }
                        else
                        {
                            NetworkServiceConsole.LogToConsole(this, "CBRA[" + Device.ToString() + "] Re-sending ACK... @ " + DateTime.Now.ToString("HH:mm:ss.fff"));
                            SendDeviceConfigPacketSequenceAck(Sequence > 0);
                        }
                        break;
                    case ConfigBlockRetrievalState.WaitingToSendTheFinalAck:
                        // need to handle the case of completing a multi packet transfer...
                        _configBlock = ConfigBlockFactory.GenerateConfigBlock(_configBlockByteArray, 0);
                        if (ConfigBlockGUID != null)
                        {
                            if (_configBlock.GUID.ToString() != ConfigBlockGUID.ToString())
                            {
                                NetworkServiceConsole.LogToConsole(this, "CBRA[" + Device.ToString() + "] Device sent us: " + _configBlock.GUID.ToString() + " but we asked for: " + ConfigBlockGUID.ToString());
                            }
                            else
                            {
                                NetworkServiceConsole.LogToConsole(this, "CBRA[" + Device.ToString() + "] Device sent us: " + _configBlock.GUID.ToString());
                            }
                        }
                        ChangeConfigBlockRetrievalState(ConfigBlockRetrievalState.Done);
                        SetStatusBit(NetworkActionStatus.Finished);
                        break;
                    case ConfigBlockRetrievalState.Abort:
                        ChangeConfigBlockRetrievalState(ConfigBlockRetrievalState.Done);
                        break;
                }
                // This check runs after every state, so any state that keeps resending without a
                // good reply ends here as FailedTooManyRetries and Finished.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    if (ConfigBlockGUID != null)
                    {
                        NetworkServiceConsole.LogToConsole(this, "CBRA[" + Device.ToString() + "] Too many retries on: " + ConfigBlockGUID.ToString() + " @ " + DateTime.Now.ToString("HH:mm:ss.fff"));
                    }
                    else
                    {
                        NetworkServiceConsole.LogToConsole(this, "CBRA[" + Device.ToString() + "] Too many retries on RCB @ " + DateTime.Now.ToString("HH:mm:ss.fff"));
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                    ChangeConfigBlockRetrievalState(ConfigBlockRetrievalState.Done);
                }

                // IsFinished also becomes true when AbortAction runs on another thread, so the
                // action can unregister and return before its state reaches Done.
                if (IsFinished)
                {
                    // cleanup
                    ConfigServerService.UnregisterConfigAction(this);
                    return;
                }
                else if (PacketToSend != null)
                {
                    NetworkService.RegisterTransmitAction(this);
                }
                else if (ResponseRequired)
                {
                    SetStatusBit(NetworkActionStatus.WaitingForResponse);
                    NetworkService.RegisterReceiveAction(this);
                }

                // iteration delay - reality is it'll take about 200ms to reply...
                if (!WaitHandle.WaitOne(ReceiveTimeout, false) && ReceiveTimeout > 0)
                {
                    NetworkServiceConsole.LogToConsole(this, string.Format("WaitHandle timed out: {0}", ReceiveTimeout));
                }

                // The lock keeps the check from running while AttemptToProcessResponsePacket is
                // storing a packet. A wait that ended without an accepted reply is reported to
                // NetworkService as a timeout.
                lock (actionLock)
                {
                    // check for what happened
                    if (ResponseRequired && (PacketReceived == null))
                    {
                        NetworkService.ReceiveActionTimedout(this);
                    }
                }
            }

        }

        /// <summary>
        /// Runs when a packet arrives, outside the state machine's thread. It returns true only
        /// when the packet comes from this action's device, suits the current state and has been
        /// stored. In other states, such as the final-acknowledgement state, nothing is accepted.
        /// </summary>
        internal override bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            if (packet is DeviceConfigPacket && sourceDevice == Device)
            {
                DeviceConfigPacket devicePacket = packet as DeviceConfigPacket;
                bool _response = false;

                switch (_configBlockUploadState)
                {
                    case ConfigBlockRetrievalState.WaitingForDeviceConfigBlock:
                        // A root request accepts any ConfigBlockRoot. A GUID request accepts a
                        // full block whose GUID matches apart from the size indicator.
                        if (ConfigBlockGUID == null && devicePacket.ConfigBlockSection != null && devicePacket.ConfigBlockSection.ConfigBlock is ConfigBlockRoot)
                        {
                            _response = true;
                        }
                        else if (devicePacket.ConfigBlockSection != null && devicePacket.ConfigBlockSection.ConfigBlock is ConfigBlockBase && devicePacket.ConfigBlockSection.ConfigBlock is ConfigBlockBase && ConfigBlockGUIDStructure.CompareGUIDsExcludingSizeIndicator(ConfigBlockGUID, (devicePacket.ConfigBlockSection.ConfigBlock as ConfigBlockBase).GUID))
                        {
                            _response = true;
                        }
                        else if (devicePacket.LargeHeaderSection != null)
                        {
                            // a Large config block can either be sent as a standalone blob or a section reply from a small block request...
                            // if it is a pure stand alone blob, we need accept ID' of a LargeConfigBlock...
                            if (devicePacket.ConfigBlockSection.ConfigBlock is ConfigBlockGUIDStructure && ConfigBlockGUID == null && ((devicePacket.ConfigBlockSection.ConfigBlock) as ConfigBlockGUIDStructure).BlockId.BlockType == ConfigBlockTypes.BLOCK_ROOTCONFIG)
                            {
                                // A sectioned root transfer opens with just a GUID structure of
                                // type BLOCK_ROOTCONFIG, not a full root block.
                                _response = true;
                            }
                            // if it is a transfer request, check the device responds with a pure GUID
                            else if (devicePacket.ConfigBlockSection.ConfigBlock is ConfigBlockGUIDStructure && ConfigBlockGUIDStructure.CompareGUIDsExcludingSizeIndicator(ConfigBlockGUID, (devicePacket.ConfigBlockSection.ConfigBlock as ConfigBlockGUIDStructure)))
                            {
                                _response = true;
                            }
                        }
                        break;
                    case ConfigBlockRetrievalState.WaitingForLargeSectionBlock:
                        // Handle and sequence are not checked here; HandleLargSectionBlock checks
                        // them, and a mismatch leads to the acknowledgement being sent again.
                        if (devicePacket.LargeBlockSection != null)
                        {
                            _response = true;
                        }
                        break;
                }

                if (_response == true)
                {
                    // If actionLock is busy, for example while the main loop checks for a timeout,
                    // the packet is not taken and false is returned.
                    if (Monitor.TryEnter(actionLock))
                    {
                        PacketReceived = packet;
                        ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                        WaitHandle.Set();
                        Monitor.Exit(actionLock);
                        return true;
                    }
                }
                else if(sourceDevice == Device) 
                {
                    // Packets from the right device that do not suit the current state are logged
                    // and left for other handlers.
                    if (ConfigBlockGUID != null)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Ignoring Config Block from: " + sourceDevice.ToString() + " expecting: " + ConfigBlockGUID.ToString());
                    }
                    else
                    {
                        NetworkServiceConsole.LogToConsole(this, "Ignoring Config Block from: " + sourceDevice.ToString() + " expecting RCB");
                    }
                }
            }

            return false;
        }

        void ChangeConfigBlockRetrievalState(ConfigBlockRetrievalState newState)
        {
            _configBlockUploadState = newState;
        }

        public void AbortAction()
        {
            // Aborting a finished action does nothing. Otherwise, setting WaitHandle wakes the
            // loop, which sees IsFinished, unregisters and returns.
            if (!IsFinished)
            {
                ChangeConfigBlockRetrievalState(ConfigBlockRetrievalState.Abort);
                SetStatusBit(NetworkActionStatus.Failed);
                SetStatusBit(NetworkActionStatus.Finished);
                WaitHandle.Set();
            }
        }

    }
}
