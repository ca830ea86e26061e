/*
 * Tracks per world whether system mute is active, based on mute command packets, and raises
 * SystemMuteUpdated when a world is first seen, when its state changes, or when an active mute
 * times out. The packet handler records the state per world and starts the timer. Each tick, the
 * timer removes worlds whose mute is active and whose last packet is older than the configured
 * timeout, and it stops once no worlds remain. One lock guards the dictionary and timer
 * start/stop, and events are raised after it is released.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.SystemMuteProtocol;
using Teltetia.Network.Services.SystemMute;
using Teltetia.Network.Settings;

namespace Teltetia.Network.Services
{
    public static class SystemMuteService
    {
        private static bool initialised = false;
        private static Timer systemMuteTimer;
        /// <summary>
        /// Created with the class and cleared on each InitialiseService, which drops known states
        /// without raising events.
        /// </summary>
        private static Dictionary<byte, SystemMuteStatus> systemMuteStatusByWorld = new Dictionary<byte, SystemMuteStatus>();
        private static object serviceLock = new object();

        public static event SystemMuteUpdatedHandler SystemMuteUpdated;

        internal static void InitialiseService()
        {
            if (!initialised)
            {
                systemMuteStatusByWorld.Clear();
                SystemMuteProtocolHandler.SystemMuteCommandPacketArrived += OnSystemMutePacketArrived;
                if (systemMuteTimer == null)
                {
                    systemMuteTimer = new Timer();
                    systemMuteTimer.Elapsed += new ElapsedEventHandler(OnSysteMuteTimerElapsed);
                    // The timer is built here but not started. It starts when a new world is seen
                    // or a known world's mute state changes.
                    systemMuteTimer.Interval = NetworkSettingsProvider.Settings.SystemMuteTimerPeriodInMilliseconds;
                }
                initialised = true;
            }
        }

        private static void OnSysteMuteTimerElapsed(object sender, ElapsedEventArgs e)
        {
            List<byte> systemMuteTimeouts = new List<byte>();

            lock (serviceLock)
            {
                foreach (byte w in systemMuteStatusByWorld.Keys)
                {
                    SystemMuteStatus s = systemMuteStatusByWorld[w];
                    // Packet age in whole milliseconds, measured from the SystemMuteStatus
                    // timestamp.
                    int millisecsSinceLastSystemMutePacket = (int)(DateTime.Now.Subtract(s.TimeOfLastSystemMutePacket)).TotalMilliseconds;
                    // Only worlds with mute active can time out; inactive entries stay, which
                    // keeps the dictionary non-empty and the timer running.
                    if (s.SystemMuteIsActive && (millisecsSinceLastSystemMutePacket > NetworkSettingsProvider.Settings.SystemMuteTimeoutInMilliseconds))
                    {
                        systemMuteTimeouts.Add(w);
                    }
                }

                // Removal happens after enumerating Keys, because removing from a Dictionary
                // during that foreach throws.
                foreach (byte b in systemMuteTimeouts)
                {
                    systemMuteStatusByWorld.Remove(b);
                }

                // Once nothing is tracked, the timer stops; the next packet that adds a world
                // starts it again.
                if (systemMuteStatusByWorld.Keys.Count == 0)
                {
                    StopSystemMuteServiceTimer();
                }
            }

            //Perform notification out of the lock
            foreach (byte b in systemMuteTimeouts)
            {
                // A timed-out world is reported as not muted.
                FireSystemMuteUpdatedEvent(b, false);
            }
        }

        internal static void FinaliseService()
        {
            if (initialised)
            {
                initialised = false;
                StopSystemMuteServiceTimer();
                SystemMuteProtocolHandler.SystemMuteCommandPacketArrived -= OnSystemMutePacketArrived;
            }
        }

        internal static void RestartService()
        {
            FinaliseService();
            InitialiseService();
        }

        internal static bool Initialised
        {
            get { return initialised; }
        }

        private static void OnSystemMutePacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            bool systemMuteActive = ((SystemMuteCommandPacket)packet).SystemIsMuted;
            bool systemMuteWorldStatusChanged = false;

            lock (serviceLock)
            {
                // A repeated packet with the same state only rewrites the stored value and raises
                // no event.
                if (systemMuteStatusByWorld.ContainsKey(world))
                {
                    if (systemMuteActive != systemMuteStatusByWorld[world].SystemMuteIsActive) 
                    { 
                        // This path starts the timer, as does the branch that adds a new world.
                        StartSystemMuteServiceTimer();
                        systemMuteWorldStatusChanged = true;
                    }

                    //Update System Mute Status
                    systemMuteStatusByWorld[world].SystemMuteIsActive = systemMuteActive;
                }
                else
                {
                    //Add new World entry for System Mute Status
                    systemMuteStatusByWorld.Add(world, new SystemMuteStatus(world, systemMuteActive));
                    // A newly seen world raises an event even when its first packet says it is not
                    // muted.
                    StartSystemMuteServiceTimer();
                    systemMuteWorldStatusChanged = true;
                }
            }

            if (systemMuteWorldStatusChanged)
            {
                NetworkServiceConsole.LogToConsole(typeof(SystemMuteService), "System Mute is " + (systemMuteActive ? "Active" : "Inactive") + " for World: " + world);
                FireSystemMuteUpdatedEvent(world, systemMuteActive);
            }
        }

        private static void FireSystemMuteUpdatedEvent(byte world, bool systemMuteIsActiveForWorld)
        {
            if (SystemMuteUpdated != null)
            {
                SystemMuteUpdated(new SystemMuteUpdatedEventArgs(world, systemMuteIsActiveForWorld));
            }
        }

        private static void StartSystemMuteServiceTimer()
        {
            // Callers may already hold serviceLock; C# locks are re-entrant for the owning thread,
            // so this does not block.
            lock(serviceLock)
            {
                systemMuteTimer.Start();
            }
        }

        private static void StopSystemMuteServiceTimer()
        {
            lock(serviceLock)
            {
                systemMuteTimer.Stop();
            }
        }

        /// <summary>
        /// Unknown worlds, including ones removed by a timeout, report false.
        /// </summary>
        public static bool GetSystemMuteActiveInWorld(byte world)
        {
            bool systemMuteIsActive = false;
            lock (serviceLock)
            {
                if (systemMuteStatusByWorld.ContainsKey(world))
                {
                    systemMuteIsActive = systemMuteStatusByWorld[world].SystemMuteIsActive;
                }
            }

            return systemMuteIsActive;
        }

    }

    /// <summary>
    /// Immutable payload of SystemMuteUpdated: the world and its new mute state.
    /// </summary>
    public class SystemMuteUpdatedEventArgs: EventArgs
    {
        private byte world;
        private bool systemMuted;

        public SystemMuteUpdatedEventArgs(byte world, bool systemMuted)
        {
            this.world = world;
            this.systemMuted = systemMuted;
        }

        public byte World
        {
            get { return world; }
        }

        public bool SystemMuted
        {
            get { return systemMuted; }
        }
    }
}
