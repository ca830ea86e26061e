/*
 * Reports an updated network semaphore together with its world byte.
 */
using Teltetia.Network.NetworkSemaphores;

namespace Teltetia.Network.Services
{
    public delegate void NetworkSemaphoreUpdatedHandler(byte world, NetworkSemaphore semaphore);
}
