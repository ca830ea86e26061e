/*
 * Keeps a table for each world that maps a device id to the last source MAC address seen, an
 * online flag and an update time. The table is filled from every incoming Kermit packet that
 * carries a source device section. OnKermitPacketArrived is the main path: under
 * _discoveryServiceLock it creates or refreshes entries. When a known device id arrives from a
 * different MAC, it either starts a DetectDuplicateDevicesAction or, for ID-switchless devices,
 * reports the duplicate at once. Callers can start discovery for a world or a single device, age
 * entries or take them offline, and read MAC addresses; a read that misses sends a discovery
 * request. InitialiseService must run first because it creates the tables and the action list;
 * FinaliseService clears them and unhooks the packet handler.
 */
using System.Collections.Generic;
using System.Threading;
using Teltetia.Devices;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.DiscoveryProtocol;
using System;
using Teltetia.Network.Settings;
using Teltetia.Network.Services.Discovery;
using Teltetia.Network.Time;
using Teltetia.Network.Threading;
using Teltetia.Network.Firmware;
using Teltetia.Network.Config;

namespace Teltetia.Network.Services
{
    public static class DiscoveryService
    {
        /// <summary>
        /// Snapshot built by DiscoveryActionsDebugInfo; objectsSampled counts every registered
        /// DiscoverDevicesAction, including any whose state matches none of the four counted
        /// states.
        /// </summary>
        public struct DiscoveryActionDebugInfo
        {
            public int objectsSampled;
            public int waitingToExecute;
            public int waitingForDeviceReply;
            public int aborting;
            public int done;
        }

        /// <summary>
        /// One record per device id in a world's table, holding the last MAC address stored,
        /// whether the device is online, and when the address was last stored.
        /// </summary>
        private class DiscoveryTableEntry
        {
            private DateTime _lastUpdate;
            private DeviceTypeId _device;
            /// <summary>
            /// Starts as six zero bytes, which IsMACAddressBlank reads as no address yet; later
            /// stores copy into this same array rather than replacing it.
            /// </summary>
            private byte[] _macAddress = new byte[6];
            private bool _isOnline;
            private bool _duplicateWasDetected;
            /// <summary>
            /// Cleared by the first successful StoreMACAddress and never set again; HasMACAddress
            /// reads it.
            /// </summary>
            private bool _needsFirstUpdate = true;

            /// <summary>
            /// Creates an entry with a blank address that is offline, with TimeOfLastUpdate left at
            /// DateTime's default value; used when a device is asked about or marked offline before
            /// any packet from it has arrived.
            /// </summary>
            public DiscoveryTableEntry(DeviceTypeId device)
            {
                _device = device;
                this.IsOnline = false;
            }

            /// <summary>
            /// Stores the address and then sets the entry online, even when the array was too short
            /// for StoreMACAddress to copy anything.
            /// </summary>
            public DiscoveryTableEntry(DeviceTypeId device, byte[] MACAddress, int offsetToMACAddress) : this(device)
            {
                this.SetMACAddress(MACAddress, offsetToMACAddress);
                this.IsOnline = true;
            }

            public DiscoveryTableEntry(DeviceTypeId device, byte[] MACAddress) : this(device, MACAddress, 0)
            {
               
            }

            public DeviceTypeId Device { get { return _device; } }
            /// <summary>
            /// The getter hands out the entry's own array, so a caller that writes into it changes
            /// the entry; the setter copies from offset 0 through StoreMACAddress.
            /// </summary>
            public byte[] MACAddress
            {
                get
                {
                    return _macAddress;
                }
                set
                {
                    StoreMACAddress(value, 0);
                }
            }

            public DateTime TimeOfLastUpdate
            {
                get
                {
                    return _lastUpdate;
                }

                private set
                {
                    _lastUpdate = value;
                }
            }

            /// <summary>
            /// Stays false until an address has been stored successfully at least once, even if
            /// that address was all zeros.
            /// </summary>
            public bool HasMACAddress
            {
                get
                {
                    return _needsFirstUpdate ? false : true;
                }
            }

            public bool IsOnline
            {
                get
                {
                    return _isOnline;
                }

                set
                {
                   _isOnline = value;
                }
            }

            public bool DuplicateWasDetected
            {
                get
                {
                    return _duplicateWasDetected;
                }

                set
                {
                    _duplicateWasDetected = value;
                }
            }

            /// <summary>
            /// Only acts when data holds at least six bytes from the offset; a shorter array leaves
            /// the address, online flag and timestamp unchanged. For example, a 6-byte source at
            /// offset 0 passes because 6 &gt;= 0 + 6, while a 4-byte array is ignored. A successful
            /// store also marks the entry online and stamps DateTime.Now, which is the time
            /// MarkDevicesAsOffline compares against its cutoff.
            /// </summary>
            private void StoreMACAddress(byte[] data, int offsetToMACAddr)
            {
                if (data.Length >= offsetToMACAddr + 6)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        int j = i + offsetToMACAddr;
                        if (_macAddress[j] != data[j])
                        {
                            _macAddress[j] = data[j];
                        }
                    }

                    if (_needsFirstUpdate)
                    {
                        _needsFirstUpdate = false;
                    }

                    this.IsOnline = true;
                    this.TimeOfLastUpdate = DateTime.Now;
                }  
            }

            public void SetMACAddress(byte[] packet, int offsetToMACAddr)
            {
                StoreMACAddress(packet, offsetToMACAddr);
            }

            /// <summary>
            /// Prints the six bytes as twelve lowercase hex digits with no separators; for example,
            /// byte 0x0A is printed as "0a".
            /// </summary>
            public override string ToString()
            {
                return "Device: " + this.Device.ToString() + " MAC: "
                    + MACAddress[0].ToString("x2") + MACAddress[1].ToString("x2") + MACAddress[2].ToString("x2") + MACAddress[3].ToString("x2") + MACAddress[4].ToString("x2") + MACAddress[5].ToString("x2")
                    ;
            }

            /// <summary>
            /// Only the timestamp changes and the online flag is untouched, so a later
            /// MarkDevicesAsOffline whose cutoff is after KermitTime.TheEpoch treats this entry as
            /// stale.
            /// </summary>
            public void MarkAsOutofDate()
            {
                this.TimeOfLastUpdate = KermitTime.TheEpoch;
            }

            public void MarkAsOffline()
            {
                this.IsOnline = false;
            }

            /// <summary>
            /// Two nulls compare equal and a single null compares unequal; otherwise the arrays
            /// must have the same length and identical bytes.
            /// </summary>
            public bool CompareMACAddress(byte[] macAddress)
            {
                if (this.MACAddress == null || macAddress == null)
                    return this.MACAddress == macAddress;

                if (this.MACAddress.Length != macAddress.Length)
                    return false;

                for (int i = 0; i < this.MACAddress.Length; i++)
                {
                    if (this.MACAddress[i] != macAddress[i])
                        return false;
                }

                return true;
            }

            /// <summary>
            /// True for a null array or all-zero bytes, which is the state of entries created
            /// without an address; OnKermitPacketArrived uses this to let the first packet set any
            /// source MAC without a duplicate check.
            /// </summary>
            public bool IsMACAddressBlank()
            {
                if (this.MACAddress == null)
                    return true;

                for (int i = 0; i < this.MACAddress.Length; i++)
                {
                    if (this.MACAddress[i] != 0x00)
                        return false;
                }

                return true;
            }

            /// <summary>
            /// Keeps the stored address but leaves the entry both stale and offline.
            /// </summary>
            public void ResetEntry()
            {
                this.MarkAsOutofDate();
                this.MarkAsOffline();
            }
        }

        /// <summary>
        /// Holds a world number, a lock object of its own, and a broadcast time that starts at the
        /// moment the gate is constructed.
        /// </summary>
        private class BroadcastDiscoveryGate
        {
            private byte _world;
            private object _lock;
            private DateTime _timeOfLastBroadcast;

            public BroadcastDiscoveryGate(byte world)
            {
                this.World = world;
                this.Lock = new object();
                this.TimeOfLastBroadcast = DateTime.Now;
            }

            public DateTime TimeOfLastBroadcast
            {
                get
                {
                    return _timeOfLastBroadcast;
                }

                set
                {
                    _timeOfLastBroadcast = value;
                }
            }

            public object Lock
            {
                get
                {
                    return _lock;
                }

                private set
                {
                    _lock = value;
                }
            }

            public byte World
            {
                get
                {
                    return _world;
                }

                private set
                {
                    _world = value;
                }
            }

        }

        /// <summary>
        /// An MS1 discovery reply whose firmware string equals this text is dropped by
        /// OnKermitPacketArrived before it reaches the table.
        /// </summary>
        private static string MS1HasNoFirmwareVersion = "MS1 has no build time";

        /// <summary>
        /// Maps world to device id to entry; it is created in InitialiseService and accessed under
        /// _discoveryServiceLock.
        /// </summary>
        private static Dictionary<byte, Dictionary<DeviceTypeId, DiscoveryTableEntry>> _discoveryTable;
        /// <summary>
        /// Lists, per world, the device ids that currently have a DetectDuplicateDevicesAction
        /// running, so a second mismatching packet does not start another detection for the same
        /// device.
        /// </summary>
        private static Dictionary<byte, List<DeviceTypeId>> _currentlyRunningDuplicateDetections;
        private static object _discoveryServiceLock = new object();
        /// <summary>
        /// Guards _discoveryActions; FinaliseService takes it while already holding
        /// _discoveryServiceLock.
        /// </summary>
        private static object _discoveryActionListLock = new object();
        /// <summary>
        /// DiscoverAllDevices keeps one action per world here and restarts that same object once it
        /// has finished, instead of creating a new one.
        /// </summary>
        private static Dictionary<byte, DiscoverAllDevicesInWorldAction> _discoverAllDevicesInAWorldActions = new Dictionary<byte, DiscoverAllDevicesInWorldAction>(); // Stores the world number and the pointer to the action that is currently executing.
        /// <summary>
        /// Held by whichever action is passing through the broadcast gate, from entry until it
        /// stamps _timeOfLastDiscoveryBroadcast.
        /// </summary>
        private static object _gateLock = new object();
        /// <summary>
        /// Starts one full gate interval in the past so the first broadcast is not delayed; with a
        /// 500 ms limit, for example, the first elapsed time is at least 500 ms, which is not below
        /// the limit, so no wait happens.
        /// </summary>
        private static DateTime _timeOfLastDiscoveryBroadcast = DateTime.Now.Subtract(TimeSpan.FromMilliseconds(NetworkSettingsProvider.Settings.DiscoveryEntireWorldBroadcastGateTimeLimitInMilliseconds));
        /// <summary>
        /// FIFO of actions waiting at the gate; the list object itself also serves as the monitor
        /// that protects it.
        /// </summary>
        private static List<DiscoverAllDevicesInWorldAction> _waitingDiscoveryBroadcastActionsQueue = new List<DiscoverAllDevicesInWorldAction>();
        private static DiscoveryServiceAction _discoveryServiceAction;

        private static bool _initialised;
        /// <summary>
        /// Every registered abortable action, kept so that RediscoverUniverse and FinaliseService
        /// can abort them all.
        /// </summary>
        private static List<IAbortable> _discoveryActions;

        #region Events

        public static event EventHandler RediscoveringUniverse;

        public static event DuplicateDeviceDetectedHandler DuplicateDeviceDetected;

        public static event DeviceEventHandler DeviceReplacementDetected;

        public static event DeviceDiscoveredHandler DeviceDiscovered;

        internal static event DeviceEventHandler DeviceDiscoveryFailed;

        internal static event DeviceEventHandler PacketReceivedFromDevice;

        #endregion

        /// <summary>
        /// Guarded by _initialised, so repeated calls do nothing. The tables are created before the
        /// packet handler is subscribed because OnKermitPacketArrived uses _discoveryTable. The
        /// failure handler is attached before ExecuteAsync starts the per-device discovery action.
        /// </summary>
        internal static void InitialiseService()
        {
            if (!_initialised)
            {
                _discoveryTable = new Dictionary<byte, Dictionary<DeviceTypeId, DiscoveryTableEntry>>();
                _currentlyRunningDuplicateDetections = new Dictionary<byte, List<DeviceTypeId>>();
                _discoverAllDevicesInAWorldActions = new Dictionary<byte, DiscoverAllDevicesInWorldAction>();

                _discoveryActions = new List<IAbortable>();

                KermitProtocolHandler.KermitPacketReceived += new KermitPacketArrivedHandler(OnKermitPacketArrived);

                DiscoveryServiceAction = new DiscoveryServiceAction();
                DiscoveryServiceAction.DeviceDiscoveryFailed += OnDiscoveryFailed;
                DiscoveryServiceAction.ExecuteAsync();

                _initialised = true;
            }
        }

        /// <summary>
        /// Clears the tables, aborts and forgets every registered action, and empties the gate
        /// queue, taking the locks in the order service lock, action-list lock, then queue.
        /// Unsubscribing with a new delegate works because delegates compare equal by target and
        /// method. After this, every known device is gone and the next packet rebuilds its entry
        /// from scratch.
        /// </summary>
        internal static void FinaliseService()
        {
            if (_initialised)
            {
                lock (_discoveryServiceLock)
                {
                    _discoveryTable.Clear();
                    _currentlyRunningDuplicateDetections.Clear();
                    _discoverAllDevicesInAWorldActions.Clear();
                
                    lock (_discoveryActionListLock)
                    {
                        AbortAllOutstandingDiscoveryActions();

                        _discoveryActions.Clear();
                    }

                    lock (_waitingDiscoveryBroadcastActionsQueue)
                    {
                        _waitingDiscoveryBroadcastActionsQueue.Clear();
                    }
                }
                
                // Unhook
                KermitProtocolHandler.KermitPacketReceived -= new KermitPacketArrivedHandler(OnKermitPacketArrived);
                DiscoveryServiceAction.DeviceDiscoveryFailed -= OnDiscoveryFailed;
                // The running discovery action is stopped through its flag instead of through
                // Abort.
                DiscoveryServiceAction.StopDiscoveryServiceAction = true;

                _initialised = false;
            }
        }

        /// <summary>
        /// All known entries are lost, and a new DiscoveryServiceAction is created and subscribed.
        /// </summary>
        internal static void RestartService()
        {
            FinaliseService();

            InitialiseService();
        }

        private static DiscoveryServiceAction DiscoveryServiceAction
        {
            get
            {
                return _discoveryServiceAction;
            }
            set
            {
                _discoveryServiceAction = value;
            }
        }

        
        /// <summary>
        /// The setter writes the same flag that InitialiseService and FinaliseService check, so
        /// setting it changes whether those calls do anything.
        /// </summary>
        public static bool IsInitialised
        {
            get
            {
                return _initialised;
            }

            set
            {
                _initialised = value;
            }
        }

        /// <summary>
        /// Returns 0 before InitialiseService has created the list.
        /// </summary>
        public static int DiscoveryActionCount
        {
            get
            {
                if (_discoveryActions == null)
                    return 0;
                return _discoveryActions.Count;
            }
        }

        /// <summary>
        /// Walks the registered actions and tallies each DiscoverDevicesAction by state; any other
        /// IAbortable in the list is skipped.
        /// </summary>
        public static DiscoveryService.DiscoveryActionDebugInfo DiscoveryActionsDebugInfo
        {
            get
            {
                DiscoveryActionDebugInfo discoveryActionDebugInfo = new DiscoveryActionDebugInfo();
                if (_discoveryActions != null)
                {
                    for (int i = 0; i < _discoveryActions.Count; i++)
                    {
                        DiscoverDevicesAction discoverDevicesAction = _discoveryActions[i] as DiscoverDevicesAction;
                        if (discoverDevicesAction != null)
                        {
                            discoveryActionDebugInfo.objectsSampled++;
                            switch (discoverDevicesAction._discoverDevicesState)
                            {
                                case DiscoverDevicesAction.DiscoverDevicesState.WaitingToExecute:
                                    discoveryActionDebugInfo.waitingToExecute++;
                                    break;
                                case DiscoverDevicesAction.DiscoverDevicesState.WaitingForDeviceReplies:
                                    discoveryActionDebugInfo.waitingForDeviceReply++;
                                    break;
                                case DiscoverDevicesAction.DiscoverDevicesState.Aborting:
                                    discoveryActionDebugInfo.aborting++;
                                    break;
                                case DiscoverDevicesAction.DiscoverDevicesState.Done:
                                    discoveryActionDebugInfo.done++;
                                    break;
                            }
                        }
                    }
                }
                return discoveryActionDebugInfo;
            }
        }

        /// <summary>
        /// Dictionary.Add throws on an existing key, so every caller checks ContainsKey first;
        /// callers that already hold _discoveryServiceLock re-enter it, which Monitor allows.
        /// </summary>
        private static void AddDeviceToDiscoveryTable(byte world, DeviceTypeId device, DiscoveryTableEntry tableEntry)
        {
            lock (_discoveryServiceLock)
            {
                var table = GetDeviceTableForWorld(world);
                table.Add(device, tableEntry);
            }    
        }

        /// <summary>
        /// Creates and stores an empty table the first time a world is looked up, so even a read
        /// for an unseen world adds a table; every caller shown holds _discoveryServiceLock.
        /// </summary>
        private static Dictionary<DeviceTypeId, DiscoveryTableEntry> GetDeviceTableForWorld(byte world)
        {
            if (_discoveryTable.ContainsKey(world))
                return _discoveryTable[world];
            else
            {
                Dictionary<DeviceTypeId, DiscoveryTableEntry> table = new Dictionary<DeviceTypeId, DiscoveryTableEntry>();
                _discoveryTable.Add(world, table);
                return table;
            }   
        }

        /// <summary>
        /// The new entry is offline with a blank address.
        /// </summary>
        private static void AddDeviceToDiscoveryTable(byte world, DeviceTypeId device)
        {
            AddDeviceToDiscoveryTable(world, device, new DiscoveryTableEntry(device));
        }

        /// <summary>
        /// Aborted actions stay in the list; they leave it only through UnregisterDiscoveryAction
        /// or the clear in FinaliseService.
        /// </summary>
        private static void AbortAllOutstandingDiscoveryActions()
        {
            lock (_discoveryActionListLock)
            {
                foreach (IAbortable action in _discoveryActions)
                {
                    action.Abort();
                }
            }
        }

        /// <summary>
        /// True only for an MS1 device type whose reported firmware string equals
        /// MS1HasNoFirmwareVersion.
        /// </summary>
        private static bool ReplyWasFromAnMS1ProcessOtherThanTheConfigServer(DiscoveryReplyPacket discoReplyPacket)
        {
            if(discoReplyPacket.DeviceSection.DeviceType == DeviceType.MS1 && discoReplyPacket.FirmwareVersion.Firmware == MS1HasNoFirmwareVersion)
            {                   
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when the world has a list and that list contains the device.
        /// </summary>
        private static bool IsDeviceDuplicityAlreadyBeingChecked(byte world, DeviceTypeId device)
        {
            lock (_discoveryServiceLock)
            {
                if (_currentlyRunningDuplicateDetections.ContainsKey(world))
                {
                    if (_currentlyRunningDuplicateDetections[world].Contains(device))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Does nothing if the world or device is absent, so calling it twice is harmless.
        /// </summary>
        private static void RemoveDeviceFromListOfCurrentlyRunningDuplicateDetections(byte world, DeviceTypeId device)
        {
            lock (_discoveryServiceLock)
            {
                if(_currentlyRunningDuplicateDetections.ContainsKey(world))
                {
                    if (_currentlyRunningDuplicateDetections[world].Contains(device))
                    {
                        _currentlyRunningDuplicateDetections[world].Remove(device);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the world's list on demand and skips a device that is already listed, so each
        /// device appears at most once.
        /// </summary>
        private static void AddDeviceToListOfCurrentlyRunningDuplicateDetections(byte world, DeviceTypeId device)
        {
            lock (_discoveryServiceLock)
            {
                if (!_currentlyRunningDuplicateDetections.ContainsKey(world))
                {
                    _currentlyRunningDuplicateDetections.Add(world, new List<DeviceTypeId>());
                }

                if (!_currentlyRunningDuplicateDetections[world].Contains(device))
                {
                    _currentlyRunningDuplicateDetections[world].Add(device);
                }
            }
        }

        /// <summary>
        /// Returns the stored address only for an entry that is online. Otherwise it adds a blank
        /// offline entry if none exists, sends a discovery request, and returns null. For example,
        /// the first call for an unknown device returns null; once the reply arrives,
        /// OnKermitPacketArrived stores the address and a later call returns it.
        /// </summary>
        public static byte[] GetDevicesMACAddress(byte world, DeviceTypeId device)
        {
            lock (_discoveryServiceLock)
            {
                Dictionary<DeviceTypeId, DiscoveryTableEntry> table = GetDeviceTableForWorld(world);

                if (table.ContainsKey(device))
                {
                    DiscoveryTableEntry entry = table[device];
                    if (entry.IsOnline)
                    {
                        return entry.MACAddress;
                    }
                }
                else
                {
                    AddDeviceToDiscoveryTable(world, device);
                }

                SendDiscoveryRequestPacketToDevice(world, device);
            }

            return null;
        }

        /// <summary>
        /// For a known device, the new address is stored (which briefly sets the entry online) and
        /// ResetEntry then leaves it stale and offline; the next packet from that MAC passes
        /// CompareMACAddress and refreshes the entry without a duplicate check. An unknown device
        /// gets a new online entry. The replacement event is raised after the lock is released.
        /// </summary>
        public static void ResolveDuplicateDevices(byte world, DeviceTypeId device, byte[] correctMACAddress)
        {
            lock (_discoveryServiceLock)
            {
                Dictionary<DeviceTypeId, DiscoveryTableEntry> table = GetDeviceTableForWorld(world);
                if (table.ContainsKey(device))
                {
                    DiscoveryTableEntry entry = table[device];
                    entry.SetMACAddress(correctMACAddress, 0);
                    entry.ResetEntry();
                }
                else
                {
                    table.Add(device, new DiscoveryTableEntry(device, correctMACAddress));
                }
            }

            OnDeviceReplacementDetected(world, device);
        }

        /// <summary>
        /// Groups every entry in every world by the string form of its MAC address, then logs each
        /// group that holds more than one entry, using each entry's ToString.
        /// </summary>
        public static void LookForAndListDuplicateMACAddresses()
        {
            Dictionary<string, List<DiscoveryTableEntry>> sourceTable = new Dictionary<string, List<DiscoveryTableEntry>>();

            foreach (Dictionary<DeviceTypeId, DiscoveryTableEntry> worldTable in _discoveryTable.Values)
            {
                foreach (DiscoveryTableEntry entry in worldTable.Values)
                {
                    // Step One: Gather the duplicated addresses
                    string MACAddr = Teltetia.Network.NetworkInterface.MACAddress.ToString(entry.MACAddress);
                    if (!sourceTable.ContainsKey(MACAddr))
                    {
                        List<DiscoveryTableEntry> listOfDevicesWithMACAddress = new List<DiscoveryTableEntry>();
                        listOfDevicesWithMACAddress.Add(entry);
                        sourceTable.Add(MACAddr, listOfDevicesWithMACAddress);
                    }
                    else
                    {
                        sourceTable[MACAddr].Add(entry);
                    }
                }
            }

            // Step Two: Look through that trimmed-down list, looking for duplicates
            
            bool duplicatesExist = false;
            foreach (List<DiscoveryTableEntry> entriesWithSameMACAddress in sourceTable.Values)
            {
                if (entriesWithSameMACAddress.Count > 1)
                {
                    duplicatesExist = true;
                    NetworkServiceConsole.LogToConsole(typeof(DiscoveryService), "Found Duplicate!: ");
                    foreach (DiscoveryTableEntry entry in entriesWithSameMACAddress)
                    {
                        NetworkServiceConsole.LogToConsole(typeof(DiscoveryService), "                " + entry.ToString());
                    }
                }
            }
            if (!duplicatesExist)
            {
                NetworkServiceConsole.LogToConsole(typeof(DiscoveryService), "Found no duplicates... (out of " + sourceTable.Values.Count.ToString() + " total devices).");
            }
        }

        /// <summary>
        /// An entry that is already offline is left as it is. An online entry is aged to the
        /// epoch and marked offline. An unknown device gets an offline entry added.
        /// </summary>
        internal static void MarkDeviceAsOffline(byte world, DeviceTypeId device)
        {
            lock (_discoveryServiceLock)
            {
                var table = GetDeviceTableForWorld(world);

                if (table.ContainsKey(device))
                {
                    DiscoveryTableEntry entry = table[device];

                    if (!entry.IsOnline) // Don't need to do anything if it is already offline.
                        return;

                    // This is the same lock object already held above, so the inner lock re-enters
                    // it.
                    lock (_discoveryServiceLock)
                    {
                        entry.MarkAsOutofDate();
                        entry.MarkAsOffline();
                    }
                }
                else
                {
                    AddDeviceToDiscoveryTable(world, device);
                }
            }
            
        }

        /// <summary>
        /// Marks as offline each listed device whose entry was last updated before cutOffTime, plus
        /// each listed device that has no entry; an unknown device gets an offline entry. For
        /// example, with a cutoff of 10:00:05, an entry stamped 10:00:03 goes offline, while one
        /// stamped 10:00:07 is left alone.
        /// </summary>
        internal static void MarkDevicesAsOffline(byte world, List<DeviceTypeId> possiblyOfflineList, DateTime cutOffTime)
        {
            lock (_discoveryServiceLock)
            {
                foreach (DeviceTypeId device in possiblyOfflineList)
                {
                    var table = GetDeviceTableForWorld(world);

                    if (table.ContainsKey(device))
                    {
                        DiscoveryTableEntry entry = table[device];

                        if (entry.TimeOfLastUpdate < cutOffTime)  // Old Entry?
                        {
                            MarkDeviceAsOffline(world, device);
                        }
                    }
                    else
                    {
                        MarkDeviceAsOffline(world, device);
                    }
                }
            }    
        }

        /// <summary>
        /// Creates and starts one world-wide action per world the first time. Later calls restart
        /// that action only if it has finished, so a call made while the action is still running
        /// does nothing.
        /// </summary>
        internal static void DiscoverAllDevices(byte world)
        {
            lock (_discoveryServiceLock)
            {
                if (!_discoverAllDevicesInAWorldActions.ContainsKey(world))
                {
                    DiscoverAllDevicesInWorldAction action = new DiscoverAllDevicesInWorldAction(world);
                    action.ExecuteAsync();
                    _discoverAllDevicesInAWorldActions.Add(world, action);
                }
                else
                {
                    DiscoverAllDevicesInWorldAction action = _discoverAllDevicesInAWorldActions[world];
                    if (action.IsFinished)
                    {
                        action.ResetAction();
                        action.ExecuteAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Ages every entry in every world and aborts all registered actions under the service
        /// lock. It then raises RediscoveringUniverse and starts discovery outside the lock, so
        /// handlers and new actions do not run while the table is locked.
        /// </summary>
        internal static void RediscoverUniverse(List<byte> worlds)
        {
            lock (_discoveryServiceLock)
            {
                foreach (var worldWithTable in _discoveryTable.Values)
                {
                    foreach (DiscoveryTableEntry tableEntry in worldWithTable.Values)
                    {
                        tableEntry.MarkAsOutofDate();
                    }
                }

                AbortAllOutstandingDiscoveryActions();
            }
            
            OnRediscoveringUniverse();

            DiscoverUniverse(worlds);
        }

        /// <summary>
        /// A null or empty list means only the local world is discovered.
        /// </summary>
        internal static void DiscoverUniverse(List<byte> worlds)
        {
            if (worlds == null || worlds.Count == 0)
            {
                DiscoverAllDevices(NetworkService.LocalWorldID);
            }
            else
            {
                foreach (byte world in worlds)
                {
                    DiscoverAllDevices(world);
                }
            }
        }

        /// <summary>
        /// Does nothing before InitialiseService has run; otherwise the device is queued on the
        /// per-device discovery action, which reports failures through OnDiscoveryFailed.
        /// </summary>
        internal static void DiscoverDevice(byte world, DeviceTypeId device)
        {
            if (_initialised)
            {
                DiscoveryServiceAction.AddDeviceToDiscoveryList(world, device);
            }
        }

        /// <summary>
        /// The Contains check keeps an action from being registered twice.
        /// </summary>
        internal static void RegisterDiscoveryAction(IAbortable discoveryAction)
        {
            lock (_discoveryActionListLock)
            {
                if (!_discoveryActions.Contains(discoveryAction))
                {
                    _discoveryActions.Add(discoveryAction);
                }
            }
        }

        internal static void UnregisterDiscoveryAction(IAbortable discoveryAction)
        {
            lock (_discoveryActionListLock)
            {
                if (_discoveryActions.Contains(discoveryAction))
                {
                    _discoveryActions.Remove(discoveryAction);
                }
            }
        }

        #region Send Commands

        /// <summary>
        /// Builds a request naming just this one device, with the GUI's own device id, and sends it
        /// to the given world.
        /// </summary>
        internal static void SendDiscoveryRequestPacketToDevice(byte world, DeviceTypeId device)
        {
            List<DeviceTypeId> devices = new List<DeviceTypeId>();
            devices.Add(device);
            DiscoveryRequestPacket packet = new DiscoveryRequestPacket(NetworkService.GUIDeviceTypeId, devices);
            NetworkService.SendPacket(world, packet);
        }

        #endregion

        /// <summary>
        /// The loop breaks right after Remove because continuing to enumerate a list that has just
        /// been changed would throw.
        /// </summary>
        internal static void BroadcastDiscoveryWasAborted(DiscoverAllDevicesInWorldAction action)
        {
            Console.WriteLine(Thread.CurrentThread.Name + " is removing itself from the wait list since it is being aborted");

            lock (_waitingDiscoveryBroadcastActionsQueue)
            {
                foreach (DiscoverAllDevicesInWorldAction eachAction in _waitingDiscoveryBroadcastActionsQueue)
                {
                    if (action == eachAction)
                    {
                        Console.WriteLine(Thread.CurrentThread.Name + " just removed itself from the wait list");
                        _waitingDiscoveryBroadcastActionsQueue.Remove(action);
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Lets one whole-world broadcast action through at a time and spaces broadcasts at least
        /// DiscoveryEntireWorldBroadcastGateTimeLimitInMilliseconds apart. A caller passes if it is
        /// first in the queue, or if the queue is empty and the gate lock is free. Anyone else
        /// joins the queue, waits to be signalled, and calls this method again. The action that
        /// passes signals the next in line, stamps the broadcast time, and releases the gate lock.
        /// </summary>
        internal static void GoThroughEntireWorldBroadcastDiscoveryGate(DiscoverAllDevicesInWorldAction action)
        {
            Monitor.Enter(_waitingDiscoveryBroadcastActionsQueue);
            // TryEnter only runs when the queue is empty, so a newcomer cannot slip past actions
            // that are already waiting.
            if ((_waitingDiscoveryBroadcastActionsQueue.Count > 0 && _waitingDiscoveryBroadcastActionsQueue[0] == action) || 
                (_waitingDiscoveryBroadcastActionsQueue.Count == 0 && Monitor.TryEnter(_gateLock)))
            {
                // This incoming thread is either first in line or there is no line and the gate is not being held.
                // Basically this thread is going to be passing through the gate.
                
                if (_waitingDiscoveryBroadcastActionsQueue.Count > 0 && _waitingDiscoveryBroadcastActionsQueue[0] == action) // This thread is first in line.
                {
                    // Since we are first in line wait for anyone to stop holding the gate.
                    Monitor.Enter(_gateLock);
                    // The head of the queue leaves the queue only once it holds the gate lock.
                    _waitingDiscoveryBroadcastActionsQueue.RemoveAt(0);
                }

                Monitor.Exit(_waitingDiscoveryBroadcastActionsQueue);  // We are out of line.
                
                // Pass through the gate.
                int elapsedTimeSinceLastDiscoveryRequest = Math.Max(0, (int)DateTime.Now.Subtract(_timeOfLastDiscoveryBroadcast).TotalMilliseconds);
                // The elapsed time is clamped at 0 in case the clock moves backwards. For example,
                // with a 1000 ms limit and 300 ms since the last broadcast, the action waits up to
                // 700 ms on its own handle.
                if(elapsedTimeSinceLastDiscoveryRequest < NetworkSettingsProvider.Settings.DiscoveryEntireWorldBroadcastGateTimeLimitInMilliseconds)
                {
                    int worthOfSleepTime = NetworkSettingsProvider.Settings.DiscoveryEntireWorldBroadcastGateTimeLimitInMilliseconds - elapsedTimeSinceLastDiscoveryRequest;
                    action.EventWaitHandle.WaitOne(worthOfSleepTime);
                }
                

                // Signals the next queued action so it wakes and retries; it will then block on
                // _gateLock until the Monitor.Exit below.
                lock (_waitingDiscoveryBroadcastActionsQueue)
                {
                    if (_waitingDiscoveryBroadcastActionsQueue.Count > 0)
                    {
                        _waitingDiscoveryBroadcastActionsQueue[0].EventWaitHandle.Set();            
                    }
                }
                
                // Remember the last time we let a discovery request pass through the gate.
                _timeOfLastDiscoveryBroadcast = DateTime.Now;
                
                Monitor.Exit(_gateLock);
            }
            else // There are threads in front of this one or the gate is being held.
            {
                // The action is queued and the queue monitor released before waiting, so the
                // action passing through can take the queue lock to signal it.
                _waitingDiscoveryBroadcastActionsQueue.Add(action);
                Monitor.Exit(_waitingDiscoveryBroadcastActionsQueue);

                action.EventWaitHandle.WaitOne();
                // Only an action that has not been aborted retries; aborted actions are taken out
                // of the queue by BroadcastDiscoveryWasAborted.
                if(!action.HasBeenAborted)
                {
                    GoThroughEntireWorldBroadcastDiscoveryGate(action);
                }
            }
        }

        #region Event Handlers  

        /// <summary>
        /// Runs for every Kermit packet received from any world. Packets without a source device
        /// section are ignored. A discovery reply creates or refreshes an entry and raises
        /// DeviceDiscovered. Any other packet refreshes a known entry and raises
        /// PacketReceivedFromDevice. A source MAC that differs from a known, non-blank address
        /// leads to duplicate handling instead.
        /// </summary>
        public static void OnKermitPacketArrived(object sender, byte world, BaseKermitPacket packet,
            KermitProtocolSubtypeNumbers packetSubType)
        {
            ISourceDeviceSection deviceSection = packet as ISourceDeviceSection;
            if (deviceSection != null && deviceSection.DeviceSection != null)
            {
                ConfigId configId = null;
                FirmwareVersion firmware = null;
                OperatingModes opMode = 0;
                bool discoveryTableChanged = false;
                bool deviceMACBelongsToAnotherDevice = false;
                bool deviceMACWasUpdated = false;

                var deviceId = deviceSection.DeviceSection.DeviceTypeId;
                var tableEntry = default(DiscoveryTableEntry);

                lock (_discoveryServiceLock)
                {
                    var table = GetDeviceTableForWorld(world);

                    if (packet is DiscoveryReplyPacket)
                    {
                        DiscoveryReplyPacket discoReplyPacket = (DiscoveryReplyPacket)packet;
                        // Exits before the lock's table work begins, so such replies never create
                        // or change entries.
                        if (ReplyWasFromAnMS1ProcessOtherThanTheConfigServer(discoReplyPacket))
                        {
                            // We don't care about this corner case right now, so exit out.
                            return;
                        }
                        configId = discoReplyPacket.ConfigId;
                        firmware = discoReplyPacket.FirmwareVersion;
                        opMode = discoReplyPacket.OpMode;

                        // The new entry is online with the reply's source address, and it counts
                        // as a discovery.
                        if (!table.ContainsKey(deviceId))  // Didn't have device in our table, add it.
                        {
                            tableEntry = new DiscoveryTableEntry(deviceId, packet.Source);
                            AddDeviceToDiscoveryTable(world, deviceId, tableEntry);
                            discoveryTableChanged = true;
                        }
                        else
                        {
                            tableEntry = table[deviceId];

                            // A matching address, or one that is still blank, is treated as the
                            // same device; the address is re-stored, which refreshes the online
                            // flag and the timestamp.
                            if(tableEntry.CompareMACAddress(packet.Source) || tableEntry.IsMACAddressBlank()) // It is really the same device, just store the update.
                            {
                                tableEntry.MACAddress = packet.Source;
                                discoveryTableChanged = true;
                            }
                            else
                            {
                                deviceMACBelongsToAnotherDevice = true;
                            }
                        }
                    }
                    else if (!table.ContainsKey(deviceId))  // Didn't have device in our table, add it.
                    {
                        // A non-reply packet from an unknown device adds an online entry but does
                        // not set discoveryTableChanged, so no DeviceDiscovered event is raised
                        // for it.
                        tableEntry =new DiscoveryTableEntry(deviceId, packet.Source);
                        AddDeviceToDiscoveryTable(world, deviceId, tableEntry);
                        tableEntry = table[deviceId];
                    }
                    else
                    {
                        tableEntry = table[deviceId];

                        // Same match rule as for replies, but this path raises
                        // PacketReceivedFromDevice instead of DeviceDiscovered.
                        if (tableEntry.CompareMACAddress(packet.Source) || tableEntry.IsMACAddressBlank()) // It is really the same device, just store the update.
                        {
                            tableEntry.MACAddress = packet.Source;
                            deviceMACWasUpdated = true;
                        }
                        else
                        {
                            deviceMACBelongsToAnotherDevice = true;
                        }
                    }

                    // In this case the entry keeps its old address; tableEntry.MACAddress still
                    // holds the original while packet.Source is the candidate duplicate.
                    if (deviceMACBelongsToAnotherDevice)
                    {
                        if (!Devices.Devices.DeviceIsIdSwitchless(deviceId))
                        {
                            // Only the first mismatching packet starts a detection action; later
                            // ones are ignored until that action finishes and clears the guard.
                            if (!IsDeviceDuplicityAlreadyBeingChecked(world, deviceId)) // Duties being handled my another thread?
                            {
                                NetworkServiceConsole.LogToConsole(typeof(DiscoveryService), "DS: Possible duplicate detected for W:" + world.ToString() + " " + deviceId.ToString());
                                if (packet is DiscoveryReplyPacket)
                                {
                                    var discoveryReplyPacket = packet as DiscoveryReplyPacket;
                                    DetectDuplicateDevices(world, deviceId, tableEntry.MACAddress, packet.Source, discoveryReplyPacket.ConfigId, discoveryReplyPacket.FirmwareVersion, discoveryReplyPacket.OpMode);
                                }
                                else
                                {
                                    DetectDuplicateDevices(world, deviceId, tableEntry.MACAddress, packet.Source, null, null, 0);
                                }
                            }
                        }
                        else  // This is an ID-Switchless device.. tell the application about it
                        {
                            // For ID-switchless devices, only discovery replies are reported, and
                            // the event is raised while _discoveryServiceLock is still held.
                            if (packet is DiscoveryReplyPacket)
                            {
                                OnDuplicateDeviceDetected(world, deviceId, tableEntry.MACAddress, packet.Source, configId, firmware, opMode);
                            }
                        }
                    }
                }

                // Both events are raised after the lock is released, using values captured inside
                // it; configId, firmware and opMode remain null or 0 for non-reply packets.
                if (discoveryTableChanged) // Tell the app that it's been discovered.
                    OnDeviceDiscovered(world, deviceId, tableEntry.MACAddress, configId, firmware, opMode);

                // Packets from MS1 devices never raise PacketReceivedFromDevice.
                if (deviceMACWasUpdated && deviceId.DeviceType != DeviceType.MS1)
                    OnPacketReceivedFromDevice(world, deviceId);
            }
        }

        /// <summary>
        /// The guard entry is added before the action is created and started, so a packet arriving
        /// in the meantime sees the detection as already running. The action is registered so it
        /// can be aborted with all the others.
        /// </summary>
        private static void DetectDuplicateDevices(byte world, DeviceTypeId device, byte[] originalDevice, byte[] potentialDuplicateDevice, ConfigId configId, FirmwareVersion firmwareVersion, OperatingModes operatingMode)
        {
            AddDeviceToListOfCurrentlyRunningDuplicateDetections(world, device);
            
            DetectDuplicateDevicesAction detectDuplicateDevicesAction = new DetectDuplicateDevicesAction(world, device, originalDevice, potentialDuplicateDevice, configId, firmwareVersion, operatingMode);
            detectDuplicateDevicesAction.ProgressChanged += new ProgressChangedHandler(OnDuplicateDeviceDetectionActionProgressChanged);
            RegisterDiscoveryAction(detectDuplicateDevicesAction);
            detectDuplicateDevicesAction.ExecuteAsync();
        }

        /// <summary>
        /// Ignores progress reports until the action reaches a finished status. A confirmed
        /// duplicate raises DuplicateDeviceDetected. A replacement whose new device responded makes
        /// the new MAC the device's address. In every finished case the action is unregistered and
        /// the device's guard entry is cleared, which allows detection to run again for that
        /// device.
        /// </summary>
        private static void OnDuplicateDeviceDetectionActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (NetworkAction.IsActionFinished(status))
            {
                DetectDuplicateDevicesAction detectDuplicateDevicesAction = sender as DetectDuplicateDevicesAction;

                if (detectDuplicateDevicesAction.DuplicateDetected)
                {
                    OnDuplicateDeviceDetected(
                        detectDuplicateDevicesAction.World,
                        detectDuplicateDevicesAction.Device,
                        detectDuplicateDevicesAction.OriginalDevice,
                        detectDuplicateDevicesAction.PotentialDuplicateDevice,
                        detectDuplicateDevicesAction.DuplicateConfigId,
                        detectDuplicateDevicesAction.DuplicateFirmwareVersion,
                        detectDuplicateDevicesAction.DuplicateOpMode);
                }
                else if (detectDuplicateDevicesAction.DeviceReplacementDetected && detectDuplicateDevicesAction.PotentialDuplicateDeviceResponded)
                {
                    // Logs the replacement before the table is updated and
                    // DeviceReplacementDetected is raised.
                    NetworkServiceConsole.LogToConsole(typeof(DiscoveryService), "DS: Device was replaced - W: " + detectDuplicateDevicesAction.World.ToString() + " " + detectDuplicateDevicesAction.Device.ToString());
                    ResolveDuplicateDevices(detectDuplicateDevicesAction.World, detectDuplicateDevicesAction.Device, detectDuplicateDevicesAction.PotentialDuplicateDevice);
                }

                UnregisterDiscoveryAction(detectDuplicateDevicesAction);
                RemoveDeviceFromListOfCurrentlyRunningDuplicateDetections(detectDuplicateDevicesAction.World, detectDuplicateDevicesAction.Device);
            }
        }
        #endregion


        #region Fire Application Events

        /// <summary>
        /// The event is dropped while NetworkService.Online is false.
        /// </summary>
        private static void OnDeviceDiscovered(byte world, DeviceTypeId device, byte[] MACAddress, ConfigId configId, FirmwareVersion firmwareVersion, OperatingModes opMode)
        {
            if (NetworkService.Online)
            {
                if (DeviceDiscovered != null)
                    DeviceDiscovered(new DeviceDiscoveredEventArgs(world, device, MACAddress, configId, firmwareVersion, opMode));
            }  
        }

        /// <summary>
        /// Dropped while NetworkService.Online is false; the config, firmware and mode describe the
        /// duplicate, and they are null or 0 when detection started from a non-reply packet.
        /// </summary>
        private static void OnDuplicateDeviceDetected(byte world, DeviceTypeId device, byte[] originalMACAddress, byte[] duplicateMACAddress,
            ConfigId duplicateConfigId, FirmwareVersion duplicateFirmwareVersion, OperatingModes duplicateOpMode)
        {
            if (NetworkService.Online)
            {
                if (DuplicateDeviceDetected != null)
                    DuplicateDeviceDetected(new DuplicateDeviceEventArgs(world, device, originalMACAddress, duplicateMACAddress, duplicateConfigId, duplicateFirmwareVersion, duplicateOpMode));
            }
        }

        /// <summary>
        /// Raised whether or not the network service is online.
        /// </summary>
        private static void OnDeviceReplacementDetected(byte world, DeviceTypeId device)
        {
            if (DeviceReplacementDetected != null)
                DeviceReplacementDetected(world, device);
        }

        /// <summary>
        /// Relays failures reported by DiscoveryServiceAction to internal subscribers.
        /// </summary>
        private static void OnDiscoveryFailed(byte world, DeviceTypeId device)
        {
            if (DeviceDiscoveryFailed != null)
                DeviceDiscoveryFailed(world, device);
        }

        /// <summary>
        /// Raised for each non-reply, non-MS1 packet whose source matched the known address or
        /// filled a blank one.
        /// </summary>
        private static void OnPacketReceivedFromDevice(byte world, DeviceTypeId device)
        {
            if (PacketReceivedFromDevice != null)
                PacketReceivedFromDevice(world, device);
        }

        /// <summary>
        /// The event is raised with a null sender and EventArgs.Empty.
        /// </summary>
        private static void OnRediscoveringUniverse()
        {
            if (RediscoveringUniverse != null)
                RediscoveringUniverse(null, EventArgs.Empty);
        }
        #endregion
    }
}
