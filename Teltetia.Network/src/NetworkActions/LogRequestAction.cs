/*
 * Reads a device's event log page by page, sending LogRetrievePacket requests that carry a time
 * and sequence cursor. Each accepted LoggedEventPacket moves the cursor to its highest-sequence
 * entry, and the next request follows at once; a LogEmptyPacket ends the action. The "before"
 * modes read from the start of the log until the cursor reaches EarliestEventSequence, and the
 * combined mode then restarts as an "after" read from LatestEventTime and LatestEventSequence.
 * Replies reach the state machine through AttemptToProcessResponsePacket, which stores them under
 * actionLock and signals WaitHandle. A cursor that stops moving, or too many resends, ends the
 * action with FailedTooManyRetries.
 */
using System;

using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.LoggingProtocol;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Settings;
using Teltetia.Network.Threading;
using Teltetia.Network.Time;

namespace Teltetia.Network.NetworkActions
{
    public class LogRequestAction : NetworkAction, IAbortable
    {
        #region ----- Nested Class(es) -----

        private enum LogRequestTypes
        {
            LogsBeforeSpecifiedDateAndSequence,
            LogsAfterSpecifiedDateAndSequence,
            LogsBeforeAndAfterSpecifiedDateAndSequence
        }

        private enum DeviceLogRequestActionState
        {
            WaitingToExecute,
            WaitingForReply,
            Done,
            Aborting
        }

        #endregion // ----- Nested Class(es) -----

        #region ----- Constants -----
        /// <summary>
        /// The number of replies in a row that may leave the cursor unchanged; the action gives up
        /// on the fourth, when the counter goes above 3.
        /// </summary>
        public const int MaxLogRequestLoopCount = 3;
        #endregion // ----- Constants -----

        #region ----- Member Data -----

        private DeviceTypeId _device;
        /// <summary>
        /// The Latest fields mark where an "after" read starts, and the Earliest fields mark the
        /// point a "before" read must reach.
        /// </summary>
        private uint _latestEventSequence;
        private DateTime _latestEventTime = KermitTime.TheEpoch;
        private uint _earliestEventSequence;
        private DateTime _earliestEventTime = KermitTime.TheEpoch;
        /// <summary>
        /// Counts requests in a row whose reply left the cursor unchanged; reset to 0 whenever the
        /// cursor moves.
        /// </summary>
        private int _logRequestLoopCounter;
        private LogRequestTypes _logRequestType = LogRequestTypes.LogsAfterSpecifiedDateAndSequence;


        /// <summary>
        /// The cursor of the last request sent, kept so that a reply can be checked for progress.
        /// </summary>
        private uint _previouslyRequestedEventSequence;
        private DateTime _previouslyRequestedEventTime = KermitTime.TheEpoch;
        /// <summary>
        /// The cursor for the next request; it starts at epoch and 0, which is where the "before"
        /// modes begin reading.
        /// </summary>
        private uint _currentEventSequence;
        private DateTime _currentEventTime = KermitTime.TheEpoch;
        private DeviceLogRequestActionState _logRequestState;

        #endregion // ----- Member Data -----

        #region ----- Constructors -----

        /// <summary>
        /// The flag picks the mode: true stores the point as the start of an "after" read, false as
        /// the target of a "before" read.
        /// </summary>
        public LogRequestAction(byte world, DeviceTypeId device, DateTime eventTime, uint eventSequence, bool logsAfterSpecifiedDateAndSequence)
        {
            this.World = world;
            this.Device = device;

            
            if (logsAfterSpecifiedDateAndSequence)
            {
                this.LatestEventTime = eventTime;
                this.LatestEventSequence = eventSequence;
                _logRequestType = LogRequestTypes.LogsAfterSpecifiedDateAndSequence;
            }
            else
            {
                this.EarliestEventTime = eventTime;
                this.EarliestEventSequence = eventSequence;
                _logRequestType = LogRequestTypes.LogsBeforeSpecifiedDateAndSequence;
            }
            SetStatusBit(NetworkActionStatus.Initialised);
        }

        /// <summary>
        /// Combined mode: reads from the start up to the earliest point, then reads on from the
        /// latest point.
        /// </summary>
        public LogRequestAction(byte world, DeviceTypeId device, DateTime earliestEventTime, uint earliestEventSequence, DateTime latestEventTime, uint latestEventSequence)
        {
            this.World = world;
            this.Device = device;

            this.EarliestEventTime = earliestEventTime;
            this.EarliestEventSequence = earliestEventSequence;
            this.LatestEventTime = latestEventTime;
            this.LatestEventSequence = latestEventSequence;
            _logRequestType = LogRequestTypes.LogsBeforeAndAfterSpecifiedDateAndSequence;
            SetStatusBit(NetworkActionStatus.Initialised);
        }

        /// <summary>
        /// Reads the whole log, from epoch and sequence 0 onwards.
        /// </summary>
        public LogRequestAction(byte world, DeviceTypeId device) 
            : this (world, device, KermitTime.TheEpoch, 0u, true)
        {
            
        }

        #endregion // ----- Constructors -----

        #region ----- Public Properties -----

        public DeviceTypeId Device
        {
            get { return _device; }
            private set { _device = value; }
        }

        public DateTime LatestEventTime
        {
            get { return _latestEventTime; }
            private set { _latestEventTime = value; }
        }

        public uint LatestEventSequence
        {
            get { return _latestEventSequence; }
            private set { _latestEventSequence = value; }
        }

        public DateTime EarliestEventTime
        {
            get { return _earliestEventTime; }
            private set { _earliestEventTime = value; }
        }

        public uint EarliestEventSequence
        {
            get { return _earliestEventSequence; }
            private set { _earliestEventSequence = value; }
        }

        private uint PreviouslyRequestedEventSequence
        {
            get { return _previouslyRequestedEventSequence; }
            set { _previouslyRequestedEventSequence = value; }
        }

        private DateTime PreviouslyRequestedEventTime
        {
            get { return _previouslyRequestedEventTime; }
            set { _previouslyRequestedEventTime = value; }
        }

        private uint CurrentEventSequence
        {
            get { return _currentEventSequence; }
            set { _currentEventSequence = value; }
        }

        private DateTime CurrentEventTime
        {
            get { return _currentEventTime; }
            set { _currentEventTime = value; }
        }

        #endregion // ----- Public Properties -----

        #region ----- Private Methods -----

        /// <summary>
        /// Copies the cursor into the Previously fields before building the request, so the next
        /// reply can be compared with what was asked for. Each call adds one to RetryCount.
        /// </summary>
        private void SendLogRequestPacket()
        {
            this.PreviouslyRequestedEventTime = this.CurrentEventTime;
            this.PreviouslyRequestedEventSequence = this.CurrentEventSequence;

            this.PacketToSend = new LogRetrievePacket(this.Device, this.CurrentEventTime, this.CurrentEventSequence);
            this.ReceiveTimeout = NetworkSettingsProvider.Settings.LogRequestTimeoutInMilliseconds;
            this.ResponseRequired = true;
            this.RetryCount++;
        }

        /// <summary>
        /// Accepts a reply only if it has entry sections and a sequence section, and that sequence
        /// number is one more than the cursor or the cursor is still 0. Example: with the cursor at
        /// 41, only a reply numbered 42 is taken. The accepted packet is written back to
        /// PacketReceived.
        /// </summary>
        private bool HandleLoggedEventPacketPacketResponse(LoggedEventPacket replyPacket)
        {
            if (replyPacket != null && replyPacket.LogEntrySections != null && replyPacket.SequenceNumberSection != null &&
                (replyPacket.SequenceNumberSection.SequenceNumber == this.CurrentEventSequence + 1u || this.CurrentEventSequence == 0u))
            {
                this.PacketReceived = replyPacket;
                return true;
            }

            return false;
        }


        #endregion // ----- Private Methods -----

        #region ----- NetworkAction Related -----
        /// <summary>
        /// Each pass acts on the state and checks the retry limit. It then registers the action for
        /// transmit and waits on WaitHandle for up to ReceiveTimeout milliseconds before the next
        /// pass reads PacketReceived.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while (this._logRequestState != DeviceLogRequestActionState.Done)
            {
                switch (this._logRequestState)
                {
                    case DeviceLogRequestActionState.WaitingToExecute:
                        this.ResetRetryCounter();
                        // Only the "after" mode moves the cursor to the latest point; the "before"
                        // modes keep the current cursor, which is epoch and 0 on the first pass.
                        switch (this._logRequestType)
                        {
                            case LogRequestTypes.LogsAfterSpecifiedDateAndSequence:
                                this.CurrentEventSequence = this.LatestEventSequence;
                                this.CurrentEventTime = this.LatestEventTime;
                                break;
                            case LogRequestTypes.LogsBeforeSpecifiedDateAndSequence:
                            case LogRequestTypes.LogsBeforeAndAfterSpecifiedDateAndSequence:
                                break;
                        }
                       
                        this.ResetRetryCounter();
                        this.SendLogRequestPacket();

                        this.ChangeDeviceLogRequestActionState(DeviceLogRequestActionState.WaitingForReply);
                        break;

                    case DeviceLogRequestActionState.WaitingForReply:
                        if (this.PacketReceived != null)
                        {
                            if (this.PacketReceived is LoggedEventPacket)
                            {
                                if (this.HandleLoggedEventPacketPacketResponse((LoggedEventPacket)this.PacketReceived))
                                {
                                    LoggedEventPacket tmpPacket = (LoggedEventPacket)this.PacketReceived;

                                    if (tmpPacket.LogEntrySections.Count > 0)
                                    {
                                        // Restarting from epoch and 0 lets the entry with the
                                        // highest sequence win. Example: entries numbered 42, 43
                                        // and 44 leave the cursor at 44, with that entry's time.
                                        this.CurrentEventTime = KermitTime.TheEpoch;
                                        this.CurrentEventSequence = 0;
                                        foreach (LogEntrySection tmpLogEntrySection in tmpPacket.LogEntrySections)
                                        {
                                            if (tmpLogEntrySection.SequenceNumber > this.CurrentEventSequence)
                                            {
                                                this.CurrentEventTime = tmpLogEntrySection.TimeOfEntryAsDateTime;
                                                this.CurrentEventSequence = tmpLogEntrySection.SequenceNumber;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no entries the cursor stays where it was; the
                                        // thread waits on WaitHandle for up to
                                        // LogRequestDeviceBusyTimeoutInMilliseconds before the
                                        // same cursor is requested again.
                                        this.WaitHandle.WaitOne(NetworkSettingsProvider.Settings.LogRequestDeviceBusyTimeoutInMilliseconds);
                                    }


                                    // A reply that leaves the cursor where the last request put it
                                    // counts as a stall; any movement clears the count.
                                    if (this.PreviouslyRequestedEventTime == this.CurrentEventTime && this.PreviouslyRequestedEventSequence == this.CurrentEventSequence)
                                    {
                                        this._logRequestLoopCounter++;
                                    }
                                    else
                                    {
                                        this._logRequestLoopCounter = 0;

                                        if (this._logRequestType == LogRequestTypes.LogsBeforeSpecifiedDateAndSequence ||
                                            this._logRequestType == LogRequestTypes.LogsBeforeAndAfterSpecifiedDateAndSequence)
                                        {
                                            // Only sequence numbers are compared here, not times;
                                            // reaching the earliest sequence completes the
                                            // "before" part.
                                            if (this.CurrentEventSequence >= this.EarliestEventSequence)
                                            {

                                                switch (this._logRequestType)
                                                {
                                                    case LogRequestTypes.LogsBeforeSpecifiedDateAndSequence:
                                                        this.ResetRetryCounter();

                                                        this.ChangeDeviceLogRequestActionState(DeviceLogRequestActionState.Done);
                                                        this.SetStatusBit(NetworkActionStatus.Finished);
                                                        break;
                                                    case LogRequestTypes.LogsBeforeAndAfterSpecifiedDateAndSequence:
                                                        // Switches to "after" mode, and continue goes
                                                        // straight back to the top of the loop, skipping the
                                                        // retry check and the wait, so WaitingToExecute sets
                                                        // the cursor to the latest point and sends at once.
                                                        this._logRequestType = LogRequestTypes.LogsAfterSpecifiedDateAndSequence;
                                                        this.ChangeDeviceLogRequestActionState(DeviceLogRequestActionState.WaitingToExecute);
                                                        continue;
                                                    case LogRequestTypes.LogsAfterSpecifiedDateAndSequence:
                                                    default:
                                                        break;
                                                }


                                            }
                                           
                                        }
                                       
                                    }
                                     // Here is where we stop this madness
                                    if (this._logRequestLoopCounter > MaxLogRequestLoopCount)
                                    {
                                        // Pushing RetryCount past the limit lets the retry check
                                        // below end the action, marking FailedTooManyRetries
                                        // unless FailedDestinationOffline is already set.
                                        this.RetryCount = NetworkSettingsProvider.Settings.DefaultRetryLimit + 1;
                                    }
                                    else
                                    {
                                        // The retry count starts over for the next page, so only
                                        // failures on the same page add up.
                                        this.ResetRetryCounter();
                                        this.SendLogRequestPacket();
                                    }
                                }
                                else
                                {
                                    // A reply that fails the checks is answered by resending the
                                    // same cursor without resetting RetryCount, so it counts as a
                                    // failed try.
                                    this.SendLogRequestPacket();
                                }
                            }
                            else if (this.PacketReceived is LogEmptyPacket)
                            {
                                // No more entries: the action finishes without any failure bit.
                                this.ResetRetryCounter();
                                this.ChangeDeviceLogRequestActionState(DeviceLogRequestActionState.Done);
                                this.SetStatusBit(NetworkActionStatus.Finished);
                            }
                        }
                        else
                        {
                            // No reply was stored, so the same cursor is resent, and this counts
                            // towards the retry limit.
                            this.SendLogRequestPacket();
                        }

                        break;

                    case DeviceLogRequestActionState.Aborting:
                        // Sets Finished with no failure bit and leaves the state at Aborting; the
                        // IsFinished check below then returns.
                        NetworkServiceConsole.LogToConsole(this, "Aborted log action for " + this.Device.ToString());
                        this.SetStatusBit(NetworkActionStatus.Finished);
                        break;
                }

                if (this.RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {

                    NetworkServiceConsole.LogToConsole(this, "Log Request for: " + this.Device.ToString() + " ended up failing due to retries... " + this.Status.ToString());
                    this.ChangeDeviceLogRequestActionState(DeviceLogRequestActionState.Done);

                    if (this.IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                    {
                        this.SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    }

                    this.SetStatusBit(NetworkActionStatus.Finished);

                }

                if (this.IsFinished)
                {
                    return;
                }

                Services.NetworkService.RegisterTransmitAction(this);
                this.WaitHandle.WaitOne(ReceiveTimeout, false);

                // Under actionLock, a missing reply while one is required is reported to the
                // network service as a timeout.
                lock (this.actionLock)
                {
                    if (this.ResponseRequired && this.PacketReceived == null)
                    {
                        Services.NetworkService.ReceiveActionTimedout(this);
                    }
                }
            }
        }
        /// <summary>
        /// Takes LoggedEventPacket or LogEmptyPacket from the target device only. TryEnter does not
        /// wait, so a packet that arrives while the state machine holds actionLock is refused and
        /// false is returned.
        /// </summary>
        internal override bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            if (packet is LoggedEventPacket || packet is LogEmptyPacket)
            {
                if (sourceDevice == this.Device && System.Threading.Monitor.TryEnter(actionLock))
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

        private void ChangeDeviceLogRequestActionState(DeviceLogRequestActionState newState)
        {
            this._logRequestState = newState;
        }


        #endregion // ----- NetworkAction Related -----

        #region ----- Interface Methods -----

        /// <summary>
        /// Switches to Aborting in any state, even after Done, and sets WaitHandle so a pending
        /// wait ends early.
        /// </summary>
        public void Abort()
        {
            this.ChangeDeviceLogRequestActionState(DeviceLogRequestActionState.Aborting);
            WaitHandle.Set();
        }

        #endregion // ----- Interface Methods -----

    }
}
