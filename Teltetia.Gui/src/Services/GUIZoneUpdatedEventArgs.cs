using Teltetia.Gui.Zones;

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// When the all store editor tree should be refreshed.
    /// </summary>
    /// <param name="z">Event arguments.</param>
    public delegate void GUIZoneUpdatedHandler(object sender, GUIZoneUpdatedEventArgs z);
}
