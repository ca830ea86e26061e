/*
 * Keeps a per-world table of control handle states, mirrors state changes arriving from the
 * network into it, and sends local changes out only while holding a network semaphore for the
 * handle. Local changes from UpdateControlHandle are queued with a transmit time and a semaphore
 * deadline. A repeating timer drains that queue: it applies and sends due entries whose semaphore
 * is held, and drops those whose deadline has passed. Incoming set, reply and ack packets update
 * or create table entries, filtered by sequence number, and each accepted change is announced
 * through ControlHandleUpdated with no lock held. Two locks guard the table and the queue; when
 * both are needed the table lock is taken first, and the service restarts itself whenever the
 * configuration becomes compiled.
 */
using System;
using System.Collections.Generic;

using System.Timers;

using Teltetia.Network.ControlHandles;
using Teltetia.Network.Protocols.ControlHandleProtocol;
using Teltetia.Network.Config;

namespace Teltetia.Network.Services
{
    public static class ControlHandleService
    {
        #region Private Member Variables

        /// <summary>
        /// Guards _universeControlHandleList and the ControlHandle objects in it. When it is held
        /// together with the transmission-list lock it is taken first, so every method that nests
        /// the two uses the same lock order.
        /// </summary>
        private static object _controlHandleServiceLockObject = new object();
        /// <summary>
        /// Guards _controlHandleTransmissionList, and the timer start and stop decisions that
        /// depend on its count.
        /// </summary>
        private static object _controlHandleTransmissionListLockObject = new object();

        /// <summary>
        /// Pending outgoing changes, one per world and control handle id, kept until the timer
        /// either sends them or gives up waiting for the semaphore.
        /// </summary>
        private static List<ControlHandleTransmitData> _controlHandleTransmissionList;
        /// <summary>
        /// Known handle states, keyed first by world and then by control handle id. Entries are
        /// only ever added here, and the whole table is replaced with an empty one on each
        /// initialisation.
        /// </summary>
        private static Dictionary<byte, Dictionary<uint, ControlHandle>> _universeControlHandleList;
        /// <summary>
        /// Runs only while there is queued work: UpdateControlHandle starts it, and the elapsed
        /// handler stops it once the queue empties.
        /// </summary>
        private static System.Timers.Timer _controlHandleServiceTimer;

        /// <summary>
        /// Stops InitialiseService or FinaliseService from running twice in a row.
        /// </summary>
        private static bool _initialised = false;

        #endregion

        #region Internal Services

        /// <summary>
        /// Builds fresh collections and a new timer, then subscribes to the protocol and config
        /// events. The timer is created stopped, so nothing is sent until something is queued.
        /// Because the collections are recreated, a restart discards every known handle and every
        /// pending request.
        /// </summary>
        internal static void InitialiseService()
        {
            if (_initialised == false)
            {
                _universeControlHandleList = new Dictionary<byte, Dictionary<uint, ControlHandle>>();
                _controlHandleTransmissionList = new List<ControlHandleTransmitData>();
                _controlHandleServiceTimer = new System.Timers.Timer(Settings.NetworkSettingsProvider.Settings.ControlHandleServiceTimerPeriodInMilliseconds);
                _controlHandleServiceTimer.AutoReset = true;
                _controlHandleServiceTimer.Elapsed += OnControlHandleTimerElapsed;

                ControlHandleProtocolHandler.ControlHandleReplyPacketArrived += new Protocols.KermitPacketArrivedHandler(OnControlHandleReplyPacketArrived);
                ControlHandleProtocolHandler.ControlHandleSetPacketArrived += new Protocols.KermitPacketArrivedHandler(OnControlHandleSetPacketArrived);
                ControlHandleProtocolHandler.ControlHandleAckPacketArrived += new Protocols.KermitPacketArrivedHandler(OnControlHandleAckPacketArrived);

                ConfigServerService.ConfigServiceStateChanged += OnConfigServiceStateChanged;

                NetworkServiceConsole.LogToConsole(typeof(ControlHandleService), "CHS: Control Handle Service Started...");
                _initialised = true;
            }
        }

        /// <summary>
        /// Takes both locks in the standard order, so the timer cannot be torn down while a tick or
        /// a request is partway through the shared state. The collections are left as they are;
        /// only the next InitialiseService replaces them.
        /// </summary>
        internal static void FinaliseService()
        {
            if (_initialised == true)
            {
                lock (_controlHandleServiceLockObject)
                {
                    lock (_controlHandleTransmissionListLockObject)
                    {
                        ControlHandleProtocolHandler.ControlHandleReplyPacketArrived -= new Protocols.KermitPacketArrivedHandler(OnControlHandleReplyPacketArrived);
                        ControlHandleProtocolHandler.ControlHandleSetPacketArrived -= new Protocols.KermitPacketArrivedHandler(OnControlHandleSetPacketArrived);
                        ControlHandleProtocolHandler.ControlHandleAckPacketArrived -= new Protocols.KermitPacketArrivedHandler(OnControlHandleAckPacketArrived);

                        ConfigServerService.ConfigServiceStateChanged -= OnConfigServiceStateChanged;

                        // Stop comes before Dispose so the timer schedules no more ticks once the
                        // service is down.
                        _controlHandleServiceTimer.Stop();
                        _controlHandleServiceTimer.Dispose();

                        NetworkServiceConsole.LogToConsole(typeof(ControlHandleService), "CHS: Control Handle Service Stopped...");
                        _initialised = false;
                    }
                }
            }
        }

        internal static bool IsInitialised
        {
            get
            {
                return _initialised;
            }
        }

        /// <summary>
        /// Used when the whole state must be rebuilt; InitialiseService starts over with empty
        /// collections.
        /// </summary>
        internal static void RestartService()
        {
            FinaliseService();
            InitialiseService();
        }

        #endregion

        #region Private classes

        /// <summary>
        /// One queued outgoing change: the state to send, who asked for it, and two deadlines fixed
        /// at enqueue time. TransmitTime is the earliest moment the timer may send the change.
        /// TimeWhenSemaphoreMustBeAcquired is when the timer gives up if the semaphore is still not
        /// held. State and source stay settable so that later updates can overwrite them in place.
        /// </summary>
        private class ControlHandleTransmitData
        {
            #region Private Member Variables

            private uint _controlHandleId;
            private uint _controlHandleState;
            private DateTime _transmitTime;
            private DateTime _timeWhenSemaphoreMustBeAcquired;
            /// <summary>
            /// Handed back as the first argument of ControlHandleUpdated when this entry leaves the
            /// queue; changes that come from the network pass null there instead.
            /// </summary>
            private object _updateSource;
            private byte _world;

            #endregion

            #region Constructors

            public ControlHandleTransmitData(byte world, object updateSource, uint controlHandleId, uint controlHandleState, DateTime transmitTime, DateTime timeWhenSemaphoreMustBeAcquired)
            {
                ControlHandleId = controlHandleId;
                ControlHandleState = controlHandleState;
                TransmitTime = transmitTime;
                TimeWhenSemaphoreMustBeAcquired = timeWhenSemaphoreMustBeAcquired;
                UpdateSource = updateSource;
                World = world;
            }

            #endregion

            #region Public Properties

            public uint ControlHandleId
            {
                get
                {
                    return _controlHandleId;
                }
                set
                {
                    _controlHandleId = value;
                }
            }

            public uint ControlHandleState
            {
                get
                {
                    return _controlHandleState;
                }
                set
                {
                    _controlHandleState = value;
                }
            }

            public DateTime TransmitTime
            {
                get
                {
                    return _transmitTime;
                }
                private set
                {
                    _transmitTime = value;
                }
            }

            public DateTime TimeWhenSemaphoreMustBeAcquired
            {
                get
                {
                    return _timeWhenSemaphoreMustBeAcquired;
                }
                private set
                {
                    _timeWhenSemaphoreMustBeAcquired = value;
                }
            }

            public object UpdateSource
            {
                get
                {
                    return _updateSource;
                }
                set
                {
                    _updateSource = value;
                }
            }

            public byte World
            {
                get
                {
                    return _world;
                }
                set
                {
                    _world = value;
                }
            }

            #endregion
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised after each accepted state change, from the timer callback and from the packet
        /// handlers, and never while either service lock is held.
        /// </summary>
        public static event ControlHandleUpdatedHandler ControlHandleUpdated;

        #endregion

        #region Event Triggers

        /// <summary>
        /// Runs on a timer thread each period. Due entries are sent if we hold the semaphore, or
        /// dropped once their semaphore deadline has passed; entries that are not yet due stay
        /// queued. Removal happens after the loop because a List cannot be modified while it is
        /// being enumerated.
        /// </summary>
        private static void OnControlHandleTimerElapsed(object sender, ElapsedEventArgs e)
        {
            List<ControlHandleTransmitData> itemsToDelete = new List<ControlHandleTransmitData>();

            lock (_controlHandleServiceLockObject)
            lock (_controlHandleTransmissionListLockObject)
            {
                foreach (ControlHandleTransmitData chd in _controlHandleTransmissionList)
                {
                    if (chd.TransmitTime < DateTime.Now)
                    {
                        // We're good to transmit...
                        if (IsNetworkSemaphoreForControlHandleIdAcquiredByUs(chd.World, chd.ControlHandleId))
                        {
                            // Removed even when the handle is missing from the table below; in
                            // that case nothing is sent and no event is raised later.
                            itemsToDelete.Add(chd);

                            // We have the semaphore...
                            Dictionary<uint, ControlHandle> chList;
                            if (_universeControlHandleList.TryGetValue(chd.World, out chList) && chList.ContainsKey(chd.ControlHandleId))
                            {
                                ControlHandle ch = chList[chd.ControlHandleId];
                                // The queued state is written into the shared handle first and the
                                // sequence number is bumped, so the outgoing set carries a number
                                // above the stored one. For example, stored 10 is sent as 11.
                                // OnControlHandleSetPacketArrived treats a non-ack set whose
                                // number is not above its stored one as a duplicate.
                                ch.ControlHandleState = chd.ControlHandleState;
                                ch.SequenceNumber++;

                                new NetworkActions.ControlHandleSetAction(chd.World, GetDeviceListFromConfigForControlHandleId(chd.World, ch.ControlHandleId), ch).ExecuteAsync();
                            }
                        }
                        else
                        {
                            // The semaphore is not ours yet, so the entry keeps waiting until its
                            // deadline and is then given up. It is still reported below, with the
                            // handle's current, unchanged state.
                            if (chd.TimeWhenSemaphoreMustBeAcquired < DateTime.Now)
                            {
                                itemsToDelete.Add(chd);
                            }
                        }
                    }
                }

                foreach (ControlHandleTransmitData chd in itemsToDelete)
                {
                    _controlHandleTransmissionList.Remove(chd);
                }

                // Stopping on an empty queue means an idle service does no periodic work;
                // UpdateControlHandle restarts the timer when it queues something.
                if(_controlHandleTransmissionList.Count == 0)
                {
                    _controlHandleServiceTimer.Stop();
                }
            }

            // Events are raised outside the transmission lock, and the table lock is held only for
            // the lookup, so no lock is held while subscribers run. Each removed entry is
            // reported, whether it was sent or dropped on timeout.
            foreach (ControlHandleTransmitData chd in itemsToDelete)
            {
                ControlHandle ch = null;
                lock (_controlHandleServiceLockObject)
                {
                    Dictionary<uint, ControlHandle> chList;
                    if (_universeControlHandleList.TryGetValue(chd.World, out chList))
                    {
                        chList.TryGetValue(chd.ControlHandleId, out ch);
                    }
                }
                if (ch != null)
                {
                    OnControlHandleUpdated(chd.UpdateSource, chd.World, ch);
                }
            }
        }

        /// <summary>
        /// Returns the configured device ids for a handle, skipping slots whose type is NONE. For
        /// example, id 300 is below 1000 but does not fit a byte, so no block is read and the list
        /// comes back empty.
        /// </summary>
        private static List<Teltetia.Devices.DeviceTypeId> GetDeviceListFromConfigForControlHandleId(byte world, uint controlHandleId)
        {
            List<Teltetia.Devices.DeviceTypeId> deviceList = new List<Devices.DeviceTypeId>();

            // Ids from 1 to 999 are zone numbers; those that fit a byte are looked up in the zone device list block; ids
            // of 1000 and above use their own control handle block. Id 0 matches neither, so it
            // gets an empty device list.
            if ((controlHandleId >= 1) && (controlHandleId < 1000))
            {
                ConfigBlockZoneDeviceList zoneDeviceList = (controlHandleId <= byte.MaxValue) ? ConfigServerService.GetZoneDeviceListBlock(world, (byte)controlHandleId) : null;
                if (zoneDeviceList != null)
                {
                    foreach (ConfigStructureDevice conDev in zoneDeviceList.Devices)
                    {
                        if(conDev.DeviceType != Teltetia.Devices.DeviceType.NONE)
                        {
                            deviceList.Add(conDev.DeviceTypeId);
                        }
                    }
                }
            }
            else if (controlHandleId >= 1000)
            {
                ConfigBlockControlHandle chb = ConfigServerService.GetControlHandleBlock(world, controlHandleId);

                if (chb != null)
                {
                    foreach (ConfigStructureDevice conDev in chb.Devices)
                    {
                        if (conDev.DeviceType != Teltetia.Devices.DeviceType.NONE)
                        {
                            deviceList.Add(conDev.DeviceTypeId);
                        }
                    }
                }
            }

            return deviceList;
        }

        #region Network Packet Arrived Event Handlers

        /// <summary>
        /// Applies a set packet from the network to the table, creating the entry if the world or
        /// id is unknown. A non-ack packet whose sequence number is not above the stored one is
        /// dropped without an event. An ack packet, or one with no acknowledge section, is always
        /// applied. For example, with stored 10, a non-ack packet numbered 10 is ignored and one
        /// numbered 11 is applied.
        /// </summary>
        private static void OnControlHandleSetPacketArrived(object sender, byte world, Protocols.BaseKermitPacket packet, Protocols.KermitProtocolSubtypeNumbers packetSubType)
        {
            // Nothing from the network is accepted until security has been verified; the packet is
            // discarded without an event.
            if (NetworkService.IsSecurityVerified == false)
            {
                return;
            }

            ControlHandleSetPacket chs = packet as ControlHandleSetPacket;
            if (chs != null)
            {
                ControlHandle ch = null;

                lock (_controlHandleServiceLockObject)
                {
                    ControlHandle chInList = null;
                    if (_universeControlHandleList.ContainsKey(world) == true)
                    {
                        Dictionary<uint, ControlHandle> controlHandleList = _universeControlHandleList[world];
                        if (controlHandleList.ContainsKey(chs.ControlHandleSection.ControlHandle) == true)
                        {
                            chInList = controlHandleList[chs.ControlHandleSection.ControlHandle];
                            if(chs.AcknowledgeSection != null && chs.AcknowledgeSection.IsAck == false)
                            {
                                if (chInList.SequenceNumber >= chs.ControlHandleSection.SequenceNumber)
                                {
                                    // Ignore this packet - it's a duplicate...
                                    return;
                                }
                            }
                            
                            chInList.Update(chs.ControlHandleSection);
                            ch = chInList;
                        }
                    }

                    // Reached when the world or the id is unknown; the per-world dictionary is
                    // added first, and only if the world itself is new.
                    if (chInList == null)
                    {
                        if (_universeControlHandleList.ContainsKey(world) == false)
                        {
                            _universeControlHandleList.Add(world, new Dictionary<uint, ControlHandle>());
                        }
                        ControlHandle newHandle = new ControlHandle(chs.ControlHandleSection);
                        _universeControlHandleList[world].Add(newHandle.ControlHandleId, newHandle);
                        ch = newHandle;
                    }
                }

                // Raised after the lock is released; the null source marks the change as coming
                // from the network.
                OnControlHandleUpdated(null, world, ch);
            }
        }

        /// <summary>
        /// Treats a reply like a set. It is dropped when the stored sequence number is at least the
        /// packet's and the packet is not an ack; otherwise the stored handle is updated, or an
        /// unknown handle is created from the packet.
        /// </summary>
        private static void OnControlHandleReplyPacketArrived(object sender, byte world, Protocols.BaseKermitPacket packet, Protocols.KermitProtocolSubtypeNumbers packetSubType)
        {
            if (NetworkService.IsSecurityVerified == false)
            {
                return;
            }

            ControlHandleReplyPacket chr = packet as ControlHandleReplyPacket;
            if (chr != null)
            {
                ControlHandle ch = null;

                lock (_controlHandleServiceLockObject)
                {
                    ControlHandle chInList = null;
                    if (_universeControlHandleList.ContainsKey(world) == true)
                    {
                        Dictionary<uint, ControlHandle> controlHandleList = _universeControlHandleList[world];
                        if (controlHandleList.ContainsKey(chr.ControlHandleSection.ControlHandle) == true)
                        {
                            chInList = controlHandleList[chr.ControlHandleSection.ControlHandle];
                            if (chInList.SequenceNumber >= chr.ControlHandleSection.SequenceNumber && chr.AcknowledgeSection.IsAck == false)
                            {
                                return;
                            }

                            chInList.Update(chr.ControlHandleSection);

                            ch = chInList;
                        }
                    }

                    if (chInList == null)
                    {
                        if (_universeControlHandleList.ContainsKey(world) == false)
                        {
                            _universeControlHandleList.Add(world, new Dictionary<uint, ControlHandle>());
                        }
                        ControlHandle newHandle = new ControlHandle(chr.ControlHandleSection);
                        _universeControlHandleList[world].Add(newHandle.ControlHandleId, newHandle);
                        ch = newHandle;
                    }
                }

                OnControlHandleUpdated(null, world, ch);
            }
        }
        /// <summary>
        /// An ack for a known handle is applied only when its sequence number is strictly above the
        /// stored one; an equal or lower number ends the call without an event. For example, with
        /// stored 11, ack 11 is dropped and ack 12 is applied. An unknown handle is created from
        /// the ack.
        /// </summary>
        private static void OnControlHandleAckPacketArrived(object sender, byte world, Protocols.BaseKermitPacket packet, Protocols.KermitProtocolSubtypeNumbers packetSubType)
        {
            ControlHandleAckPacket cha = packet as ControlHandleAckPacket;
            if (cha != null)
            {
                ControlHandle ch;
                lock (_controlHandleServiceLockObject)
                {
                    ControlHandle chInList = null;

                    if (_universeControlHandleList.ContainsKey(world) == true)
                    {
                        Dictionary<uint, ControlHandle> controlHandleList = _universeControlHandleList[world];
                        if (controlHandleList.ContainsKey(cha.ControlHandleSection.ControlHandle) == true)
                        {
                            chInList = controlHandleList[cha.ControlHandleSection.ControlHandle];
                        }
                    }

                    if (chInList != null)
                    {
                        if (chInList.SequenceNumber < cha.ControlHandleSection.SequenceNumber)
                        {
                            chInList.Update(cha.ControlHandleSection);

                            ch = chInList;
                        }
                        else
                        {
                            // Duplicate packet...
                            return;
                        }
                    }
                    else
                    {
                        if (_universeControlHandleList.ContainsKey(world) == false)
                        {
                            _universeControlHandleList.Add(world, new Dictionary<uint, ControlHandle>());
                        }
                        ControlHandle newHandle = new ControlHandle(cha.ControlHandleSection);
                        _universeControlHandleList[world].Add(newHandle.ControlHandleId, newHandle);
                        ch = newHandle;
                    }
                }
                OnControlHandleUpdated(null, world, ch);
            }
        }

        #endregion

        /// <summary>
        /// Handlers run synchronously on whichever thread raised the change, after that thread has
        /// released the service locks.
        /// </summary>
        private static void OnControlHandleUpdated(object updateSource, byte idWorld, ControlHandle handle)
        {
            if (ControlHandleUpdated != null)
            {
                ControlHandleUpdated(updateSource, idWorld, handle);
            }
        }

        /// <summary>
        /// Restarts only when the config server reports Compiled; other states leave the service
        /// running as it is. The restart clears all known handles and pending requests.
        /// </summary>
        private static void OnConfigServiceStateChanged(object sender, EventArgs e)
        {
            if (ConfigServerService.State == ConfigState.Compiled)
            {
                // We're all loaded up, so restart the service...
                FinaliseService();
                InitialiseService();
            }
        }

        #endregion

        #region Public Interface/Methods

        /// <summary>
        /// Returns the state this node currently holds or intends for a handle. A queued outgoing
        /// state comes first, then the stored state. Otherwise the desired state is recorded, the
        /// network is asked for the real one, and the desired value is returned. For example,
        /// nothing known for world 2, id 5 with desired 7 returns 7 at once. Returns 0 when
        /// security is unverified, which callers cannot tell apart from a real state of 0.
        /// </summary>
        public static uint RequestControlHandleState(byte world, uint controlHandleId, uint desiredControlHandleState)
        {
            if (NetworkService.IsSecurityVerified == false)
            {
                return 0;
            }

            uint controlHandleState = 0;

            // Both locks are held, in the standard order, because the queue and the table are read
            // together and the table may gain an entry.
            lock (_controlHandleServiceLockObject)
            {
                ControlHandle ch = null;

                bool foundHandle = false;
                lock (_controlHandleTransmissionListLockObject)
                {
                    // The queue is matched on world and id, so only a pending request for this
                    // world is returned here.
                    foreach (ControlHandleTransmitData chd in _controlHandleTransmissionList)
                    {
                        if (chd.World == world && chd.ControlHandleId == controlHandleId)
                        {
                            controlHandleState = chd.ControlHandleState;
                            foundHandle = true;
                            break;
                        }
                    }
                }

                if (foundHandle == false)
                {
                    if (_universeControlHandleList.ContainsKey(world) == true)
                    {
                        Dictionary<uint, ControlHandle> controlHandleList = _universeControlHandleList[world];
                        if (controlHandleList.ContainsKey(controlHandleId))
                        {
                            ch = controlHandleList[controlHandleId];
                        }
                    }

                    if (ch == null)
                    {
                        // Don't have it - so create it...
                        if (_universeControlHandleList.ContainsKey(world) == false)
                        {
                            _universeControlHandleList.Add(world, new Dictionary<uint, ControlHandle>());
                        }

                        // The new entry is stored before the request goes out, so a second call
                        // for the same id returns the stored desired value instead of sending
                        // another request.
                        ControlHandle newHandle = new ControlHandle(controlHandleId, desiredControlHandleState, 0);
                        _universeControlHandleList[world].Add(newHandle.ControlHandleId, newHandle);

                        new NetworkActions.ControlHandleRequestAction(world, newHandle).ExecuteAsync();
                        controlHandleState = desiredControlHandleState;
                    }
                    else
                    {
                        controlHandleState = ch.ControlHandleState;
                    }
                }
            }

            return controlHandleState;
        }

        /// <summary>
        /// Queues a local change rather than sending it, so rapid changes to one handle are merged.
        /// The first call fixes the transmit time and the semaphore deadline and starts semaphore
        /// acquisition. Later calls before the send only replace the state and the source. For
        /// example, states 1 then 2 within the transmission period produce a single send of 2. Only
        /// the transmission lock is taken, so this method never waits on the table lock.
        /// </summary>
        public static void UpdateControlHandle(byte world, object source, uint controlHandleId, uint controlHandleState)
        {
            if (NetworkService.IsSecurityVerified == false)
            {
                return;
            }

            lock (_controlHandleTransmissionListLockObject)
            {
                ControlHandleTransmitData chd = null;
                // The loop keeps the last match, although at most one entry per world and id is
                // expected since new entries are added only when none is found.
                foreach (ControlHandleTransmitData cht in _controlHandleTransmissionList)
                {
                    if(cht.World == world && cht.ControlHandleId == controlHandleId)
                    {
                        chd = cht;
                    }
                }

                if (chd == null)
                {
                    // Don't have it - so create it...
                    _controlHandleTransmissionList.Add(new ControlHandleTransmitData(world, source, controlHandleId, controlHandleState, 
                        DateTime.Now.AddMilliseconds(Settings.NetworkSettingsProvider.Settings.ControlHandleServiceTransmissionPeriodInMilliseconds), 
                        DateTime.Now.AddMilliseconds(Settings.NetworkSettingsProvider.Settings.ControlHandleSemaphoreAcquisitionTimeInMilliseconds)));
                    // Acquisition starts at enqueue time, so the semaphore has the whole period up
                    // to TransmitTime to arrive. The timer tests ownership again at send time
                    // rather than using this call's return value.
                    AcquireNetworkSemaphoreForControlHandleId(world, controlHandleId, 3000);
                }
                else
                {
                    chd.ControlHandleState = controlHandleState;
                    chd.UpdateSource = source;
                }

                // Makes ticks resume after the elapsed handler stopped the timer on an empty
                // queue.
                if (_controlHandleServiceTimer.Enabled == false)
                {
                    _controlHandleServiceTimer.Start();
                }
            }
        }

        /// <summary>
        /// The semaphore is described by world, the control handle protocol type and the handle id,
        /// which are the same values AcquireNetworkSemaphoreForControlHandleId passes.
        /// </summary>
        public static bool IsNetworkSemaphoreForControlHandleIdAcquiredBySomeoneElse(byte world, uint controlHandleId)
        {
            return NetworkSemaphoreService.IsNetworkSemaphoreAcquiredBySomeoneElse(new NetworkSemaphores.NetworkSemaphore(world, NetworkSemaphores.NetworkSemaphoreTypes.ControlHandleProtocol, controlHandleId, 0, 0));
        }

        /// <summary>
        /// Checked by the timer for each due entry; only a true result lets the queued state be
        /// applied and transmitted.
        /// </summary>
        public static bool IsNetworkSemaphoreForControlHandleIdAcquiredByUs(byte world, uint controlHandleId)
        {
            return NetworkSemaphoreService.IsNetworkSemaphoreAcquiredByUs(new NetworkSemaphores.NetworkSemaphore(world, NetworkSemaphores.NetworkSemaphoreTypes.ControlHandleProtocol, controlHandleId, 0, 0));
        }

        /// <summary>
        /// The lease time is passed through unchanged; UpdateControlHandle calls this with 3000.
        /// </summary>
        public static bool AcquireNetworkSemaphoreForControlHandleId(byte world, uint controlHandleId, uint leaseTime)
        {
            return NetworkSemaphoreService.AcquireNetworkSemaphore(world, NetworkSemaphores.NetworkSemaphoreTypes.ControlHandleProtocol, controlHandleId, 0, leaseTime);
        }

        #endregion
    }
}
