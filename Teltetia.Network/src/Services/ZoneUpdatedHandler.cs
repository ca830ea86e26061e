/*
 * Callback that receives the sender and ZoneUpdatedEventArgs for an updated zone.
 */
using Teltetia.Network.Services.Zone;

namespace Teltetia.Network.Services
{
    public delegate void ZoneUpdatedHandler(object sender, ZoneUpdatedEventArgs z);
}
