/*
 * Asks one device for the current values of a list of live control blocks, split into batches
 * sized to fit a reply packet. RunNetworkActionStateMachine sends a batch, registers with
 * NetworkService and waits on WaitHandle. AttemptToProcessResponsePacket, called on the receive
 * side, stores a matching reply and signals. A reply counts only if it holds every block of the
 * batch; its blocks are then appended to ReceivedLiveControlBlocks and raised through
 * LiveControlBlocksReceived. Otherwise the same batch is resent, and RetryCount or Abort can end
 * the action early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.LiveControlProtocol;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Settings;
using Teltetia.Network.Services;
using Teltetia.Network.Threading;

namespace Teltetia.Network.NetworkActions
{
    public class LiveControlRequestAction : NetworkAction, IAbortable
    {
        public LiveControlRequestAction(byte worldId, DeviceTypeId device, List<ConfigBlockLiveControl> liveControlBlocks)
        {
            World = worldId;
            Device = device;

            RequestedLiveControlBlocks = liveControlBlocks;

            SetStatusBit(NetworkActionStatus.Initialised);
        }

        /// <summary>
        /// Starts at WaitingToExecute, the enum's first member.
        /// </summary>
        LiveControlRequestActionState _liveControlReqState;

        List<ConfigBlockLiveControl> _requestedLiveControlBlocks = new List<ConfigBlockLiveControl>();
        List<ConfigBlockLiveControl> _receivedLiveControlBlocks = new List<ConfigBlockLiveControl>();
        /// <summary>
        /// _lastBlockRequestedIndex is the last index confirmed by a complete reply, or -1 before
        /// any. _nextBlockToRequestIndex is one past the last index put in a request, so the
        /// indexes between them form the batch in flight.
        /// </summary>
        int _lastBlockRequestedIndex = -1;
        int _nextBlockToRequestIndex = 0;

        DeviceTypeId _device;

        
        public event LiveControlBlocksHandler LiveControlBlocksReceived;

        
        public List<ConfigBlockLiveControl> RequestedLiveControlBlocks
        {
            get 
            { 
                return _requestedLiveControlBlocks;
            }

            private set 
            { 
                _requestedLiveControlBlocks = value;
            }
        }

        public List<ConfigBlockLiveControl> ReceivedLiveControlBlocks
        {
            get 
            { 
                return _receivedLiveControlBlocks;
            }
        }

        public DeviceTypeId Device
        {
            get
            {
                return _device;
            }

            private set
            {
                _device = value;
            }
        }


        /// <summary>
        /// Fills a batch from _nextBlockToRequestIndex onward and advances it past every block
        /// included. RetryCount goes up once per send, so it counts sends since the last
        /// ResetRetryCounter.
        /// </summary>
        private void SendLiveControlRequestPacket()
        {            
            List<ConfigBlockLiveControl> blocksToTransmit = new List<ConfigBlockLiveControl>();

            int totalBlockLength = 0;

            while (_nextBlockToRequestIndex < RequestedLiveControlBlocks.Count)
            {
                var triggerBlock = RequestedLiveControlBlocks[_nextBlockToRequestIndex];

                // Live control sections are up to 2 times as long as triggers, as we can have levels+mutes
                int theoreticalMaximumTriggerBlockLength = 2 * LiveControlSection.ComputeLengthOfSection(triggerBlock);

                // A block joins only while the running total of doubled lengths stays below the
                // packet maximum. Example: doubled lengths 200, 300 and 400 give totals 200, 500
                // and 900, so the third block waits for the next batch if the maximum is 900 or
                // less.
                if (totalBlockLength + theoreticalMaximumTriggerBlockLength >= LiveControlValuesPacket.MaximumLiveControlSectionLengthInBytes)
                {
                    break;
                }

                totalBlockLength += theoreticalMaximumTriggerBlockLength;

                blocksToTransmit.Add(triggerBlock);

                _nextBlockToRequestIndex++;
            }

            PacketToSend = new LiveControlRequestPacket(Device, blocksToTransmit);
            ReceiveTimeout = NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds;
            ResponseRequired = true;
            RetryCount++;
        }

        /// <summary>
        /// Returns true only when the reply is non-null, has at least one section, and has a
        /// section matching each requested block of the batch by block type and id. Extra sections
        /// beyond the batch are still added and raised.
        /// </summary>
        private bool HandleLiveControlRequestPacketResponse(LiveControlValuesPacket replyPacket)
        {
            if (replyPacket != null && replyPacket.LiveControlSections.Count > 0)
            {
                // We were fully successful only if we received back all the replies that we asked for.
                // Go through all the blocks that are in the range that we requested, and check to see if they've
                // been returned in the packet that we just received. If not, fail and abort the action.
                for (int i = _lastBlockRequestedIndex + 1; i < _nextBlockToRequestIndex; i++)
                {
                    var requestedBlock = RequestedLiveControlBlocks[i];

                    bool replyFound = false;

                    foreach (var replySection in replyPacket.LiveControlSections)
                    {
                        var replyBlock = replySection.LiveControlBlock;

                        if (replyBlock != null && replyBlock.GUID.BlockId.BlockType == requestedBlock.GUID.BlockId.BlockType && replyBlock.GUID.BlockId.Id == requestedBlock.GUID.BlockId.Id)
                        {
                            replyFound = true;

                            break;
                        }
                    }

                    if (replyFound == false)
                    {
                        return (false);
                    }
                }

                // Add the received blocks to our total list of them.
                List<ConfigBlockLiveControl> blocksToPropagate = new List<ConfigBlockLiveControl>();

                foreach (var replySection in replyPacket.LiveControlSections)
                {
                    var replyBlock = replySection.LiveControlBlock;

                    ReceivedLiveControlBlocks.Add(replyBlock);

                    blocksToPropagate.Add(replyBlock);
                }

                OnLiveControlBlocksReceived(blocksToPropagate);

                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Each iteration acts on the current state, checks the retry limit and returns once
        /// Finished is set. Otherwise it queues the pending packet and waits up to ReceiveTimeout
        /// for a reply or an Abort signal.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while (_liveControlReqState != LiveControlRequestActionState.Done)
            {
                switch (_liveControlReqState)
                {
                    case LiveControlRequestActionState.WaitingToExecute:
                        ResetRetryCounter();

                        SendLiveControlRequestPacket();

                        ChangeLiveControlRequestActionState(LiveControlRequestActionState.WaitingForReply);
                        break;
                    case LiveControlRequestActionState.WaitingForReply:

                        if (HandleLiveControlRequestPacketResponse(PacketReceived as LiveControlValuesPacket) == true)
                        {
                            // Confirms the whole batch, so a later failure rolls back only to this
                            // point.
                            _lastBlockRequestedIndex = _nextBlockToRequestIndex - 1;

                            if (_nextBlockToRequestIndex >= RequestedLiveControlBlocks.Count)
                            {
                                ResetRetryCounter();
                                ChangeLiveControlRequestActionState(LiveControlRequestActionState.Done);
                                SetStatusBit(NetworkActionStatus.Finished);
                            }
                            else
                            {
                                // Each new batch gets a fresh retry budget.
                                ResetRetryCounter();

                                SendLiveControlRequestPacket();
                            }
                        }
                        else
                        {
                            // We failed to decode the response, so rollback and request those blocks again.
                            _nextBlockToRequestIndex = _lastBlockRequestedIndex + 1;

                            // A null packet or one that is not a LiveControlValuesPacket also
                            // lands here, and each resend adds one to RetryCount.
                            SendLiveControlRequestPacket();
                        }
                        break;
                    case LiveControlRequestActionState.Aborting:
                        ResetRetryCounter();

                        ChangeLiveControlRequestActionState(LiveControlRequestActionState.Done);

                        SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                        break;
                }

                // Sends since the last reset must exceed DefaultRetryLimit. A
                // FailedDestinationOffline bit already set is left as the reported reason.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))     // We don't want to overwrite this if we had already set it.
                    {
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }

                    SetStatusBit(NetworkActionStatus.Finished);
                    ChangeLiveControlRequestActionState(LiveControlRequestActionState.Done);
                }

                if (IsFinished == true)
                {
                    return;
                }

                // Queues PacketToSend for transmission on every pass round the loop, including
                // after a resend.
                NetworkService.RegisterTransmitAction(this);

                // Returns on timeout, or earlier when AttemptToProcessResponsePacket or Abort sets
                // the handle.
                WaitHandle.WaitOne(ReceiveTimeout, false);

                // Holding actionLock keeps this no-reply check and a response store from
                // overlapping, because AttemptToProcessResponsePacket declines any packet while
                // the lock is held.
                lock (actionLock)
                {
                    if (ResponseRequired == true && PacketReceived == null)
                    {
                        NetworkService.ReceiveActionTimedout(this);
                    }
                }           
            }
        }

        /// <summary>
        /// Accepts only a LiveControlValuesPacket from this action's device, and only if actionLock
        /// is free at that moment. While the state machine holds it, the packet is declined with
        /// false instead of waiting.
        /// </summary>
        internal override bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            if (packet is LiveControlValuesPacket && sourceDevice == Device && Monitor.TryEnter(actionLock) == true)
            {
                PacketReceived = packet;
                ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                WaitHandle.Set();

                Monitor.Exit(actionLock);

                return (true);
            }

            return (false);
        }       

        private void ChangeLiveControlRequestActionState(LiveControlRequestActionState newState)
        {
            _liveControlReqState = newState;
        }

        private void OnLiveControlBlocksReceived(List<ConfigBlockLiveControl> liveControlBlocks)
        {
            if (LiveControlBlocksReceived != null)
            {
                LiveControlBlocksReceived(this, liveControlBlocks);
            }
        }

        /// <summary>
        /// Does nothing once Done. Otherwise it switches to Aborting and signals the handle, so a
        /// pending wait returns early and the Aborting case ends the action as Finished and Failed.
        /// </summary>
        public void Abort()
        {
            if (_liveControlReqState != LiveControlRequestActionState.Done)
            {
                ChangeLiveControlRequestActionState(LiveControlRequestActionState.Aborting);
                WaitHandle.Set();
            }
        }

        private enum LiveControlRequestActionState
        {
            WaitingToExecute,
            WaitingForReply,
            Done,
            Aborting
        }
    }
}
