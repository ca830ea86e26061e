/*
 * Raises the static events for the four remote protocol packet types: set, acknowledgement, data
 * reply and debug test. Each internal On… method reorders its arguments to device, world, packet,
 * and adds the matching subtype number. It does nothing when no handler is subscribed.
 */
namespace Teltetia.Network.Protocols.RemoteProtocol
{
    public static class RemoteProtocolHandler
    {
        public static event KermitPacketArrivedHandler RemoteSetPacketArrived;

        internal static void OnRemoteSetPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (RemoteSetPacketArrived != null)
                RemoteSetPacketArrived(device, world, packet as RemoteSetPacket,
                    KermitProtocolSubtypeNumbers.RemoteSet);
        }

        public static event KermitPacketArrivedHandler RemoteAckPacketArrived;

        internal static void OnRemoteAckPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (RemoteAckPacketArrived != null)
                RemoteAckPacketArrived(device, world, packet as RemoteAckPacket,
                    KermitProtocolSubtypeNumbers.RemoteAck);
        }

        public static event KermitPacketArrivedHandler RemoteDataReplyPacketArrived;

        internal static void OnRemoteDataReplyPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (RemoteDataReplyPacketArrived != null)
                RemoteDataReplyPacketArrived(device, world, packet as RemoteDataReplyPacket,
                    KermitProtocolSubtypeNumbers.RemoteDataReply);
        }

        public static event KermitPacketArrivedHandler DebugTestPacketArrived;

        internal static void OnDebugTestPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (DebugTestPacketArrived != null)
                DebugTestPacketArrived(device, world, packet as DebugTestPacket,
                    KermitProtocolSubtypeNumbers.DebugTest);
        }
    }
}
