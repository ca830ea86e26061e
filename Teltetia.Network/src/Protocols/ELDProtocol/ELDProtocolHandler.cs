/*
 * Publishes static events that announce an arriving ELD status reply or ELD status request packet.
 * Each internal On… method takes the world byte, the receiving device and the packet. It raises
 * its event with the arguments reordered to device, world, packet, plus the matching subtype
 * number. It does nothing when no handler is attached.
 */
namespace Teltetia.Network.Protocols.ELDProtocol
{
    public static class ELDProtocolHandler
    {
        public static event KermitPacketArrivedHandler ELDStatusReplyPacketArrived;

        internal static void OnELDStatusReplyPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (ELDStatusReplyPacketArrived != null)
                ELDStatusReplyPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.ELDStatusReply);
        }

        public static event KermitPacketArrivedHandler ELDStatusRequestPacketArrived;

        internal static void OnELDStatusRequestPacketArrived(byte world, RawNetworkDevice device,
            BaseKermitPacket packet)
        {
            if (ELDStatusRequestPacketArrived != null)
                ELDStatusRequestPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.ELDStatusRequest);
        }
    }
}
