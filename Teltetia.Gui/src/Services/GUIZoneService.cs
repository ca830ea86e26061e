/*
 * Bridges the network-level zone service to GUI consumers. It subscribes to the network
 * ZoneService events, resolves their ids against the loaded project, and re-raises them as GUI
 * events that carry resolved objects. Control setters and state getters forward to the network
 * service keyed by world and zone ids. Most of them act only when a project universe is loaded and
 * ZoneIsLiveControllable passes. InitialiseService must run before any GUI event can fire, and
 * FinaliseService detaches the same handlers.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Zones;
using Teltetia.Network.Services.Zone;

namespace Teltetia.Gui.Services
{
    public static class GUIZoneService
    {
        #region Public Events

        /// <summary>
        /// Raised only for updates whose state resolves to both a world and a zone.
        /// </summary>
        public static event GUIZoneUpdatedHandler ZoneUpdated;
        /// <summary>
        /// Carries the resolved Zone object and its availability flag; ids that are not found in
        /// the project are dropped.
        /// </summary>
        public static event GUIZoneAvailabilityChangedHandler ZoneAvailablityChanged;

        #endregion

        #region Service Methods

        /// <summary>
        /// Initialises the service.
        /// </summary>
        public static void InitialiseService()
        {
            // Calling this twice subscribes twice, so each network event would then be forwarded
            // twice.
            Teltetia.Network.Services.ZoneService.ZoneAvailablityChanged += new Teltetia.Network.Services.ZoneAvailabilityChangedHandler(OnZoneServiceZoneAvailablityChanged);
            Teltetia.Network.Services.ZoneService.ZoneUpdated += new Teltetia.Network.Services.ZoneUpdatedHandler(OnZoneServiceZoneUpdated);
        }

        /// <summary>
        /// Finalises the service.
        /// </summary>
        public static void FinaliseService()
        {
            // Removal works with a fresh delegate because delegates wrapping the same static
            // method compare equal; these two lines undo the two subscriptions made by
            // InitialiseService.
            Teltetia.Network.Services.ZoneService.ZoneAvailablityChanged -= new Teltetia.Network.Services.ZoneAvailabilityChangedHandler(OnZoneServiceZoneAvailablityChanged);
            Teltetia.Network.Services.ZoneService.ZoneUpdated -= new Teltetia.Network.Services.ZoneUpdatedHandler(OnZoneServiceZoneUpdated);
        }

        #endregion

        #region Zone Network Notification Handlers

        private static void OnZoneServiceZoneUpdated(object sender, Teltetia.Network.Services.Zone.ZoneUpdatedEventArgs z)
        {
            // Nothing is forwarded when no GUI listener is attached or no project is loaded.
            if ((ZoneUpdated != null) && (Project.Universe != null))
            {
                GUIZoneUpdatedEventArgs args = new GUIZoneUpdatedEventArgs(z.ZoneState);
                // Updates whose world or zone is not resolved are dropped here rather than
                // reaching listeners with null objects.
                if (args.World != null && args.Zone != null)
                {
                    ZoneUpdated(sender, args);
                }
            }
        }

        /// <summary>
        /// Unlike the update handler, this one receives only the event args and resolves the world
        /// and then the zone itself; a miss at either step silently drops the event.
        /// </summary>
        private static void OnZoneServiceZoneAvailablityChanged(Teltetia.Network.Services.Zone.ZoneAvailabilityChangedEventArgs z)
        {
            if (Project.Universe != null)
            {
                Teltetia.Core.World world = Project.Universe.GetWorldById(z.World);

                if (world != null)
                {
                    Teltetia.Core.Zone zone = world.FindZoneById(z.Zone);

                    if (zone != null && ZoneAvailablityChanged!=null)
                    {
                        ZoneAvailablityChanged(new GUIZoneAvailabilityChangedEventArgs(zone, z.IsAvailable));
                    }
                }
            }
        }

        #endregion

        #region Prote Related

        #region Set Control Commands

        /// <summary>
        /// Gated differently from the other setters: it requires a device that can act as time-sync
        /// master to be online in the world, rather than checking ZoneIsLiveControllable.
        /// </summary>
        public static void SetZoneLevel(object source, World world, Zone zone, byte level)
        {
            if (Teltetia.Network.Services.DeviceService.AreAnyTimesyncMasterCapableDevicesOnlineInWorld(world.Id) && 
                Project.Universe != null)
            {
                Teltetia.Network.Services.ZoneService.SetZoneLevel(source, world.Id, zone.Id, level);
            }
        }

        /// <summary>
        /// inputChannel supplies the bundle and bundle channel that identify the source on the
        /// network. The call is skipped when no project is loaded or the zone is not live
        /// controllable.
        /// </summary>
        public static void SetZoneBackgroundChannel(object source, World world, Zone zone, IAudioInputChannel inputChannel)
        {
            if (Project.Universe != null &&
                ZoneIsLiveControllable(zone))
            {
                Teltetia.Network.Services.ZoneService.SetZoneBackgroundChannel(source, world.Id, zone.Id, inputChannel.Bundle, inputChannel.BundleChannel);
            }
        }

        public static void SetBackgroundMuted(object source, World world, Zone zone, bool backgroundMuted)
        {
            if (Project.Universe != null &&
                ZoneIsLiveControllable(zone))
            {
                Teltetia.Network.Services.ZoneService.SetBackgroundMuted(source, world.Id, zone.Id, backgroundMuted);
            }
        }

        public static void SetPagingInhibited(object source, World world, Zone zone, bool pageInhibit)
        {
            if (Project.Universe != null &&
                ZoneIsLiveControllable(zone))
            {
                Teltetia.Network.Services.ZoneService.SetPagingInhibited(source, world.Id, zone.Id, pageInhibit);
            }
        }

        public static void SetAllowPageInhibit(object source, World world, Zone zone, bool allowPageInhibit)
        {
            if (Project.Universe != null &&
                ZoneIsLiveControllable(zone))
            {
                Teltetia.Network.Services.ZoneService.SetAllowPageInhibit(source, world.Id, zone.Id, allowPageInhibit);
            }
        }

        public static void SetZoneMuted(object source, World world, Zone zone, bool zoneMuted)
        {
            if (Project.Universe != null &&
               ZoneIsLiveControllable(zone))
            {
                Teltetia.Network.Services.ZoneService.SetZoneMuted(source, world.Id, zone.Id, zoneMuted);
            }
        }

		/// <summary>
		/// Sends a whole zone state at once. The check uses the Zone held in the args, so args
		/// without a zone fail ZoneIsLiveControllable and are not sent.
		/// </summary>
		public static void SetCurrentStateOfZone(object source, GUIZoneUpdatedEventArgs z)
		{
			if (Project.Universe != null &&
			    ZoneIsLiveControllable(z.Zone))
		    {
				Teltetia.Network.Services.ZoneService.SetCurrentStateOfZone(source, z.ZoneState);
			}
		}

        #endregion

        #region Get Control Commands

        /// <summary>
        /// Returns defaultValue unchanged when no project is loaded or the zone is not live
        /// controllable, so the caller chooses what to show. The boolean getters below follow the
        /// same pattern.
        /// </summary>
        public static bool GetZoneMuted(World world, Zone zone, bool defaultValue)
        {
            bool result = defaultValue;

            if (Project.Universe != null &&
                ZoneIsLiveControllable(zone))
            {
                result = Teltetia.Network.Services.ZoneService.GetZoneMuted(world.Id, zone.Id);
            }

            return result;
        }

        public static bool GetBackgroundMuted(World world, Zone zone, bool defaultValue)
        {
            bool result = defaultValue;

            if (Project.Universe != null &&
                ZoneIsLiveControllable(zone))
            {
                result = Teltetia.Network.Services.ZoneService.GetBackgroundMuted(world.Id, zone.Id);
            }

            return result;
        }

        public static bool GetPageInhibited(World world, Zone zone, bool defaultValue)
        {
            bool result = defaultValue;

            if (Project.Universe != null &&
              ZoneIsLiveControllable(zone))
            {
                result = Teltetia.Network.Services.ZoneService.GetPageInhibited(world.Id, zone.Id);
            }

            return result;
        }

        public static bool GetAllowPageInhibit(World world, Zone zone, bool defaultValue)
        {
            bool result = defaultValue;

            if (Project.Universe != null &&
              ZoneIsLiveControllable(zone))
            {
                result = Teltetia.Network.Services.ZoneService.GetAllowPageInhibit(world.Id, zone.Id);
            }

            return result;
        }

        /// <summary>
        /// Has no project or controllability check and queries the network service directly.
        /// </summary>
        public static byte GetZoneLevel(World world, Zone zone)    
        {
            return Teltetia.Network.Services.ZoneService.GetZoneLevel(world.Id, zone.Id);
        }

        /// <summary>
        /// Returns the current background audio input channel for this zone (if any).
        /// </summary>
        public static IAudioInputChannel GetBackgroundChannel(World world, Zone zone)
        {
            // Reads the network's current state for the zone and maps its bundle and bundle
            // channel back to an input channel of the world. The result is null when world is
            // null; otherwise it is whatever FindAudioInputChannelByBundle returns for that pair.
            IAudioInputChannel result = null;

            if (world != null)
            {
                ZoneState state = Teltetia.Network.Services.ZoneService.GetCurrentState(world.Id, zone.Id);
                result = world.FindAudioInputChannelByBundle(state.Bundle, state.BundleChannel);
            }
            return result;
        }

		/// <summary>
		/// Returns the current state of a zone as an event args.
		/// </summary>
		public static GUIZoneUpdatedEventArgs GetCurrentStateOfZone(World world, Zone zone)
		{
			// Wraps the network's current state in the same args type used by ZoneUpdated, so the
			// result can be passed back to SetCurrentStateOfZone.
			return new GUIZoneUpdatedEventArgs(
				Teltetia.Network.Services.ZoneService.GetCurrentState(world.Id, zone.Id));
		}
        #endregion  

        #region Network State Methods

        /// <summary>
        /// Notes: This also checks whether as Zone is associated with a device that can respond to zone control messages.
        /// </summary>
        public static bool ZoneIsLiveControllable(Zone zone)
        {
            // False for a null zone or for a zone with no world. Otherwise the world lists the
            // devices in this zone, and the network device service decides whether one of them can
            // take zone control.
            bool result = false;

            if (zone != null && zone.World != null)
            {
                List<Teltetia.Devices.DeviceTypeId> devices = zone.World.FindAllDevicesInZone(zone);

                result = Teltetia.Network.Services.DeviceService.IsOneOfTheseDevicesZoneControllable(zone.World.Id, devices);
            }
            return result;
        }

        public static bool IsZoneInUse(Zone zone)
        {
            // Short-circuits, so a null zone or a zone with no world reports false without
            // querying the network.
            return (zone != null && zone.World != null && Teltetia.Network.Services.ZoneService.IsZoneInUse(zone.World.Id, zone.Id));
        }

        #endregion
		#endregion
    }
}
