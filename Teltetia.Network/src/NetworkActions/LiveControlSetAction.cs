/*
 * Sends a list of live control blocks to one device in batches, and waits for each batch to be
 * acknowledged before sending the next. SendLiveControlValuesPacket packs blocks starting at
 * _nextBlockToSendIndex until the packet size limit is reached. The state machine then waits on
 * WaitHandle while AttemptToProcessResponsePacket stores a matching ack from another thread under
 * actionLock and signals it. HandleLiveControlSetPacketResponse checks that every block of the
 * batch came back: success moves the window on, and failure rewinds and resends the same batch.
 * The action ends when all blocks are acked, when the retry limit is passed, or when Abort is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.LiveControlProtocol;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Settings;
using Teltetia.Network.Threading;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    public class LiveControlSetAction : NetworkAction, IAbortable
    {
        #region ----- Nested Class(es) -----

        /// <summary>
        /// Done ends RunNetworkActionStateMachine, and Aborting marks the action failed on the next
        /// pass; WaitingToExecute is the enum default, so the first pass sends the first batch.
        /// </summary>
        private enum LiveControlSetActionState
        {
            WaitingToExecute,
            WaitingForAck,
            Done,
            Aborting
        }

        #endregion // ----- Nested Class(es) -----


        #region ----- Member Data -----

        private DeviceTypeId _device;
        private List<ConfigBlockLiveControl> _liveControlBlockList;
   
        private LiveControlSetActionState _liveControlSetState;
        /// <summary>
        /// Index of the first block not yet put in a packet; the batch in flight runs from
        /// _lastBlockSentIndex + 1 up to, but not including, this index.
        /// </summary>
        private int _nextBlockToSendIndex;
        /// <summary>
        /// Index of the last block whose ack was accepted; -1 means none yet, so the first batch
        /// starts at block 0.
        /// </summary>
        private int _lastBlockSentIndex = -1;

        #endregion // ----- Member Data -----

        #region ----- Events -----

        public event LiveControlBlocksHandler LiveControlBlocksSent;

        #endregion // ----- Events -----

        #region ----- Constructors -----

        /// <summary>
        /// Wraps the single block in a new list, so both constructors go through the same
        /// list-based batching.
        /// </summary>
        public LiveControlSetAction(byte world, DeviceTypeId device, ConfigBlockLiveControl liveControlBlock)
        {
            this.World = world;
            this.Device = device;
            this.LiveControlConfigBlocks = new List<ConfigBlockLiveControl>();
            this.LiveControlConfigBlocks.Add(liveControlBlock);
        }

        /// <summary>
        /// The caller's list is stored by reference, so changes made to that list later are seen by
        /// the action.
        /// </summary>
        public LiveControlSetAction(byte world, DeviceTypeId device, List<ConfigBlockLiveControl> liveControlBlocks)
        {
            this.World = world;
            this.Device = device;
            this.LiveControlConfigBlocks = liveControlBlocks;

        }

        #endregion // ----- Constructors -----

        #region ----- Public Properties -----

        public List<ConfigBlockLiveControl> LiveControlConfigBlocks
        {
            get { return _liveControlBlockList; }
            private set { _liveControlBlockList = value; }
        }

        public DeviceTypeId Device
        {
            get { return _device; }
            private set { _device = value; }
        }
        #endregion // ----- Public Properties -----
        #region ----- Private Methods -----

        /// <summary>
        /// Fills one packet with as many consecutive blocks as fit, and advances
        /// _nextBlockToSendIndex past them. Each block counts as twice its section length, and a
        /// block is added only while the running total stays strictly below
        /// MaximumLiveControlSectionLengthInBytes. Example: with a limit of 100 and blocks of
        /// length 20, 20 and 15, the totals are 40 and then 80; the third block would make 110, so
        /// the packet holds two blocks and the third starts the next batch.
        /// </summary>
        private void SendLiveControlValuesPacket()
        {
            List<ConfigBlockLiveControl> packetBlocks = new List<ConfigBlockLiveControl>();
            int currentSectionLength = 0;
            
            while (_nextBlockToSendIndex < this.LiveControlConfigBlocks.Count)
            {
                ConfigBlockLiveControl tmpBlock = this.LiveControlConfigBlocks[_nextBlockToSendIndex];
                int tmpBlockLength = LiveControlSection.ComputeLengthOfSection(tmpBlock);
                int sectionLengthInPacket = 2 * tmpBlockLength; // The packet contains 2 of each section
                if (currentSectionLength + sectionLengthInPacket >= LiveControlValuesPacket.MaximumLiveControlSectionLengthInBytes)
                {
                    break;
                }
                else
                {
                    currentSectionLength += sectionLengthInPacket;
                    packetBlocks.Add(tmpBlock);
                    this._nextBlockToSendIndex++;
                }                
            }


            this.PacketToSend = new LiveControlValuesPacket(this.Device, packetBlocks);

            this.ReceiveTimeout = NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds;
            this.ResponseRequired = true;
            // Every send counts as one try; the counter is reset before each new batch, so
            // RetryCount counts the sends of the current batch.
            this.RetryCount++;
        }

        /// <summary>
        /// Returns true only when the reply has at least one section and every block of the
        /// in-flight batch is found among those sections by GUID string; extra sections are
        /// allowed. On success it raises LiveControlBlocksSent with the block of every section in
        /// the reply, null ones included, not with the local batch. A null reply, an empty section
        /// list or one missing block gives false, and the caller then resends.
        /// </summary>
        private bool HandleLiveControlSetPacketResponse(LiveControlAckPacket replyPacket)
        {
            if (replyPacket != null && replyPacket.LiveControlSections.Count > 0)
            {
                // first check if all the previous blocks we have sent have been acked
                for (int i = _lastBlockSentIndex + 1; i < _nextBlockToSendIndex; i++)
                {
                    bool blockFound = false;
                    foreach (LiveControlSection section in replyPacket.LiveControlSections)
                    {
                        if (section.LiveControlBlock != null && section.LiveControlBlock.GUID.ToString() == LiveControlConfigBlocks[i].GUID.ToString())
                        {
                            blockFound = true;
                            break;
                        }
                    }

                    if (!blockFound)
                    {
                        return false;
                    }
                }

                List<ConfigBlockLiveControl> fineGrainLevelChangeBlocks = new List<ConfigBlockLiveControl>();
                foreach (LiveControlSection section in replyPacket.LiveControlSections)
                {
                    fineGrainLevelChangeBlocks.Add(section.LiveControlBlock);
                }

                this.OnLiveControlBlocksSent(fineGrainLevelChangeBlocks);

                return true;
            }

            return false;
        }
        

        #endregion // ----- Private Methods -----
        #region ----- NetworkAction Related -----
        /// <summary>
        /// Runs on the action's thread until Done. Each pass acts on the current state and checks
        /// the retry limit. It then registers the action for transmit and blocks on WaitHandle for
        /// up to ReceiveTimeout milliseconds; a reply or Abort ends the wait early.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while (this._liveControlSetState != LiveControlSetActionState.Done)
            {
                switch (this._liveControlSetState)
                {
                    case LiveControlSetActionState.WaitingToExecute:
                        this.ResetRetryCounter();
                        this.SendLiveControlValuesPacket();
                        this.ChangeLiveControlSetActionState(LiveControlSetActionState.WaitingForAck);
                        break;

                    case LiveControlSetActionState.WaitingForAck:
                        if (HandleLiveControlSetPacketResponse(this.PacketReceived as LiveControlAckPacket))
                        {
                            // Example: with five blocks and a batch of blocks 0 to 2,
                            // _nextBlockToSendIndex is 3, so _lastBlockSentIndex becomes 2 and
                            // blocks 3 and 4 go out next.
                            this._lastBlockSentIndex = this._nextBlockToSendIndex - 1;
                            if (this._nextBlockToSendIndex >= this.LiveControlConfigBlocks.Count)
                            {
                                this.ChangeLiveControlSetActionState(LiveControlSetActionState.Done);
                                this.SetStatusBit(NetworkActionStatus.Finished);
                            }
                            else
                            {
                                this.ResetRetryCounter();
                                this.SendLiveControlValuesPacket();
                            }
                        }
                        else
                        {
                            // Rewinds to the start of the unacked batch so the same blocks are
                            // packed again; the retry counter is not reset, so repeated failures
                            // reach the limit.
                            this._nextBlockToSendIndex = this._lastBlockSentIndex + 1;
                            this.SendLiveControlValuesPacket();
                        }

                        break;

                    case LiveControlSetActionState.Aborting:
                        this.SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                        this.ChangeLiveControlSetActionState(LiveControlSetActionState.Done);
                        break;
                }

                // Sending one batch more times than DefaultRetryLimit ends the action;
                // FailedTooManyRetries is added only when the failure was not already put down to
                // the destination being offline.
                if (this.RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    if (IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                    {
                        this.SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }

                    this.SetStatusBit(NetworkActionStatus.Finished);

                    this.ChangeLiveControlSetActionState(LiveControlSetActionState.Done);
                }

                if (this.IsFinished)
                {
                    return;
                }

                Services.NetworkService.RegisterTransmitAction(this);
                this.WaitHandle.WaitOne(ReceiveTimeout, false);

                // Holding the lock here makes a reply that arrives during this check fail TryEnter
                // and be refused.
                lock (this.actionLock)
                {
                    if (this.ResponseRequired && this.PacketReceived == null)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Timed out...@ " + DateTime.Now.ToString("mm:ss:fff"));
                        Services.NetworkService.ReceiveActionTimedout(this);
                    }
                }
            }
        }
        /// <summary>
        /// Accepts only ack packets from the target device. TryEnter returns at once, so while the
        /// state machine holds actionLock the packet is refused and false is returned. Otherwise
        /// the packet is stored, WaitingForResponse is cleared and WaitHandle is set to wake the
        /// loop.
        /// </summary>
        internal override bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            if (packet is LiveControlAckPacket && sourceDevice == this.Device)
            {
                if (System.Threading.Monitor.TryEnter(actionLock))
                {
                    this.PacketReceived = packet;
                    this.ClearStatusBit(NetworkActionStatus.WaitingForResponse);
                    this.WaitHandle.Set();
                    System.Threading.Monitor.Exit(actionLock);
                    return true;
                }
            }

            return false;
        }
        private void ChangeLiveControlSetActionState(LiveControlSetActionState newState)
        {
            this._liveControlSetState = newState;
        }

        private void OnLiveControlBlocksSent(List<ConfigBlockLiveControl> liveControlBlocks)
        {
            if (this.LiveControlBlocksSent != null)
            {
                this.LiveControlBlocksSent(this, liveControlBlocks);
            }
        }

        
        #endregion
        #region ----- Interface Methods -----

        /// <summary>
        /// Does nothing once Done; otherwise it switches to Aborting and sets WaitHandle, so a
        /// pending wait returns and the next pass marks the action Finished and Failed.
        /// </summary>
        public void Abort()
        {
            if (this._liveControlSetState != LiveControlSetActionState.Done)
            {
                this.ChangeLiveControlSetActionState(LiveControlSetActionState.Aborting);
                WaitHandle.Set();
            }
        }

        #endregion // ----- Interface Methods -----
    }

}
