/*
 * Static relay that raises public events for incoming discovery replies and requests, tagging each
 * with its own subtype so one handler signature can serve both kinds.
 */
using System;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Protocols;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.DiscoveryProtocol
{
    public static class DiscoveryProtocolHandler
    {
		
		public static event KermitPacketArrivedHandler DiscoveryReplyPacketArrived;
        internal static void OnDiscoveryReplyPacketArrived(Byte world, RawNetworkDevice device, BaseKermitPacket packet)
		{
			// With no subscribers the packet is dropped without notice; the handler takes device
			// before world, the reverse of this method's parameter order.
			if (DiscoveryReplyPacketArrived != null) { DiscoveryReplyPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.DiscoveryReply); }
		}


		public static event KermitPacketArrivedHandler DiscoveryRequestPacketArrived;
        internal static void OnDiscoveryRequestPacketArrived(Byte world, RawNetworkDevice device, BaseKermitPacket packet)
		{
			if (DiscoveryRequestPacketArrived != null) { DiscoveryRequestPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.DiscoveryRequest); }
		}

    }
}
