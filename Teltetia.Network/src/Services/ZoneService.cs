namespace Teltetia.Network.Services
{
    using System;
    using System.Linq;

    using Teltetia.Devices;

    using Teltetia.Network.Config;
    using Teltetia.Network.ControlHandles;
    using Teltetia.Network.NetworkSemaphores;
    using Teltetia.Network.Protocols;
    using Teltetia.Network.Services.Zone;

    /// <summary>
    /// Zone service.
    /// </summary>
    public static class ZoneService
    {
        /// <summary>
        /// Minimum volume value.
        /// </summary>
        /// <remarks>
        /// Volume in a zone starts at zero (silent) and ramps to maximum (max volume).
        /// </remarks>
        public const int MinimumVolume = 0;

        /// <summary>
        /// Maximum volume value.
        /// </summary>
        /// <remarks>
        /// Volume in a zone starts at zero (silent) and ramps to maximum (max volume).
        /// </remarks>
        public const int MaximumVolume = 100;

        /// <summary>Raised when the current state of a zone is updated (e.g. muted or level changed).</summary>
        public static event ZoneUpdatedHandler ZoneUpdated;

        /// <summary>Raised when a zone has changed it's owner.</summary>
        public static event ZoneAvailabilityChangedHandler ZoneAvailablityChanged;

        /// <summary>Initialise the service.</summary>
        public static void InitialiseService()
        {
            // Each call adds another subscription, so calling this twice without FinaliseService
            // makes every zone event fire twice.
            ControlHandleService.ControlHandleUpdated += OnControlHandleUpdated;
            // Semaphore updates are what drive the ZoneAvailablityChanged event, so without this
            // subscription owner changes are never announced.
            NetworkSemaphoreService.NetworkSemaphoreUpdated += OnNetworkSemaphoreUpdated;
        }

        /// <summary>Tear down the service</summary>
        public static void FinaliseService()
        {
            // Removing a handler that was never attached does nothing in C#, so this is harmless
            // before InitialiseService has run.
            ControlHandleService.ControlHandleUpdated -= OnControlHandleUpdated;
            // After this, zone changes made by other devices are no longer re-published; only the
            // Set methods in this class still raise ZoneUpdated.
            NetworkSemaphoreService.NetworkSemaphoreUpdated -= OnNetworkSemaphoreUpdated;
        }

        /// <summary>Tear down and re-initialise the service</summary>
        public static void RestartService()
        {
            // Finalise must run first. Initialise alone would attach the handlers a second time,
            // and each event would then reach subscribers twice.
            FinaliseService();
            InitialiseService();
        }

        #region Event handlers to re-publish

        /// <summary>Event handler for the control handle updated event</summary>
        /// <param name="src">The service raising the event (ControlHandleService).</param>
        /// <param name="worldId">The world the control handle belongs to.</param>
        /// <param name="controlHandle">The control handle that was updated.</param>
        private static void OnControlHandleUpdated(object src, byte worldId, ControlHandle controlHandle)
        {
            // Only handle ids below 255 are re-published, so the cast to byte further down never
            // truncates. A handle id of 255 or above is dropped silently.
            if ((ZoneService.ZoneUpdated != null) && (controlHandle.ControlHandleId < 255))
            {
                // Every field is decoded from the one packed uint state, so the event carries the
                // full zone state and not just the part that changed.
                byte zoneLevel = ZoneProtocol.ExtractZoneLevel(controlHandle.ControlHandleState);
                bool bground = ZoneProtocol.ExtractBackgroundMuted(controlHandle.ControlHandleState);
                bool pageInh = ZoneProtocol.ExtractPageInhibited(controlHandle.ControlHandleState);
                bool muted = ZoneProtocol.ExtractZoneMuted(controlHandle.ControlHandleState);
                bool allowPageInhibit = ZoneProtocol.ExtractAllowPageInhibit(controlHandle.ControlHandleState);
                ushort channelBundle = ZoneProtocol.ExtractBackgroundBundleFromControlHandle(controlHandle.ControlHandleState);
                byte channel = ZoneProtocol.ExtractBackgroundChannelFromControlHandle(controlHandle.ControlHandleState);

                // The zone number is the control handle id, narrowed to a byte; the outer check
                // keeps it in the range 0 to 254.
                ZoneUpdatedEventArgs args = new ZoneUpdatedEventArgs(worldId, (byte)(controlHandle.ControlHandleId), zoneLevel, bground, muted, pageInh, allowPageInhibit, channelBundle, channel);

                // The event is checked again just before it is raised, as the decoding above runs
                // between the first check and the call.
                if (ZoneUpdated != null)
                {
                    // The original sender is passed on unchanged, so subscribers see the
                    // ControlHandleService source and not this class.
                    ZoneUpdated(src, args);
                }
            }
        }

        /// <summary>Event handler for the network semaphore updated event</summary>
        /// <param name="world">The world the semaphore belongs to.</param>
        /// <param name="semaphore">The network semaphore.</param>
        private static void OnNetworkSemaphoreUpdated(byte world, NetworkSemaphore semaphore)
        {
            // Pending semaphores are skipped until they settle. Leases held by this device are
            // skipped so that its own acquisitions do not report its zones as taken. Only control
            // handle semaphores whose index lies in the zone id range count as zones.
            if ((semaphore.SemaphoreState != NetworkSemaphoreStates.Pending)
                && !semaphore.IsLeasedByUs
                && (semaphore.Type == NetworkSemaphoreTypes.ControlHandleProtocol)
                && (semaphore.Index >= ZoneService.MinimumZoneId)
                && (semaphore.Index <= ZoneService.MaximumZoneId))
            {
                // A lease held by another device makes the zone unavailable. Any other settled
                // state reports the zone as free again.
                if (semaphore.IsLeased)
                {
                    // The index was range-checked to at most MaximumZoneId (0xFF) above, so the
                    // byte cast keeps its value.
                    FireZoneAvailabilityChanged(semaphore.World, (byte)semaphore.Index, semaphore.SemaphoreOwner, false);
                }
                else
                {
                    // The owner is still passed when the zone is released. Subscribers should not
                    // take a non-empty owner to mean the zone is in use; the flag carries that.
                    FireZoneAvailabilityChanged(semaphore.World, (byte)semaphore.Index, semaphore.SemaphoreOwner, true);
                }
            }
        }

        #endregion

        #region Event firing

        /// <summary>Fire a zone updated event</summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="world">The world of the zone.</param>
        /// <param name="zone">The zone.</param>
        /// <param name="controlHandleState">The state of the control handle for the zone.</param>
        private static void FireZoneUpdatedEvent(object source, byte world, byte zone, uint controlHandleState)
        {
            // Decoding is skipped when no one is listening, which avoids the extraction work on
            // every Set call.
            if (ZoneUpdated != null)
            {
                // Extract the zone level
                byte zoneLevel = ZoneProtocol.ExtractZoneLevel(controlHandleState);
                bool bground = ZoneProtocol.ExtractBackgroundMuted(controlHandleState);
                bool pageInh = ZoneProtocol.ExtractPageInhibited(controlHandleState);
                ushort channelBundle = ZoneProtocol.ExtractBackgroundBundleFromControlHandle(controlHandleState);
                byte channel = ZoneProtocol.ExtractBackgroundChannelFromControlHandle(controlHandleState);
                bool muted = ZoneProtocol.ExtractZoneMuted(controlHandleState);
                bool allowPageInhibit = ZoneProtocol.ExtractAllowPageInhibit(controlHandleState);

                // The argument order here must match the ZoneUpdatedEventArgs constructor. Level
                // comes before the flags, and muted comes before page inhibit, unlike the order of
                // the extraction lines above.
                ZoneUpdatedEventArgs args = new ZoneUpdatedEventArgs(world, zone, zoneLevel, bground, muted, pageInh, allowPageInhibit, channelBundle, channel);

                // This runs on the caller's thread, so a slow or throwing subscriber delays or
                // aborts the Set method that fired it.
                ZoneUpdated(source, args);
            }
        }

        /// <summary>Fire a zone availability changed event</summary>
        /// <param name="world">The world of the zone.</param>
        /// <param name="zone">The zone.</param>
        /// <param name="available">True if the zone is now available, false if it has transitioned to inuse.</param>
        private static void FireZoneAvailabilityChanged(byte world, byte zone, bool available)
        {
            // Used when the owning device is not known; DeviceTypeId.Empty stands in for the
            // owner.
            FireZoneAvailabilityChanged(world, zone, DeviceTypeId.Empty, available);
        }


        /// <summary>Fire a zone availability changed event</summary>
        /// <param name="world">The world of the zone.</param>
        /// <param name="zone">The zone.</param>
        /// <param name="available">True if the zone is now available, false if it has transitioned to inuse.</param>
        /// <param name="owner">The device type id of the device that owns the zone.</param>
        private static void FireZoneAvailabilityChanged(byte world, byte zone, DeviceTypeId owner, bool available)
        {
            if (ZoneAvailablityChanged != null)
            {
                // This event carries no sender argument; all context travels in the event args.
                ZoneAvailablityChanged(new ZoneAvailabilityChangedEventArgs(world, zone, owner, available));
            }
        }

        #endregion

        #region Sets

        /// <summary>
        /// Set the current state of a zone.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="newState">The new state of the zone.</param>
        public static void SetCurrentStateOfZone(object source, ZoneState newState)
        {
            // Update the control handle
            uint newStateControlHandle = ZoneProtocol.GenerateZoneControlState(
                newState.BackgroundMuted,
                newState.ZoneMuted,
                newState.PageInhibited,
                newState.AllowPageInhibit,
                newState.VolumeLevel,
                newState.Bundle,
                newState.BundleChannel);

            // The zone number doubles as the control handle id. The handle is written before the
            // event is raised, so a subscriber that reads state back sees the new value.
            ControlHandleService.UpdateControlHandle(newState.World, source, Convert.ToUInt32(newState.Zone), newStateControlHandle);

            // The event is built from the locally encoded value and not read back from the
            // network, so it reports what was requested.
            FireZoneUpdatedEvent(source, newState.World, newState.Zone, newStateControlHandle);
        }

        /// <summary>Set the current zone level for a zone</summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <param name="level">The new zone volume level.</param>
        public static void SetZoneLevel(object source, byte world, byte zone, byte level)
        {
            // Get the initial state
            uint initialState = ZoneService.GetCurrentStateEncodedAsAControlHandle(world, zone);

            // Update the control handle
            uint newStateControlHandle = ZoneProtocol.GenerateZoneControlState(
                ZoneProtocol.ExtractBackgroundMuted(initialState),
                ZoneProtocol.ExtractZoneMuted(initialState),
                ZoneProtocol.ExtractPageInhibited(initialState),
                ZoneProtocol.ExtractAllowPageInhibit(initialState),
                level,
                ZoneProtocol.ExtractBackgroundBundleFromControlHandle(initialState),
                ZoneProtocol.ExtractBackgroundChannelFromControlHandle(initialState));

            // Every other field was copied from the state read above, so only the level changes.
            // The level is packed as given, with no clamping to MinimumVolume or MaximumVolume
            // here.
            ControlHandleService.UpdateControlHandle(world, source, Convert.ToUInt32(zone), newStateControlHandle);

            // Subscribers get the whole zone state, not only the new level.
            FireZoneUpdatedEvent(source, world, zone, newStateControlHandle);
        }

        /// <summary>Set the channel selected for zone background music</summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <param name="bundle">The bundle id of the channel bundle to enable music for in this zone.</param>
        /// <param name="bundleChannel">The channel in the bundle to enable music for in this zone.</param>
        public static void SetZoneBackgroundChannel(object source, byte world, byte zone, ushort bundle, byte bundleChannel)
        {
            // Get the initial state
            uint initialState = ZoneService.GetCurrentStateEncodedAsAControlHandle(world, zone);

            // Update the control handle
            uint newStateControlHandle = ZoneProtocol.GenerateZoneControlState(
                ZoneProtocol.ExtractBackgroundMuted(initialState),
                ZoneProtocol.ExtractZoneMuted(initialState),
                ZoneProtocol.ExtractPageInhibited(initialState),
                ZoneProtocol.ExtractAllowPageInhibit(initialState),
                ZoneProtocol.ExtractZoneLevel(initialState),
                bundle,
                bundleChannel);

            // Bundle and channel are written together, so a zone never holds a channel from one
            // bundle paired with another bundle id.
            ControlHandleService.UpdateControlHandle(world, source, Convert.ToUInt32(zone), newStateControlHandle);

            // The event is raised after the handle update, in the same order as the other Set
            // methods.
            FireZoneUpdatedEvent(source, world, zone, newStateControlHandle);
        }

        /// <summary>Set the muted state for background music in a zone</summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <param name="backgroundMuted">True to mute, false to unmute.</param>
        public static void SetBackgroundMuted(object source, byte world, byte zone, bool backgroundMuted)
        {
            // Get the initial state
            uint initialState = ZoneService.GetCurrentStateEncodedAsAControlHandle(world, zone);

            // Update the control handle
            uint newStateControlHandle = ZoneProtocol.GenerateZoneControlState(
                backgroundMuted,
                ZoneProtocol.ExtractZoneMuted(initialState),
                ZoneProtocol.ExtractPageInhibited(initialState),
                ZoneProtocol.ExtractAllowPageInhibit(initialState),
                ZoneProtocol.ExtractZoneLevel(initialState),
                ZoneProtocol.ExtractBackgroundBundleFromControlHandle(initialState),
                ZoneProtocol.ExtractBackgroundChannelFromControlHandle(initialState));

            // Only the background mute flag changes. The selected bundle and channel are kept, so
            // unmuting brings back the same source.
            ControlHandleService.UpdateControlHandle(world, source, Convert.ToUInt32(zone), newStateControlHandle);

            // Subscribers receive the full state, including the level and zone mute kept from
            // before.
            FireZoneUpdatedEvent(source, world, zone, newStateControlHandle);
        }

        /// <summary>Set the page inhibit state for a zone</summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <param name="pageInhibit">True to inhibit paging, false to allow paging.</param>
        public static void SetPagingInhibited(object source, byte world, byte zone, bool pageInhibit)
        {
            // Get the initial state
            uint initialState = ZoneService.GetCurrentStateEncodedAsAControlHandle(world, zone);

            // Update the control handle
            uint newStateControlHandle = ZoneProtocol.GenerateZoneControlState(
                ZoneProtocol.ExtractBackgroundMuted(initialState),
                ZoneProtocol.ExtractZoneMuted(initialState),
                pageInhibit,
                ZoneProtocol.ExtractAllowPageInhibit(initialState),
                ZoneProtocol.ExtractZoneLevel(initialState),
                ZoneProtocol.ExtractBackgroundBundleFromControlHandle(initialState),
                ZoneProtocol.ExtractBackgroundChannelFromControlHandle(initialState));

            // Only the page inhibit flag changes. The allow page inhibit flag is carried over
            // unchanged and is not checked here.
            ControlHandleService.UpdateControlHandle(world, source, Convert.ToUInt32(zone), newStateControlHandle);

            // The event reports the requested inhibit state, whatever the allow flag holds.
            FireZoneUpdatedEvent(source, world, zone, newStateControlHandle);
        }

        /// <summary>Set the allow page inhibit state for a zone</summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <param name="allowPageInhibit">True to enable the page inhibit, false to disable the page inhibit.</param>
        public static void SetAllowPageInhibit(object source, byte world, byte zone, bool allowPageInhibit)
        {
            // Get the initial state
            uint initialState = ZoneService.GetCurrentStateEncodedAsAControlHandle(world, zone);

            // Update the control handle
            uint newStateControlHandle = ZoneProtocol.GenerateZoneControlState(
                ZoneProtocol.ExtractBackgroundMuted(initialState),
                ZoneProtocol.ExtractZoneMuted(initialState),
                ZoneProtocol.ExtractPageInhibited(initialState),
                allowPageInhibit,
                ZoneProtocol.ExtractZoneLevel(initialState),
                ZoneProtocol.ExtractBackgroundBundleFromControlHandle(initialState),
                ZoneProtocol.ExtractBackgroundChannelFromControlHandle(initialState));

            // Only the allow flag changes. An inhibit already set stays in the packed state
            // whatever value is written here.
            ControlHandleService.UpdateControlHandle(world, source, Convert.ToUInt32(zone), newStateControlHandle);

            // Subscribers see both flags in one event and can work out the combined effect.
            FireZoneUpdatedEvent(source, world, zone, newStateControlHandle);
        }

        /// <summary>Set the muted state for a zone</summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <param name="zoneMuted">True to mute, false to unmute.</param>
        public static void SetZoneMuted(object source, byte world, byte zone, bool zoneMuted)
        {
            // Get the initial state
            uint initialState = ZoneService.GetCurrentStateEncodedAsAControlHandle(world, zone);

            // Update the control handle
            uint newStateControlHandle = ZoneProtocol.GenerateZoneControlState(
                ZoneProtocol.ExtractBackgroundMuted(initialState),
                zoneMuted,
                ZoneProtocol.ExtractPageInhibited(initialState),
                ZoneProtocol.ExtractAllowPageInhibit(initialState),
                ZoneProtocol.ExtractZoneLevel(initialState),
                ZoneProtocol.ExtractBackgroundBundleFromControlHandle(initialState),
                ZoneProtocol.ExtractBackgroundChannelFromControlHandle(initialState));

            // Only the zone mute flag changes. The level is kept, so unmuting goes back to the
            // previous volume.
            ControlHandleService.UpdateControlHandle(world, source, Convert.ToUInt32(zone), newStateControlHandle);

            // The event is raised after the handle update, as in every Set method.
            FireZoneUpdatedEvent(source, world, zone, newStateControlHandle);
        }

        /// <summary>Get the state of the zone in a control handle encoding</summary>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <returns>The state of the zone encoded as a control handle.</returns>
        private static uint GetCurrentStateEncodedAsAControlHandle(byte world, byte zone)
        {
            // Create a zone encoded state
            uint zoneState = ZoneProtocol.GenerateZoneControlState(
                false,
                false,
                false,
                false,
                0,
                0,
                0);

            // Request the current state
            return ControlHandleService.RequestControlHandleState(world, Convert.ToUInt32(zone), zoneState);
        }

        #endregion

        #region Gets

        /// <summary>Read the state of a zone from the DSP</summary>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <returns>The state of the zone</returns>
        public static ZoneState GetCurrentState(byte world, byte zone)
        {
            // Create a zone encoded state
            uint zoneState = ZoneProtocol.GenerateZoneControlState(
                false,
                false,
                false,
                false,
                0,
                0,
                0);

            // Request the current state
            zoneState = ControlHandleService.RequestControlHandleState(world, Convert.ToUInt32(zone), zoneState);

            // Every field comes from the one state returned above, so the ZoneState is consistent
            // within a single read.
            return new ZoneState(
                world,
                zone,
                ZoneProtocol.ExtractZoneLevel(zoneState),
                ZoneProtocol.ExtractBackgroundMuted(zoneState),
                ZoneProtocol.ExtractZoneMuted(zoneState),
                ZoneProtocol.ExtractPageInhibited(zoneState),
                ZoneProtocol.ExtractAllowPageInhibit(zoneState),
                ZoneProtocol.ExtractBackgroundBundleFromControlHandle(zoneState),
                ZoneProtocol.ExtractBackgroundChannelFromControlHandle(zoneState));
        }

        /// <summary>Read the background muted state of a zone from the DSP</summary>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <returns>The muted state of background music for a zone</returns>
        public static bool GetBackgroundMuted(byte world, byte zone)
        {
            // Each Get call does a full state request. Reading several fields through separate
            // calls can mix values from different moments.
            uint state = GetCurrentStateEncodedAsAControlHandle(world, zone);
            return ZoneProtocol.ExtractBackgroundMuted(state);
        }

        /// <summary>Read the page inhibit state of a zone from the DSP</summary>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <returns>The page inhibit state of a zone</returns>
        public static bool GetPageInhibited(byte world, byte zone)
        {
            // A full state request is made only to read this one flag.
            uint state = GetCurrentStateEncodedAsAControlHandle(world, zone);
            return ZoneProtocol.ExtractPageInhibited(state);
        }

        /// <summary>Read the allow page inhibit state of a zone from the DSP</summary>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <returns>The allow page inhibit state of a zone</returns>
        public static bool GetAllowPageInhibit(byte world, byte zone)
        {
            // This reports whether page inhibit is allowed, not whether it is active;
            // GetPageInhibited reports that.
            uint state = GetCurrentStateEncodedAsAControlHandle(world, zone);
            return ZoneProtocol.ExtractAllowPageInhibit(state);
        }

        /// <summary>Read the muted state of a zone from the DSP</summary>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <returns>The muted state of a zone</returns>
        public static bool GetZoneMuted(byte world, byte zone)
        {
            // This is the zone mute flag, separate from the background music mute.
            uint state = GetCurrentStateEncodedAsAControlHandle(world, zone);
            return ZoneProtocol.ExtractZoneMuted(state);
        }

        /// <summary>Read the volume level of a zone from the DSP</summary>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <returns>The volume level of a zone</returns>
        public static byte GetZoneLevel(byte world, byte zone)
        {
            // The level is returned as decoded, on the 0 to 100 scale given by MinimumVolume and
            // MaximumVolume.
            uint state = GetCurrentStateEncodedAsAControlHandle(world, zone);
            return ZoneProtocol.ExtractZoneLevel(state);
        }

        /// <summary>Read the background music channel of a zone from the DSP</summary>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <param name="bundle">The bundle number of the bundle to put into background.</param>
        /// <param name="bundleChannel">The channel number of the bundle to put into background.</param>
        public static void GetZoneBackgroundChannel(byte world, byte zone, ref UInt16 bundle, ref byte bundleChannel)
        {
            // One request serves both outputs, so bundle and channel always come from the same
            // state.
            uint state = GetCurrentStateEncodedAsAControlHandle(world, zone);
            // Any value the caller passed in through the ref arguments is overwritten.
            bundle = ZoneProtocol.ExtractBackgroundBundleFromControlHandle(state);
            bundleChannel = ZoneProtocol.ExtractBackgroundChannelFromControlHandle(state);
        }

        /// <summary>Read the current state of a zones mute and level values from the DSP</summary>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <returns>The state of the zone encoded as a control handle.</returns>
        public static ZoneUpdatedEventArgs GetCurrentStateOfZone(byte world, byte zone)
        {
            // Request the current state
            uint zoneState = GetCurrentStateEncodedAsAControlHandle(world, zone);

            // This returns event args rather than a ZoneState, so callers can handle it the same
            // way as a ZoneUpdated event.
            return new ZoneUpdatedEventArgs(
                world,
                zone,
                ZoneProtocol.ExtractZoneLevel(zoneState),
                ZoneProtocol.ExtractBackgroundMuted(zoneState),
                ZoneProtocol.ExtractZoneMuted(zoneState),
                ZoneProtocol.ExtractPageInhibited(zoneState),
                ZoneProtocol.ExtractAllowPageInhibit(zoneState),
                ZoneProtocol.ExtractBackgroundBundleFromControlHandle(zoneState),
                ZoneProtocol.ExtractBackgroundChannelFromControlHandle(zoneState));
        }
        #endregion

        #region Zone control handle network semaphore helpers

        /// <summary>Determine if a network semaphore exists and is acquired by another device for a control handle that maps to a zone</summary>
        /// <param name="world">The world the zone belongs to.</param>
        /// <param name="zone">The zone number.</param>
        /// <returns>True if a control handle network semaphore exists for the zone, and it is owned by someone else.</returns>
        public static bool IsZoneInUse(byte world, byte zone)
        {
            // This returns false both when the zone is free and when this device holds the
            // semaphore. Only a lease held by another device counts as in use.
            return ControlHandleService.IsNetworkSemaphoreForControlHandleIdAcquiredBySomeoneElse(world, Convert.ToUInt32(zone));
        }
        #endregion

        /// <summary>The minimum Zone Id</summary>
        private static uint MinimumZoneId = 0x01;

        /// <summary>The maximum Zone Id</summary>
        private static uint MaximumZoneId = 0xFF;
    }
}
