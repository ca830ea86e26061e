using System;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer
{
    /// <summary>
    /// Manages changes to entities in the core universe.  Observers can subscribe or unsubscribe to changes to the
    /// universe, and this is the service that dispatches changes via events as they occur. 
    /// </summary>
    public static class ObserverService
    {
        #region Initialisation and finalisation

        /// <summary>
        /// Causes the observation service to be initialised.
        /// </summary>
        public static void InitialiseService()
        {
        }

        /// <summary>
        /// Causes the observation service to be finalised.
        /// </summary>
        public static void FinaliseService()
        {
        }

        #endregion Initialisation and finalisation

        #region Observation event definitions

        #region Manage core entities

        /// <summary>
        /// Triggered when a core entity is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> CoreEntityAdded;

        /// <summary>
        /// Triggered when a core entity is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> CoreEntityUpdated;

        /// <summary>
        /// Triggered when a core entity is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> CoreEntityDeleted;

        /// <summary>
        /// Triggered when the ID is changed
        /// </summary>
        public static event EventHandler<IdChangedEventArgs> CoreEntityIdChanged;

        /// <summary>
        /// Handlers run synchronously on the caller's thread, in subscription order, and the call
        /// returns only after the last one. The args object the caller passes reaches every handler
        /// unchanged, so a change one handler makes to it is seen by the handlers after it. If a
        /// handler throws, the exception goes back to the caller and the later handlers are
        /// skipped.
        /// </summary>
        internal static void OnCoreEntityAdded(object sender, UniverseEntityEventArgs e)
        {
            // With no subscribers the event field is null, so this check turns the call into a
            // no-op instead of a NullReferenceException. Every raiser in this class follows the
            // same rule.
            if (CoreEntityAdded != null)
            {
                CoreEntityAdded(sender, e);
            }
        }

        /// <summary>
        /// Same contract as OnCoreEntityAdded: the caller's args object is passed through
        /// unchanged, and handlers run synchronously in subscription order.
        /// </summary>
        internal static void OnCoreEntityDeleted(object sender, UniverseEntityEventArgs e)
        {
            if (CoreEntityDeleted != null)
            {
                CoreEntityDeleted(sender, e);
            }
        }

        /// <summary>
        /// Same contract as OnCoreEntityAdded: the caller's args object is passed through
        /// unchanged, and handlers run synchronously in subscription order.
        /// </summary>
        internal static void OnCoreEntityUpdated(object sender, UniverseEntityEventArgs e)
        {
            if (CoreEntityUpdated != null)
            {
                CoreEntityUpdated(sender, e);
            }
        }

        /// <summary>
        /// The old ID is a byte, so only values 0 to 255 can be reported. The args carry only the
        /// old value, so a handler that wants the new ID has to read it from the entity.
        /// </summary>
        internal static void OnCoreEntityIdChanged(object sender, IdEntity idEntity, byte oldId)
        {
            if (CoreEntityIdChanged != null)
            {
                // A new args object is built on each call, and all handlers of that call share it.
                CoreEntityIdChanged(sender, new IdChangedEventArgs(idEntity, oldId));
            }
        }

        /// <summary>
        /// This is a separate event from CoreEntityUpdated and carries its own args built from the
        /// entity. Raising one never raises the other.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> UniverseUpdated;

        /// <summary>
        /// Unlike the core-entity raisers above, this one takes the bare entity and wraps it, so
        /// callers never share an args object between calls.
        /// </summary>
        internal static void OnUniverseUpdated(object sender, UniverseEntity entity)
        {
            if (UniverseUpdated != null)
            {
                UniverseUpdated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        #endregion Manage core entities

        #region Manage world

        /// <summary>
        /// Triggered when the ID is changed
        /// </summary>
        public static event EventHandler<WorldIdChangedEventArgs> WorldIdChanged;

        /// <summary>
        /// Triggered when the world is added to the universe.
        /// </summary>
        public static event EventHandler<WorldEventArgs> WorldAdded;

        /// <summary>
        /// Triggered when the world has finished being added.
        /// </summary>
        public static event EventHandler<WorldEventArgs> WorldAddedComplete;

        /// <summary>
        /// Triggered when the world in the universe is updated.
        /// </summary>
        public static event EventHandler<WorldEventArgs> WorldUpdated;

        /// <summary>
        /// Triggered when the wold in the universe is deleted.
        /// </summary>
        public static event EventHandler<WorldEventArgs> WorldDeleted;

        /// <summary>
        /// Nothing in this class raises WorldAddedComplete from here. Both events are sent only
        /// when a caller invokes each raiser, so the order between them depends entirely on the
        /// callers.
        /// </summary>
        internal static void OnWorldAdded(object sender, World world)
        {
            if (WorldAdded != null)
            {
                WorldAdded(sender, new WorldEventArgs(world));
            }
        }

        /// <summary>
        /// This is a separate notification from WorldAdded. A subscriber that must see the finished
        /// world should listen here, because no handler of this event runs unless the caller raises
        /// it explicitly.
        /// </summary>
        internal static void OnWorldAddedComplete(object sender, World world)
        {
            if (WorldAddedComplete != null)
            {
                WorldAddedComplete(sender, new WorldEventArgs(world));
            }
        }

        internal static void OnWorldUpdated(object sender, World world)
        {
            if (WorldUpdated != null)
            {
                WorldUpdated(sender, new WorldEventArgs(world));
            }
        }

        internal static void OnWorldDeleted(object sender, World world)
        {
            if (WorldDeleted != null)
            {
                WorldDeleted(sender, new WorldEventArgs(world));
            }
        }

        /// <summary>
        /// Like the core-entity ID change, the old ID is a byte, so values are 0 to 255. The new ID
        /// is read from the world itself.
        /// </summary>
        internal static void OnWorldIdChanged(object sender, World world, byte oldId)
        {
            if (WorldIdChanged != null)
            {
                WorldIdChanged(sender, new WorldIdChangedEventArgs(world, oldId));
            }
        }

        #endregion Manage world

        #region Manage control handles

        /// <summary>
        /// Triggered when a handle is added
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> ControlHandleAdded;

        /// <summary>
        /// Triggered when a handle is updated
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> ControlHandleUpdated;

        /// <summary>
        /// Triggered when a handle is deleted
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> ControlHandleDeleted;

        /// <summary>
        /// Triggered when a Handle Availability is Change for a HardwareDevice
        /// </summary>
        public static event EventHandler<ControlHandleAvailabilityEventArgs> ControlHandleAvailabilityChanged;

        /// <summary>
        /// Triggered when a ControlHandleInputSource changes
        /// </summary>
        public static event EventHandler<ControlHandleInputSourceEventArgs> ControlHandleInputSourceChanged;

        /// <summary>
        /// The input source is passed in alongside the handle, so the args describe the source the
        /// caller gives, whatever the handle's own state is when a handler runs.
        /// </summary>
        internal static void OnControlHandleInputSourceChanged(object sender, ControlHandle handle, ControlHandleInputSource inputSource)
        {
            if (ControlHandleInputSourceChanged != null)
            {
                ControlHandleInputSourceChanged(sender, new ControlHandleInputSourceEventArgs(handle, inputSource));
            }
        }

        internal static void OnControlHandleAdded(object sender, UniverseEntity entity)
        {
            if (ControlHandleAdded != null)
            {
                ControlHandleAdded(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnControlHandleUpdated(object sender, UniverseEntity entity)
        {
            if (ControlHandleUpdated != null)
            {
                ControlHandleUpdated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnControlHandleDeleted(object sender, UniverseEntity entity)
        {
            if (ControlHandleDeleted != null)
            {
                ControlHandleDeleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// One flag covers both directions. True reports the handle as available on the given
        /// device and false as unavailable, and handlers must check the flag rather than assume
        /// which one occurred.
        /// </summary>
        internal static void OnControlHandleAvailabilityChanged(object sender, HardwareDevice hardwareDevice, ControlHandle handle, bool available)
        {
            if (ControlHandleAvailabilityChanged != null)
            {
                ControlHandleAvailabilityChanged(sender, new ControlHandleAvailabilityEventArgs(hardwareDevice, handle, available));
            }
        }

        #endregion Manage control handles

        #region Manage zones

        /// <summary>
        /// Triggered when a zone is added.
        /// </summary>
        public static event EventHandler<ZoneEventArgs> ZoneAdded;

        /// <summary>
        /// Triggered when a zone is updated.
        /// </summary>
        public static event EventHandler<ZoneEventArgs> ZoneUpdated;

        /// <summary>
        /// Triggered when a zone is deleted.
        /// </summary>
        public static event EventHandler<ZoneEventArgs> ZoneDeleted;

        internal static void OnZoneAdded(object sender, Zone zone)
        {
            if (ZoneAdded != null)
            {
                ZoneAdded(sender, new ZoneEventArgs(zone));
            }
        }

        internal static void OnZoneUpdated(object sender, Zone zone)
        {
            if (ZoneUpdated != null)
            {
                ZoneUpdated(sender, new ZoneEventArgs(zone));
            }
        }

        internal static void OnZoneDeleted(object sender, Zone zone)
        {
            if (ZoneDeleted != null)
            {
                ZoneDeleted(sender, new ZoneEventArgs(zone));
            }
        }

        /// <summary>
        /// Triggered when an entity is added to a zone
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> ZoneBackgroundSourceEntityAdded;

        /// <summary>
        /// Triggered when an entity is deleted from a zone
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> ZoneBackgroundSourceEntityDeleted;

        /// <summary>
        /// These events use the plain entity args, so handlers get the added entity but not the
        /// zone it was added to.
        /// </summary>
        internal static void OnZoneBackgroundSourceEntityAdded(object sender, UniverseEntity entity)
        {
            if (ZoneBackgroundSourceEntityAdded != null)
            {
                ZoneBackgroundSourceEntityAdded(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Same rule as the add event: only the removed entity is passed, not the zone it left.
        /// </summary>
        internal static void OnZoneBackgroundSourceEntityDeleted(object sender, UniverseEntity entity)
        {
            if (ZoneBackgroundSourceEntityDeleted != null)
            {
                ZoneBackgroundSourceEntityDeleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        #endregion Manage zones

        #region Manage pagecodes

        /// <summary>
        /// Triggered when a pageCode is added.
        /// </summary>
        public static event EventHandler<PageCodeEventArgs> PageCodeAdded;

        /// <summary>
        /// Triggered when a pageCode is updated.
        /// </summary>
        public static event EventHandler<PageCodeEventArgs> PageCodeUpdated;

        /// <summary>
        /// Triggered when a pageCode is deleted.
        /// </summary>
        public static event EventHandler<PageCodeEventArgs> PageCodeDeleted;

        internal static void OnPageCodeAdded(object sender, PageCode pageCode)
        {
            if (PageCodeAdded != null)
            {
                PageCodeAdded(sender, new PageCodeEventArgs(pageCode));
            }
        }

        internal static void OnPageCodeUpdated(object sender, PageCode pageCode)
        {
            if (PageCodeUpdated != null)
            {
                PageCodeUpdated(sender, new PageCodeEventArgs(pageCode));
            }
        }

        internal static void OnPageCodeDeleted(object sender, PageCode pageCode)
        {
            if (PageCodeDeleted != null)
            {
                PageCodeDeleted(sender, new PageCodeEventArgs(pageCode));
            }
        }

        /// <summary>
        /// Triggered when a pageCodeZone is deleted.
        /// </summary>
        public static event EventHandler<PageCodeZoneEventArgs> PageCodeZoneDeleted;

        /// <summary>
        /// Unlike the other page-code raisers, this one takes a ready-made args object and passes
        /// it through unchanged. Every handler therefore sees the same instance the caller built.
        /// </summary>
        internal static void OnPageCodeZoneDeleted(object sender, PageCodeZoneEventArgs e)
        {
            if (PageCodeZoneDeleted != null)
            {
                PageCodeZoneDeleted(sender, e);
            }
        }

        #endregion Manage pagecodes

        #region Manage EmergencyZones

        /// <summary>
        /// Triggered when a emergencyZone is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> EmergencyZoneAdded;

        /// <summary>
        /// Triggered when a emergencyZone is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> EmergencyZoneUpdated;

        /// <summary>
        /// Triggered when a emergencyZone is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> EmergencyZoneDeleted;

        /// <summary>
        /// The emergency zone is passed as a general entity, so handlers must cast it to the type
        /// they expect.
        /// </summary>
        internal static void OnEmergencyZoneAdded(object sender, UniverseEntity entity)
        {
            if (EmergencyZoneAdded != null)
            {
                EmergencyZoneAdded(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnEmergencyZoneUpdated(object sender, UniverseEntity entity)
        {
            if (EmergencyZoneUpdated != null)
            {
                EmergencyZoneUpdated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnEmergencyZoneDeleted(object sender, UniverseEntity entity)
        {
            if (EmergencyZoneDeleted != null)
            {
                EmergencyZoneDeleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        #endregion Manage EmergencyZones

        #region EmergencyPageCode

        /// <summary>
        /// Triggered when a emergency PageCode is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> EmergencyPageCodeAdded;

        /// <summary>
        /// Triggered when a emergency PageCode is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> EmergencyPageCodeUpdated;

        /// <summary>
        /// Triggered when a emergency PageCode is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> EmergencyPageCodeDeleted;

        /// <summary>
        /// The emergency page code is passed as a general entity, so handlers must cast it to the
        /// type they expect.
        /// </summary>
        internal static void OnEmergencyPageCodeAdded(object sender, UniverseEntity entity)
        {
            if (EmergencyPageCodeAdded != null)
            {
                EmergencyPageCodeAdded(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnEmergencyPageCodeUpdated(object sender, UniverseEntity entity)
        {
            if (EmergencyPageCodeUpdated != null)
            {
                EmergencyPageCodeUpdated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnEmergencyPageCodeDeleted(object sender, UniverseEntity entity)
        {
            if (EmergencyPageCodeDeleted != null)
            {
                EmergencyPageCodeDeleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a emergencyPagecode Category is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> EmergencyPageCodeCategoryAdded;

        /// <summary>
        /// Triggered when a emergencyPageCode Category is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> EmergencyPageCodeCategoryDeleted;

        /// <summary>
        /// Category add and delete have no matching update event in this class.
        /// </summary>
        internal static void OnEmergencyPageCodeCategoryAdded(object sender, UniverseEntity entity)
        {
            if (EmergencyPageCodeCategoryAdded != null)
            {
                EmergencyPageCodeCategoryAdded(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnEmergencyPageCodeCategoryDeleted(object sender, UniverseEntity entity)
        {
            if (EmergencyPageCodeCategoryDeleted != null)
            {
                EmergencyPageCodeCategoryDeleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        #endregion EmergencyPageCode

        #region EmergencyMessage

        /// <summary>
        /// Triggered when a EmergencyMessage is added.
        /// </summary>
        public static event EventHandler<EmergencyMessageEventArgs> EmergencyMessageAdded;

        /// <summary>
        /// Triggered when a EmergencyMessage is updated.
        /// </summary>
        public static event EventHandler<EmergencyMessageEventArgs> EmergencyMessageUpdated;

        /// <summary>
        /// Triggered when a emergencyMessage is deleted.
        /// </summary>
        public static event EventHandler<EmergencyMessageEventArgs> EmergencyMessageDeleted;

        /// <summary>
        /// A fresh args object is built around the message on each call.
        /// </summary>
        internal static void OnEmergencyMessageAdded(object sender, EmergencyMessage emergencyMessage)
        {
            if (EmergencyMessageAdded != null)
            {
                EmergencyMessageAdded(sender, new EmergencyMessageEventArgs(emergencyMessage));
            }
        }

        internal static void OnEmergencyMessageUpdated(object sender, EmergencyMessage emergencyMessage)
        {
            if (EmergencyMessageUpdated != null)
            {
                EmergencyMessageUpdated(sender, new EmergencyMessageEventArgs(emergencyMessage));
            }
        }

        internal static void OnEmergencyMessageDeleted(object sender, EmergencyMessage emergencyMessage)
        {
            if (EmergencyMessageDeleted != null)
            {
                EmergencyMessageDeleted(sender, new EmergencyMessageEventArgs(emergencyMessage));
            }
        }

        #endregion EmergencyMessage

        #region Manage pingroups

        /// <summary>
        /// Triggered when a pinGroup is added.
        /// </summary>
        public static event EventHandler<PinGroupEventArgs> PinGroupAdded;

        /// <summary>
        /// Triggered when a pinGroup is updated.
        /// </summary>
        public static event EventHandler<PinGroupEventArgs> PinGroupUpdated;

        /// <summary>
        /// Triggered when a pinGroup is deleted.
        /// </summary>
        public static event EventHandler<PinGroupEventArgs> PinGroupDeleted;

        /// <summary>
        /// A fresh args object is built around the pin group on each call.
        /// </summary>
        internal static void OnPinGroupAdded(object sender, PinGroup pinGroup)
        {
            if (PinGroupAdded != null)
            {
                PinGroupAdded(sender, new PinGroupEventArgs(pinGroup));
            }
        }

        internal static void OnPinGroupUpdated(object sender, PinGroup pinGroup)
        {
            if (PinGroupUpdated != null)
            {
                PinGroupUpdated(sender, new PinGroupEventArgs(pinGroup));
            }
        }

        internal static void OnPinGroupDeleted(object sender, PinGroup pinGroup)
        {
            if (PinGroupDeleted != null)
            {
                PinGroupDeleted(sender, new PinGroupEventArgs(pinGroup));
            }
        }

        #endregion Manage PinGroups

        #region Manage Hardware Devices

        /// <summary>
        /// Triggered when a VI6 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VI6Added;

        /// <summary>
        /// Triggered when a VI6 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VI6Updated;

        /// <summary>
        /// Triggered when a VI6 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VI6Deleted;

        /// <summary>
        /// Every hardware raiser from here on takes a HardwareDevice but wraps it in the general
        /// entity args. Subscribers therefore receive it typed as a universe entity and must cast
        /// it back. The device is picked only by the event raised, and the device's own type is not
        /// checked here.
        /// </summary>
        internal static void OnVI6Added(object sender, HardwareDevice entity)
        {
            if (VI6Added != null)
            {
                VI6Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVI6Updated(object sender, HardwareDevice entity)
        {
            if (VI6Updated != null)
            {
                VI6Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVI6Deleted(object sender, HardwareDevice entity)
        {
            if (VI6Deleted != null)
            {
                VI6Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a VI8 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VI8Added;

        /// <summary>
        /// Triggered when a VI8 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VI8Updated;

        /// <summary>
        /// Triggered when a VI8 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VI8Deleted;

        /// <summary>
        /// Same pattern as the VI6 raisers: the device is wrapped in general entity args, and the
        /// event alone says which kind of device it is.
        /// </summary>
        internal static void OnVI8Added(object sender, HardwareDevice entity)
        {
            if (VI8Added != null)
            {
                VI8Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVI8Updated(object sender, HardwareDevice entity)
        {
            if (VI8Updated != null)
            {
                VI8Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVI8Deleted(object sender, HardwareDevice entity)
        {
            if (VI8Deleted != null)
            {
                VI8Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a VoIP1 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VoIP1Added;

        /// <summary>
        /// Triggered when a VoIP1 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VoIP1Updated;

        /// <summary>
        /// Triggered when a VoIP1 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VoIP1Deleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnVoIP1Added(object sender, HardwareDevice entity)
        {
            if (VoIP1Added != null)
            {
                VoIP1Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVoIP1Updated(object sender, HardwareDevice entity)
        {
            if (VoIP1Updated != null)
            {
                VoIP1Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVoIP1Deleted(object sender, HardwareDevice entity)
        {
            if (VoIP1Deleted != null)
            {
                VoIP1Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a POTS1 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> POTS1Added;

        /// <summary>
        /// Triggered when a POTS1 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> POTS1Updated;

        /// <summary>
        /// Triggered when a POTS1 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> POTS1Deleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnPOTS1Added(object sender, HardwareDevice entity)
        {
            if (POTS1Added != null)
            {
                POTS1Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnPOTS1Updated(object sender, HardwareDevice entity)
        {
            if (POTS1Updated != null)
            {
                POTS1Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnPOTS1Deleted(object sender, HardwareDevice entity)
        {
            if (POTS1Deleted != null)
            {
                POTS1Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a VO4 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VO4Added;

        /// <summary>
        /// Triggered when a VO4 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VO4Updated;

        /// <summary>
        /// Triggered when a VO4 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VO4Deleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnVO4Added(object sender, HardwareDevice entity)
        {
            if (VO4Added != null)
            {
                VO4Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVO4Updated(object sender, HardwareDevice entity)
        {
            if (VO4Updated != null)
            {
                VO4Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVO4Deleted(object sender, HardwareDevice entity)
        {
            if (VO4Deleted != null)
            {
                VO4Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a VO4e is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VO4eAdded;

        /// <summary>
        /// Triggered when a VO4e is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VO4eUpdated;

        /// <summary>
        /// Triggered when a VO4e is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VO4eDeleted;

        /// <summary>
        /// VO4e has its own three events, separate from VO4. Subscribing to one does not deliver
        /// the other.
        /// </summary>
        internal static void OnVO4eAdded(object sender, HardwareDevice entity)
        {
            if (VO4eAdded != null)
            {
                VO4eAdded(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVO4eUpdated(object sender, HardwareDevice entity)
        {
            if (VO4eUpdated != null)
            {
                VO4eUpdated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVO4eDeleted(object sender, HardwareDevice entity)
        {
            if (VO4eDeleted != null)
            {
                VO4eDeleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a WR1 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> WR1Added;

        /// <summary>
        /// Triggered when a WR1 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> WR1Updated;

        /// <summary>
        /// Triggered when a WR1 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> WR1Deleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnWR1Added(object sender, HardwareDevice entity)
        {
            if (WR1Added != null)
            {
                WR1Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnWR1Updated(object sender, HardwareDevice entity)
        {
            if (WR1Updated != null)
            {
                WR1Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnWR1Deleted(object sender, HardwareDevice entity)
        {
            if (WR1Deleted != null)
            {
                WR1Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a LSI is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> LSIAdded;

        /// <summary>
        /// Triggered when a LSI is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> LSIUpdated;

        /// <summary>
        /// Triggered when a LSI is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> LSIDeleted;

        /// <summary>
        /// Triggered when the LSI start to copy its CoreDevices for Emergency Subsystem creation
        /// </summary>
        public static event EventHandler<LSI> PastingCoreDevicesForEmergencySubSystem;

        /// <summary>
        /// trigger the event during the Copy in LSI guard the creation of Emergency Subsystem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="lsi"></param>
        public static void OnPastingCoreDevicesForEmergencySubSystem(object sender, LSI lsi)
        {
            // This raiser is public, unlike the entity raisers, so code outside this assembly can
            // send it too. The LSI itself is the event's args value. The null-conditional call
            // reads the delegate once and does nothing when there are no subscribers.
            PastingCoreDevicesForEmergencySubSystem?.Invoke(sender, lsi);
        }

        /// <summary>
        /// Triggered when the LSI has finished to copy its CoreDevice
        /// </summary>
        public static event EventHandler PasteFinishedCoreDevicesForEmergencySubSystem;

        /// <summary>
        /// trigger the event when the LSI has Finished to paste its CoreDevices in the Emergency subsystem 
        /// </summary>
        /// <param name="sender"></param>
        public static void OnPasteFinishedCoreDevicesForEmergencySubSystem(object sender)
        {
            // This pairs with the pasting event above only through the callers. Nothing here
            // checks that a start was raised first, or that a start is followed by a finish. The
            // args are always EventArgs.Empty, so handlers learn nothing about which LSI finished.
            PasteFinishedCoreDevicesForEmergencySubSystem?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Triggered when the default Emergency SubSystem is changed
        /// </summary>
        public static event EventHandler<EmergencySubsystemEventArgs> EmergencySystemChanged;

        /// <summary>
        /// trigger the event when the user is changing INTERNAL/EXTERNAL use
        /// </summary>
        public static void OnEmergencySystemChanged(object sender, EmergencySubsystemEventArgs args)
        {
            // This is public and passes the caller's args through unchanged, so every handler
            // shares that one instance.
            EmergencySystemChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Same pattern as the VI6 raisers. These are separate from the paste events, so adding an
        /// LSI does not raise them.
        /// </summary>
        internal static void OnLSIAdded(object sender, HardwareDevice entity)
        {
            if (LSIAdded != null)
            {
                LSIAdded(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnLSIUpdated(object sender, HardwareDevice entity)
        {
            if (LSIUpdated != null)
            {
                LSIUpdated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnLSIDeleted(object sender, HardwareDevice entity)
        {
            if (LSIDeleted != null)
            {
                LSIDeleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a MS1 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> MS1Added;

        /// <summary>
        /// Triggered when a MS1 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> MS1Updated;

        /// <summary>
        /// Triggered when a MS1 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> MS1Deleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnMS1Added(object sender, HardwareDevice entity)
        {
            if (MS1Added != null)
            {
                MS1Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnMS1Updated(object sender, HardwareDevice entity)
        {
            if (MS1Updated != null)
            {
                MS1Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnMS1Deleted(object sender, HardwareDevice entity)
        {
            if (MS1Deleted != null)
            {
                MS1Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a TTS is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> TTSAdded;

        /// <summary>
        /// Triggered when a TTS is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> TTSUpdated;

        /// <summary>
        /// Triggered when a TTS is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> TTSDeleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnTTSAdded(object sender, HardwareDevice entity)
        {
            if (TTSAdded != null)
            {
                TTSAdded(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnTTSUpdated(object sender, HardwareDevice entity)
        {
            if (TTSUpdated != null)
            {
                TTSUpdated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnTTSDeleted(object sender, HardwareDevice entity)
        {
            if (TTSDeleted != null)
            {
                TTSDeleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a ANC is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> ANCAdded;

        /// <summary>
        /// Triggered when a ANC is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> ANCUpdated;

        /// <summary>
        /// Triggered when a ANC is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> ANCDeleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnANCAdded(object sender, HardwareDevice entity)
        {
            if (ANCAdded != null)
            {
                ANCAdded(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnANCUpdated(object sender, HardwareDevice entity)
        {
            if (ANCUpdated != null)
            {
                ANCUpdated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnANCDeleted(object sender, HardwareDevice entity)
        {
            if (ANCDeleted != null)
            {
                ANCDeleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a WS4 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> WS4Added;

        /// <summary>
        /// Triggered when a WS4 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> WS4Updated;

        /// <summary>
        /// Triggered when a WS4 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> WS4Deleted;

        /// <summary>
        /// WS4 and WS10 have separate event sets. A handler that needs both kinds must subscribe to
        /// both.
        /// </summary>
        internal static void OnWS4Added(object sender, HardwareDevice entity)
        {
            if (WS4Added != null)
            {
                WS4Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnWS4Updated(object sender, HardwareDevice entity)
        {
            if (WS4Updated != null)
            {
                WS4Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnWS4Deleted(object sender, HardwareDevice entity)
        {
            if (WS4Deleted != null)
            {
                WS4Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a WS10 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> WS10Added;

        /// <summary>
        /// Triggered when a WS10 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> WS10Updated;

        /// <summary>
        /// Triggered when a WS10 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> WS10Deleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnWS10Added(object sender, HardwareDevice entity)
        {
            if (WS10Added != null)
            {
                WS10Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnWS10Updated(object sender, HardwareDevice entity)
        {
            if (WS10Updated != null)
            {
                WS10Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnWS10Deleted(object sender, HardwareDevice entity)
        {
            if (WS10Deleted != null)
            {
                WS10Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a DS4 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> DS4Added;

        /// <summary>
        /// Triggered when a DS4 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> DS4Updated;

        /// <summary>
        /// Triggered when a DS4 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> DS4Deleted;

        /// <summary>
        /// DS4 and DS10 have separate event sets. A handler that needs both kinds must subscribe to
        /// both.
        /// </summary>
        internal static void OnDS4Added(object sender, HardwareDevice entity)
        {
            if (DS4Added != null)
            {
                DS4Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnDS4Updated(object sender, HardwareDevice entity)
        {
            if (DS4Updated != null)
            {
                DS4Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnDS4Deleted(object sender, HardwareDevice entity)
        {
            if (DS4Deleted != null)
            {
                DS4Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a DS10 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> DS10Added;

        /// <summary>
        /// Triggered when a DS10 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> DS10Updated;

        /// <summary>
        /// Triggered when a DS10 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> DS10Deleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnDS10Added(object sender, HardwareDevice entity)
        {
            if (DS10Added != null)
            {
                DS10Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnDS10Updated(object sender, HardwareDevice entity)
        {
            if (DS10Updated != null)
            {
                DS10Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnDS10Deleted(object sender, HardwareDevice entity)
        {
            if (DS10Deleted != null)
            {
                DS10Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a VA2060 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA2060Added;

        /// <summary>
        /// Triggered when a VA2060 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA2060Updated;

        /// <summary>
        /// Triggered when a VA2060 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA2060Deleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnVA2060Added(object sender, HardwareDevice entity)
        {
            if (VA2060Added != null)
            {
                VA2060Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVA2060Updated(object sender, HardwareDevice entity)
        {
            if (VA2060Updated != null)
            {
                VA2060Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVA2060Deleted(object sender, HardwareDevice entity)
        {
            if (VA2060Deleted != null)
            {
                VA2060Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a VA4030 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA4030Added;

        /// <summary>
        /// Triggered when a VA4030 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA4030Updated;

        /// <summary>
        /// Triggered when a VA4030 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA4030Deleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnVA4030Added(object sender, HardwareDevice entity)
        {
            if (VA4030Added != null)
            {
                VA4030Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVA4030Updated(object sender, HardwareDevice entity)
        {
            if (VA4030Updated != null)
            {
                VA4030Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVA4030Deleted(object sender, HardwareDevice entity)
        {
            if (VA4030Deleted != null)
            {
                VA4030Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a VA8600 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA8600Added;

        /// <summary>
        /// Triggered when a VA8600 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA8600Updated;

        /// <summary>
        /// Triggered when a VA8600 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA8600Deleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnVA8600Added(object sender, HardwareDevice entity)
        {
            if (VA8600Added != null)
            {
                VA8600Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVA8600Updated(object sender, HardwareDevice entity)
        {
            if (VA8600Updated != null)
            {
                VA8600Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVA8600Deleted(object sender, HardwareDevice entity)
        {
            if (VA8600Deleted != null)
            {
                VA8600Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a VA8150CV is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA8150CVAdded;

        /// <summary>
        /// Triggered when a VA8150CV is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA8150CVUpdated;

        /// <summary>
        /// Triggered when a VA8150CV is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA8150CVDeleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnVA8150CVAdded(object sender, HardwareDevice entity)
        {
            if (VA8150CVAdded != null)
            {
                VA8150CVAdded(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVA8150CVUpdated(object sender, HardwareDevice entity)
        {
            if (VA8150CVUpdated != null)
            {
                VA8150CVUpdated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVA8150CVDeleted(object sender, HardwareDevice entity)
        {
            if (VA8150CVDeleted != null)
            {
                VA8150CVDeleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a VA4300 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA4300CVAdded;

        /// <summary>
        /// Triggered when a VA4300 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA4300CVUpdated;

        /// <summary>
        /// Triggered when a VA4300 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> VA4300CVDeleted;

        /// <summary>
        /// The events carry the VA4300CV name, so subscribers must use that name, as the summaries
        /// above them do not.
        /// </summary>
        internal static void OnVA4300CVAdded(object sender, HardwareDevice entity)
        {
            if (VA4300CVAdded != null)
            {
                VA4300CVAdded(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVA4300CVUpdated(object sender, HardwareDevice entity)
        {
            if (VA4300CVUpdated != null)
            {
                VA4300CVUpdated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnVA4300CVDeleted(object sender, HardwareDevice entity)
        {
            if (VA4300CVDeleted != null)
            {
                VA4300CVDeleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a NETA450 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> NetworkedAmplifierProcessorAdded;

        /// <summary>
        /// Triggered when a NETA450 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> NetworkedAmplifierProcessorUpdated;

        /// <summary>
        /// Triggered when a NETA450 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> NetworkedAmplifierProcessorDeleted;

        /// <summary>
        /// The event name is NetworkedAmplifierProcessor, not the model name in the summaries, so
        /// subscribers must use the member name.
        /// </summary>
        internal static void OnNetworkedAmplifierProcessorAdded(object sender, HardwareDevice entity)
        {
            if (NetworkedAmplifierProcessorAdded != null)
            {
                NetworkedAmplifierProcessorAdded(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnNetworkedAmplifierProcessorUpdated(object sender, HardwareDevice entity)
        {
            if (NetworkedAmplifierProcessorUpdated != null)
            {
                NetworkedAmplifierProcessorUpdated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnNetworkedAmplifierProcessorDeleted(object sender, HardwareDevice entity)
        {
            if (NetworkedAmplifierProcessorDeleted != null)
            {
                NetworkedAmplifierProcessorDeleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        /// <summary>
        /// Triggered when a GPIO1 is added.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> GPIO1Added;

        /// <summary>
        /// Triggered when a GPIO1 is updated.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> GPIO1Updated;

        /// <summary>
        /// Triggered when a GPIO1 is deleted.
        /// </summary>
        public static event EventHandler<UniverseEntityEventArgs> GPIO1Deleted;

        /// <summary>
        /// Same pattern as the VI6 raisers.
        /// </summary>
        internal static void OnGPIO1Added(object sender, HardwareDevice entity)
        {
            if (GPIO1Added != null)
            {
                GPIO1Added(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnGPIO1Updated(object sender, HardwareDevice entity)
        {
            if (GPIO1Updated != null)
            {
                GPIO1Updated(sender, new UniverseEntityEventArgs(entity));
            }
        }

        internal static void OnGPIO1Deleted(object sender, HardwareDevice entity)
        {
            if (GPIO1Deleted != null)
            {
                GPIO1Deleted(sender, new UniverseEntityEventArgs(entity));
            }
        }

        #endregion Manage Hardware Devices
        #endregion Observation event definitions
    }
}
