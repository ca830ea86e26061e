using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NetLog = Teltetia.Network.NetworkServiceConsole;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.NetworkSemaphoreProtocol;
using Teltetia.Network.NetworkSemaphores;
using Teltetia.Network.NetworkActions;
using Teltetia.Devices;

namespace Teltetia.Network.Services
{
    /// <summary>
    /// This class implements a semaphore-like service to the Teltetia network.  It exposes methods whereby applications
    /// can acquire and release semaphores on the network (amongst themselves) allowing for arbitration control.   For example,
    /// an application may wish to acquire a semaphore on the network to guard against parameter changes while
    /// a value is being edited.   This is a "guide" to other application not to control parameters while the owning application
    /// is in control.  So a user inadvertently changing a gain control while another user is editing a value would have no
    /// real effect.
    /// 
    /// The semaphore state can be monitored by listening for the NetworkSemaphoreUpdated events.
    /// </summary>
    public static class NetworkSemaphoreService
    {
       #region Fields

        /// <summary>
        /// This is the default lease length, and it also caps how far ahead the manager schedules a
        /// timed wake.
        /// </summary>
        public const int NetworkSemaphoreLeaseTimeInMilliseconds = 3000; //3 seconds

        private static bool _initialised = false;
        private static object _networkSemaphoreServiceLock;
        /// <summary>
        /// A list of all the current semaphores in the system.   They are indexed by a hashkey combining node,
        /// semaphore type, index and subindex of the device.
        /// </summary>
        private static Dictionary<string, NetworkSemaphore> _networkSemaphoreList;

        /// <summary>
        /// The thread responsible for managing expiring semaphores.
        /// </summary>
        private static Thread _semaphoreManagerThread;
        private static EventWaitHandle _semaphoreThreadWaitHandle;
        /// <summary>
        /// This flag is set by FinaliseService and read by the manager thread at the top of each
        /// loop.
        /// </summary>
        private static bool _stopNetworkSemaphoreManager;

        #endregion Fields

        #region Events

        /// <summary>
        /// This event is raised whenever a semaphore is updated to reflect changes in ownership (and state).
        /// </summary>
        public static event NetworkSemaphoreUpdatedHandler NetworkSemaphoreUpdated;

        #endregion Events

        #region Methods

        #region Service Control Methods

        /// <summary>
        /// Starts this service.   This method is called by the NetworkService.StartService().
        /// </summary>
        internal static void InitialiseService()
        {
            // A repeated call does nothing, so the packet handler is never subscribed twice.
            if (!_initialised)
            {
                // Create the initial list... then basically wait until an application wants to acquire  a semaphore
                // or we see one on the network.
                _networkSemaphoreList = new Dictionary<string, NetworkSemaphore>();

                // Advertise network semaphore packets
                NetworkSemaphoreProtocolHandler.NetworkSemaphorePacketArrived += OnNetworkSemaphorePacketArrived;

                // Setup thread protection...
                _networkSemaphoreServiceLock = new object();

                // Startup the Semaphore manager
                _stopNetworkSemaphoreManager = false;
                // AutoReset means each Set releases exactly one wait, so a signal is consumed by
                // the manager's next WaitOne.
                _semaphoreThreadWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
                _semaphoreManagerThread = new Thread(new ThreadStart(NetworkSemaphoreManager));
                _semaphoreManagerThread.Name = "Network Semaphore Manager";
                _semaphoreManagerThread.Start();

                _initialised = true;
            }
        }

        /// <summary>
        /// Stops this service.   This method is called by the NetworkService.StopService().
        /// </summary>
        internal static void FinaliseService()
        {
            if (_initialised)
            {
                // Terminate the Semaphore manager
                _stopNetworkSemaphoreManager = true;
                _semaphoreThreadWaitHandle.Set();
                // Join blocks until the manager thread has exited, so a restart never runs two
                // manager threads at once.
                _semaphoreManagerThread.Join();

                // Stop hearing network semaphores
                NetworkSemaphoreProtocolHandler.NetworkSemaphorePacketArrived -= OnNetworkSemaphorePacketArrived;

                _initialised = false;
            }

        }

        /// <summary>
        /// Restarts this service.  Implemented for consistency with other services.  In many cases, this may be a no-op.
        /// </summary>
        internal static void RestartService()
        {
            // A restart stops the manager and drops all tracked semaphores, because Initialise
            // builds a new list.
            FinaliseService();
            InitialiseService();
        }

        #endregion Service Control Methods

        #region Network Semaphore Service Public Methods

        #region Properties

        /// <summary>
        /// True if this service is initialised and running.
        /// </summary>
        internal static bool Initialised
        {
            get { return _initialised; }
        }

        #endregion Properties

        #endregion Network Semaphore Service Public Methods

        #region Network Semaphore Service Private Methods

        #region Network Semaphore List Management

        /// <summary>
        /// Called when we see a network semaphore packet on the network.   This will update the status of the
        /// semaphore on the network so that applications waiting for a semaphore will be able to acquire it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="world"></param>
        /// <param name="packet"></param>
        /// <param name="packetSubType"></param>
        private static void OnNetworkSemaphorePacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            if (packet is NetworkSemaphorePacket)
            {
                NetworkSemaphorePacket np = packet as NetworkSemaphorePacket;

                // The expiry is rebuilt against the local clock from the remaining lease carried
                // in the packet, so clocks on different nodes never need to agree. For example,
                // 1500 ms remaining gives an expiry of now plus 1.5 s.
                NetworkSemaphore semaphore = new NetworkSemaphore(world,
                                               np.SemaphoreSection.SemaphoreType,
                                               np.SemaphoreSection.Index,
                                               np.SemaphoreSection.SubIndex,
                                               np.SemaphoreSection.LeaseTime,
                                               DateTime.Now.AddMilliseconds(np.SemaphoreSection.LeaseTimeRemaining),
                                               np.SemaphoreSection.Device,
                                               np.SemaphoreSection.State);

                // The manager is only woken and listeners only told when the tracked state really
                // changed, so repeated identical packets cause no events.
                if (UpdateNetworkSemaphoreListBasedOnIncomingSemaphoreStatus(world, semaphore))
                {
                    // The manager is woken before the event is raised, so it rescans with the new
                    // expiry instead of sleeping on an older, longer wait.
                    WakeupNetworkSemaphoreManager();
                    OnNetworkSemaphoreUpdated(world, semaphore);
                }            
            }
        }

        /// <summary>
        /// This essentially keeps track of all the semaphores to maintain a state of the network.
        /// This will return true if the list was modified and a NetworkSemaphoreUpdated event should
        /// be sent.
        /// </summary>
        /// <param name="world">The world we are in.</param>
        /// <param name="semaphore">The current semaphore status.</param>
        /// <returns></returns>
        private static bool UpdateNetworkSemaphoreListBasedOnIncomingSemaphoreStatus(byte world, NetworkSemaphore semaphore)
        {

            lock (_networkSemaphoreServiceLock)
            {
                NetworkSemaphore currentSemaphoreStatus;

                if (_networkSemaphoreList.ContainsKey(semaphore.HashKey))
                {
                    currentSemaphoreStatus = _networkSemaphoreList[semaphore.HashKey];

                    // Update the semaphore based on state changes.                        
                    bool result = UpdateSemaphoreStatus(world, currentSemaphoreStatus, semaphore);

                    // If this semaphore was a release, then we will remove it.
                    if (semaphore.SemaphoreState == NetworkSemaphoreStates.Released)
                    {
                        // A release is applied after the status update and then the entry is
                        // dropped, so the caller still gets the update result for the event.
                        _networkSemaphoreList.Remove(semaphore.HashKey);
                    }

                    return result;
                }
                else
                {
                    // This is a new semaphore...   add it.
                    if (semaphore.SemaphoreState != NetworkSemaphoreStates.Released)
                    {
                        NetworkSemaphore semaphoreToAdd = new NetworkSemaphore(semaphore);
                        _networkSemaphoreList.Add(semaphoreToAdd.HashKey, semaphoreToAdd);
                        return true;
                    }
                    else
                    {
                        // Ignore releasing an unknown semaphore.
                        return false;
                    }                 
                }
            }

        }


        /// <summary>
        /// Called to update the status of a semaphore based on a network semaphore update.
        /// </summary>
        /// <param name="world">The world we are updating.</param>
        /// <param name="semaphoreToUpdate">The semaphore we want to update.</param>
        /// <param name="newStatus">The new status.</param>
        /// <returns>True if we updated the semaphore with useful information.</returns>
        private static bool UpdateSemaphoreStatus(byte world, NetworkSemaphore semaphoreToUpdate, NetworkSemaphore newStatus)
        {
            bool result = false;

            // The outcome depends on the state already tracked here, not on the incoming state. A
            // stored Released entry ignores every update.
            switch (semaphoreToUpdate.SemaphoreState)
            {
                case NetworkSemaphoreStates.Idle:

                    // An idle entry takes expiry, state and owner straight from the packet, with
                    // no arbitration.
                    if (semaphoreToUpdate.ExpiryTime != newStatus.ExpiryTime)
                    {
                        semaphoreToUpdate.ExpiryTime = newStatus.ExpiryTime;
                        result = true;
                    }

                    if (semaphoreToUpdate.SemaphoreState != newStatus.SemaphoreState)
                    {
                        semaphoreToUpdate.SemaphoreState = newStatus.SemaphoreState;
                        result = true;
                    }

                    if (semaphoreToUpdate.SemaphoreOwner != newStatus.SemaphoreOwner)
                    {
                        semaphoreToUpdate.SemaphoreOwner = newStatus.SemaphoreOwner;
                        result = true;
                    }

                    break;

                // While pending, ownership is settled by device priority. If the incoming owner is
                // not preferred, its lease and expiry values are never taken on.
                case NetworkSemaphoreStates.Pending:
                    if (semaphoreToUpdate.SemaphoreOwner != newStatus.SemaphoreOwner)
                    {
                        // The other application is trying to take the semaphore... we don't let them
                        // if we are further along in acquisition...   but they can if ours is in the pending state...
                        if (Devices.Devices.HigherPriorityDevice(semaphoreToUpdate.SemaphoreOwner, newStatus.SemaphoreOwner))
                        {
                            semaphoreToUpdate.SemaphoreOwner = newStatus.SemaphoreOwner;
                            result = true;
                        }
                        else
                        {
                            // If we own the semaphore... we resend our aquire in protest.
                            if (semaphoreToUpdate.IsLeasedByUs)
                            {
                                NetworkSemaphoreRequestAction sem = new NetworkSemaphoreRequestAction(world, NetworkService.GUIDeviceTypeId, semaphoreToUpdate);
                                sem.ExecuteAsync();
                            }

                            // This break skips the lease and expiry updates below, so the losing
                            // claimant's timing never overwrites ours.
                            break;
                        }
                    }

                    if (semaphoreToUpdate.LeaseTime != newStatus.LeaseTime)
                    {
                        semaphoreToUpdate.LeaseTime = newStatus.LeaseTime;
                        result = true;
                    }

                    if (semaphoreToUpdate.ExpiryTime != newStatus.ExpiryTime)
                    {
                        semaphoreToUpdate.ExpiryTime = newStatus.ExpiryTime;
                        result = true;
                    }

                    break;

                // Once granted, the owner is never changed by a packet. Only lease, expiry and
                // state are taken over.
                case NetworkSemaphoreStates.Granted:

                    if (semaphoreToUpdate.LeaseTime != newStatus.LeaseTime)
                    {
                        semaphoreToUpdate.LeaseTime = newStatus.LeaseTime;
                        result = true;
                    }

                    if (semaphoreToUpdate.ExpiryTime != newStatus.ExpiryTime)
                    {
                        semaphoreToUpdate.ExpiryTime = newStatus.ExpiryTime;
                        result = true;
                    }

                    if (semaphoreToUpdate.SemaphoreState != newStatus.SemaphoreState)
                    {
                        semaphoreToUpdate.SemaphoreState = newStatus.SemaphoreState;
                        result = true;
                    }

                    break;

                case NetworkSemaphoreStates.Released:
                    break;
            }

           
            return result;
        }

        #endregion Network Semaphore List Management

        #region Network Semaphore Manager

        /// <summary>
        /// This method is the network semaphore manager thread method.   This thread takes care of semaphore state transition
        /// and acquisition when semaphores expire.
        /// </summary>
        public static void NetworkSemaphoreManager()
        {
            int WaitFor;
            DateTime nextEventTime;
            bool foundTimedEvent;
            List<NetworkSemaphore> eventSemaphoreList = new List<NetworkSemaphore>();

            while (!_stopNetworkSemaphoreManager)
            {
                lock (_networkSemaphoreServiceLock)
                {
                    // We need to scan the list...
                    List<NetworkSemaphore> semaphoresToRemove = new List<NetworkSemaphore>();
                    foundTimedEvent = false;
                    // The scan horizon defaults to one standard lease (3000 ms) from now. Any
                    // future expiry sets a timed wait, shortened by expiries that fall before it.
                    nextEventTime = DateTime.Now;
                    nextEventTime = nextEventTime.AddMilliseconds(NetworkSemaphoreLeaseTimeInMilliseconds);

                    // First just foreach through the list to find the next timed event.
                    foreach (NetworkSemaphore semaphore in _networkSemaphoreList.Values)
                    {
                        // Only expiries still in the future can shorten the wait. Past expiries
                        // are handled by the state switch below.
                        if (semaphore.ExpiryTime > DateTime.Now)
                        {
                            foundTimedEvent = true;
                            if (semaphore.ExpiryTime < nextEventTime)
                            {
                                nextEventTime = semaphore.ExpiryTime;
                                foundTimedEvent = true;
                            }
                        }

                        // Idle entries never expire on their own. They only feed the next-event
                        // calculation above.
                        if (semaphore.SemaphoreState != NetworkSemaphoreStates.Idle)
                        {
                            if (semaphore.ExpiryTime <= DateTime.Now)
                            {
                                switch (semaphore.SemaphoreState)
                                {
                                    // A pending request that survives its expiry without being
                                    // displaced becomes Granted. Its new expiry is a full lease
                                    // from now.
                                    case NetworkSemaphoreStates.Pending:
                                        // A state transition has occurred.  We are pending, so if we owned it we will move to acquired
                                        // the application should listen for the event returned below...
                                        semaphore.SemaphoreState = NetworkSemaphoreStates.Granted;
                                        semaphore.ExpiryTime = DateTime.Now.AddMilliseconds(semaphore.LeaseTime);
                                        if (semaphore.ExpiryTime < nextEventTime)
                                        {
                                            nextEventTime = semaphore.ExpiryTime;
                                        }
                                        eventSemaphoreList.Add(semaphore);
                                        // Setting this makes the loop rescan, so the fresh grant
                                        // expiry is picked up on the next pass.
                                        foundTimedEvent = true;
                                        break;
                                    case NetworkSemaphoreStates.Released:
                                        NetLog.LogToConsole(typeof(NetworkSemaphoreService), "NSEMS: Found a released semaphore that hasn't been removed: " + semaphore.ToString());
                                        break;
                                    case NetworkSemaphoreStates.Granted:
                                        // A semaphore has expired...  clear it...

                                        // Also...   if we owned the semaphore, we need to resend a semaphore acquire... 
                                        // since we are the owner...
                                        if (semaphore.SemaphoreOwner == NetworkService.GUIDeviceTypeId)
                                        {
                                            NetworkSemaphoreRequestAction sem = new NetworkSemaphoreRequestAction(semaphore.World, semaphore.SemaphoreOwner, new NetworkSemaphore(semaphore), false);
                                            sem.ExecuteAsync();
                                        }

                                        // Clear the semaphore.
                                        semaphore.SemaphoreState = NetworkSemaphoreStates.Released;
                                        // The owner is reset after the request is built, so the
                                        // request never sees the cleared owner.
                                        semaphore.SemaphoreOwner = default(DeviceTypeId);
                                        eventSemaphoreList.Add(semaphore);
                                        semaphoresToRemove.Add(semaphore);
                                        break;
                                }  
                            }
                            else
                            {
                                // Entries that are not idle and not yet expired need no action on
                                // this pass.
                                continue;
                            }
                        }
                    }

                    // Remove any expired semaphores
                    foreach (NetworkSemaphore sem in semaphoresToRemove)
                    {
                        _networkSemaphoreList.Remove(sem.HashKey);
                    }
                }
                
                // Raise any events.
                foreach (NetworkSemaphore sem in eventSemaphoreList)
                {
                   OnNetworkSemaphoreUpdated(sem.World, sem);
                }

                // The list is reused across passes and must be emptied, or the same events would
                // fire again.
                eventSemaphoreList.Clear();

                // If there were no timed events in the list, then we will wait on the handle until something is signaled to wake us up.   Otherwise
                // we will wait until the next timed event and then repeat.  Hence - the event manager is more or less on the fence until
                // a network packet arrives or needs to be sent.
                if (!foundTimedEvent)
                {
                    // With no timed event, the thread sleeps until a packet, an acquire or a stop
                    // signals the handle.
                    _semaphoreThreadWaitHandle.WaitOne();
                }
                else
                {
                    // This is the time left until the earliest expiry. For example, a next event
                    // at now plus 1200 ms waits 1200 ms. A value of zero or less loops again
                    // immediately.
                    WaitFor = (int)(nextEventTime.Subtract(DateTime.Now)).TotalMilliseconds;
                    if (WaitFor > 0)
                    {
                        // The wait ends early when the handle is signalled, for example by a
                        // newer, sooner expiry arriving.
                        _semaphoreThreadWaitHandle.WaitOne(WaitFor);
                    }                
                }
            }
        }

        #endregion 

        /// <summary>
        /// Wake up the network semaphore manager thread...
        /// </summary>
        private static void WakeupNetworkSemaphoreManager()
        {
            _semaphoreThreadWaitHandle.Set();
        }

        /// <summary>
        /// Fires the NetworkSemaphoreUpdated event.
        /// </summary>
        /// <param name="world">The world the semaphore changed in.</param>
        /// <param name="semaphore">The semaphore.</param>
        private static void OnNetworkSemaphoreUpdated(byte world, NetworkSemaphore semaphore)
        {
            // With no subscribers the event is null, and invoking it would throw.
            if (NetworkSemaphoreUpdated != null)
            {
                NetworkSemaphoreUpdated(world, semaphore);
            }
        }

        /// <summary>
        /// Writes semaphore activity to the console...
        /// </summary>
        /// <param name="world">The world to check</param>
        /// <param name="semaphore">The semaphore to log.</param>
        private static void LogSemaphoreActivity(byte world, NetworkSemaphore semaphore)
        {
            switch (semaphore.SemaphoreState)
            {
                case NetworkSemaphoreStates.Granted: 
                    NetLog.LogToConsole(typeof(NetworkSemaphoreService), "NSEMS: Semaphore Granted: " + semaphore.ToString() + " for " + semaphore.SemaphoreOwner.ToString());
                    break;
                case NetworkSemaphoreStates.Idle: 
                    NetLog.LogToConsole(typeof(NetworkSemaphoreService), "NSEMS: Semaphore Idle: " + semaphore.ToString());
                    break;
                case NetworkSemaphoreStates.Pending: 
                    NetLog.LogToConsole(typeof(NetworkSemaphoreService), "NSEMS: Semaphore Pending: " + semaphore.ToString() + " for " + semaphore.SemaphoreOwner.ToString());
                    break;
                case NetworkSemaphoreStates.Released: 
                    NetLog.LogToConsole(typeof(NetworkSemaphoreService), "NSEMS: Semaphore Released: " + semaphore.ToString());
                    break;
            }
        }
        #endregion Private Methods

        /// <summary>
        /// Called by an application to acquire a semaphore on the network.  If this request return true, then an acknowledgement
        /// was received (this can only happen if this application already owns the semaphore) and its lease time was updated.
        /// You can specify a 0 for leasetime to just extend the existing semaphore's lease.
        /// </summary>
        /// <param name="world"></param>
        /// <param name="type"></param>
        /// <param name="index"></param>
        /// <param name="subindex"></param>
        /// <param name="leaseTime"></param>
        /// <returns>True if the request was acknowledged immediately.</returns>
        public static bool AcquireNetworkSemaphore(byte world, NetworkSemaphoreTypes type, uint index, uint subindex, uint leaseTime)
        {
            // leaseTime empty will not modify the existing semaphore lease time...
            bool result = false;
            NetworkSemaphore semaphoreToExecute = null;

            lock (_networkSemaphoreServiceLock)
            {
                NetworkSemaphore currentSemaphore;
                // The key combines world, type, index and subindex, and must match the one
                // produced for incoming packets.
                string key = NetworkSemaphore.GenerateHashKey(world, type, index, subindex);

                if (_networkSemaphoreList.ContainsKey(key))
                {
                    // This semaphore is on the list... so...   check first to see if we already own it.
                    currentSemaphore = _networkSemaphoreList[key];

                    if (currentSemaphore.IsLeasedByUs)
                    {
                        // We already own!  just update the lease time if it is greater
                        if (currentSemaphore.LeaseTimeRemaining < leaseTime)
                        {
                            currentSemaphore.LeaseTime = leaseTime;
                            currentSemaphore.ExpiryTime = DateTime.Now.AddMilliseconds(leaseTime);
                            result = true;
                            semaphoreToExecute = currentSemaphore;
                        }
                    }
                    else
                    {
                        // Someone is locking it... but it's not us...   check the state
                        // if it is pending - wait...   if granted - it's granted to someone else.
                        if ((currentSemaphore.SemaphoreState == NetworkSemaphoreStates.Granted) ||
                             (currentSemaphore.SemaphoreState == NetworkSemaphoreStates.Pending))
                        {
                            // This branch is reached only when IsLeasedByUs is false. A pending or
                            // granted entry held by another owner makes the call return false
                            // without sending anything.
                            if (currentSemaphore.SemaphoreOwner != NetworkService.GUIDeviceTypeId)
                            {
                                return false;
                            }
                        }
                    
                        // Lock down as pending...
                  
                        // Now send it... 
                        currentSemaphore.SemaphoreOwner = NetworkService.GUIDeviceTypeId;
                        // If we are not already pending...
                        if (currentSemaphore.SemaphoreState != NetworkSemaphoreStates.Pending)
                        {
                            currentSemaphore.SemaphoreState = NetworkSemaphoreStates.Pending;
                            // The short pending expiry gives other devices 100 ms to object before
                            // the manager promotes the request to Granted.
                            currentSemaphore.ExpiryTime = DateTime.Now.AddMilliseconds(100); // Limit the time between resends to 100ms at minimum (in case leasetimes are set quickly).
                            semaphoreToExecute = currentSemaphore;
                        }
                    }
                }
                else
                {
                    // An unknown semaphore is claimed at once as pending for us, with the
                    // requested lease applied once it is granted.
                    NetworkSemaphore newSemaphore = new NetworkSemaphore(world, type,
                        index,
                        subindex,
                        leaseTime);

                    newSemaphore.SemaphoreOwner = NetworkService.GUIDeviceTypeId;
                    newSemaphore.SemaphoreState = NetworkSemaphoreStates.Pending;
                    newSemaphore.ExpiryTime = DateTime.Now.AddMilliseconds(100); // Limit the time between resends to 100ms at minimum (in case leasetimes are set quickly).

                    _networkSemaphoreList.Add(newSemaphore.HashKey, newSemaphore);

                    semaphoreToExecute = newSemaphore;
                }

                // A request is sent and the manager woken only when something changed. A lease
                // that is already long enough sends nothing.
                if (semaphoreToExecute != null)
                {
                    NetworkSemaphoreRequestAction sem = new NetworkSemaphoreRequestAction(world, NetworkService.GUIDeviceTypeId,
                         semaphoreToExecute);
                    sem.ExecuteAsync();

                    // Wakeup the manager...
                    WakeupNetworkSemaphoreManager();
                }

                // True only for an extension of a lease we already hold. A new or pending
                // acquisition returns false and is confirmed later by a Granted event.
                return result;
            }
        }

        /// <summary>
        /// Returns true if this application owns the semaphore described by the semaphore object.
        /// </summary>
        /// <param name="semaphore">The semaphore to check.</param>
        /// <returns></returns>
        public static bool IsNetworkSemaphoreAcquiredByUs(NetworkSemaphore semaphore)
        {
            bool result = false;

            lock (_networkSemaphoreServiceLock)
            {
                if (_networkSemaphoreList.ContainsKey(semaphore.HashKey))
                {
                    NetworkSemaphore currentStatus = _networkSemaphoreList[semaphore.HashKey];

                    // Entries are stored as non-null, but the check keeps a null value from
                    // throwing on IsLeasedByUs.
                    if (currentStatus != null)
                    {
                        // This semaphore is on the list... so...   check first to see if we already own it.
                        if (currentStatus.IsLeasedByUs)
                        {
                            result = true;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Returns true if this application does not own the semaphore described by the semaphore object.  You can check the
        /// SemaphoreOwner property to find out who does own it.
        /// </summary>
        /// <param name="semaphore">The semaphore to check</param>
        /// <returns>True if this application does not own the semaphore</returns>
        public static bool IsNetworkSemaphoreAcquiredBySomeoneElse(NetworkSemaphore semaphore)
        {
            lock (_networkSemaphoreServiceLock)
            {
                if (_networkSemaphoreList.ContainsKey(semaphore.HashKey))
                {
                    NetworkSemaphore currentStatus = _networkSemaphoreList[semaphore.HashKey];

                    if (currentStatus != null)
                    {
                        // This semaphore is on the list... so...   check first to see if we already own it.
                        if (currentStatus.IsLeased && !currentStatus.IsLeasedByUs)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the current status of a semaphore...    Only the type, world, index and subindex are important here.  The status is ignored.
        /// You can use this to update semaphore status dialogs if desired.   The StopRequestRelease property will be updated if
        /// AcquireNetworkSemaphore is called by another window with the same users.
        /// </summary>
        /// <param name="semaphore"></param>
        /// <returns></returns>
        public static NetworkSemaphore GetCurrentStatusOfSemaphore(NetworkSemaphore semaphore)
        {
            NetworkSemaphore result = null;

            lock (_networkSemaphoreServiceLock)
            {
                if (_networkSemaphoreList.ContainsKey(semaphore.HashKey))
                {
                    // A new NetworkSemaphore is built from the stored entry, so callers never get
                    // a reference to the tracked entry itself. Null means the semaphore is not
                    // tracked.
                    result = new NetworkSemaphore(_networkSemaphoreList[semaphore.HashKey]);
                }
            }

            return result;
        }

        /// <summary>
        /// The constructor for the NetworkSemaphoreService.   This class does very little in the constructor, since the network
        /// may not be available yet.  Use the InitialiseService() method instead.
        /// </summary>
        static NetworkSemaphoreService()
        {
           
        }

        #endregion Methods
    }
}
