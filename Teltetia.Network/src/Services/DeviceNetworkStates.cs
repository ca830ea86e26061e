/*
 * Two device network states: Offline is explicitly zero and Online is one.
 */
namespace Teltetia.Network.Services
{
    public enum DeviceNetworkStates
    {
        Offline = 0,
        Online,
    }
}
