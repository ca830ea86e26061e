/*
 * Route to a device: none (zero), CobraNet, or interworld tunnelling.
 */
namespace Teltetia.Network.Services
{
    public enum TeltetiaNetworkPaths
    {
        None = 0,
        CobraNet,
        InterworldTunnelling
    }
}
