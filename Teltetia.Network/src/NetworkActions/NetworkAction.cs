/*
 * Base class for one network exchange with a device. It holds the packet to send, the packet
 * received, a receive timeout, a retry count and a word of NetworkActionStatus flag bits. Execute
 * calls RunThread directly, which marks the action Started and runs the subclass's
 * RunNetworkActionStateMachine. Subclasses take replies in AttemptToProcessResponsePacket and
 * share actionLock with it. SetStatusBit adds bits, marks devices offline when
 * FailedDestinationOffline is set, and raises ProgressChanged when the status changes.
 */
using System;

using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Threading;


namespace Teltetia.Network.NetworkActions
{
    public abstract class NetworkAction : NetworkThread
    {
        #region ----- Member Data -----

        /// <summary>
        /// Shared by the state machine and the code that delivers replies; subclasses take it with
        /// TryEnter on delivery and with lock for their timeout check.
        /// </summary>
        protected object actionLock = new Object();
        private bool _supressProgressChangedEvents;
        private bool _responseRequired;
        private int _receiveTimeout;
        private int _percentComplete;
        private int _retryCount;

        private byte _world;
        private BaseKermitPacket _packetToSend;
        private BaseKermitPacket _receivedPacket;
      
        private NetworkActionStatus _status = NetworkActionStatus.Initialised;
        private string _statusString = "empty";
        /// <summary>
        /// Reset when the action starts running, and passed as the time when devices in a discovery
        /// request are marked offline.
        /// </summary>
        private DateTime _timeActionStarted = DateTime.Now;

        #endregion

        #region ----- Events -----

        public event ProgressChangedHandler ProgressChanged;

        #endregion

        #region ----- Contructors -----

        protected NetworkAction() : base()
        {
        }

        #endregion

        #region ----- Public Properties -----

        public bool ResponseRequired
        {
            get { return _responseRequired; }
            
            protected set { _responseRequired = value; }
        }

        internal int ReceiveTimeout
        {
            get { return _receiveTimeout; }
            set { _receiveTimeout = value; }
        }

        /// <summary>
        /// Setting a non-null packet also sets WaitingToSend; setting null leaves the bits as they
        /// are.
        /// </summary>
        public BaseKermitPacket PacketToSend
        {
            get { return _packetToSend; }
            protected set
            {
                _packetToSend = value;

                if (_packetToSend != null)
                {
                    SetStatusBit(NetworkActionStatus.WaitingToSend);
                }
            }
        }

        internal BaseKermitPacket PacketReceived
        {
            get { return _receivedPacket; }
            set { _receivedPacket = value; }
        }

        public int RetryCount
        {
            get { return _retryCount; }
            protected set { _retryCount = value; }
        }

        public int PercentageComplete
        {
            get { return _percentComplete; }
            
            // Raises ProgressChanged only when the value actually changes.
            protected set
            {
                if (_percentComplete != value)
                {
                    _percentComplete = value;
                    OnProgressChanged();
                }
            }
        }

        public byte World
        {
            get { return _world; }
            protected set { _world = value; }
        }

        public string StatusString
        {
            get { return _statusString; }
            set { _statusString = value; }
        }

        protected NetworkActionStatus Status
        {
            get { return _status; }
            
            set { _status = value; }
        }

        /// <summary>
        /// Throws NotSupportedException for an action that was run asynchronously; otherwise
        /// returns the current status bits.
        /// </summary>
        public NetworkActionStatus StatusForSynchronousActions
        {
            get {
                if (_wasRunAsynchronously)
                {
                    throw new NotSupportedException("Only synchronous actions support their status being checked using this property!!");
                }
                else
                {
                    return Status;
                }
            }
        }

        internal bool IsFinished
        {
            get { return IsActionFinished(Status); }
        }

        internal bool IsWaitingForResponse
        {
            get { return IsStatusBitSet(Status, NetworkActionStatus.WaitingForResponse); }
        }

        internal bool IsWaitingToSend
        {
            get { return IsStatusBitSet(Status, NetworkActionStatus.WaitingToSend); }
        }
        #endregion

        #region ----- Public Methods -----

        /// <summary>
        /// RunThread(null) only returns after RunNetworkActionStateMachine does, so the whole
        /// action runs inside this call.
        /// </summary>
        public virtual void Execute()
        {
            CheckToSeeIfActionCanBeExecuted();

            RunThread(null);
        }
        #endregion

        #region ----- Protected/Internal/Private Methods -----

        /// <summary>
        /// Any exception is logged, reported and rethrown, so CleanupEventWaitHandle runs only
        /// after a normal return.
        /// </summary>
        protected override void RunThread(object state)
        {
            base.RunThread(state);

            try
            {
                if (state != null)
                {
                    base.RunThread(state);
                }

                Status |= NetworkActionStatus.Started;

                _timeActionStarted = DateTime.Now;

                RunNetworkActionStateMachine();
            }

            catch (Exception ex)
            {
                NetworkServiceConsole.LogToConsole(this, ex.ToString());
                NetworkServiceConsole.ReportUnhandledBackgroundThreadException(ex);
                throw;
            }

            this.CleanupEventWaitHandle();
        }

        /// <summary>
        /// The default accepts every packet; actions that wait for replies override it to filter by
        /// packet type and source device.
        /// </summary>
        internal virtual bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
        {
            return true;
        }
        
        protected virtual void RunNetworkActionStateMachine()
        {

        }

        /// <summary>
        /// Nothing is raised while _thread is null or while UpdateProgressAndSetStatusBit has
        /// events suppressed.
        /// </summary>
        protected void OnProgressChanged()
        {
            if(ProgressChanged != null && _thread != null && !_supressProgressChangedEvents)
            {
                ProgressChanged(this, Status, PercentageComplete, StatusString);
            }
        }

        protected void ResetRetryCounter()
        {
            this.RetryCount = 0;
        }

        /// <summary>
        /// True when any of the given bits is set; for example, Finished | Failed gives true if
        /// either one is set.
        /// </summary>
        protected bool IsStatusBitSet(NetworkActionStatus status)
        {
            if (((int)Status & (int)status) > 0)
            {
                return true;
            }

            return false;
        }

        protected bool IsStatusBitClear(NetworkActionStatus status)
        {
            return !this.IsStatusBitSet(status);
        }

        /// <summary>
        /// Setting FailedDestinationOffline also marks devices offline: every device in a discovery
        /// request's list, using the action's start time, or otherwise the packet's destination
        /// device when it is not the default value.
        /// </summary>
        internal void SetStatusBit(NetworkActionStatus status)
        {
            NetworkActionStatus tmpComparisonStatus = status;

		    // Things have failed, so we need to mark the device as offline
            if (status == NetworkActionStatus.FailedDestinationOffline && this.PacketToSend != null)
            {
                if (this.PacketToSend is Protocols.DiscoveryProtocol.DiscoveryRequestPacket)
                {
                    Protocols.DiscoveryProtocol.DiscoveryRequestPacket tmpDiscoveryPacket = this.PacketToSend as Protocols.DiscoveryProtocol.DiscoveryRequestPacket;

                    if (tmpDiscoveryPacket.DeviceListSection != null)
                    {
                        Services.DiscoveryService.MarkDevicesAsOffline(this.World, tmpDiscoveryPacket.DeviceListSection.DeviceList, this._timeActionStarted);
                    }
                }
                else if (this.PacketToSend.DestinationDevice != default(DeviceTypeId))
                {
                    Services.DiscoveryService.MarkDeviceAsOffline(this.World, this.PacketToSend.DestinationDevice);
                }   
            }

            Status |= status;

            // Compares the bits just passed with the whole status, both without the Percentages
            // bits, so an event fires unless the status now equals exactly those bits. Example:
            // setting Initialised on a status of only Initialised raises nothing, while setting
            // Finished on a status that already has Started raises an event.
            if (this.HasProgressRelatedStatusFieldChanged(tmpComparisonStatus, this.Status))
            {
                this.OnProgressChanged();
            }
        }

        protected bool HasProgressRelatedStatusFieldChanged(NetworkActionStatus oldStatus, NetworkActionStatus newStatus)
        {
            oldStatus = (NetworkActionStatus)((int)oldStatus & ~(int)NetworkActionStatus.Percentages);
            newStatus = (NetworkActionStatus)((int)newStatus & ~(int)NetworkActionStatus.Percentages);

            return !(oldStatus == newStatus);
        }

        /// <summary>
        /// Clears the given bits without raising ProgressChanged.
        /// </summary>
        internal void ClearStatusBit(NetworkActionStatus status)
        {
            Status = (NetworkActionStatus)((int)Status & ~(int)status);
        }

        /// <summary>
        /// Suppresses the events from SetStatusBit and from the PercentageComplete setter, so that
        /// a single ProgressChanged is raised after both updates.
        /// </summary>
        protected void UpdateProgressAndSetStatusBit(int percentageComplete, NetworkActionStatus status)
        {
            _supressProgressChangedEvents = true;

            SetStatusBit(status);

            PercentageComplete = percentageComplete;

            _supressProgressChangedEvents = false;

            OnProgressChanged();
        }
        
        protected void RemoveEventHandlers()
        {
            ProgressChanged = null;
        }

        #endregion

        #region ----- Private Static Methods -----

        private static bool IsStatusBitSet(NetworkActionStatus status, NetworkActionStatus bit)
        {
            if (((int)status & (int)bit) > 0)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region ----- Interface Methods -----

        public static bool IsActionFinished(NetworkActionStatus status)
        {
            return IsStatusBitSet(status, NetworkActionStatus.Finished);
        }

        /// <summary>
        /// True when none of Failed, FailedDestinationOffline or FailedTooManyRetries is set;
        /// Finished is not checked, so an unfinished action also passes.
        /// </summary>
        public static bool WasActionSuccessful(NetworkActionStatus status)
        {
            return  !IsStatusBitSet(status, NetworkActionStatus.Failed) && 
                    !IsStatusBitSet(status, NetworkActionStatus.FailedDestinationOffline) &&
                    !IsStatusBitSet(status, NetworkActionStatus.FailedTooManyRetries);
        }

        /// <summary>
        /// Active means Started has been set, whether or not Finished has been set too.
        /// </summary>
        public static bool IsActionActive(NetworkActionStatus status)
        {
            return IsStatusBitSet(status, NetworkActionStatus.Started);
        }
        #endregion
    }
}
