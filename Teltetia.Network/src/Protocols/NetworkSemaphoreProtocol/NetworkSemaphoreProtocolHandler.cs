/*
 * Passes a received network semaphore packet to subscribers of a static event, always reporting it
 * as a semaphore request, whatever subtype the packet carries.
 */
namespace Teltetia.Network.Protocols.NetworkSemaphoreProtocol
{
    public static class NetworkSemaphoreProtocolHandler
    {
        public static event KermitPacketArrivedHandler NetworkSemaphorePacketArrived;
        internal static void OnNetworkSemaphorePacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            // With no subscribers the event is null, so the packet is dropped.
            if (NetworkSemaphorePacketArrived != null)
            {
                // Device comes before world here, the reverse of this method's parameter order.
                NetworkSemaphorePacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.NetSemaphoreRequest);
            }
        }
    }
}
