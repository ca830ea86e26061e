namespace Teltetia.BusinessLayer.Managers
{
    using System.Collections.Generic;
    using Teltetia.BusinessLayer.Commands;
    using Teltetia.Core;
    using Teltetia.Network.TimeZones;
    using Teltetia.Resource;

    /// <summary>
    /// A manager used to access world entities.
    /// </summary>
    public class WorldManager : BaseManager
    {
        /// <summary>
        /// Determines whether or not a world can be added
        /// </summary>
        public enum WorldLimit
        {
            /// <summary>
            /// No limits found
            /// </summary>
            None,
            /// <summary>
            /// The maximum number of worlds has been reached
            /// </summary>
            Worlds,
            /// <summary>
            /// The maximum number of worlds that can be included in live inter-world paging has been reached
            /// </summary>
            LiveInterWorldPagingWorlds
        }

        #region Add Related Functions

        /// <summary>
        /// Adds a new world to the UniverseEntity with a unique, recommended ID.
        /// </summary>
        /// <returns>The newly added world object.</returns>
        public World Add()
        {
            World world = CreateAndAssignId();
            AddExistingWorldToUniverse(world);
            return world;
        }

        /// <summary>
        /// Determines whether or not the world can be added, right now
        /// </summary>
        /// <param name="worldToAdd">World object to evaluate</param>
        /// <returns>WorldLimit enum</returns>
        public WorldLimit CanAdd(World worldToAdd)
        {
            // Check for max worlds
            if (Project.Universe.EnabledLiveStreamInterWorldPaging)
            {
                if (Project.Universe.Worlds.Count >= SystemLimits.MaxWorldsForLiveInterWorldPaging)
                {
                    return WorldLimit.LiveInterWorldPagingWorlds;
                }

                return WorldLimit.None;
            }

            if (Project.Universe.Worlds.Count >= SystemLimits.MaxWorlds)
            {
                return WorldLimit.Worlds;
            }

            return WorldLimit.None;
        }

        /// <summary>
        /// Adds an existing world object to the Universe.
        /// </summary>
        /// <param name="world">A world object to add to the Universe.</param>
        public void AddExistingWorldToUniverse(World world)
        {
            // Throws SystemLimitsExceededException before any change, so a rejected world is never
            // added or announced.
            var worldLimit = CanAdd(world);
            switch (worldLimit)
            {
                case WorldLimit.Worlds:
                    throw new SystemLimitsExceededException(string.Format(Resources.IdWorldLimit, SystemLimits.MaxWorlds));
                case WorldLimit.LiveInterWorldPagingWorlds:
                    throw new SystemLimitsExceededException(
                        string.Format(
                            Resources.IdWorldLimitForLiveInterWorldPaging,
                            SystemLimits.MaxWorldsForLiveInterWorldPaging));
                case WorldLimit.None:
                    // The world is added to the universe before the events are raised, so
                    // observers see it in the collection.
                    Project.Universe.Worlds.Add(world);
                    OnEntityAdded(this, world);
                    ObserverService.OnWorldAdded(this, world);
                    break;
            }
        }

        /// <summary>
        /// Creates a new default world object but does not add it to the Universe.
        /// </summary>
        /// <returns>Default world object.</returns>
        public World Create()
        {
            // The world is not given an Id here. CreateAndAssignId does that.
            World world = new World();

            world.Name = Resources.IdNewWorld;
            world.Description = Resources.IdNewWorld;
            // The default time zone is the Ubuntu zone that matches the local Windows zone of the
            // machine running this.
            world.TimeZone = WindowsToLinuxTimeZoneMapping.GetUbuntuTimeZoneThatMatches(System.TimeZoneInfo.Local);
            world.NtpServerAddress = "ntp.ubuntu.com";
            world.SystemMuteText = Resources.IdDefaultSystemMuteText;
            world.DownlinkQuality = Devices.LinkQuality.High;
            world.UplinkQuality = Devices.LinkQuality.High;
            world.LinkQuality = Devices.LinkQuality.High;
            world.MaxZoneId = (byte)SystemLimits.MaxZoneId;
            return world;
        }

        /// <summary>
        /// Creates a new default world object with the next available ID but does not add it to the Universe.
        /// </summary>
        /// <returns>Default world object.</returns>
        public World CreateAndAssignId()
        {
            World world = Create();
            // The Id must be assigned before the name is built, because the name includes it. For
            // example, world Id 3 gives "<IdNewWorld> (3)".
            IdManager.AssignNextAvailableId(world);
            world.Name = string.Format("{0} ({1})", Resources.IdNewWorld, world.Id);

            return world;
        }
        #endregion

        #region Delete Related Functions

        /// <summary>
        /// Removes the world from the Universe.
        /// </summary>
        /// <param name="world">The world to delete.</param>
        /// <returns>True if successful; false otherwise.</returns>
        public bool Delete(World world)
        {
            // Nothing is notified if the world was not in the universe. In that case the result is
            // false.
            if (Project.Universe.Worlds.Remove(world))
            {
                // Remove zone references from interworld page codes in the Universe.
                foreach (Zone zone in world.Zones)
                {
                    DeleteZoneCommand.RemoveZoneReferencesFromInterworldPageCodesInUniverse(this, zone);
                    OnEntityDeleted(this, zone);
                    ObserverService.OnZoneDeleted(this, zone);
                }

                // Device deletions are only announced here. The devices are not separately removed
                // from the world object.
                List<HardwareDevice> devices = world.GetListOfAllDevices();

                // Remove the devices from the observable space.
                foreach (HardwareDevice device in devices)
                {
                    OnEntityDeleted(this, device);

                    ObserverService.OnCoreEntityDeleted(this, new UniverseEntityEventArgs(device));
                }

                // The world's own deletion is announced last, after its zones and devices.
                OnEntityDeleted(this, world);
                ObserverService.OnWorldDeleted(this, world);
                return true;
            }

            return false;
        }
        #endregion

        #region Page Code Related Functions

        /// <summary>
        /// Does the world have any recorded announcement page codes?
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>True if yes, false otherwise.</returns>
        public static bool DoesWorldHavePreRecordedPageCode(World world)
        {
            // Stops at the first match. A world with no page codes returns false.
            bool hasRecordedPageCode = false;
            foreach (PageCode pageCode in world.PageCodes)
            {
                if (pageCode.IsRecordedAnnouncement)
                {
                    hasRecordedPageCode = true;
                    break;
                }
            }

            return hasRecordedPageCode;
        }

        /// <summary>
        ///  Does the list of page codes have a live page code?
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>True if yes, false otherwise.</returns>
        public static bool DoesWorldHaveLivePageCode(World world)
        {
            // Any page code that is not a recorded announcement counts as live. An empty list
            // returns false.
            bool hasLivePageCode = false;
            foreach (PageCode pageCode in world.PageCodes)
            {
                if (!pageCode.IsRecordedAnnouncement)
                {
                    hasLivePageCode = true;
                    break;
                }
            }

            return hasLivePageCode;
        }

        /// <summary>
        /// Does the world have a page code with delayed release enabled?
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>True if yes, false otherwise.</returns>
        public static bool DoesWorldHaveDelayedLivePageCode(World world)
        {
            bool hasDelayedReleaseEnabled = false;
            foreach (PageCode pageCode in world.PageCodes)
            {
                // Delayed release only counts on live page codes. A recorded page code with
                // DelayedRelease set is ignored.
                if (!pageCode.IsRecordedAnnouncement && pageCode.DelayedRelease)
                {
                    hasDelayedReleaseEnabled = true;
                    break;
                }
            }

            return hasDelayedReleaseEnabled;
        }

        /// <summary>
        /// Does the world have auto repeat enabled on any pages in the page code list?
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>True if yes, false otherwise.</returns>
        public static bool DoesWorldHaveAutoRepeatPageCode(World world)
        {
            bool hasAutoRepeatEnabled = false;
            foreach (PageCode pageCode in world.PageCodes)
            {
                // AutoRepeat may be null, which is treated as disabled.
                if (pageCode.AutoRepeat != null && pageCode.AutoRepeat.Enabled)
                {
                    hasAutoRepeatEnabled = true;
                    break;
                }
            }

            return hasAutoRepeatEnabled;
        }

        /// <summary>
        /// Do any of the page codes have store and forward enabled.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>True if yes, false otherwise.</returns>
        public static bool DoesWorldHaveStoreAndForwardEnabledPageCode(World world)
        {
            bool hasStoreAndForwardEnabled = false;
            foreach (PageCode pageCode in world.PageCodes)
            {
                if (pageCode.StoreAndForward)
                {
                    hasStoreAndForwardEnabled = true;
                    break;
                }
            }

            return hasStoreAndForwardEnabled;
        }

        /// <summary>
        /// Do any of the emergency page codes have store and forward enabled.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>True if yes, false otherwise.</returns>
        public static bool DoesWorldHaveStoreAndForwardEnabledEmergencyPageCode(World world)
        {
            bool hasStoreAndForwardEnabled = false;
            foreach (EmergencyPageCode pageCode in world.EmergencyPageCodes)
            {
                if (pageCode.StoreAndForward)
                {
                    hasStoreAndForwardEnabled = true;
                    break;
                }
            }

            return hasStoreAndForwardEnabled;
        }

        /// <summary>
        /// Does the world have any live page codes with a Universe or Custom LivePageLengthType?
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>True if yes, false otherwise.</returns>
        public static bool DoesWorldHaveUniverseOrCustomLengthPageCode(World world)
        {
            bool hasUniverseOrCustomLengthEnabled = false;
            foreach (PageCode pageCode in world.PageCodes)
            {
                // Only live page codes are checked. Recorded announcements are ignored whatever
                // their LivePageLengthType is.
                if (!pageCode.IsRecordedAnnouncement &&
                    (pageCode.LivePageLengthType == Devices.LivePageLengthType.Universe ||
                    pageCode.LivePageLengthType == Devices.LivePageLengthType.Custom))
                {
                    hasUniverseOrCustomLengthEnabled = true;
                    break;
                }
            }

            return hasUniverseOrCustomLengthEnabled;
        }

        /// <summary>
        /// Does the world have any emergency page codes with a Universe or Custom length type?
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>True if yes, false otherwise.</returns>
        public static bool DoesWorldHaveUniverseOrCustomLengthEmergencyPageCode(World world)
        {
            bool hasUniverseOrCustomLengthEnabled = false;
            foreach (EmergencyPageCode pageCode in world.EmergencyPageCodes)
            {
                if (pageCode.EmergencyPageLengthType == Devices.LivePageLengthType.Universe ||
                    pageCode.EmergencyPageLengthType == Devices.LivePageLengthType.Custom)
                {
                    hasUniverseOrCustomLengthEnabled = true;
                    break;
                }
            }

            return hasUniverseOrCustomLengthEnabled;
        }
        #endregion

        /// <summary>
        /// Gets the list of live (not recorded) page codes priority list that have preambles enabled.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>A list of page code paging priorities.</returns>
        public static List<byte> GetWorldLivePageCodePriorityList(World world)
        {
            // Gives distinct priorities of live page codes that play a preamble, in the order
            // first seen. Recorded announcements are excluded.
            List<byte> pagingPriorityList = new List<byte>();

            foreach (PageCode pageCode in world.PageCodes)
            {
                if (!pageCode.IsRecordedAnnouncement && pageCode.PlayPreamble)
                {
                    if (!pagingPriorityList.Contains(pageCode.PagingPriority))
                    {
                        pagingPriorityList.Add(pageCode.PagingPriority);
                    }
                }
            }

            return pagingPriorityList;
        }

        /// <summary>
        /// Gets the list of emergency page codes priority list that have preambles enabled.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>A list of emergency page code paging priorities.</returns>
        public static List<byte> GetWorldEmergencyPageCodePriorityList(World world)
        {
            // Gives distinct priorities in the order first seen. Unlike the live list, there is no
            // filter for recorded announcements.
            List<byte> pagingPriorityList = new List<byte>();

            foreach (EmergencyPageCode pageCode in world.EmergencyPageCodes)
            {
                if (pageCode.PlayPreamble)
                {
                    if (!pagingPriorityList.Contains(pageCode.PagingPriority))
                    {
                        pagingPriorityList.Add(pageCode.PagingPriority);
                    }
                }
            }

            return pagingPriorityList;
        }

        /// <summary>
        /// Gets a list of all telco devices in the world.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>A list of telco devices.</returns>
        public static BaseList<TelcoDevice> GetWorldTelcoDevices(World world)
        {
            // VoIP1 devices come first, then POTS1 devices.
            BaseList<TelcoDevice> telcoDevices = new BaseList<TelcoDevice>();
            foreach (VoIP1 telcoDevice in world.VoIP1s)
            {
                telcoDevices.Add(telcoDevice);
            }

            foreach (POTS1 telcoDevice in world.POTS1s)
            {
                telcoDevices.Add(telcoDevice);
            }

            return telcoDevices;
        }

        /// <summary>
        /// Gets a list of all paging stations that are emergency paging stations.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>A list of paging stations.</returns>
        public static BaseList<PagingStation> GetWorldEmergencyPagingStations(World world)
        {
            // Only the WS4s and WS10s collections are scanned, in that order. Stations in any
            // other collection are not included.
            BaseList<PagingStation> pagingStations = new BaseList<PagingStation>();
            foreach (WS4 pagingStation in world.WS4s)
            {
                if (pagingStation.IsEmergencyPagingStation)
                {
                    pagingStations.Add(pagingStation);
                }
            }

            foreach (WS10 pagingStation in world.WS10s)
            {
                if (pagingStation.IsEmergencyPagingStation)
                {
                    pagingStations.Add(pagingStation);
                }
            }

            return pagingStations;
        }
    }
}
