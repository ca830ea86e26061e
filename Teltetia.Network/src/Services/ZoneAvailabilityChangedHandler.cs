/*
 * Callback that receives ZoneAvailabilityChangedEventArgs when a zone's availability changes.
 */
using Teltetia.Network.Services.Zone;

namespace Teltetia.Network.Services
{
    public delegate void ZoneAvailabilityChangedHandler(ZoneAvailabilityChangedEventArgs z);
}
