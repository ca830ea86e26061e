/*
 * Looks up the editable wrappers for zones, emergency zones and categories that an open world
 * property dialog holds, finding the dialog by world in DialogController.OpenViews. The list
 * getters fetch one of the dialog's collections, and most return null when the world is null or
 * the open view is not a WorldPropertyDialog. The single-item getters call a list getter and scan
 * it for the first match, by id or by the wrapped object, returning null when nothing matches.
 * GetPageCodes differs: it reads the world itself, not a dialog.
 */
using System.Collections.Generic;

using Teltetia.Core;
using Teltetia.Gui.Commands;

namespace Teltetia.Gui
{
    public static class WorldAdapter
    {
        public static List<PageCode> GetPageCodes(World world)
        {
            // A new list is built, so adding or removing items in it leaves world.PageCodes as it
            // was.
            List<PageCode> thingsList = new List<PageCode>();

            //if we were passed a world, get all its things...nice and simple.
            foreach (PageCode t in world.PageCodes)
            {
                thingsList.Add(t);
            }

            return thingsList;
        }

        /// <summary>
        /// Finds the dialog under world itself and returns the list it exposes as
        /// PageCodeCategories.
        /// </summary>
        public static List<UpdatablePageCodeCategory> GetPageCodeCategories(World world)
        {
            return (Dialogs.DialogController.OpenViews[world] as Teltetia.Gui.Dialogs.WorldPropertyDialog).PageCodeCategories;
        }

        public static void ReloadWorldPageCodes(World world)
        {
        }

        /// <summary>
        /// Two worlds are involved: dialogWorld picks which open dialog to ask, and world picks the
        /// entry in that dialog's Zones collection, so one dialog can hold zone lists for several
        /// worlds. The result is null when world is null or no view is open for dialogWorld.
        /// </summary>
        public static List<UpdatableZone> GetUpdatableZoneList(World dialogWorld, World world)
        {
            if (world != null)
            {
                if (Dialogs.DialogController.OpenViews.ContainsKey(dialogWorld))
                    return (Dialogs.DialogController.OpenViews[dialogWorld] as Teltetia.Gui.Dialogs.WorldPropertyDialog).Zones[world];
            }
            return null;
        }
        public static List<UpdatableEmergencyZone> GetUpdatableEmergencyZoneList(World world)
        {
            if (world != null)
            {
                // Unlike the zone list, the dialog is found under the same world whose emergency
                // zones are wanted.
                Dialogs.WorldPropertyDialog wpd = Dialogs.DialogController.OpenViews[world] as Dialogs.WorldPropertyDialog;
                if (wpd != null)
                    return wpd.EmergencyZones;
            }
            return null;
        }

        /// <summary>
        /// Linear search by Id that returns the first match. For example, with ids 1, 4 and 4 and
        /// id 4, the earlier 4 is returned; with id 7 the result is null.
        /// </summary>
        public static UpdatableZone GetUpdatableZone(World dialogWorld, World world, byte id)
        {
            if (world != null)
            {
                List<UpdatableZone> zoneList = GetUpdatableZoneList(dialogWorld, world);
                if (zoneList != null)
                {
                    foreach (UpdatableZone uz in zoneList)
                    {
                        if (uz.Id == id)
                            return uz;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Matches on the Zone each wrapper holds instead of an id, for callers that already have
        /// the Zone object.
        /// </summary>
        public static UpdatableZone GetUpdatableZone(World dialogWorld, World world, Zone zone)
        {
            if (world != null)
            {
                List<UpdatableZone> zoneList = GetUpdatableZoneList(dialogWorld, world);
                if (zoneList != null)
                {
                    foreach (UpdatableZone uz in zoneList)
                    {
                        if (uz.Zone == zone)
                            return uz;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Searches the emergency zone list under world for the first entry whose Id equals id.
        /// </summary>
        public static UpdatableEmergencyZone GetUpdatableEmergencyZone(World world, byte id)
        {
            if (world != null)
            {
                List<UpdatableEmergencyZone> emergencyZoneList = GetUpdatableEmergencyZoneList(world);
                foreach(UpdatableEmergencyZone uez in emergencyZoneList)
                {
                    if (uez.Id == id)
                        return uez;
                }
            }
            return null;
        }
        public static UpdatableEmergencyZone GetUpdatableEmergencyZone(World world, EmergencyZone zone)
        {
            // A null zone gives null before any dialog is looked up.
            if (world != null && zone != null)
            {
                List<UpdatableEmergencyZone> emergencyZoneList = GetUpdatableEmergencyZoneList(world);
                if (emergencyZoneList != null)
                {
                    foreach (UpdatableEmergencyZone uez in emergencyZoneList)
                    {
                        if (uez.EmergencyZone == zone)
                            return uez;
                    }
                }
            }
            return null;
        }
        public static List<UpdatableZoneCategory> GetUpdatableZoneCategoryList(World world)
        {
            if (world != null)
            {
                // The same world both finds the dialog and indexes its ZoneCategories, so this
                // method only reaches the categories of the dialog's own world.
                Teltetia.Gui.Dialogs.WorldPropertyDialog wpd = Dialogs.DialogController.OpenViews[world] as Dialogs.WorldPropertyDialog;
                if (wpd != null)
                    return wpd.ZoneCategories[world];
            }
            return null;
        }
        /// <summary>
        /// Returns the first wrapper whose ZoneCategory equals zoneCategory, or null when world is
        /// null or nothing matches.
        /// </summary>
        public static UpdatableZoneCategory GetUpdatableZoneCategory(World world, Category zoneCategory)
        {
            if (world != null)
            {
                List<UpdatableZoneCategory> uzc = GetUpdatableZoneCategoryList(world);
                foreach (UpdatableZoneCategory updatableZoneCategory in uzc)
                {
                    if (updatableZoneCategory.ZoneCategory == zoneCategory)
                        return updatableZoneCategory;
                }
            }
            return null;
        }
        /// <summary>
        /// The emergency page code categories come back as one list, not indexed per world as
        /// ZoneCategories is.
        /// </summary>
        public static List<UpdatableEmergencyPageCodeCategory> GetUpdatableEmergencyPageCodeCategoryList(World world)
        {
            if (world != null)
            {
                Teltetia.Gui.Dialogs.WorldPropertyDialog wpd = Dialogs.DialogController.OpenViews[world] as Dialogs.WorldPropertyDialog;
                if (wpd != null)
                    return wpd.EmergencyPageCodeCategories;
            }
            return null;
        }
        public static List<UpdatableEmergencyZoneCategory> GetUpdatableEmergencyZoneCategoryList(World world)
        {
            if (world != null)
            {
                Teltetia.Gui.Dialogs.WorldPropertyDialog wpd = Dialogs.DialogController.OpenViews[world] as Dialogs.WorldPropertyDialog;
                if (wpd != null)
                    return wpd.EmergencyZoneCategories;
            }
            return null;
        }
        /// <summary>
        /// Returns the first wrapper whose EmergencyZoneCategory equals zoneCategory, or null when
        /// world is null or nothing matches.
        /// </summary>
        public static UpdatableEmergencyZoneCategory GetUpdatableEmergencyZoneCategory(World world, Category zoneCategory)
        {
            if (world != null)
            {
                List<UpdatableEmergencyZoneCategory> uezc = GetUpdatableEmergencyZoneCategoryList(world);
                foreach (UpdatableEmergencyZoneCategory updatableEmergencyZoneCategory in uezc)
                {
                    if (updatableEmergencyZoneCategory.EmergencyZoneCategory == zoneCategory)
                        return updatableEmergencyZoneCategory;
                }
            }
            return null;
        }
    }
}
