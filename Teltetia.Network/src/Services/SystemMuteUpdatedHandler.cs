/*
 * Callback that receives SystemMuteUpdatedEventArgs for a system mute change.
 */
namespace Teltetia.Network.Services
{
    public delegate void SystemMuteUpdatedHandler(SystemMuteUpdatedEventArgs e);
}
