/*
 * Runs live control reads and writes on behalf of a dialog, and holds pending live control
 * transmissions. LiveControlDialogRequestData and LiveControlDialogSendData each wrap one network
 * action. StartAction subscribes to NetworkService.NetworkRestricted and to the action's events,
 * then runs the action asynchronously. Block events become per-block OK or failed notifications to
 * the dialog, and the finished status produces a completion notification after the run is padded
 * to MinimumActionTime. Once the network is restricted, the action is aborted and later dialog
 * notifications are suppressed. LiveControlTransmitData pairs a destination world and device with
 * either a ready config block or a controller and channel from which the block is built on first
 * read.
 */
namespace Teltetia.Network.Services.LiveControl
{
    using System;
    using System.Collections.Generic;

    using Teltetia.Devices;
    using Teltetia.Network.NetworkActions;

    using Teltetia.Network.LiveControl;
    using Teltetia.Network.Config;

    internal class LiveControlDialogRequestData
    {
        // Private objects.
        private object _requestDataLock = new object();
        /// <summary>
        /// Set only by OnNetworkRestricted, and read under _requestDataLock before each dialog
        /// notification.
        /// </summary>
        private bool _networkRestricted;
        /// <summary>
        /// True from StartAction's subscription until the handler is removed. It stops
        /// RemoveNetworkRestrictedEventHandler from unsubscribing twice when both the finish path
        /// and the restriction path call it.
        /// </summary>
        private bool _eventHandlerAttached;
        private LiveControlRequestAction _requestAction;
        private ILiveControlDialog _owningDialog;
        /// <summary>
        /// Set when the action starts; MinimumActionTime is measured from this point.
        /// </summary>
        private DateTime _startTime;
        private int _minimumActionTime;
        /// <summary>
        /// Marks that a finished status has already been handled. A second finished status is
        /// logged but still processed in full.
        /// </summary>
        private bool _finishedAlready;

        public LiveControlDialogRequestData(ILiveControlDialog owningDialog, LiveControlRequestAction action, int minimumActionTime)
        {
            _owningDialog = owningDialog;
            _requestAction = action;
            _minimumActionTime = minimumActionTime;
        }

        public ILiveControlDialog OwningDialog
        {
            get { return _owningDialog; }
        }

        public int MinimumActionTime
        {
            get 
            { 
                return _minimumActionTime; 
            }
            set
            {
                // Negative values are ignored and the previous value is kept; zero turns the
                // padding off.
                if (value >= 0)
                {
                    _minimumActionTime = value;
                }
            }
        }

        public void StartAction()
        {
            // When the network is already restricted, nothing is subscribed or executed, so the
            // dialog gets no notification at all for this request.
            if (!NetworkService.IsRestricted)
            {
                _eventHandlerAttached = true;
                // Subscribing before ExecuteAsync means that a restriction arriving while the
                // action runs will abort it.
                NetworkService.NetworkRestricted += new EventHandler(OnNetworkRestricted);
                _startTime = DateTime.Now;

                // Register for received events on the requests.
                _requestAction.LiveControlBlocksReceived += new LiveControlBlocksHandler(OnLiveControlBlocksReceived);
                _requestAction.ProgressChanged += new ProgressChangedHandler(OnRequestActionProgressChanged);
                // Both handlers are attached before the action starts, so no early event is
                // missed.
                _requestAction.ExecuteAsync();
            }
        }

        void OnRequestActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // Progress reports that arrive before the action finishes are ignored.
            if (NetworkAction.IsActionFinished(status))
            {
                if (_finishedAlready)
                {
                    NetworkServiceConsole.LogToConsole(this, "CRITICAL ERROR: LiveControlDialogRequestData Request ACTION ALREADY FINISHED!!!!!!!: " + status.ToString());
                }
                _finishedAlready = true;

                LiveControlRequestAction liveControlRequestAction = sender as LiveControlRequestAction;
                bool blockHasBeenReceived;

                // Notify the dialog that some of the requested blocks failed.
                // If there is a partial failure of a list request then we notify that list requests have failed.
                if (!NetworkAction.WasActionSuccessful(status))
                {
                    // Blocks are matched on block type and id only. Example: if A, B and C were
                    // requested and only A arrived, B and C are reported as failed; A was already
                    // reported OK through OnLiveControlBlocksReceived.
                    foreach (ConfigBlockLiveControl requestedBlock in liveControlRequestAction.RequestedLiveControlBlocks)
                    {
                        blockHasBeenReceived = false;
                        foreach (ConfigBlockLiveControl receivedBlock in liveControlRequestAction.ReceivedLiveControlBlocks)
                        {
                            if (receivedBlock.GUID.BlockId.BlockType == requestedBlock.GUID.BlockId.BlockType &&
                                receivedBlock.GUID.BlockId.Id == requestedBlock.GUID.BlockId.Id)
                            {
                                blockHasBeenReceived = true;
                                break;
                            }
                        }

                        // The lock is taken per block, so OnNetworkRestricted can run between
                        // blocks; once it has run, the remaining failures are dropped.
                        lock (_requestDataLock)
                        {
                            // If this is a config block that was requested and not received then we notify a failed reception
                            // of that block to the dialog.
                            if (!_networkRestricted && (blockHasBeenReceived == false) && !_owningDialog.IsDisposed)
                            {
                                _owningDialog.NotifyLiveControlRequestReceivedFailed(requestedBlock);
                            }
                        }
                    }
                }

                if (MinimumActionTime > 0)
                {
                    DateTime currentTime = DateTime.Now;
                    // Clamped at zero in case the clock moved backwards. Example: with
                    // MinimumActionTime 500 and 120 ms elapsed, the callback's thread sleeps 380
                    // ms before completion is reported.
                    int elapsedTime = Math.Max(0, (int)(currentTime - _startTime).TotalMilliseconds);
                    if (elapsedTime < MinimumActionTime)
                    {
                        // The sleep happens outside the lock, so a restriction that arrives during
                        // it still suppresses the completion notification below.
                        System.Threading.Thread.Sleep(MinimumActionTime - elapsedTime);
                    }
                }

                lock (_requestDataLock)
                {
                    // Notify the dialog that the request is completed.
                    if (!_networkRestricted && !_owningDialog.IsDisposed)
                    {
                        _owningDialog.NotifyLiveControlRequestCompletion(liveControlRequestAction.Device);
                    }
                }

                // Remove the network restricted event handler.
                RemoveNetworkRestrictedEventHandler();
            }
        }

        /// <summary>
        /// Forwards each block as received OK. Disposal is checked again for each block, so a
        /// dialog disposed partway through gets no further blocks.
        /// </summary>
        void OnLiveControlBlocksReceived(object src, List<ConfigBlockLiveControl> liveControlBlocks)
        {
            lock (_requestDataLock)
            {
                if (!_networkRestricted)
                {
                    foreach (ConfigBlockLiveControl block in liveControlBlocks)
                    {
                        if (!_owningDialog.IsDisposed)
                        {
                            _owningDialog.NotifyLiveControlRequestReceivedOk(block);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holding _requestDataLock means no notification is in progress while the flag is set. The
        /// nested lock in RemoveNetworkRestrictedEventHandler re-enters the same monitor, which
        /// Monitor allows on the owning thread.
        /// </summary>
        void OnNetworkRestricted(object sender, EventArgs e)
        {
            lock (_requestDataLock)
            {
                _networkRestricted = true;
                _requestAction.Abort();
                RemoveNetworkRestrictedEventHandler();
            }
        }

        private void RemoveNetworkRestrictedEventHandler()
        {
            lock (_requestDataLock)
            {
                if (_eventHandlerAttached)
                {
                    NetworkService.NetworkRestricted -= new EventHandler(OnNetworkRestricted);
                    _eventHandlerAttached = false;
                }
            }
        }
    }


    /// <summary>
    /// Write counterpart of LiveControlDialogRequestData, with the same restriction, padding and
    /// completion handling. It guards notifications with a null check on the dialog instead of a
    /// disposal check, and it keeps no duplicate-finish flag.
    /// </summary>
    internal class LiveControlDialogSendData
    {
        // Private objects.
        private object _sendDataLock = new object();
        private bool _eventHandlerAttached;
        private bool _networkRestricted;
        private LiveControlSetAction _sendAction;
        private Teltetia.Network.LiveControl.ILiveControlDialog _owningDialog;
        private DateTime _startTime;
        private int _minimumActionTime;

        public LiveControlDialogSendData(Teltetia.Network.LiveControl.ILiveControlDialog owningDialog, LiveControlSetAction action, int minimumActionTime)
        {
            _owningDialog = owningDialog;
            _sendAction = action;
            _minimumActionTime = minimumActionTime;
        }

        public Teltetia.Network.LiveControl.ILiveControlDialog OwningDialog
        {
            get { return _owningDialog; }
        }

        public int MinimumActionTime
        {
            get
            {
                return _minimumActionTime;
            }
            set
            {
                if (value >= 0)
                {
                    _minimumActionTime = value;
                }
            }
        }

        public void StartAction()
        {
            // As with the request path, an already restricted network means no action and no
            // notifications.
            if (!NetworkService.IsRestricted)
            {
                _eventHandlerAttached = true;
                NetworkService.NetworkRestricted += new EventHandler(OnNetworkRestricted);
                _startTime = DateTime.Now;

                // Register for received events on the requests.
                _sendAction.LiveControlBlocksSent += new LiveControlBlocksHandler(OnLiveControlBlocksSent);
                _sendAction.ProgressChanged += new ProgressChangedHandler(OnSendActionProgressChanged);
                _sendAction.ExecuteAsync();
            }
        }

        void OnSendActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            LiveControlSetAction liveControlSendAction = sender as LiveControlSetAction;

            if (NetworkAction.IsActionFinished(status))
            {
                lock (_sendDataLock)
                {
                    // Notify the dialog that some of the sent blocks failed.
                    // If there is a partial failure of a list send then we notify that list sends have failed.
                    if (!_networkRestricted && (_owningDialog != null) && !NetworkAction.WasActionSuccessful(status))
                    {
                        // On any unsuccessful finish, every block in the action's list is reported
                        // as failed, with no comparison against the blocks already reported
                        // through OnLiveControlBlocksSent.
                        foreach (ConfigBlockLiveControl sentBlock in liveControlSendAction.LiveControlConfigBlocks)
                        {
                            _owningDialog.NotifyLiveControlSendBlockFailed(sentBlock);
                        }
                    }
                }

                if (MinimumActionTime > 0)
                {
                    DateTime currentTime = DateTime.Now;
                    // Same padding as the request path: with MinimumActionTime 300 and 350 ms
                    // elapsed, there is no sleep.
                    int elapsedTime = Math.Max(0, (int)(currentTime - _startTime).TotalMilliseconds);
                    if (elapsedTime < MinimumActionTime)
                    {
                        System.Threading.Thread.Sleep(MinimumActionTime - elapsedTime);
                    }
                }

                lock (_sendDataLock)
                {
                    // Notify the dialog that the send is completed.
                    if (!_networkRestricted && (_owningDialog != null))
                    {
                        _owningDialog.NotifyLiveControlSendCompletion();
                    }
                }

                // Remove the network restricted event handler.
                RemoveNetworkRestrictedEventHandler();
            }
        }

        /// <summary>
        /// Each sent block is forwarded as OK only while the network is unrestricted and a dialog
        /// is present.
        /// </summary>
        void OnLiveControlBlocksSent(object src, List<ConfigBlockLiveControl> liveControlBlocks)
        {
            lock (_sendDataLock)
            {
                if (!_networkRestricted && (_owningDialog != null))
                {
                    foreach (ConfigBlockLiveControl block in liveControlBlocks)
                    {
                        _owningDialog.NotifyLiveControlSendBlockOk(block);
                    }
                }
            }
        }

        /// <summary>
        /// The abort and the unsubscribe happen under _sendDataLock, so every later notification
        /// sees _networkRestricted set.
        /// </summary>
        void OnNetworkRestricted(object sender, EventArgs e)
        {
            lock (_sendDataLock)
            {
                _networkRestricted = true;
                _sendAction.Abort();
                RemoveNetworkRestrictedEventHandler();
            }
        }

        private void RemoveNetworkRestrictedEventHandler()
        {
            lock (_sendDataLock)
            {
                if (_eventHandlerAttached)
                {
                    NetworkService.NetworkRestricted -= new EventHandler(OnNetworkRestricted);
                    _eventHandlerAttached = false;
                }
            }
        }
    }

    /// <summary>
    /// One pending live control transmission to a world and device, together with the time it
    /// becomes due.
    /// </summary>
    internal class LiveControlTransmitData
    {
        private ConfigBlockLiveControl _liveControlBlock;
        /// <summary>
        /// The due time: construction time plus the transmission period for controller-based
        /// entries, and construction time for block-based ones.
        /// </summary>
        private DateTime _txTime;

        /// <summary>
        /// Public fields. In block-based entries, LiveControl stays null and LiveControlType and
        /// ChannelNumber keep their default values.
        /// </summary>
        public Teltetia.Network.LiveControl.ILiveController LiveControl;
        public byte WorldId;
        public DeviceTypeId DestinationDevice;
        public LiveControlType LiveControlType;
        public int ChannelNumber;

        public LiveControlTransmitData(Teltetia.Network.LiveControl.ILiveController control, 
                                       LiveControlType controlType, 
                                       int channelNumber, 
                                       byte worldId,
                                       DeviceTypeId destinationDevice)
        {
            this.LiveControl = control;
            DestinationDevice = destinationDevice;
            LiveControlType = controlType;
            ChannelNumber = channelNumber;
            WorldId = worldId;
            // Example: with a 100 ms period, an entry built at 10:00:00.000 becomes due at
            // 10:00:00.100.
            _txTime = DateTime.Now.AddMilliseconds(Teltetia.Network.Settings.NetworkSettingsProvider.Settings.LiveControlServiceTransmissionPeriodInMilliseconds);
        }

        public LiveControlTransmitData(ConfigBlockLiveControl liveControlBlock, byte worldId, DeviceTypeId destinationDevice)
        {
            // A ready block is due immediately.
            _txTime = DateTime.Now;
            _liveControlBlock = liveControlBlock;
            DestinationDevice = destinationDevice;
            WorldId = worldId;
        }

        public DateTime TransmitTime
        {
            get { return _txTime; }
        }

        public ConfigBlockLiveControl LiveControlConfigBlock
        {
            get
            {
                // Built lazily from the controller. Once the block is non-null it is cached, so
                // later changes on the controller no longer affect it.
                if ((_liveControlBlock == null) && (this.LiveControl != null))
                {
                    int channel;
                    // Multi-channel controllers use the channel stored in this entry;
                    // single-channel ones are asked for their current channel.
                    if (this.LiveControl.MultiChannelControl)
                    {
                        channel = ChannelNumber;
                    }
                    else
                    {
                        channel = this.LiveControl.GetLiveControlChannel();
                    }

                    // Channel 0 gives null and nothing is cached, so the next read asks the
                    // controller again.
                    if (channel == 0)
                    {
                        _liveControlBlock = null;
                    }
                    // We must use the device rule to create the correct control, as opposed to dispatching to the
                    // destination device.
                    else if (this.LiveControl is Teltetia.Network.LiveControl.IRedundantDeviceLiveController)
                    {
                        Teltetia.Network.LiveControl.IRedundantDeviceLiveController redundantLiveControl = this.LiveControl as Teltetia.Network.LiveControl.IRedundantDeviceLiveController;
                        _liveControlBlock = redundantLiveControl.GetLiveControlConfigBlockForDevice(DestinationDevice, channel);
                    }
                    else
                    {
                        _liveControlBlock = this.LiveControl.GetLiveControlConfigBlock(channel);
                    }
                }

                return _liveControlBlock;
            }
        }

        /// <summary>
        /// Entries are compared by type, channel, world and destination, not by controller
        /// instance. worldId is an int compared against the byte WorldId, so a value above 255
        /// never matches.
        /// </summary>
        public bool IsSameLiveControl(LiveControlType controlType, int channelNumber, int worldId, DeviceTypeId destinationDevice)
        {
            return (LiveControlType == controlType) &&
                   (ChannelNumber == channelNumber) &&
                   (WorldId == worldId) &&
                   (DestinationDevice == destinationDevice);
        }

    }


}
