/*
 * Drop-down for picking a page code from a World, built on ItemSelectionDropDown. Setting World
 * loads that world's page codes, and a WorldUpdated notification carrying the same World object
 * reloads them while the base class keeps the selection where it can. The WorldUpdated
 * subscription from the constructor stays until ReleaseEventHandlers is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public class PageCodeDropDown : ItemSelectionDropDown<PageCode>
    {
        #region Member Vars

        private World world;

        #endregion


        public PageCodeDropDown()
            :base()
        {
            RegisterEventHandlers();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get => world;
            set
            {
                world = value;

                // A null world clears the list, leaving only the no-items entry.
                if (world != null)
                {
                    this.ItemsToShowInDropDown = world.PageCodes;
                }
                else
                {
                    this.ItemsToShowInDropDown = null;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PageCode SelectedPageCode
        {
            // Null while a placeholder is selected; setting null selects index 0.
            get => SelectedUniverseEntity;
            set => SelectedUniverseEntity = value;
        }

        protected override string NoItemsAvailableString => Resource.Resources.IdNoPageCodeAvailable;

        protected override string NoItemSelectedString => Resource.Resources.IdNoPageCodeSelected;

        #region Private Methods

        private void RegisterEventHandlers()
        {
            ObserverService.WorldUpdated += OnWorldUpdated;
        }

        public void ReleaseEventHandlers()
        {
            ObserverService.WorldUpdated -= OnWorldUpdated;
        }

        private void OnWorldUpdated(object sender, WorldEventArgs e)
        {
            // Compares by reference, so only the world assigned to this control causes a reload.
            if (e.World == world)
            {
                ItemsToShowInDropDown = e.World.PageCodes;
            }
        }

        private int ComparePageCode(PageCode x, PageCode y)
        {
            // Orders by page number; the base class uses this only when AddItem inserts an item.
            return x.PageNo.CompareTo(y.PageNo);
        }

        protected override void Sort(List<PageCode> dataSource)
        {
            dataSource.Sort(ComparePageCode);
        }

        protected override string GetUniverseEntityDisplayName(PageCode pageCode)
        {
            // Shown in place of the entity name the base class would use.
            return pageCode.DisplayName;
        }

        #endregion
    }
}
