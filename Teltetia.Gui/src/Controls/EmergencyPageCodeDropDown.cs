/*
 * Drop-down for picking an emergency page code from a World, built on ItemSelectionDropDown.
 * Setting World loads the world's codes, and a WorldUpdated notification for that same world
 * reloads them. The subscription made in the constructor stays until ReleaseEventHandlers is
 * called, so owners should call it when the control goes away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public class EmergencyPageCodeDropDown : ItemSelectionDropDown<EmergencyPageCode>
    {
        public EmergencyPageCodeDropDown()
        {
            RegisterEventHandlers();
        }

        /// <summary>
        /// Shown by the base class as the only entry when the list is empty.
        /// </summary>
        protected override string NoItemsAvailableString => Resources.IdNoEmergencyPageCodeAvailable;

        /// <summary>
        /// Shown by the base class at index 0 as the "nothing chosen" entry when
        /// AllowNothingToBeSelected is true.
        /// </summary>
        protected override string NoItemSelectedString => Resources.IdNoEmergencyPageCodeSelected;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get => world;
            set
            {
                world = value;

                // A null world clears the list, which leaves only the "no items" entry.
                if (world != null)
                {
                    ItemsToShowInDropDown = world.EmergencyPageCodes;
                }
                else
                {
                    ItemsToShowInDropDown = null;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmergencyPageCode SelectedEmergencyPageCode
        {
            // Returns null while a placeholder entry is selected; setting null selects index 0.
            get => SelectedUniverseEntity;
            set => SelectedUniverseEntity = value;
        }

        private int CompareEmergencyPageCode(EmergencyPageCode x, EmergencyPageCode y)
        {            
            // Orders by page number; the base class only calls Sort from AddItem, so lists loaded
            // through World keep the world's order.
            return x.PageNo.CompareTo(y.PageNo);
        }

        protected override void Sort(List<EmergencyPageCode> dataSource)
        {
            dataSource.Sort(CompareEmergencyPageCode);
        }

        #region Private Methods

        private void RegisterEventHandlers()
        {
            ObserverService.WorldUpdated += OnWorldUpdated;
        }

        public void ReleaseEventHandlers()
        {
            ObserverService.WorldUpdated -= OnWorldUpdated;
        }

        protected override string GetUniverseEntityDisplayName(EmergencyPageCode emergencyPageCode)
        {
            return emergencyPageCode.DisplayName;
        }

        private void OnWorldUpdated(object sender, WorldEventArgs e)
        {
            // Notifications for any other World object are ignored, so only the world this control
            // shows triggers a reload.
            if (e.World == world)
            {
                ItemsToShowInDropDown = e.World.EmergencyPageCodes;
            }
        }

        #endregion

        #region Member Vars

        private World world;

        #endregion
    }
}
