/*
 * Reports, for each world, whether the network config matches the local copy.
 */
namespace Teltetia.Network.Services
{
    public delegate void WorldStatusUpdatedHandler(byte world, bool worldConfigOnNetworkdMatchesLocal);
}
