using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services.LiveControl;
using Teltetia.Network.Settings;

namespace Teltetia.Network.Services
{
    /// <summary>
    /// Live Control Service.
    /// 
    /// This service is responsible for the sending of live control messages to Config server.
    /// In this service the sending of multiple live control messages of the same sort and same value can be control, avoiding
    /// a constant burden on the underlying client.
    /// </summary>
    public static class LiveControlService
    {
        static bool _initialised = false;
        /// <summary>
        /// The live control transmission list.
        /// Keeps track of all live controls and their update times.
        /// </summary>
        static List<LiveControlTransmitData> _liveControlTransmissionList;

        /// <summary>
        /// Object used for locking purposes.
        /// </summary>
        static object _liveControlServiceTimerLockObject;

        /// <summary>
        /// The live control service timer.  Used as a threshold value
        /// to prevent too many messages sent in too short amount of time.
        /// </summary>
        static System.Timers.Timer _liveControlServiceTimer;

        /// <summary>
        /// Live Control Timer Counter
        /// </summary>
        static int liveControlTimerCounter = 1;

        // ===============================================================
        #region Service Methods

        /// <summary>
        /// Initialises the service.
        /// </summary>
        internal static void InitialiseService()
        {
            // Repeated calls do nothing, so the handlers are never subscribed twice.
            if (!_initialised)
            {
                _liveControlServiceTimerLockObject = new object();
                _liveControlTransmissionList = new List<LiveControlTransmitData>();

                // The period comes from the network settings when the service is initialised; a
                // change to that setting takes effect only after a restart.
                _liveControlServiceTimer = new System.Timers.Timer((double)NetworkSettingsProvider.Settings.LiveControlServiceTimerPeriodInMilliseconds);
                // AutoReset keeps the timer firing until the tick finds an empty list and stops
                // it.
                _liveControlServiceTimer.AutoReset = true;
                _liveControlServiceTimer.Elapsed += OnLiveControlServiceTimerElapsed;

                ConfigServerService.ConfigServiceStateChanged += OnConfigServiceStateChanged;
                NetworkService.NetworkRestricted += OnNetworkRestricted;

                _initialised = true;
            }
        }

        /// <summary>
        /// Finalises the service.
        /// </summary>
        internal static void FinaliseService()
        {
            if (_initialised)
            {
                ConfigServerService.ConfigServiceStateChanged -= OnConfigServiceStateChanged;
                NetworkService.NetworkRestricted -= OnNetworkRestricted;

                // Taken so a tick that is already running finishes before the timer is disposed
                // and the list cleared.
                lock (_liveControlServiceTimerLockObject)
                {
                    _liveControlServiceTimer.Stop();
                    _liveControlServiceTimer.Dispose();
                    
                    lock (_liveControlTransmissionList)
                    {
                        _liveControlTransmissionList.Clear();
                    }
                }
                // Cleared last, after the timer is stopped and the list emptied, so Initialised
                // stays true until teardown is done.
                _initialised = false;
            }
        }

        /// <summary>
        /// Restarts the service by finalising the service and the initialising.
        /// </summary>
        internal static void RestartService()
        {
            // Finalise is skipped when not initialised, because its lock object and timer may not
            // exist yet.
            if (_initialised)
            {
                FinaliseService();
            }
            InitialiseService();
        }

        // ---------------------------------------------------------------
        /// <summary>
        /// Gets a value indicating whether this instance is initialised.
        /// </summary>
        /// <value><c>true</c> if initialised; otherwise, <c>false</c>.</value>
        internal static bool Initialised
        {
            get { return _initialised; }
        }
        #endregion // Method
        // ===============================================================

        // ===============================================================
        #region Private Methods

        /// <summary>
        /// Called when [network restricted].
        /// 
        /// When network is restricted it means that the service should clear out all stored
        /// values about required live controls.
        /// </summary>
        static void OnNetworkRestricted(object sender, EventArgs e)
        {
            // Pending entries are dropped without being sent; their controls keep
            // IsDeviceLiveControlUpdated as false.
            lock (_liveControlServiceTimerLockObject)
            {
                lock (_liveControlTransmissionList)
                {
                    _liveControlTransmissionList.Clear();
                }
            }
        }

        /// <summary>
        /// Called when [config service state changed].
        /// 
        /// This method is special because typically this message will init the first creation of
        /// the live window and that should rest the counters so that the first messages are processed
        /// in a very orderly fashion.  Thus the service is re-initialised.
        /// </summary>
        static void OnConfigServiceStateChanged(object sender, EventArgs e)
        {
            // Only the Compiled state restarts the service; a restart clears every pending entry
            // and builds a new empty list and a new stopped timer.
            if (ConfigServerService.State == ConfigState.Compiled)
            {
                // RestartService calls FinaliseService, which unsubscribes this handler while it
                // is running and then subscribes it again in InitialiseService.
                RestartService();
            }
        }

        /// <summary>
        /// Called when the timer is up.
        /// Goes through each live control storage item that is not yet processed and assigns
        /// the value to the live control if time is up.
        /// </summary>
        static void OnLiveControlServiceTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // TryEnter rather than lock: if a previous tick, FinaliseService or
            // OnNetworkRestricted holds the lock, this tick is skipped instead of queuing up
            // behind it, so overlapping Elapsed callbacks from the thread pool never process the
            // list twice.
            if (System.Threading.Monitor.TryEnter(_liveControlServiceTimerLockObject))
            {
                List<LiveControlTransmitData> transmitCompleteList = new List<LiveControlTransmitData>();

                // The list itself is the lock used by the public Update and Remove methods, so
                // taking it here keeps callers from adding or removing entries while the list is
                // walked and pruned.
                lock (_liveControlTransmissionList)
                {
                    foreach (var pendingLiveControl in _liveControlTransmissionList)
                    {
                        // Only entries whose transmit time has passed are sent; the rest stay
                        // queued for a later tick, which is what spreads repeated changes over
                        // time.
                        if (pendingLiveControl.TransmitTime < DateTime.Now)
                        {
                            // The action reads the config block held in the queued entry at send
                            // time, so a control changed several times while queued is sent once
                            // with its latest block.
                            new LiveControlSetAction(pendingLiveControl.WorldId,
                                pendingLiveControl.DestinationDevice,
                                pendingLiveControl.LiveControlConfigBlock).ExecuteAsync();

                            // Indicate that the remote device has been updated.
                            //
                            pendingLiveControl.LiveControl.IsDeviceLiveControlUpdated = true;

                            // Add to complete list
                            //
                            transmitCompleteList.Add(pendingLiveControl);
                        }
                    }
                    // Remove transmit complete elements from list
                    //
                    foreach (var element in transmitCompleteList)
                    {
                        // Removal happens after the foreach because changing a List while
                        // enumerating it throws InvalidOperationException.
                        _liveControlTransmissionList.Remove(element);
                    }

                    // If liveControlTransmissionList is zero length, stop the timer.
                    // Otherwise keep it running and wait for data to be available.
                    //
                    if (_liveControlTransmissionList.Count == 0)
                    {
                        // Stopping here is undone by UpdateLiveControlValue, which restarts the
                        // timer when it queues a new entry, so an idle service does not tick.
                        _liveControlServiceTimer.Stop();
                    }                    
                    
                    // We will continue to process messages until the list is empty.
                    // This is done in the hope that the Ethernet will become ready by then.
                    //
                    liveControlTimerCounter++;
                }
                // Released by hand because TryEnter is not a lock statement; an exception thrown
                // above would leave this monitor held and every later tick would be skipped.
                System.Threading.Monitor.Exit(_liveControlServiceTimerLockObject);
            }
        }
        #endregion // Method
        // ===============================================================

        // ===============================================================
        #region Public Methods

        /// <summary>
        /// Removes an existing live control transmit data from the list of live control pending transmissions.
        /// </summary>
        /// <param name="worldId">The world id.</param>
        /// <param name="device">The device.</param>
        /// <param name="controlType">Type of the control.</param>
        /// <param name="channel">The channel.</param>
        public static void RemoveLiveControlTransmitData(byte worldId, DeviceTypeId device, LiveControlType controlType, int channel)
        {
            // Only the first matching entry is removed; the add path never queues duplicates, so
            // there is at most one.
            lock (_liveControlTransmissionList)
            {
                LiveControlTransmitData itemToRemove = null;

                foreach (var control in _liveControlTransmissionList)
                {
                    if (control.IsSameLiveControl(controlType, channel, worldId, device))
                    {
                        itemToRemove = control;
                        break;
                    }
                }
                if (itemToRemove != null)
                {
                    _liveControlTransmissionList.Remove(itemToRemove);
                }
            }
        }

        /// <summary>
        /// Adds a live control transmit data to the queue of items to be submitted to Config server.
        /// </summary>
        /// <param name="worldId">The world id.</param>
        /// <param name="device">The device.</param>
        /// <param name="liveControl">The live control.</param>
        /// <param name="controlType">Type of the control.</param>
        /// <param name="channel">The channel.</param>
        public static void UpdateLiveControlValue(byte worldId, DeviceTypeId device, ILiveController liveControl, LiveControlType controlType, int channel)
        {
            // Nothing is queued and the control's updated flag is left as it is while security is
            // not verified.
            if (!NetworkService.IsSecurityVerified)
            {
                NetworkServiceConsole.LogToConsole(typeof(LiveControlService), "LCS: NS Not Verified: Ignoring Live Control TX... UpdateLiveControlValue");
                return;
            }

            // This lock is on the list, not on the timer lock object, so it can run while a tick
            // is in progress and waits only for the tick's inner list section.
            lock (_liveControlTransmissionList)
            {
                // Check to see if a pending transmission of the same type, channel
                // and device is already in this list.
                // If so then nothing more needs to be queued.
                //
                bool found = false;

                foreach (var control in _liveControlTransmissionList)
                {
                    // At most one entry is kept per control type, channel, world and device, so
                    // repeated changes while one is pending add nothing new to the queue.
                    if (control.IsSameLiveControl(controlType, channel, worldId, device))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    _liveControlTransmissionList.Add(
                        new LiveControlTransmitData(liveControl, controlType, channel, worldId, device));

                    // Indicate that this live control on this device is now out of date with the remote device.
                    // This value is used to show the user that there are outstanding values to be sent.
                    //
                    liveControl.IsDeviceLiveControlUpdated = false;

                    // if timer is off, start it.
                    //
                    if (!_liveControlServiceTimer.Enabled)
                    {
                        _liveControlServiceTimer.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Updates the live control value immediately.
        /// This is ment as an override to the normal timed update method.
        /// Use with caution.
        /// </summary>
        /// <param name="worldId">The world id.</param>
        /// <param name="device">The device.</param>
        /// <param name="liveControlConfigBlock">The live control configuration block.</param>
        public static void UpdateLiveControlValueImmediately(byte worldId, DeviceTypeId device, ConfigBlockLiveControl liveControlConfigBlock)
        {
            if (!NetworkService.IsSecurityVerified)
            {
                NetworkServiceConsole.LogToConsole(typeof(LiveControlService), "LCS: NS Not Verified: Ignoring Live Control TX... UpdateLiveControlValue");
                return;
            }
            // This bypasses the queue and does not remove any pending entry for the same control,
            // so that entry may still be sent later by the timer.
            new LiveControlSetAction(worldId, device, liveControlConfigBlock).ExecuteAsync();
        }

        /// <summary>
        /// Sends all live control values for device to Config server.
        /// Specific controls can be sent (read, read many) or all can be sent.
        /// </summary>
        /// <param name="worldId">The world id.</param>
        /// <param name="device">The device.</param>
        /// <param name="blockList">The block list.</param>
        /// <param name="dialog">The dialog.</param>
        /// <param name="minActionTime">The minimum action time which defines how long the sending process of messages
        /// should take place in the background while the UI is locked (invisible modal form).</param>
        public static void SendAllLiveControlValuesForDevice(byte worldId, DeviceTypeId device, List<Network.Config.ConfigBlockLiveControl> blockList, ILiveControlDialog dialog, int minActionTime)
        {
            if (!NetworkService.IsSecurityVerified)
            {
                NetworkServiceConsole.LogToConsole(typeof(LiveControlService), "LCS: NS Not Verified: Ignoring Live Control TX... SendLiveControlValues");
                return;
            }
            // The dialog data object owns the set action and runs it over at least minActionTime;
            // this method returns without waiting for the result.
            LiveControlDialogSendData dialogData = new LiveControlDialogSendData(dialog, 
                new LiveControlSetAction(worldId, 
                device, blockList), minActionTime);
            dialogData.StartAction();
        }

        /// <summary>
        /// Requests all live control values for device from Config server.
        /// </summary>
        /// <param name="worldId">The world id.</param>
        /// <param name="device">The device.</param>
        /// <param name="blockList">The block list.</param>
        /// <param name="dialog">The dialog.</param>
        /// <param name="minActionTime">The minimum action time which defines how long the sending process of messages
        /// should take place in the background while the UI is locked (invisible modal form).</param>
        public static void RequestAllLiveControlValuesForDevice(byte worldId, DeviceTypeId device, List<ConfigBlockLiveControl> blockList, ILiveControlDialog dialog, int minActionTime)
        {
            if (!NetworkService.IsSecurityVerified)
            {
                NetworkServiceConsole.LogToConsole(typeof(LiveControlService), "LCS: NS Not Verified: Ignoring Live Control Request... ");
                return;
            }
            // Note: LiveControlRequestAction will prevent the request for complex controls
            //
            LiveControlDialogRequestData dialogData = new LiveControlDialogRequestData(dialog,
                new LiveControlRequestAction(worldId, device, blockList), minActionTime);
            dialogData.StartAction();
        }

        /// <summary>
        /// Can the control of type device the live control given, send a live control TX?
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns></returns>
        public static bool CanControlSendLiveControl(ILiveController control)
        {
            bool deviceAllowed = false;
            // A control with TX turned off is refused before its device is looked up.
            if (!control.LiveControlTxEnabled)
                return false;

            // Device types not listed below fall to default and may never send live controls.
            switch (control.GetLiveControlDevice().DeviceType)
            {
                case DeviceType.DS4:
                case DeviceType.WS4:
                case DeviceType.DS10:
                case DeviceType.WS10:
                case DeviceType.ANC:
                case DeviceType.VI6:
                case DeviceType.VO4:
                case DeviceType.VO4e:
                case DeviceType.VA8600:
                case DeviceType.VA4030:
                case DeviceType.VA2060:
                case DeviceType.VI8:
                case DeviceType.VoIP1:
                case DeviceType.POTS1:
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    deviceAllowed = true;
                    break;

                default:
                    deviceAllowed = false;
                    break;
            }

            // A device id of zero or below is refused even for an allowed type.
            if (deviceAllowed && control.GetLiveControlDevice().DeviceId > 0)
            {
                return true;
            }
            return false;
        }
        #endregion // Method
        // ===============================================================
    }
}
