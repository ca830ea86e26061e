/*
 * Tracks, for each world, the time last reported by that world's timesync source, and answers
 * queries for the current time there. Timestamp packets from TimesyncProtocolHandler and IP
 * updates from UpdateTimeInLocalWorldFromIP both pass through UpdateTimeInWorld. It stores the
 * reported world time with the local time it was received, under _timesyncServiceLock, and then
 * raises TimeInWorldUpdated. Queries read the stored entry under the same lock and fall back to
 * KermitTime.TheEpoch or a default device when a world has no entry. InitialiseService also
 * requests the local world's time each time the network comes online on the CobraNet path.
 */
namespace Teltetia.Network.Services
{
    using System;
    using System.Collections.Generic;

    using Teltetia.Network.Protocols;
    using Teltetia.Network.Protocols.TimesyncProtocol;
    using Teltetia.Network.NetworkActions;

    using Teltetia.Network.Time;

    using Teltetia.Devices;
    using Teltetia.Network.Config;

    public static class TimesyncService
    {
        public static event TimeInWorldUpdatedHandler TimeInWorldUpdated;

        // Locks
        private static object _timesyncServiceLock = new object();
        /// <summary>
        /// Keyed by world id, with one entry per world. Entries are created on the first accepted
        /// update and removed only by the Clear in InitialiseService.
        /// </summary>
        private static Dictionary<byte, TimeInWorld> _worldTimeHashtable = new Dictionary<byte, TimeInWorld>();
        /// <summary>
        /// Makes InitialiseService and FinaliseService do nothing when called twice in a row, so
        /// handlers are never subscribed twice.
        /// </summary>
        private static bool _initialised = false;

        internal static void InitialiseService()
        {
            if (!_initialised)
            {
                // The table is cleared only here. FinaliseService therefore keeps old entries
                // until the next InitialiseService, and RestartService starts from an empty table.
                _worldTimeHashtable.Clear();

                TimesyncProtocolHandler.TimesyncTimestampPacketArrived += new KermitPacketArrivedHandler(OnTimesyncTimestampPacketArrived);

                // Whenever we come online we generate a GetWorldTime Action.
                NetworkService.NetworkTakenOnline += new EventHandler(OnNetworkTakenOnline);

                _initialised = true;
            }
        }

        private static void OnNetworkTakenOnline(object sender, EventArgs e)
        {
            // Only the CobraNet path triggers a GetWorldTimeAction for the local world.
            if (NetworkService.ActiveNetworkPath == TeltetiaNetworkPaths.CobraNet)
            {
                GetWorldTimeAction action = new GetWorldTimeAction(NetworkService.LocalWorldID);
                action.ExecuteAsync();
            }
        }

        internal static void FinaliseService()
        {
            // The flag is cleared before unsubscribing. The new delegates have the same target and
            // method as those added in InitialiseService, so they remove them.
            if (_initialised)
            {
                _initialised = false;
                TimesyncProtocolHandler.TimesyncTimestampPacketArrived -= new KermitPacketArrivedHandler(OnTimesyncTimestampPacketArrived);
                NetworkService.NetworkTakenOnline -= new EventHandler(OnNetworkTakenOnline);
            }
        }

        internal static void RestartService()
        {
            FinaliseService();
            InitialiseService();
        }

        internal static bool Initialised
        {
            get
            {
                return _initialised;
            }
        }

        private static void OnTimesyncTimestampPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            // Direct cast: a packet of any other type raises InvalidCastException here.
            TimesyncTimestampPacket timesyncPacket = (TimesyncTimestampPacket)packet;

            ConfigId configId = null;
            if (timesyncPacket.ConfigIdSection != null)
            {
                configId = timesyncPacket.ConfigIdSection.ConfigId;
            }

            // Only update the TimeInWorld table with timesync packets that contain the config and acknowledge sections.
            if (timesyncPacket.AcknowledgeSection != null && timesyncPacket.ConfigIdSection != null)
            {
                // Because ConfigIdSection is required, configId is non-null for packet updates.
                // Microseconds go through integer division by 1000, so 1999 µs adds 1 ms. The
                // local time is DateTime.Now at handling, not at sending.
                UpdateTimeInWorld(world,
                                  timesyncPacket.DeviceSection.DeviceTypeId,
                                  timesyncPacket.AcknowledgeSection.IsAck,
                                  KermitTime.ConvertToDateTimeFromTimeT(timesyncPacket.TimesyncSection.Seconds).AddMilliseconds(timesyncPacket.TimesyncSection.Microseconds / 1000),
                                  configId,
                                  DateTime.Now);
            }
        }

        private static void OnTimeInWorldUpdated(byte world, DeviceTypeId device, DateTime localGUITimeOfLastUpdate, DateTime timeInWorldAtLastUpdate, ConfigId configIdOfTimeSyncMaster)
        {
            if (TimeInWorldUpdated != null)
            {
                TimeInWorldUpdated(world, device, localGUITimeOfLastUpdate, timeInWorldAtLastUpdate, configIdOfTimeSyncMaster);
            }
        }

        private static void UpdateTimeInWorld(byte world, DeviceTypeId device, bool deviceIsConfirmed, DateTime dateTime, ConfigId configId, DateTime localTime)
        {
            TimeInWorld timeInWorld = null;

            // We only use updates of time from confirmed devices.
            // OR
            // We use updates form any device if this device is an implemented device but incapable of being a timesync master.
            if (deviceIsConfirmed || (DeviceService.IsInitialised && DeviceService.ThisIsASingleWorldConfirmedTimesyncMasterIncapableSystem()))
            {
                // The lookup-or-create and the four field writes happen in one locked step, so
                // readers under the lock never see a partly updated entry.
                lock (_timesyncServiceLock)
                {
                    if (_worldTimeHashtable.ContainsKey(world))
                    {
                        timeInWorld = _worldTimeHashtable[world];
                    }
                    else
                    {
                        timeInWorld = new TimeInWorld();
                        _worldTimeHashtable.Add(world, timeInWorld);
                    }

                    timeInWorld.TimeInWorldAtLastUpdate = dateTime;
                    timeInWorld.LocalGUITimeOfLastUpdate = localTime;
                    timeInWorld.SourceOfTime = device;
                    timeInWorld.ConfigId = configId;
                }

                // Raised after the lock is released, with the values just written, so handler code
                // does not run while the table lock is held.
                OnTimeInWorldUpdated(world, device, timeInWorld.LocalGUITimeOfLastUpdate, timeInWorld.TimeInWorldAtLastUpdate, timeInWorld.ConfigId);
            }
        }

        internal static TimeInWorld GetTimeInWorld(byte world)
        {
            TimeInWorld timeInWorld = null;

            lock (_timesyncServiceLock)
            {
                if (_worldTimeHashtable.ContainsKey(world))
                {
                    // Returns the result of Copy rather than the stored entry itself, or null when
                    // the world has no entry.
                    timeInWorld = _worldTimeHashtable[world].Copy();
                }
            }

            return timeInWorld;
        }

        internal static void UpdateTimeInLocalWorldFromIP(TimeInWorld timeInWorld)
        {
            // Treated as confirmed. It keeps the entry's own LocalGUITimeOfLastUpdate instead of
            // the current time, and the world key comes from timeInWorld.World.
            UpdateTimeInWorld(timeInWorld.World, timeInWorld.SourceOfTime, true, timeInWorld.TimeInWorldAtLastUpdate, timeInWorld.ConfigId, timeInWorld.LocalGUITimeOfLastUpdate);
        }

        public static DateTime GetCurrentTimeInWorld(byte world)
        {
            // An unknown world gives KermitTime.TheEpoch; a known world's entry computes its own
            // current time.
            DateTime currentTime = KermitTime.TheEpoch;
             
            lock (_timesyncServiceLock)
            {
                if (_worldTimeHashtable.ContainsKey(world))
                {
                    currentTime = _worldTimeHashtable[world].GetCurrentTimeInWorld();
                }
            }

            return currentTime;
        }

        /// <summary>
        /// On false, the ref arguments are left unchanged. On true, time is the entry's computed
        /// current time, not the stored update time.
        /// </summary>
        public static bool GetTimeSyncMasterInformationForWorld(byte world, ref DeviceTypeId timeSyncMaster, ref DateTime time, ref ConfigId configVersion)
        {
            lock (_timesyncServiceLock)
            {
                if (_worldTimeHashtable.ContainsKey(world))
                {
                    TimeInWorld entry = _worldTimeHashtable[world];
                    timeSyncMaster = entry.SourceOfTime;
                    time = entry.GetCurrentTimeInWorld();
                    configVersion = entry.ConfigId;
                    return true;
                }
            }

            return false;
        }

        public static DeviceTypeId GetTimeSyncMasterDeviceForWorld(byte world)
        {
            lock (_timesyncServiceLock)
            {
                if (_worldTimeHashtable.ContainsKey(world))
                {
                    return _worldTimeHashtable[world].SourceOfTime;
                }
                else
                {
                    // A world with no entry gives default(DeviceTypeId).
                    return default(DeviceTypeId);
                }
            }
        }

        /// <summary>
        /// Returns the local time of the last accepted update, or KermitTime.TheEpoch when there is
        /// none.
        /// </summary>
        public static DateTime GetTimeOfLastTimesyncMasterUpdate(byte world)
        {
            lock (_timesyncServiceLock)
            {
                if (_worldTimeHashtable.ContainsKey(world))
                {
                    return _worldTimeHashtable[world].LocalGUITimeOfLastUpdate;
                }
            }
            
            return KermitTime.TheEpoch;
        }

        public static bool IsDeviceTypeTimesyncCapable(DeviceType type)
        {
            // NONE, GUI and WR1 are the only types reported as incapable; every other DeviceType
            // value counts as capable.
            switch (type)
            {
                case DeviceType.NONE:
                case DeviceType.GUI:
                case DeviceType.WR1:
                    return false;

                default:
                    return true;
            }
        }
    }
}
