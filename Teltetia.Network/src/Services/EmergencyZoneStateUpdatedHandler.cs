/*
 * Callback that receives EmergencyStateUpdatedEventArgs for a zone's emergency state.
 */
namespace Teltetia.Network.Services
{
    public delegate void EmergencyZoneStateUpdatedHandler(EmergencyStateUpdatedEventArgs args);
}
