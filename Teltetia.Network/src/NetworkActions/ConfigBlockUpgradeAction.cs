/*
 * Sends a configuration block to one device, either as one packet or as a multi-packet transfer
 * where each sequence is acknowledged, driven by a looping state machine on the action's thread.
 * The block comes from the constructor or, when only a GUID is given, from ConfigServerService,
 * and its CRC is checked before anything is sent. Each pass of the loop builds the next
 * PacketToSend, registers the action for transmission, then waits on WaitHandle for up to
 * ReceiveTimeout. AttemptToProcessResponsePacket, called from another thread, stores matching acks
 * in PacketReceived under actionLock and signals the handle. Retries, timeouts and AbortAction all
 * end the loop through the Finished status bit.
 */
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Protocols.ConfigProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using System;
using System.Threading;

namespace Teltetia.Network.NetworkActions
{
    public class ConfigBlockUpgradeAction : NetworkAction, IConfigAction
    {
        /// <summary>
        /// These are the states of the loop in RunNetworkActionStateMachine. Only Done ends that
        /// loop, and each pass handles the current state once.
        /// </summary>
        private enum ConfigBlockUpgradeActionState
        {
            WaitingToExecute, //Waiting for the config server to reply
            WaitingToSendPacket,
            WaitingForConfigBlockSequenceAck,
            WaitingForEndofTransferPacketToTx,
            Abort, //Transaction has been aborted...
            Done,
        }
        /// <summary>
        /// Holds the serialized block from LoadConfigBlock; data packets take slices of it starting
        /// at _imageCounter.
        /// </summary>
        private byte[] _configBlockBinaryData;
        private uint _configBlockLength;
        /// <summary>
        /// Offset of the next data byte to send. It is 0 until the header packet is acknowledged,
        /// then jumps to 14.
        /// </summary>
        private uint _imageCounter;
        /// <summary>
        /// Size of the chunk last built. It is added to _imageCounter only when its ack matches,
        /// and is set to 0 after an ack.
        /// </summary>
        private ushort _bytesJustSent;
        private ushort _sequenceNumber;
        private ushort _handle;
        /// <summary>
        /// Set once, in LoadConfigBlock, when the block is longer than one packet's data allowance.
        /// </summary>
        private bool _multiPacketTransfer;

        private Teltetia.Network.Config.ConfigBlockGUIDStructure _blockGUID;
        private Teltetia.Network.Config.ConfigBlockBase _configBlock;
        private DeviceTypeId _device;
        /// <summary>
        /// Starts at WaitingToExecute, because that is the enum's default value.
        /// </summary>
        private ConfigBlockUpgradeActionState _configBlockUpgradeActionState;

        /// <summary>
        /// Used when only the GUID is known. LoadConfigBlock fetches the block from
        /// ConfigServerService and requires its GUID to match.
        /// </summary>
        public ConfigBlockUpgradeAction(byte world, DeviceTypeId device, Teltetia.Network.Config.ConfigBlockGUIDStructure guid)
        {
            World = world;
            _device = device;
            _blockGUID = guid;
            SetStatusBit(NetworkActionStatus.Initialised);
        }
        
        /// <summary>
        /// Used with a ready-made block. _blockGUID keeps its default, and LoadConfigBlock skips
        /// both the lookup and the GUID comparison.
        /// </summary>
        public ConfigBlockUpgradeAction(byte world, DeviceTypeId device, Teltetia.Network.Config.ConfigBlockBase configBlock)
        {
            World = world;
            _configBlock = configBlock;
            _device = device;
            SetStatusBit(NetworkActionStatus.Initialised);
        }

        public DeviceTypeId Device
        {
            get { return _device; }
        }
        
        public ConfigBlockBase ConfigBlock
        {
            get
            {
                return _configBlock;
            }
        }

        public Teltetia.Network.Config.ConfigBlockGUIDStructure GUID
        {
            get
            {
                return _blockGUID;
            }
        }

        /// <summary>
        /// Taken lazily from the low 16 bits of the current file time and then kept, so every
        /// packet of this transfer carries the same handle. A value of 0 is treated as unset.
        /// </summary>
        private ushort Handle
        {
            get
            {
                if (_handle == 0)
                    _handle = (ushort)DateTime.Now.ToFileTime();

                return _handle;
            }
        }

        public ushort Sequence
        {
            get { return _sequenceNumber; }
            private set { _sequenceNumber = value; }
        }

        /// <summary>
        /// Always 0; only the header packet of a multi-packet transfer passes it.
        /// </summary>
        private ushort Tag
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns false with Failed set when no block is found, its GUID differs or its CRC check
        /// fails. On success the bytes, length and transfer mode are ready for SendConfigBlock.
        /// </summary>
        private bool LoadConfigBlock()
        {
            if (_configBlock == null)
            {
                _configBlock = ConfigServerService.GetConfigBlock(World, GUID);

                if (_configBlock == null)
                {
                    SetStatusBit(NetworkActionStatus.Failed);
                    ChangeConfigBlockUpgradeActionState(ConfigBlockUpgradeActionState.Done);
                    NetworkServiceConsole.LogToConsole(this, "Couldn't locate a block to send and failed... Bad GUID??");
                    return false;
                }

                // The GUIDs are compared by their string forms, so any difference in that text
                // fails the load.
                if (_configBlock.GUID.ToString() != GUID.ToString())

                {
                    SetStatusBit(NetworkActionStatus.Failed);
                    ChangeConfigBlockUpgradeActionState(ConfigBlockUpgradeActionState.Done);
                    NetworkServiceConsole.LogToConsole(this, "CRC on configured block has changed??? " + _configBlock.GUID.ToString() + " != " + GUID.ToString());
                    return false;
                }
            }

            _configBlockBinaryData = _configBlock.GetBytes();
            _configBlockLength = Convert.ToUInt32(_configBlockBinaryData.Length);
            // Example: with 64 bytes per packet, a 150-byte block goes multi-packet, while a
            // 64-byte block goes in one packet.
            if (_configBlockLength > NetworkSettingsProvider.Settings.ConfigBlockDownloadImageDataPerPacketSizeInBytes)
            {
                _multiPacketTransfer = true;
                Sequence = 0;
            }

            // A failed CRC check sets Failed and returns false; the caller then marks the action
            // Finished.
            if (ConfigBlockBase.ComputeCRCForConfigBlock(_configBlockBinaryData, 0, (int)_configBlockLength) != _configBlock.GUID.CRC)
            {
                SetStatusBit(NetworkActionStatus.Failed);
                NetworkServiceConsole.LogToConsole(this, "FATAL: CRC on configuration block is BAD!!! Not serving...");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the packet for the current position without advancing it. Progress moves only in
        /// HandleConfigBlockSequenceAck, so calling this again after a bad ack rebuilds the same
        /// chunk.
        /// </summary>
        private void SendConfigBlock()
        {
            //First packet will always go out as a config block for the 'hello, I'm here to talk about a packet you want', then send the packet...
            if (_multiPacketTransfer)
            {
                // The header packet announces the total length and the handle, and needs an ack
                // before any data is sent.
                if (_imageCounter == 0)
                {
                    _bytesJustSent = 14; //4+4+2+2+2
                    if (_bytesJustSent > 0)
                    {
                        PacketToSend = new DeviceConfigPacket(World, NetworkService.GUIDeviceTypeId, Tag, _configBlockLength, Handle, ConfigServerService.CurrentConfigVersion, Device, _configBlock);
                        ReceiveTimeout = NetworkSettingsProvider.Settings.ConfigBlockDownloadTimeoutInMillisconds;
                        ResponseRequired = true;
                    }
                }
                else
                {
                    // Example: with length 150 and 64 bytes per packet, chunks of 64 go at offset
                    // 14 and 78, then 8 at 142, then 0 at 150, which triggers the end packet
                    // below.
                    _bytesJustSent = (ushort)Math.Min(NetworkSettingsProvider.Settings.ConfigBlockDownloadImageDataPerPacketSizeInBytes, _configBlockLength - _imageCounter);
                    if (_bytesJustSent > 0)
                    {
                        PacketToSend = new DeviceConfigPacket(World, NetworkService.GUIDeviceTypeId, Handle, Sequence, _bytesJustSent, _configBlockBinaryData, _imageCounter, ConfigServerService.CurrentConfigVersion, Device);
                        ReceiveTimeout = NetworkSettingsProvider.Settings.ConfigBlockDownloadTimeoutInMillisconds;
                        ResponseRequired = true;
                    }
                }
            }
            else
            {
                //One config block can be accommodated...
                _bytesJustSent = (ushort)Math.Min(NetworkSettingsProvider.Settings.ConfigBlockDownloadImageDataPerPacketSizeInBytes, _configBlockLength);
                if (_bytesJustSent > 0)
                {
                    // The whole block goes in one packet with no ack expected, and the loop
                    // finishes on its next pass through WaitingToSendPacket.
                    PacketToSend = new DeviceConfigPacket(World, NetworkService.GUIDeviceTypeId, ConfigServerService.CurrentConfigVersion, Device, ConfigBlock);
                    ResponseRequired = false;
                }
            }

            // In a multi-packet transfer, a zero-length chunk means every data byte has been
            // acknowledged.
            if (_bytesJustSent == 0)
            {
                if (_multiPacketTransfer)
                {
                    //If we don't send any data this signals the end of the transfer, it is a zero length end packet...
                    PacketToSend = new DeviceConfigPacket(World, NetworkService.GUIDeviceTypeId, Handle, Sequence, _bytesJustSent, new byte[1], 0, ConfigServerService.CurrentConfigVersion, Device);
                    ResponseRequired = false;
                    ReceiveTimeout = 0;
                    ChangeConfigBlockUpgradeActionState(ConfigBlockUpgradeActionState.WaitingForEndofTransferPacketToTx);
                }
            }

            PacketToSend.DestinationDevice = Device;
            // Each send counts one attempt. A matching ack resets the counter, and the run loop
            // ends the action once it exceeds DefaultRetryLimit.
            RetryCount++;
        }

        /// <summary>
        /// Accepts an ack whose sequence index equals Sequence or, before the first data packet, an
        /// ack with no sequence section. A data ack advances Sequence and _imageCounter by the
        /// chunk just sent, while the header ack sets _imageCounter to 14. Null or mismatched
        /// packets return false, and a mismatch is logged.
        /// </summary>
        private bool HandleConfigBlockSequenceAck(ConfigSequenceAckPacket replyPacket)
        {
            if (replyPacket != null)
            {
                // && binds tighter than ||, so there are two alternatives: a matching sequence
                // index, or an ack with no sequence section while Sequence is 0 and _imageCounter
                // is at most 14.
                if (replyPacket.SequenceNumberSection != null && replyPacket.SequenceNumberSection.Index == Sequence || replyPacket.SequenceNumberSection == null && Sequence == 0 && _imageCounter <= 14)
                {
                    if (_imageCounter > 0 && replyPacket.SequenceNumberSection != null)
                    {
                        Sequence++;
                        _imageCounter += _bytesJustSent;
                    }
                    else
                    {
                        _imageCounter = 14;
                    }

                    _bytesJustSent = 0;
                    return true;
                }
                {
                    if (replyPacket.SequenceNumberSection == null)
                    {
                        NetworkServiceConsole.LogToConsole(this, "CBUA[" + Device.ToString() + "]: BAD ACK -> Expecting Sequence: " + Sequence.ToString() + " but go no sequence section @ " + DateTime.Now.ToString("HH:mm:ss.fff"));
                    }
                    else
                    {
                        NetworkServiceConsole.LogToConsole(this, "CBUA[" + Device.ToString() + "]: BAD ACK -> Expecting Sequence: " + Sequence.ToString() + " but got: " + replyPacket.SequenceNumberSection.Index.ToString() + " @ " + DateTime.Now.ToString("HH:mm:ss.fff"));
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Runs until Done. Each pass handles the current state, applies the retry limit, returns
        /// if Finished, and otherwise queues PacketToSend and blocks on WaitHandle for up to
        /// ReceiveTimeout.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while (_configBlockUpgradeActionState != ConfigBlockUpgradeActionState.Done)
            {
                //State machine...
                switch (_configBlockUpgradeActionState)
                {
                    case ConfigBlockUpgradeActionState.WaitingToExecute:
                        // Registered with the config server for the whole run;
                        // UnregisterConfigAction is called once the action is Finished.
                        ConfigServerService.RegisterConfigAction(this);
                        if (LoadConfigBlock())
                        {
                            SendConfigBlock();
                            if (_multiPacketTransfer)
                                ChangeConfigBlockUpgradeActionState(ConfigBlockUpgradeActionState.WaitingForConfigBlockSequenceAck);
                            else
                                ChangeConfigBlockUpgradeActionState(ConfigBlockUpgradeActionState.WaitingToSendPacket);
                        }
                        else
                        {
                            ChangeConfigBlockUpgradeActionState(ConfigBlockUpgradeActionState.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                        }

                        break;

                    case ConfigBlockUpgradeActionState.WaitingToSendPacket:
                        SetStatusBit(NetworkActionStatus.Finished);
                        ChangeConfigBlockUpgradeActionState(ConfigBlockUpgradeActionState.Done);
                        break;

                    case ConfigBlockUpgradeActionState.WaitingForConfigBlockSequenceAck:
                        // After a timeout or a ConfigAckPacket, the cast yields null. That counts
                        // as a bad ack, and the same chunk is sent again.
                        if (HandleConfigBlockSequenceAck(PacketReceived as ConfigSequenceAckPacket))
                        {
                            ResetRetryCounter();
                            SendConfigBlock(); //Send the next packet
                        }
                        else
                        {
                            NetworkServiceConsole.LogToConsole(this, "CBUA[" + Device.ToString() + "]: Retrying the TX of a multipacket TX: " + RetryCount + "/" + NetworkSettingsProvider.Settings.DefaultRetryLimit + " for Seq: " + Sequence.ToString() + " @ " + DateTime.Now.ToString("HH:mm:ss.fff"));
                            //Try re-sending the last packet...
                            SendConfigBlock();
                        }
                        break;

                    case ConfigBlockUpgradeActionState.WaitingForEndofTransferPacketToTx:
                        SetStatusBit(NetworkActionStatus.Finished);
                        ChangeConfigBlockUpgradeActionState(ConfigBlockUpgradeActionState.Done);
                        break;

                    case ConfigBlockUpgradeActionState.Abort:
                        NetworkServiceConsole.LogToConsole(this, "CBUA[" + Device.ToString() + "]: Aborted the action... @ " + DateTime.Now.ToString("HH:mm:ss.fff"));
                        SetStatusBit(NetworkActionStatus.Finished);
                        ChangeConfigBlockUpgradeActionState(ConfigBlockUpgradeActionState.Done);
                        break;
                }

                ///Need to check for not getting a response properly and resend if it fails...
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }
                    SetStatusBit(NetworkActionStatus.Finished);
                    ChangeConfigBlockUpgradeActionState(ConfigBlockUpgradeActionState.Done);
                }

                if (IsFinished)
                {
                    ConfigServerService.UnregisterConfigAction(this);
                    return;
                }

                // The action is queued on every unfinished pass. With ReceiveTimeout 0, as for the
                // end packet, the wait returns at once.
                NetworkService.RegisterTransmitAction(this);
                WaitHandle.WaitOne(ReceiveTimeout, false);
                // Taking the lock here pairs with AttemptToProcessResponsePacket, so a reply
                // cannot be stored while the timeout is being judged.
                lock (actionLock)
                {
                    if (ResponseRequired && PacketReceived == null)
                    {
                        NetworkServiceConsole.LogToConsole(this, "CBUA[" + Device.ToString() + "]: Timed out... @ " + DateTime.Now.ToString("HH:mm:ss.fff"));
                        NetworkService.ReceiveActionTimedout(this);
                    }
                }
            }
        }

        /// <summary>
        /// This function will be called by a handler when responses are received for issued actions, the function will return true if the response
        /// has been taken by the NetworkAction if not it will return false
        /// </summary>
        internal override bool AttemptToProcessResponsePacket(Teltetia.Devices.DeviceTypeId sourceDevice, Teltetia.Network.Protocols.BaseKermitPacket packet)
        {
            if (packet is ConfigSequenceAckPacket || packet is ConfigAckPacket)
            {
                // Only acks from this action's device are taken; packets from other sources return
                // false.
                if (sourceDevice == Device)
                {
                    // TryEnter does not block: if the action thread holds the lock, the packet is
                    // refused and false is returned.
                    if (System.Threading.Monitor.TryEnter(actionLock))
                    {
                        //Store the response packet for processing by the network action thread
                        PacketReceived = packet;
                        ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                        WaitHandle.Set();
                        System.Threading.Monitor.Exit(actionLock);
                        return true;
                    }
                }
            }
            return false;
        }

        private void ChangeConfigBlockUpgradeActionState(ConfigBlockUpgradeActionState newState)
        {
            _configBlockUpgradeActionState = newState;
        }

        /// <summary>
        /// Setting WaitHandle wakes the loop early, so the Abort state is handled on its next pass,
        /// which logs and finishes the action.
        /// </summary>
        public void AbortAction()
        {
            if (!IsFinished)
            {
                ChangeConfigBlockUpgradeActionState(ConfigBlockUpgradeActionState.Abort);
                SetStatusBit(NetworkActionStatus.Failed);
                WaitHandle.Set();
            }
        }
    }
}
