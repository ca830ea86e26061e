using Teltetia.Gui.Zones;

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// When the availability of a zone has changed.
    /// </summary>
    /// <param name="z">Event arguments.</param>
    public delegate void GUIZoneAvailabilityChangedHandler(GUIZoneAvailabilityChangedEventArgs z);
}
