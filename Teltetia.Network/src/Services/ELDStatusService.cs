using System;
using System.Collections.Generic;
using System.Timers;
using Teltetia.Devices;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.NetworkInterface;
using Teltetia.Network.Services.ELDStatus;
using Teltetia.Network.Settings;

namespace Teltetia.Network.Services
{
    /// <summary>
    /// A service for managing and monitoring the status of ELDs.
    /// This service keeps track of the state of ELDs, handles status updates, and manages the queue of status requests.
    /// </summary>
    public static class ELDStatusService
    {
        /// <summary>
        /// Maximum number of ELD status requests that can be executed at the same time
        /// </summary>
        public static int MaximumSimultaneousELDStatusRequests = NetworkSettingsProvider.Settings.MaximumSimultaneousELDStatusRequests;

        /// <summary>
        /// Duration in milliseconds between checking the status of an ELD
        /// </summary>
        public static int TimeBetweenRefreshingELDStatusInMilliseconds = NetworkSettingsProvider.Settings.TimeBetweenRefreshingELDStatusInMilliseconds;

        /// <summary>
        /// Duration of timer in milliseconds for requesting ELD status information from the devices.
        /// </summary>
        public static int TimeBetweenELDStatusTimerTicksInMilliseconds = NetworkSettingsProvider.Settings.ELDStatusServiceTimerPeriodInMilliseconds;
        /// <summary>
        /// Set only once every handler is subscribed and the queue exists; FinaliseService uses it
        /// to skip a second teardown, and UpdateELDStatus ignores results that arrive after
        /// teardown.
        /// </summary>
        private static bool _initialised = false;
        /// <summary>
        /// Guards the status cache and the initialise/finalise state. It is taken before
        /// _statusRequestLock in InitialiseService, FinaliseService and the timer callback, so any
        /// new code that nests the two locks must keep that order.
        /// </summary>
        private static object _eldServiceLock = new object();
        private static Timer _eldServiceTimer;
        /// <summary>
        /// Outer key is the world number, inner key is the MAC address as text from
        /// MACAddress.ToString, so byte arrays with equal content map to one entry.
        /// </summary>
        private static Dictionary<byte, Dictionary<string, ELD1Status>> _eldStatusByWorld = new Dictionary<byte, Dictionary<string, ELD1Status>>();
        /// <summary>
        /// Null while the service is stopped; every user checks for null under _statusRequestLock
        /// before touching it.
        /// </summary>
        private static List<ELDStatusRequestAction> _currentlyRunningELDRequestActions;
        private static Queue<ELDStatusRequest> _pendingStatusRequestQueue;
        /// <summary>
        /// Guards the pending queue and the running list. The running list is also locked on itself
        /// when changed, always inside this lock.
        /// </summary>
        private static object _statusRequestLock = new object();

        /// <summary>
        /// Event raised when the status of an ELD is updated.
        /// </summary>
        public static event ELDStateUpdatedHandler ELDStateUpdated;

        /// <summary>
        /// Initialises the ELD status service, setting up timers and event handlers.
        /// </summary>
        internal static void InitialiseService()
        {
            // A second call while initialised does nothing, so timer and event handlers are never
            // attached twice.
            if (!_initialised)
            {
                lock (_eldServiceLock)
                {
                    // Clear the ELD status cache
                    _eldStatusByWorld.Clear();
                    // Setup timer for updating the status of ELDs
                    _eldServiceTimer = new Timer(TimeBetweenELDStatusTimerTicksInMilliseconds);
                    // Timer callbacks run on thread-pool threads and can overlap when a tick takes
                    // longer than the period, so the handler takes _eldServiceLock.
                    _eldServiceTimer.Elapsed += OnELDServiceTimerElapsed;
                    _eldServiceTimer.Start();
                    // Initialise the queue for processing ELD status requests
                    lock (_statusRequestLock)
                    {
                        // The queue and running list are created before the network and device
                        // events are subscribed, so requests raised by those events are never
                        // dropped for want of a queue.
                        _pendingStatusRequestQueue = new Queue<ELDStatusRequest>();
                        _currentlyRunningELDRequestActions = new List<ELDStatusRequestAction>();
                    }
                    // Subscribe to device service events and check on any ELDs we know about to get their status
                    NetworkService.NetworkSecurityVerified += OnNetworkServiceSecurityVerified;
                    NetworkService.NetworkRestricted += OnNetworkServiceNetworkRestricted;
                    // Only devices that come online enqueue a request; going offline is picked up
                    // when a later request fails.
                    DeviceService.IdSwitchLessDeviceNetworkStateChanged += OnIdSwitchLessDeviceNetworkStateChanged;
                    _initialised = true;
                }
            }
        }

        /// <summary>
        /// Stops the ELD status service, cleaning up resources and unsubscribing from events.
        /// </summary>
        internal static void FinaliseService()
        {
            // Calling this when not initialised does nothing.
            if (_initialised)
            {
                lock (_eldServiceLock)
                {
                    // Stop the timer
                    _eldServiceTimer.Stop();
                    NetworkService.NetworkSecurityVerified -= OnNetworkServiceSecurityVerified;
                    NetworkService.NetworkRestricted -= OnNetworkServiceNetworkRestricted;
                    // Unsubscribe from events and clear the pending status requests queue
                    DeviceService.IdSwitchLessDeviceNetworkStateChanged -= OnIdSwitchLessDeviceNetworkStateChanged;
                    lock (_statusRequestLock)
                    {
                        // Setting these to null instead of clearing them makes in-flight
                        // completions and late events see a stopped service; every reader checks
                        // for null.
                        _pendingStatusRequestQueue = null;
                        _currentlyRunningELDRequestActions = null;
                    }
                    // Clear the ELD status cache
                    _eldStatusByWorld.Clear();
                    _initialised = false;
                }
            }
        }

        /// <summary>
        /// Restarts the ELD status service by first stopping any previous instance and then initialising it again.
        /// </summary>
        internal static void RestartService()
        {
            // FinaliseService already checks _initialised itself, so this guard only skips a call
            // that would do nothing.
            if (_initialised)
            {
                FinaliseService();
            }
            // Always re-initialise events
            InitialiseService();
        }

        internal static bool Initialised
        {
            get
            {
                return _initialised;
            }
        }

        /// <summary>
        /// Applies one request result to the cache and raises ELDStateUpdated only if something
        /// changed. The event is raised after _eldServiceLock is released, so handlers can call
        /// back into this service.
        /// </summary>
        private static void UpdateELDStatus(byte world, byte[] macAddress, DeviceTypeId device, byte channel, bool hasBeenConnected, bool inFault, bool isOnline)
        {
            ELD1Status eldStatus = null;
            lock (_eldServiceLock)
            {
                // A result that arrives after FinaliseService is dropped, so nothing is added to
                // the cleared cache.
                if (Initialised)
                {
                    Dictionary<string, ELD1Status> eldStatusDict = GetDictionaryForWorldCreatingIfNecessary(world);
                    string macAddressString = MACAddress.ToString(macAddress);
                    if (eldStatusDict.ContainsKey(macAddressString))
                    {
                        // This ELD status is in the repository already, update it
                        eldStatus = eldStatusDict[macAddressString];
                        // If it comes online, make a note of the last time it was online
                        bool forceValueChangedToTrue = false;
                        if (isOnline)
                        {
                            // An offline-to-online change is always reported, even when device,
                            // channel and flags are the same as before.
                            if (!eldStatus.IsOnline)
                            {
                                // It was offline and is now online, force notification of changed value
                                forceValueChangedToTrue = true;
                            }
                            eldStatus.LastOnline = DateTime.Now;
                            // Arms a single "went offline" notification. Once sent, further failed
                            // requests stay silent until the ELD is seen online again.
                            eldStatus.UpdateWhenOffline = true;
                        }
                        else
                        {
                            if (eldStatus.UpdateWhenOffline)
                            {
                                // It is still updating but is now offline, force notification of changed value
                                forceValueChangedToTrue = true;
                                eldStatus.UpdateWhenOffline = false;
                            }
                        }
                        // UpdateELD1Status runs for every result, even when a change is forced.
                        // Offline results carry no device data, so the stored device fields are
                        // passed back and only the update time moves.
                        bool valueChanged = isOnline ? eldStatus.UpdateELD1Status(device, channel, hasBeenConnected, inFault)
                                                     : eldStatus.UpdateELD1Status(eldStatus.Device, eldStatus.Channel, eldStatus.HasBeenConnected, eldStatus.InFault);
                        if (!forceValueChangedToTrue && !valueChanged)
                        {
                            // No change in the status
                            eldStatus = null;
                        }
                    }
                    else
                    {
                        // Create a new ELD status
                        eldStatus = new ELD1Status(macAddress, device, channel, hasBeenConnected, inFault);
                        // Record the time that this ELD was online if the status is online
                        if (isOnline)
                        {
                            eldStatus.LastOnline = DateTime.Now;
                        }
                        eldStatusDict.Add(macAddressString, eldStatus);
                    }
                }
            }
            if (eldStatus != null)
            {
                OnELDStateUpdated(world, eldStatus);
            }
        }

        /// <summary>
        /// The caller must hold _eldServiceLock. Even read-only lookups add an empty entry for a
        /// world not seen before.
        /// </summary>
        private static Dictionary<string, ELD1Status> GetDictionaryForWorldCreatingIfNecessary(byte world)
        {
            if (!_eldStatusByWorld.ContainsKey(world))
            {
                _eldStatusByWorld.Add(world, new Dictionary<string, ELD1Status>());
            }
            return _eldStatusByWorld[world];
        }

        /// <summary>
        /// Gets a list of the statuses of all ELDs in a world.
        /// </summary>
        /// <param name="world">The number of the world containing the ELDs being monitored.</param>
        /// <returns>A list of ELD statuses for the ELDs within the world.</returns>
        public static List<ELD1Status> GetStatusOfELD1sInWorld(byte world)
        {
            List<ELD1Status> eldStatuses = new List<ELD1Status>();
            lock (_eldServiceLock)
            {
                foreach (ELD1Status nextStatus in GetDictionaryForWorldCreatingIfNecessary(world).Values)
                {
                    // Copies are returned so callers never hold the cached objects that request
                    // completions change under the lock.
                    eldStatuses.Add(nextStatus.CreateCopy());
                }
            }
            return eldStatuses;
        }

        private static void OnIdSwitchLessDeviceNetworkStateChanged(byte world, DeviceType deviceType, byte[] macAddress, bool isOnline)
        {
            if (isOnline)
            {
                // A new ELD discovered, execute a request to confirm its status
                AddELDStatusRequestToQueue(world, macAddress);
            }
        }

        /// <summary>
        /// Pending requests are dropped and running ones forgotten. Completions of forgotten
        /// actions still update the cache but no longer free a slot, because Remove finds nothing.
        /// </summary>
        private static void OnNetworkServiceNetworkRestricted(object sender, EventArgs e)
        {
            // If the network becomes restricted, clear everything as the network may have changed
            lock (_statusRequestLock)
            {
                if (_pendingStatusRequestQueue != null)
                {
                    _pendingStatusRequestQueue.Clear();
                }
                if (_currentlyRunningELDRequestActions != null)
                {
                    _currentlyRunningELDRequestActions.Clear();
                }
            }
        }

        private static void OnNetworkServiceSecurityVerified(object sender, EventArgs e)
        {
            // When security is verified, start checking the state of all known ELDs
            lock (_eldServiceLock)
            {
                // Holding _eldServiceLock while enqueuing takes _statusRequestLock inside it, the
                // same nesting as in the timer callback.
                Dictionary<byte, List<byte[]>> eldsByWorld = DeviceService.GetAllsELDsInUniverse(false);
                foreach (byte nextWorld in eldsByWorld.Keys)
                {
                    foreach (byte[] nextMACAddress in eldsByWorld[nextWorld])
                    {
                        AddELDStatusRequestToQueue(nextWorld, nextMACAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Enqueues at most one pending request per MAC address, then starts as many as the
        /// concurrency limit allows. When the service is stopped nothing is queued.
        /// </summary>
        private static void AddELDStatusRequestToQueue(byte world, byte[] macAddress)
        {
            lock (_statusRequestLock)
            {
                if (_pendingStatusRequestQueue != null)
                {
                    foreach (ELDStatusRequest nextStatusRequest in _pendingStatusRequestQueue)
                    {
                        // Only the pending queue is checked, so an ELD whose request is already
                        // running can be queued again.
                        if (MACAddress.IsTheSameMACAddress(nextStatusRequest.MACAddress, macAddress))
                        {
                            // This is a duplicate, don't add it - this can occur if a device is announcing and the topology was queried at the same time
                            return;
                        }
                    }
                    // Found a new ELD, add an ELD status request action to the queue
                    _pendingStatusRequestQueue.Enqueue(new ELDStatusRequest(world, macAddress));
                }
            }
            // Runs outside the lock above. The queue may have been emptied or nulled in between,
            // and ServiceELDStatusRequestQueue checks for that.
            ServiceELDStatusRequestQueue();
        }

        private static void ServiceELDStatusRequestQueue()
        {
            lock (_statusRequestLock)
            {
                if (_currentlyRunningELDRequestActions != null && _pendingStatusRequestQueue != null)
                {
                    // With MaximumSimultaneousELDStatusRequests set to 0 or less, nothing is ever
                    // started and the queue only grows.
                    while (_currentlyRunningELDRequestActions.Count < MaximumSimultaneousELDStatusRequests && _pendingStatusRequestQueue.Count > 0)
                    {
                        ELDStatusRequest eldStatusRequest = _pendingStatusRequestQueue.Dequeue();
                        // Create an action to request status from the ELD
                        ELDStatusRequestAction eldStatusRequestAction = new ELDStatusRequestAction(eldStatusRequest.World, eldStatusRequest.MACAddress);
                        // Subscribed before ExecuteAsync, so a completion reported quickly is not
                        // missed.
                        eldStatusRequestAction.ProgressChanged += OnELDStatusRequestChanged;
                        lock (_currentlyRunningELDRequestActions)
                        {
                            _currentlyRunningELDRequestActions.Add(eldStatusRequestAction);
                        }
                        // Started while _statusRequestLock is held. If the action reports progress
                        // on the same thread, the handler takes the same lock again, which Monitor
                        // allows on one thread.
                        eldStatusRequestAction.ExecuteAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Progress reports that are not final are ignored. A final report frees the slot, records
        /// the result, then starts queued requests.
        /// </summary>
        private static void OnELDStatusRequestChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (NetworkAction.IsActionFinished(status))
            {
                // Finished, remove it from the queue
                ELDStatusRequestAction eldStatusRequestAction = (ELDStatusRequestAction)sender;
                lock (_statusRequestLock)
                {
                    if (_currentlyRunningELDRequestActions != null)
                    {
                        lock (_currentlyRunningELDRequestActions)
                        {
                            _currentlyRunningELDRequestActions.Remove(eldStatusRequestAction);
                        }
                    }
                }
                // Update the status of the device
                if (NetworkAction.WasActionSuccessful(status))
                {
                    // The final argument marks the ELD online, which stamps LastOnline.
                    UpdateELDStatus(eldStatusRequestAction.World, eldStatusRequestAction.MACAddress, eldStatusRequestAction.Device, eldStatusRequestAction.Channel, eldStatusRequestAction.Known, eldStatusRequestAction.Fault, true);
                }
                else
                {
                    // ELD is offline
                    UpdateELDStatus(eldStatusRequestAction.World, eldStatusRequestAction.MACAddress, default(DeviceTypeId), 0, false, false, false);
                }
                // Service the queue to see if there are any further requests to run
                ServiceELDStatusRequestQueue();
            }
        }

        /// <summary>
        /// Queues a refresh for every cached ELD whose last update is older than
        /// TimeBetweenRefreshingELDStatusInMilliseconds. For example, with 60000, an ELD last
        /// updated 61 s ago is queued.
        /// </summary>
        private static void OnELDServiceTimerElapsed(object sender, ElapsedEventArgs e)
        {
            lock (_eldServiceLock)
            {
                // Get the current time
                DateTime now = DateTime.Now;
                foreach (byte world in _eldStatusByWorld.Keys)
                {
                    // Find any ELDs that haven't been checked in the last time interval
                    foreach (ELD1Status eldStatus in GetDictionaryForWorldCreatingIfNecessary(world).Values)
                    {
                        // A stale ELD that is already pending is skipped by the duplicate check.
                        // Running requests are not checked, so slow requests can be queued a
                        // second time.
                        if ((now - eldStatus.TimeOfLastUpdate).TotalMilliseconds > TimeBetweenRefreshingELDStatusInMilliseconds)
                        {
                            // This ELD status is out of date, refresh it
                            AddELDStatusRequestToQueue(world, eldStatus.MACAddress);
                        }
                    }
                }
            }
        }

        private static void OnELDStateUpdated(byte world, ELD1Status updatedStatus)
        {
            // Updates that arrive before network security is verified are dropped, not held back
            // for later.
            if (NetworkService.IsSecurityVerified && ELDStateUpdated != null)
            {
                ELDStateUpdated(new ELDStatusUpdatedEventArgs(world, updatedStatus.MACAddress, updatedStatus.Device, updatedStatus.Channel, updatedStatus.HasBeenConnected, updatedStatus.InFault, updatedStatus.IsOnline));
            }
        }

        /// <summary>
        /// Retrieves the status of an ELD series's device identified by its world and MAC address.
        /// </summary>
        /// <param name="world">The world containing the ELD</param>
        /// <param name="macAddress">The MAC address of the ELD represented as bytes.</param>
        /// <returns>The status structure of the ELD, or null if the ELD could not be found.</returns>
        public static ELD1Status GetStatusForELD(byte world, byte[] macAddress)
        {
            // Returns a copy, or null when the ELD is unknown in that world.
            lock (_eldServiceLock)
            {
                Dictionary<string, ELD1Status> eldStatusDict = GetDictionaryForWorldCreatingIfNecessary(world);
                string macAddressString = MACAddress.ToString(macAddress);
                if (eldStatusDict.ContainsKey(macAddressString))
                {
                    return eldStatusDict[macAddressString].CreateCopy();
                }
            }
            return null;
        }

        /// <summary>
        /// Determines if the status of an ELD indicates that the device is online.
        /// </summary>
        /// <param name="world">The world containing the ELD.</param>
        /// <param name="macAddress">The MAC address of the ELD represented as bytes.</param>
        /// <returns>True if the ELD is online; otherwise, false.</returns>
        public static bool IsELDOnline(byte world, byte[] macAddress)
        {
            lock (_eldServiceLock)
            {
                Dictionary<string, ELD1Status> eldStatusDict = GetDictionaryForWorldCreatingIfNecessary(world);
                string macAddressString = MACAddress.ToString(macAddress);
                // An ELD that has never been cached counts as offline.
                if (eldStatusDict.ContainsKey(macAddressString))
                {
                    return eldStatusDict[macAddressString].IsOnline;
                }
            }
            return false;
        }
    }
}
