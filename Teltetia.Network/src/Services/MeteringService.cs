/*
 * Keeps a shared registry of metering sinks, asks the network for metering data on their behalf
 * and hands arriving metering packets back to them. Sinks are grouped either by world and device
 * type or by the text form of a target MAC address, and each group record holds its sinks, a mask
 * and the time metering was last requested. Registration, unregistration and mask changes send a
 * MeteringRequestAction when a group's mask changes, and a MeteringEndAction when a group empties,
 * but only while network security is verified. A repeating timer re-requests metering for live
 * groups and unregisters sinks that have stopped showing metering. InitialiseService must run
 * before any other call, since it creates the dictionaries and timer that every other member uses;
 * registration, unregistration, packet dispatch and timer work all run under _meteringServiceLock.
 */
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.MeteringProtocol;
using Teltetia.Network.Time;
using System;
using System.Collections.Generic;
using Teltetia.Network.Metering;
using Teltetia.Network.Services.Metering;
using System.Timers;
using Teltetia.Network.Settings;
using Teltetia.Network.NetworkInterface;
using Teltetia.Devices;
using Teltetia.Network.NetworkActions;

namespace Teltetia.Network.Services
{
    public static class MeteringService
    {
        public const int MeteringRequestTimeoutInMilliseconds = 10000;

        //	Member Variables
        private static bool initialised = false;
        /// <summary>
        /// Created by InitialiseService with AutoReset set, so once started it fires repeatedly at
        /// the configured period. It is started by a registration made while security is verified,
        /// and stopped when no sinks remain or the network becomes restricted.
        /// </summary>
        private static Timer meteringServiceTimer;
        /// <summary>
        /// Guards against subscribing to MeteringDataPacketArrived twice, since both
        /// InitialiseService and the security-verified event can attach the handler.
        /// </summary>
        private static bool eventHandlersAreAttached = false;
        /// <summary>
        /// Device-level records: the outer key is the world id and the inner key is the device
        /// type, with one record per pair shared by all sinks targeting it. Inner dictionaries are
        /// not removed when they empty, so emptiness has to be checked per world.
        /// </summary>
        private static Dictionary<byte, Dictionary<DeviceTypeId, MeteringSinkRecord>> meteringSinkDictionary;
        /// <summary>
        /// MAC-level records, keyed by the string MACAddress.ToString gives for the target address,
        /// with one record per address.
        /// </summary>
        private static Dictionary<String, MACLevelMeteringSinkRecord> macLevelMeteringSinkDictionary;
        /// <summary>
        /// Taken only with Monitor.TryEnter in the timer handler. System.Timers.Timer raises
        /// Elapsed on pool threads, so ticks can overlap; a tick that starts while an earlier one
        /// is still running returns at once instead of queuing behind it.
        /// </summary>
        private static object _meteringServiceTimerLock = new object();
        /// <summary>
        /// Guards both dictionaries, the records' sink lists and the timer start and stop
        /// decisions. The timer handler re-enters it when it calls UnregisterMeteringSink, which a
        /// C# lock allows on the same thread.
        /// </summary>
        private static object _meteringServiceLock = new object();
        /// <summary>
        /// Builds fresh dictionaries and a fresh timer, then subscribes to network events; a second
        /// call while initialised does nothing. Because the dictionaries are replaced, a call after
        /// FinaliseService starts with no registered sinks. The protocol handler is attached right
        /// away when security is already verified, rather than waiting for the verified event.
        /// </summary>
        public static void InitialiseService()
        {
            if (!initialised)
            {
                meteringSinkDictionary = new Dictionary<byte, Dictionary<DeviceTypeId, MeteringSinkRecord>>();
                macLevelMeteringSinkDictionary = new Dictionary<String, MACLevelMeteringSinkRecord>();
                meteringServiceTimer = new Timer(NetworkSettingsProvider.Settings.MeteringServiceTimerPeriodInMilliseconds);
                meteringServiceTimer.AutoReset = true;
                meteringServiceTimer.Elapsed += OnMeteringServiceTimerElapsed;

                NetworkService.NetworkRestricted += OnNetworkRestricted;
                NetworkService.NetworkSecurityVerified += OnNetworkSecurityVerified;

                if (NetworkService.IsSecurityVerified)
                {
                    AttachNetworkProtocolHandlers();
                }
                initialised = true;
            }
        }

        /// <summary>
        /// Stops and disposes the timer, drops the network event subscriptions and detaches the
        /// packet handler, then marks the service uninitialised so InitialiseService can build it
        /// again. The dictionaries are left as they are.
        /// </summary>
        public static void FinaliseService()
        {
            lock (_meteringServiceLock)
            {
                if (initialised)
                {
                    meteringServiceTimer.Stop();
                    meteringServiceTimer.Dispose();

                    NetworkService.NetworkRestricted -= OnNetworkRestricted;
                    NetworkService.NetworkSecurityVerified -= OnNetworkSecurityVerified;

                    RemoveNetworkProtocolHandlers();
                    initialised = false;
                }
            }
        }
        /// <summary>
        /// Every previously registered sink is forgotten here, because InitialiseService creates
        /// empty dictionaries. The new timer does not run until a sink registers again.
        /// </summary>
        public static void RestartService()
        {
            FinaliseService();
            InitialiseService();
        }

        public static bool Initialised
        {
            get { return initialised; }
        }

        private static void AttachNetworkProtocolHandlers()
        {
            if (!eventHandlersAreAttached)
            {
                MeteringProtocolHandler.MeteringDataPacketArrived += OnMeteringDataPacketArrived;
                eventHandlersAreAttached = true;
            }

        }

        private static void RemoveNetworkProtocolHandlers()
        {
            if (eventHandlersAreAttached)
            {
                MeteringProtocolHandler.MeteringDataPacketArrived -= OnMeteringDataPacketArrived;
                eventHandlersAreAttached = false;
            }
        }
        /// <summary>
        /// Adds a device-level sink to the record for its world and target device, and ignores a
        /// sink that is already in its record. A new record triggers an immediate metering request.
        /// Joining an existing record triggers a request only when the record's mask changes: if
        /// the mask is the same before and after the add, nothing is sent.
        /// </summary>
        public static void RegisterMeteringSink(IMeteringSink sink)
        {
            lock (_meteringServiceLock)
            {
                MeteringSinkRecord meteringSinkRecord = GetMeteringSinkRecordFor(sink);
                if (meteringSinkRecord != null && meteringSinkRecord.MeteringSinks.Contains(sink))
                {
                    // Do nothing, metering sink was already registered...
                }
                else
                {
                    if (meteringSinkRecord == null)
                    {
                        meteringSinkRecord = new MeteringSinkRecord(sink);
                        AddMeteringSinkToDictionary(meteringSinkRecord);
                        RequestMeteringForMeteringSinkAndUpdateMeteringRecord(meteringSinkRecord);
                    }
                    else
                    {
                        uint oldMask = meteringSinkRecord.GetMeteringMask();
                        meteringSinkRecord.MeteringSinks.Add(sink);
                        uint newMask = meteringSinkRecord.GetMeteringMask();

                        if (oldMask != newMask)
                        {
                            RequestMeteringForMeteringSinkAndUpdateMeteringRecord(meteringSinkRecord);
                        }
                    }

                    // The timer starts only while security is verified. Registrations made while
                    // the network is restricted leave it stopped until a later registration starts
                    // it.
                    if (NetworkService.IsSecurityVerified && !meteringServiceTimer.Enabled)
                    {
                        meteringServiceTimer.Start();
                    }
                }
            }
        }
        /// <summary>
        /// Removes a device-level sink. If other sinks remain in the record, a request is resent
        /// only when the mask changed. When the last sink leaves, the record is removed from its
        /// world and the device is told to end metering if security is verified; the timer stops
        /// once no device-level or MAC-level sinks remain. A sink with no record, or one not in its
        /// record, changes nothing.
        /// </summary>
        public static void UnregisterMeteringSink(IMeteringSink sink)
        {
            lock (_meteringServiceLock)
            {
                MeteringSinkRecord meteringSinkRecord = GetMeteringSinkRecordFor(sink);
                if (meteringSinkRecord != null)
                {
                    if (meteringSinkRecord.MeteringSinks.Count > 1)
                    {
                        uint oldMask = meteringSinkRecord.GetMeteringMask();
                        if (meteringSinkRecord.MeteringSinks.Remove(sink))
                        {
                            uint newMask = meteringSinkRecord.GetMeteringMask();
                            if (oldMask != newMask)
                            {
                                RequestMeteringForMeteringSinkAndUpdateMeteringRecord(meteringSinkRecord);
                            }
                        }
                    }
                    else
                    {
                        if (meteringSinkRecord.MeteringSinks.Remove(sink))
                        {
                            if (meteringSinkRecord.MeteringSinks.Count == 0)
                            {
                                // Uses the sink's current WorldId, the same key
                                // GetMeteringSinkRecordFor used to find this record.
                                meteringSinkDictionary[sink.WorldId].Remove(meteringSinkRecord.Device);
                                if (NetworkService.IsSecurityVerified)
                                {
                                    new MeteringEndAction(meteringSinkRecord.World, meteringSinkRecord.Device).ExecuteAsync();
                                }
                                if (!AreAnyMeteringSinksStillRemaining())
                                {
                                    meteringServiceTimer.Stop();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called by a sink after its mask changes, passing the mask it had before. The record uses
        /// that old mask to decide whether its own mask changed, and only then is a new request
        /// sent.
        /// </summary>
        public static void MeteringMaskHasChangedForSink(IMeteringSink sink, uint oldMask)
        {
            lock (_meteringServiceLock)
            {
                MeteringSinkRecord meteringSinkRecord = GetMeteringSinkRecordFor(sink);
                if (meteringSinkRecord != null)
                {
                    if (meteringSinkRecord.MeteringMaskHasChangedBasedOnPreviousMeteringMaskForSink(sink, oldMask))
                    {
                        RequestMeteringForMeteringSinkAndUpdateMeteringRecord(meteringSinkRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Checks every world's inner dictionary rather than the outer count, because emptied
        /// worlds keep their entries. MAC-level records count as well, so the timer keeps running
        /// while either kind remains.
        /// </summary>
        private static bool AreAnyMeteringSinksStillRemaining()
        {
            foreach (var world in meteringSinkDictionary.Keys)
            {
                if (meteringSinkDictionary[world].Count > 0)
                    return true;
            }
            if (macLevelMeteringSinkDictionary.Count > 0)
                return true;

            return false;
        }
        /// <summary>
        /// Creates the world's inner dictionary on first use, then stores the record under its
        /// device type, replacing any record already there.
        /// </summary>
        private static void AddMeteringSinkToDictionary(MeteringSinkRecord meteringSinkRecord)
        {
            byte world = meteringSinkRecord.World;
            DeviceTypeId deviceTypeId = meteringSinkRecord.Device;
            Dictionary<DeviceTypeId, MeteringSinkRecord> meteringSinkRecordForWorld = null;
            if (meteringSinkDictionary.ContainsKey(world))
            {
                meteringSinkRecordForWorld = meteringSinkDictionary[world];
            }
            else
            {
                meteringSinkRecordForWorld = new Dictionary<DeviceTypeId, MeteringSinkRecord>();
                meteringSinkDictionary.Add(world, meteringSinkRecordForWorld);
            }
            meteringSinkRecordForWorld[deviceTypeId] = meteringSinkRecord;
        }
        /// <summary>
        /// Finds the record from the sink's WorldId and its current target device, and returns null
        /// when either key is missing. A sink whose target device changed after it registered is
        /// therefore looked up under the new device.
        /// </summary>
        private static MeteringSinkRecord GetMeteringSinkRecordFor(IMeteringSink meteringSink)
        {
            byte world = meteringSink.WorldId;
            DeviceTypeId deviceTypeId = meteringSink.GetMeteringTargetDevice();
            if (meteringSinkDictionary.ContainsKey(world))
            {
                var meteringSinkRecordForWorld = meteringSinkDictionary[world];
                if (meteringSinkRecordForWorld.ContainsKey(deviceTypeId))
                {
                    return meteringSinkRecordForWorld[deviceTypeId];
                }
            }
            return null;
        }

        /// <summary>
        /// Sends a MeteringRequestAction with the record's mask only when security is verified, the
        /// device is reported online and the record still has sinks. The last-request time is set
        /// in every case, so a skipped request is retried by the timer only after another 5000 ms
        /// have passed.
        /// </summary>
        private static void RequestMeteringForMeteringSinkAndUpdateMeteringRecord(MeteringSinkRecord meteringSinkRecord)
        {
            bool isSecurityVerified = NetworkService.IsSecurityVerified;
            if (isSecurityVerified)
            {
                bool isDeviceOnline = DeviceService.IsDeviceOnline(meteringSinkRecord.World, meteringSinkRecord.Device);
                if (isDeviceOnline)
                {
                    DeviceTypeId deviceTypeId = meteringSinkRecord.Device;
                    if (meteringSinkRecord.MeteringSinks.Count > 0)
                    {
                        new MeteringRequestAction(meteringSinkRecord.World, meteringSinkRecord.Device, meteringSinkRecord.GetMeteringMask()).ExecuteAsync();
                    }
                }
            }
            meteringSinkRecord.TimeMeteringWasLastedRequested = DateTime.Now;
        }

        /// <summary>
        /// The MAC-level counterpart of device-level registration, following the same rules, except
        /// that the record is found by the sink's target MAC address instead of by world and
        /// device.
        /// </summary>
        public static void RegisterMeteringSink(IMACLevelMeteringSink sink)
        {
            lock (_meteringServiceLock)
            {
                MACLevelMeteringSinkRecord meteringSinkRecord = GetMeteringSinkRecordFor(sink);
                if (meteringSinkRecord != null && meteringSinkRecord.MeteringSinks.Contains(sink))
                {
                    // Do nothing, metering sink was already registered...
                }
                else
                {
                    if (meteringSinkRecord == null)
                    {
                        meteringSinkRecord = new MACLevelMeteringSinkRecord(sink);
                        AddMeteringSinkToDictionary(meteringSinkRecord);
                        RequestMeteringForMACLevelMeteringSinkRecordAndUpdateMeteringRecord(meteringSinkRecord);
                    }
                    else
                    {
                        uint oldMask = meteringSinkRecord.GetMeteringMask();
                        meteringSinkRecord.MeteringSinks.Add(sink);
                        uint newMask = meteringSinkRecord.GetMeteringMask();

                        if (oldMask != newMask)
                        {
                            RequestMeteringForMACLevelMeteringSinkRecordAndUpdateMeteringRecord(meteringSinkRecord);
                        }
                    }

                    if (NetworkService.IsSecurityVerified && !meteringServiceTimer.Enabled)
                    {
                        meteringServiceTimer.Start();
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same removal rules as the device-level overload. The last sink's record is
        /// dropped from the MAC dictionary, and the end action carries the MAC address as well as
        /// the world and device.
        /// </summary>
        public static void UnregisterMeteringSink(IMACLevelMeteringSink sink)
        {
            lock (_meteringServiceLock)
            {
                MACLevelMeteringSinkRecord meteringSinkRecord = GetMeteringSinkRecordFor(sink);
                if (meteringSinkRecord != null)
                {
                    if (meteringSinkRecord.MeteringSinks.Count > 1)
                    {
                        uint oldMask = meteringSinkRecord.GetMeteringMask();
                        if (meteringSinkRecord.MeteringSinks.Remove(sink))
                        {
                            uint newMask = meteringSinkRecord.GetMeteringMask();
                            if (oldMask != newMask)
                            {
                                RequestMeteringForMACLevelMeteringSinkRecordAndUpdateMeteringRecord(meteringSinkRecord);
                            }
                        }
                    }
                    else
                    {
                        if (meteringSinkRecord.MeteringSinks.Remove(sink))
                        {
                            if (meteringSinkRecord.MeteringSinks.Count == 0)
                            {
                                string macAddressString = MACAddress.ToString(meteringSinkRecord.MACAddress);
                                macLevelMeteringSinkDictionary.Remove(macAddressString);
                                if (NetworkService.IsSecurityVerified)
                                {
                                    new MeteringEndAction(meteringSinkRecord.World, meteringSinkRecord.Device, meteringSinkRecord.MACAddress).ExecuteAsync();
                                }
                                if (!AreAnyMeteringSinksStillRemaining())
                                {
                                    meteringServiceTimer.Stop();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like the device-level overload, but locates the record by the sink's target MAC
        /// address.
        /// </summary>
        public static void MeteringMaskHasChangedForSink(IMACLevelMeteringSink sink, uint oldMask)
        {
            lock (_meteringServiceLock)
            {
                MACLevelMeteringSinkRecord meteringSinkRecord = GetMeteringSinkRecordFor(sink);
                if (meteringSinkRecord != null)
                {
                    if (meteringSinkRecord.MeteringMaskHasChangedBasedOnPreviousMeteringMaskForSink(sink, oldMask))
                    {
                        RequestMeteringForMACLevelMeteringSinkRecordAndUpdateMeteringRecord(meteringSinkRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites any entry for the same address string; callers reach it only after
        /// GetMeteringSinkRecordFor has found no record.
        /// </summary>
        private static void AddMeteringSinkToDictionary(MACLevelMeteringSinkRecord meteringSinkRecord)
        {
            string macAddressString = MACAddress.ToString(meteringSinkRecord.MACAddress);
            macLevelMeteringSinkDictionary[macAddressString] = meteringSinkRecord;
        }
        private static MACLevelMeteringSinkRecord GetMeteringSinkRecordFor(IMACLevelMeteringSink meteringSink)
        {
            string macAddressString = MACAddress.ToString(meteringSink.GetMeteringTargetMACAddress());
            if (macLevelMeteringSinkDictionary.ContainsKey(macAddressString))
            {
                return macLevelMeteringSinkDictionary[macAddressString];
            }
            return null;
        }

        /// <summary>
        /// Makes the same checks as the device-level request, but the request also names the MAC
        /// address, and the timestamp is updated even when nothing is sent.
        /// </summary>
        private static void RequestMeteringForMACLevelMeteringSinkRecordAndUpdateMeteringRecord(MACLevelMeteringSinkRecord macLevelMeteringSinkRecord)
        {
            bool isSecurityVerified = NetworkService.IsSecurityVerified;
            if (isSecurityVerified)
            {
                bool isDeviceOnline = DeviceService.IsDeviceOnline(macLevelMeteringSinkRecord.World, macLevelMeteringSinkRecord.Device);
                if (isDeviceOnline)
                {
                    DeviceTypeId deviceTypeId = macLevelMeteringSinkRecord.Device;
                    if (macLevelMeteringSinkRecord.MeteringSinks.Count > 0)
                    {
                        new MeteringRequestAction(macLevelMeteringSinkRecord.World, macLevelMeteringSinkRecord.Device, macLevelMeteringSinkRecord.MACAddress, macLevelMeteringSinkRecord.GetMeteringMask()).ExecuteAsync();
                    }
                }
            }
            macLevelMeteringSinkRecord.TimeMeteringWasLastedRequested = DateTime.Now;
        }

        /// <summary>
        /// Attaches only the packet handler. It does not start the timer or re-request metering, so
        /// both wait for a later registration.
        /// </summary>
        private static void OnNetworkSecurityVerified(object sender, EventArgs e)
        {
            AttachNetworkProtocolHandlers();
        }

        /// <summary>
        /// Detaches the packet handler first, then, under the lock, clears the device-level records
        /// and stops the timer. Sinks in those records are dropped without any end action being
        /// sent.
        /// </summary>
        private static void OnNetworkRestricted(object sender, EventArgs e)
        {
            RemoveNetworkProtocolHandlers();
            lock (_meteringServiceLock)
            {
                meteringSinkDictionary.Clear();
                if (meteringServiceTimer.Enabled)
                {
                    meteringServiceTimer.Stop();
                }
            }
        }

        /// <summary>
        /// Packets that arrive while security is not verified are logged and dropped. Delivery
        /// first tries the device-level record for the packet's world and device type; only when no
        /// such record exists is the packet's source MAC address used to find a MAC-level record.
        /// Sinks no longer showing metering are skipped, and GetMeteringData is called once for
        /// each notified sink.
        /// </summary>
        private static void OnMeteringDataPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            if (!NetworkService.IsSecurityVerified)
            {
                NetworkServiceConsole.LogToConsole(typeof(ControlHandleService), "NS Not Verified: Ignoring Metering Data... ");
                return;
            }

            lock (_meteringServiceLock)
            {
                MeteringDataPacket meteringDataPacket = packet as MeteringDataPacket;
                DeviceTypeId deviceTypeId = meteringDataPacket.DeviceSection.DeviceTypeId;
                bool sourceWasDevice = false;
                if (meteringSinkDictionary.ContainsKey(world))
                {
                    var meteringSinkRecordForWorld = meteringSinkDictionary[world];
                    if (meteringSinkRecordForWorld.ContainsKey(deviceTypeId))
                    {
                        foreach (var meteringSink in meteringSinkRecordForWorld[deviceTypeId].MeteringSinks)
                        {
                            if (meteringSink.IsMeteringSinkStillShowingMetering())
                                meteringSink.NotifyMeteringDataArrived(meteringDataPacket.GetMeteringData());
                        }
                        sourceWasDevice = true;
                    }
                }
                // A device-level match takes precedence, so a MAC-level sink for the same source
                // receives nothing from this packet.
                if (!sourceWasDevice)
                {
                    string macAddressString = MACAddress.ToString(meteringDataPacket.Source);

                    if (macLevelMeteringSinkDictionary.ContainsKey(macAddressString))
                    {
                        foreach (var meteringSink in macLevelMeteringSinkDictionary[macAddressString].MeteringSinks)
                        {
                            if (meteringSink.IsMeteringSinkStillShowingMetering())
                                meteringSink.NotifyMeteringDataArrived(meteringDataPacket.GetMeteringData());
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// For each record, the first sink still showing metering decides whether to re-request. A
        /// request goes out when the last-request time equals KermitTime.TheEpoch or when more than
        /// 5000 ms have passed: for example, 6000 ms since the last request sends one and 4000 ms
        /// does not. Sinks no longer showing metering are collected and unregistered after the
        /// loops.
        /// </summary>
        private static void OnMeteringServiceTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (System.Threading.Monitor.TryEnter(_meteringServiceTimerLock))
            {
                lock (_meteringServiceLock)
                {
                    List<IMeteringSink> meteringSinksToUnregister = new List<IMeteringSink>();

                    foreach (var world in meteringSinkDictionary.Keys)
                    {
                        foreach (var meteringSinkRecordForDevice in meteringSinkDictionary[world].Values)
                        {
                            // Set after the first live sink, so each record is checked for a
                            // re-request at most once per tick, however many live sinks it has.
                            bool twoMeteringSinksCannotBeRegisteredForTheSameMeteringDevice = false;
                            foreach (var meteringSink in meteringSinkRecordForDevice.MeteringSinks)
                            {
                                if (meteringSink.IsMeteringSinkStillShowingMetering())
                                {
                                    if (!twoMeteringSinksCannotBeRegisteredForTheSameMeteringDevice)
                                    {
                                        int milliseconds = (int)DateTime.Now.Subtract(meteringSinkRecordForDevice.TimeMeteringWasLastedRequested).TotalMilliseconds;
                                        // The epoch test also covers a last-request time so old
                                        // that the millisecond difference would not fit the int
                                        // cast.
                                        if (meteringSinkRecordForDevice.TimeMeteringWasLastedRequested == KermitTime.TheEpoch || milliseconds > 5000)
                                        {
                                            RequestMeteringForMeteringSinkAndUpdateMeteringRecord(meteringSinkRecordForDevice);
                                        }
                                        twoMeteringSinksCannotBeRegisteredForTheSameMeteringDevice = true;
                                    }
                                }
                                else
                                {
                                    meteringSinksToUnregister.Add(meteringSink);
                                }
                            }
                        }
                    }

                    // Unregistering waits until enumeration has finished, so the sink lists and
                    // dictionaries are not changed while they are being iterated.
                    foreach (var meteringSink in meteringSinksToUnregister)
                        UnregisterMeteringSink(meteringSink);

                    List<IMACLevelMeteringSink> macLevelMeteringSinksToUnregister = new List<IMACLevelMeteringSink>();


                    // Runs the same pass over the MAC-level records, with its own per-record flag
                    // and its own deferred unregister list.
                    foreach (var macLevelMeteringSinkRecordForDevice in macLevelMeteringSinkDictionary.Values)
                    {
                        bool twoMeteringSinksCannotBeRegisteredForTheSameMeteringDevice = false;
                        foreach (var meteringSink in macLevelMeteringSinkRecordForDevice.MeteringSinks)
                        {
                            if (meteringSink.IsMeteringSinkStillShowingMetering())
                            {
                                if (!twoMeteringSinksCannotBeRegisteredForTheSameMeteringDevice)
                                {
                                    int milliseconds = (int)DateTime.Now.Subtract(macLevelMeteringSinkRecordForDevice.TimeMeteringWasLastedRequested).TotalMilliseconds;
                                    if (macLevelMeteringSinkRecordForDevice.TimeMeteringWasLastedRequested == KermitTime.TheEpoch || milliseconds > 5000)
                                    {
                                        RequestMeteringForMACLevelMeteringSinkRecordAndUpdateMeteringRecord(macLevelMeteringSinkRecordForDevice);
                                    }
                                    twoMeteringSinksCannotBeRegisteredForTheSameMeteringDevice = true;
                                }
                            }
                            else
                            {
                                macLevelMeteringSinksToUnregister.Add(meteringSink);
                            }
                        }
                    }
                    foreach (var meteringSink in macLevelMeteringSinksToUnregister)
                        UnregisterMeteringSink(meteringSink);
                }

                // Released only on the path that acquired it through TryEnter.
                System.Threading.Monitor.Exit(_meteringServiceTimerLock);
            }
        }
    }
}
