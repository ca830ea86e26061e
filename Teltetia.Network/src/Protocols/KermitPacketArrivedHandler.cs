/*
 * Callback for a received Kermit packet, with its world byte and subtype.
 */
namespace Teltetia.Network.Protocols
{
    public delegate void KermitPacketArrivedHandler(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType);
}
