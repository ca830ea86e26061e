using System;
using System.Collections.Generic;
using System.Threading;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Emergency;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.EmergencyProtocol;
using Teltetia.Network.Settings;

namespace Teltetia.Network.Services
{
    /// <summary>
    /// Provides services for managing emergency states within a network of Teltetia 2.0 devices.
    /// The service is responsible for handling emergency commands, updating emergency state information,
    /// and notifying relevant parts of the system about changes in the emergency states of different zones and worlds.
    /// </summary>
    public static class EmergencyService
    {
        /// <summary>
        /// The number of milliseconds that this service will wait during an emergency for a master emergency broadcast packet before resetting all zones that were not found as being in an emergency to not in an emergency.
        /// </summary>
        public const int MaximumTimeAllowedForAnEmergencyMasterToBroadcastInMilliseconds = 10000;
        /// <summary>
        /// Not protected by a lock; Initialise, Finalise and Restart are expected to be called from
        /// one thread at a time.
        /// </summary>
        private static bool _initialised = false;
        private static object _emergencyServiceLock = new object();
        private static Dictionary<byte, WorldEmergencyStateInformation> _worldEmergencyStates;
        /// <summary>
        /// The running manager loop's handle, cleared when the loop ends or is told to stop.
        /// StartEmergencyStateManager uses it to make sure only one loop runs at a time.
        /// </summary>
        private static EventWaitHandle _emergencyStateManagerWaitHandle;
        private static bool _stopEmergencyStateManager;

        /// <summary>
        /// Raised when the state of an emergency zone is updated.
        /// </summary>
        public static event EmergencyZoneStateUpdatedHandler EmergencyZoneStateUpdated;

        /// <summary>
        /// Raised when the emergency state of a world is updated.
        /// </summary>
        public static event WorldEmergencyStateUpdatedHandler WorldEmergencyStateUpdated;

        /// <summary>
        /// Initialises the Emergency Service, setting up event handlers for emergency protocol packets.
        /// </summary>
        public static void InitialiseService()
        {
            if (!_initialised)
            {
                // Subscribed before the dictionary exists. A packet in that window finds
                // _worldEmergencyStates still null, and the handler does not check for that.
                EmergencyProtocolHandler.EmergencyCommandPacketArrived += OnEmergencyCommandPacketArrived;
                lock (_emergencyServiceLock)
                {
                    if (_worldEmergencyStates == null)
                    {
                        _worldEmergencyStates = new Dictionary<byte, WorldEmergencyStateInformation>();
                    }
                }
                _initialised = true;
            }
        }

        /// <summary>
        /// Finalises the Emergency Service, removing event handlers and cleaning up resources.
        /// </summary>
        public static void FinaliseService()
        {
            if (_initialised)
            {
                // Only signals the manager loop to stop and does not wait for it to finish; a loop
                // still running ends at its next pass once it finds its handle dropped.
                StopEmergencyStateManager();
                EmergencyProtocolHandler.EmergencyCommandPacketArrived -= OnEmergencyCommandPacketArrived;

                lock (_emergencyServiceLock)
                {
                    _worldEmergencyStates = null;
                }

                _initialised = false;
            }
        }
        
        /// <summary>
        /// Restarts the Emergency Service by finalising and then reinitialising it.
        /// </summary>
        public static void RestartService()
        {
            FinaliseService();
            InitialiseService();
        }

        /// <summary>
        /// Merges a command packet's zone states into the world's state, then raises the events
        /// outside the lock and starts the timeout manager if the world is in emergency.
        /// </summary>
        private static void OnEmergencyCommandPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            // Assumes every packet on this event is an EmergencyCommandPacket; any other type
            // leaves commandPacket null.
            EmergencyCommandPacket commandPacket = packet as EmergencyCommandPacket;
            // Get the emergency zone states from the packet
            List<EmergencyZoneInformation> updatedEmergencyZones = null;
            bool isWorldInEmergency = false;
            lock (_emergencyServiceLock)
            {
                List<ConfigStructureEmergencyZoneInfo> emergencyZoneStates = null;
                // The newer section takes priority. The legacy section is read only when the newer
                // one is absent.
                if (commandPacket.EmergencyCommandSection != null)
                {
                    // New emergency states present, use these
                    emergencyZoneStates = commandPacket.EmergencyCommandSection.EmergencyZoneStates;
                }
                else
                {
                    // Old emergency states just present, convert these
                    emergencyZoneStates = new List<ConfigStructureEmergencyZoneInfo>();
                    foreach (ConfigStructureLegacyEmergencyZoneInfo nextLegacyZoneInfo in commandPacket.EmergencyCommandLegacySection.EmergencyZoneStates)
                    {
                        emergencyZoneStates.Add(nextLegacyZoneInfo.ConvertToRegularConfigStructureEmergencyZoneInfo());
                    }
                }
                WorldEmergencyStateInformation worldEmergencyInformation = null;
                // The first packet for a world reports every zone as updated.
                if (!_worldEmergencyStates.ContainsKey(world))
                {
                    updatedEmergencyZones = new List<EmergencyZoneInformation>();
                    foreach (ConfigStructureEmergencyZoneInfo nextZoneState in emergencyZoneStates)
                    {
                        updatedEmergencyZones.Add(new EmergencyZoneInformation(nextZoneState));
                    }
                    _worldEmergencyStates.Add(world, new WorldEmergencyStateInformation(world, updatedEmergencyZones));
                    worldEmergencyInformation = _worldEmergencyStates[world];
                }
                else
                {
                    worldEmergencyInformation = _worldEmergencyStates[world];
                    // For a known world, only the zones that changed are returned, so an unchanged
                    // packet raises no events.
                    updatedEmergencyZones = worldEmergencyInformation.UpdateEmergencyZoneInformation(emergencyZoneStates);
                }
                // Record whether this world is in emergency to raise an update event if needed
                isWorldInEmergency = worldEmergencyInformation.IsInEmergency;
            }
            // Emit update events now, but not whilst holding the emergency service lock so that the events can potentially involve the emergency service without a deadlock
            if (updatedEmergencyZones != null && updatedEmergencyZones.Count > 0)
            {
                foreach (EmergencyZoneInformation eventZoneInfo in updatedEmergencyZones)
                {
                    NetworkServiceConsole.LogToConsole(typeof(EmergencyService), "ES: Emergency Zone Updated: " + eventZoneInfo.ToString());
                    OnEmergencyZoneStateUpdated(world, eventZoneInfo);
                }
                NetworkServiceConsole.LogToConsole(typeof(EmergencyService), "ES: World Emergency State Updated: " + (isWorldInEmergency ? "In Emergency!" : "Not In Emergency"));
                OnWorldEmergencyZoneStateUpdated(world, isWorldInEmergency);
            }

            // Now start the emergency state manager to check for timeouts in updating the emergency state
            if (isWorldInEmergency)
            {
                StartEmergencyStateManager();
            }
        }

        /// <summary>
        /// Determines if a specific world is currently in an emergency state.
        /// </summary>
        /// <param name="world">The emergency world to check for an emergency state.</param>
        /// <returns>True if the world identfied by world is in an emergency state; otherwise, false.</returns>
        public static bool IsWorldInEmergency(byte world)
        {
            bool inEmergency = false;
            lock (_emergencyServiceLock)
            {
                // After FinaliseService every world reads as not in emergency.
                if (_worldEmergencyStates != null)
                {
                    if (_worldEmergencyStates.ContainsKey(world))
                    {
                        inEmergency = _worldEmergencyStates[world].IsInEmergency;
                    }
                }
            }
            return inEmergency;
        }

        /// <summary>
        /// Determines if any world in the emergency universe is in an emergency state.
        /// </summary>
        /// <returns>True if a world is in an emergency state; otherwise, false.</returns>
        public static bool AreAnyWorldsInUniverseInEmergency()
        {
            bool anyInEmergency = false;
            lock (_emergencyServiceLock)
            {
                if (_worldEmergencyStates != null)
                {
                    foreach (byte nextWorld in _worldEmergencyStates.Keys)
                    {
                        if (_worldEmergencyStates[nextWorld].IsInEmergency)
                        {
                            anyInEmergency = true;
                            break;
                        }
                    }
                }
            }
            return anyInEmergency;
        }

        private static void StartEmergencyStateManager()
        {
            lock (_emergencyServiceLock)
            {
                // Only one manager loop runs at a time. The handle is cleared when the loop ends,
                // which lets a later emergency start a new one.
                if (_emergencyStateManagerWaitHandle == null)
                {
                    _stopEmergencyStateManager = false;
                    // AutoReset lets one Set both wake the waiting loop and let it start a new
                    // wait afterward.
                    _emergencyStateManagerWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
                    ThreadPool.QueueUserWorkItem(RunEmergencyStateManager, _emergencyStateManagerWaitHandle);
                }
            }
        }

        private static void StopEmergencyStateManager()
        {
            lock (_emergencyServiceLock)
            {
                if (_emergencyStateManagerWaitHandle != null)
                {
                    _stopEmergencyStateManager = true;
                    if (_emergencyStateManagerWaitHandle != null)
                    {
                        _emergencyStateManagerWaitHandle.Set();
                    }
                    // Dropped at once, so a restarted service can start a new manager while the
                    // old loop ends.
                    _emergencyStateManagerWaitHandle = null;
                }
            }
        }

        /// <summary>
        /// Keeps clearing worlds whose emergency updates stopped arriving, sleeping until the
        /// nearest deadline. It exits once no world is in emergency or a stop is requested.
        /// </summary>
        private static void RunEmergencyStateManager(object state)
        {
            // The loop's own handle: it waits on this one even after the service has dropped it.
            EventWaitHandle waitHandle = (EventWaitHandle)state;
            while (!_stopEmergencyStateManager)
            {
                // First find out how long this wait handle needs to loop for via working out how long until the next timeout and sleeping for this long unless there is an update via a received packet
                DateTime now = DateTime.Now;
                // The timeout in use becomes the earliest of these deadlines. For example, a world
                // last updated at 12:00:00 with a timeout of 10000 ms gets a deadline of 12:00:10.
                DateTime earliestTimeoutTime = now.AddDays(1); // Start timeout checking a whole day into the future
                List<byte> worldsThatNeedResetting = new List<byte>();
                int sleepDurationInMilliseconds;
                bool foundAWorldInEmergency = false;
                lock (_emergencyServiceLock)
                {
                    // A loop told to stop, or whose service was finalised, ends here even when it
                    // was past its stop check.
                    if (waitHandle != _emergencyStateManagerWaitHandle || _worldEmergencyStates == null)
                    {
                        break;
                    }
                    // A world reset in this pass stays in the reset list but no longer counts as
                    // in emergency.
                    foreach (WorldEmergencyStateInformation nextWorldInformation in _worldEmergencyStates.Values)
                    {
                        if (nextWorldInformation.IsInEmergency)
                        {
                            DateTime nextTimeoutTime = nextWorldInformation.TimeOfLastUpdate.AddMilliseconds(NetworkSettingsProvider.Settings.EmergencyServiceEmergencyStateUpdateTimeoutInMilliseconds);
                            if (nextTimeoutTime < now)
                            {
                                // This world's emergency state needs resetting as it has exceeded the update time
                                NetworkServiceConsole.LogToConsole(typeof(EmergencyService), "ES: Emergency State Manager resetting the state of World: " + nextWorldInformation.World.ToString() + " + due to lack of update");
                                nextWorldInformation.ResetWorldEmergencyStateDueToLackOfUpdate();
                                worldsThatNeedResetting.Add(nextWorldInformation.World);
                            }
                            else
                            {
                                foundAWorldInEmergency = true;
                                if (nextTimeoutTime < earliestTimeoutTime)
                                {
                                    earliestTimeoutTime = nextTimeoutTime;
                                }
                            }
                        }
                    }
                }
                // Report any worlds that were reset as no longer being in an emergency
                foreach (byte nextWorld in worldsThatNeedResetting)
                {
                    // Raised outside the lock, as in the packet handler, so handlers can call back
                    // into the service. No zone events are raised for the reset.
                    OnWorldEmergencyZoneStateUpdated(nextWorld, false);
                }
                // The loop ends only after the resets of this pass are reported.
                if (!foundAWorldInEmergency)
                {
                    // No world is in an emergency so the service doesn't need to keep looping
                    break;
                }

                // Measured from a fresh clock reading, so time spent on the events above shortens
                // the sleep. A wait up to a day fits in int milliseconds (86,400,000).
                sleepDurationInMilliseconds = (int)earliestTimeoutTime.Subtract(DateTime.Now).TotalMilliseconds;
                if (sleepDurationInMilliseconds > 0)
                {
                    // Could sleep for this long - or until the wait handle is set meaning either this thread should stop otherwise the timer will reset
                    waitHandle.WaitOne(sleepDurationInMilliseconds);
                }
                else if (sleepDurationInMilliseconds == 0)
                {
                    // If this happens, sleep for 50 milliseconds to try and avoid spinning the CPU
                    if (earliestTimeoutTime != DateTime.Now)
                    {
                        waitHandle.WaitOne(50);
                    }
                }
            }
            // Cleared on exit so the next emergency can start a new manager, unless a newer
            // manager already holds it.
            lock (_emergencyServiceLock)
            {
                if (_emergencyStateManagerWaitHandle == waitHandle)
                {
                    _emergencyStateManagerWaitHandle = null;
                }
            }
        }

        private static void OnEmergencyZoneStateUpdated(byte world, EmergencyZoneInformation emergencyZoneInformation)
        {
            if (EmergencyZoneStateUpdated != null)
            {
                EmergencyZoneStateUpdated(new EmergencyStateUpdatedEventArgs(world, emergencyZoneInformation));
            }
        }

        private static void OnWorldEmergencyZoneStateUpdated(byte world, bool worldIsInEmergency)
        {
            if (WorldEmergencyStateUpdated != null)
            {
                WorldEmergencyStateUpdated(new WorldEmergencyStateUpdatedEventArgs(world, worldIsInEmergency));
            }
        }
    }

    /// <summary>
    /// Provides event data for when an emergency state is updated in the network, specifically for individual emergency zones.
    /// This class encapsulates information about the updated emergency zone and the world it belongs to.
    /// </summary>
    public class EmergencyStateUpdatedEventArgs : EventArgs
    {
        private byte _world;
        private EmergencyZoneInformation _emergencyZoneInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmergencyStateUpdatedEventArgs"/> class with the specified world and emergency zone information.
        /// </summary>
        /// <param name="world">The identifier of the world where the emergency state was updated.</param>
        /// <param name="emergencyZoneInformation">The detailed information about the emergency zone whose state has been updated.</param>
        public EmergencyStateUpdatedEventArgs(byte world, EmergencyZoneInformation emergencyZoneInformation)
        {
            World = world;
            EmergencyZoneInfo = emergencyZoneInformation;
        }

        /// <summary>
        /// Gets the identifier of the world where the emergency state update occurred.
        /// </summary>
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

        /// <summary>
        /// Gets the detailed information about the emergency zone whose state has been updated.
        /// </summary>
        public EmergencyZoneInformation EmergencyZoneInfo
        {
            get
            {
                return _emergencyZoneInfo;
            }
            private set
            {
                _emergencyZoneInfo = value;
            }
        }
    }

    /// <summary>
    /// Provides event data for when the overall emergency state of a world changes.
    /// This class encapsulates information about whether the world is now in an emergency state and the world it pertains to.
    /// </summary>
    public class WorldEmergencyStateUpdatedEventArgs : EventArgs
    {
        private byte _world;
        private bool _isInEmergency;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorldEmergencyStateUpdatedEventArgs"/> class with the specified world and emergency state.
        /// </summary>
        /// <param name="world">The identifier of the world whose emergency state has been updated.</param>
        /// <param name="isInEmergency">A boolean value indicating whether the world is in an emergency state.</param>
        public WorldEmergencyStateUpdatedEventArgs(byte world, bool isInEmergency)
        {
            World = world;
            IsInEmergency = isInEmergency;
        }

        /// <summary>
        /// Gets the identifier of the world whose emergency state has been updated.
        /// </summary>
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

        /// <summary>
        /// Gets a value indicating whether the world is now in an emergency state.
        /// </summary>
        public bool IsInEmergency
        {
            get
            {
                return _isInEmergency;
            }
            private set
            {
                _isInEmergency = value;
            }
        }
    }
}
