/*
 * Callback that receives WorldEmergencyStateUpdatedEventArgs for a world's emergency state.
 */
using Teltetia.Network;

namespace Teltetia.Network.Services
{
    public delegate void WorldEmergencyStateUpdatedHandler(WorldEmergencyStateUpdatedEventArgs args);
}
