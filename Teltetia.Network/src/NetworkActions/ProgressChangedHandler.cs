/*
 * Progress callback that carries a NetworkActionStatus, a percentage and a text message.
 */
namespace Teltetia.Network.NetworkActions
{
    public delegate void ProgressChangedHandler(object sender, NetworkActionStatus status, int percentComplete, string text);
}
