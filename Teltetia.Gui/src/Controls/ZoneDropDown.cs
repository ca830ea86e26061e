/*
 * Drop-down for picking a zone from a World, built on ItemSelectionDropDown. Setting World loads
 * its zones, and a WorldUpdated notification for that same world reloads them. The subscription
 * made in the constructor stays until ReleaseEventHandlers removes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public class ZoneDropDown : ItemSelectionDropDown<Zone>
    {
        #region Member Vars

        private World world;

        #endregion

        public ZoneDropDown()
        {
            AttachEventHandlers();
        }

        protected override string NoItemsAvailableString => Resource.Resources.IdNoZoneAvailable;

        protected override string NoItemSelectedString => Resource.Resources.IdNoZoneSelected;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get => world;
            set
            {
                world = value;

                if (world != null)
                {
                    // A null world clears the list, so only the no-items entry is shown.
                    ItemsToShowInDropDown = world.Zones;
                }
                else
                {
                    ItemsToShowInDropDown = null;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Zone SelectedZone
        {
            // Null while a placeholder is selected; setting null selects index 0.
            get => SelectedUniverseEntity;
            set => SelectedUniverseEntity = value;
        }

        private void AttachEventHandlers()
        {
            ObserverService.WorldUpdated += OnWorldUpdated;
        }

        private int CompareZone(Zone x, Zone y)
        {
            // Orders zones by Id; the base class applies this only when AddItem inserts a zone.
            return x.Id.CompareTo(y.Id);
        }

        protected override void Sort(List<Zone> dataSource)
        {
            dataSource.Sort(CompareZone);
        }

        protected override string GetUniverseEntityDisplayName(Zone zone)
        {
            // Uses the zone's own ToString rather than the entity name the base class would show.
            return zone.ToString();
        }

        public void ReleaseEventHandlers()
        {
            ObserverService.WorldUpdated -= OnWorldUpdated;
        }

        private void OnWorldUpdated(object sender, WorldEventArgs e)
        {
            // Notifications for any other World object are ignored.
            if (e.World == world)
            {
                ItemsToShowInDropDown = e.World.Zones;
            }
        }
    }
}
