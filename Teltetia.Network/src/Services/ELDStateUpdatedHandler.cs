/*
 * Callback that receives ELDStatusUpdatedEventArgs when an ELD state updates.
 */
using Teltetia.Network.Services.ELDStatus;

namespace Teltetia.Network.Services
{
    public delegate void ELDStateUpdatedHandler(ELDStatusUpdatedEventArgs e);
}
