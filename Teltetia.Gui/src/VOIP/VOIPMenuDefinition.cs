/*
 * Describes a voice menu as a list of named prompts, each with a position number, and supplies a
 * default set of ten prompts numbered 1 to 10. FindDefaultVoIPPromptMenuName maps a prompt number
 * back to its default name by rebuilding that set.
 */
using System.Collections.Generic;

namespace Teltetia.Gui.VOIP
{
    public class VOIPMenuDefinition
    {
        private List<LocalisedVOIPMenuItem> _voipMenuItem;
        public VOIPMenuDefinition()
        {
       
        }

        public List<LocalisedVOIPMenuItem> VOIPMenuItems
        {
            get
            {
                // The list is created on first read, so VOIPMenuItems never returns null, even
                // after null has been assigned.
                if (_voipMenuItem == null)
                {
                    _voipMenuItem = new List<LocalisedVOIPMenuItem>();
                }
                return _voipMenuItem;
            }
            set
            {
                _voipMenuItem = value;
            }
        }

        public static VOIPMenuDefinition GenerateDefaultMenuDefinition()
        {
            VOIPMenuDefinition menudefinuition = new VOIPMenuDefinition();
            // Positions count from 1 in the order the items are added, so Welcome is 1 and
            // Recorded Announcement Queued is 10.
            int i = 1;
            menudefinuition.VOIPMenuItems.Add(new LocalisedVOIPMenuItem("Welcome", i++));
            menudefinuition.VOIPMenuItems.Add(new LocalisedVOIPMenuItem("Enter PIN", i++));
            menudefinuition.VOIPMenuItems.Add(new LocalisedVOIPMenuItem("Invalid PIN", i++));
            menudefinuition.VOIPMenuItems.Add(new LocalisedVOIPMenuItem("Enter Page Code", i++));
            menudefinuition.VOIPMenuItems.Add(new LocalisedVOIPMenuItem("Invalid Page Code", i++));
            menudefinuition.VOIPMenuItems.Add(new LocalisedVOIPMenuItem("Page Now", i++));
            menudefinuition.VOIPMenuItems.Add(new LocalisedVOIPMenuItem("Page Recorded Please Wait", i++));
            menudefinuition.VOIPMenuItems.Add(new LocalisedVOIPMenuItem("Page Cancelled", i++));
            menudefinuition.VOIPMenuItems.Add(new LocalisedVOIPMenuItem("Page Submitted", i++));
            menudefinuition.VOIPMenuItems.Add(new LocalisedVOIPMenuItem("Recorded Announcement Queued", i++));
      
            return menudefinuition;
        }

        public static string FindDefaultVoIPPromptMenuName(int promptNumber)
        {
            string VOIPPrompt = null;
            // A fresh default definition is built on every call, so changes made to other
            // instances never affect this lookup.
            foreach (LocalisedVOIPMenuItem item in VOIPMenuDefinition.GenerateDefaultMenuDefinition().VOIPMenuItems)
            {
                // The first match wins. For 4 the result is "Enter Page Code", and any number
                // outside 1 to 10 returns null.
                if (item.OrderInMenuStructure == promptNumber)
                {
                    VOIPPrompt = item.MenuItemName;
                    break;
                }
            }
            return VOIPPrompt;
        }
    }

    /// <summary>
    /// A named prompt with its position; this class does not check that names or positions are
    /// unique.
    /// </summary>
    public class LocalisedVOIPMenuItem
    {
        private string _menuItemName;
        private int _orderInMenuStructure;

        /// <summary>
        /// Leaves the name null and the position 0 until the properties are set.
        /// </summary>
        public LocalisedVOIPMenuItem()
        {}

        public LocalisedVOIPMenuItem(string menuItemName, int orderInMenuStructure)
        {
            MenuItemName = menuItemName;
            OrderInMenuStructure = orderInMenuStructure;
        }

        public string MenuItemName { get { return _menuItemName; } set { _menuItemName = value; } }
        public int OrderInMenuStructure { get { return _orderInMenuStructure; } set { _orderInMenuStructure = value; } }
    }
}
