using System;

namespace Teltetia.Gui.Menu
{
    /// <summary>
    /// An interface used by configuration menus.
    /// </summary>
    public interface IDropDownOpeningHandler
    {
        /// <summary>
        /// Lets a configuration menu fill its items as it opens and handle their clicks.
        /// </summary>
        void OnDropDownOpening(object sender, EventArgs e);
        void OnMenuItemClick(Object sender, EventArgs e);
    }
}
