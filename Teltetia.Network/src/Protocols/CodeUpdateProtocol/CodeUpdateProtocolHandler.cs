/*
 * Static event hub for code-update Kermit packets. Each internal On...Arrived method takes the
 * world byte, raw device and decoded packet and raises its matching public event only if a
 * subscriber is attached. It passes the arguments on as (device, world, packet) and adds the
 * subtype constant for that packet kind. Because the events are static, handlers stay attached for
 * the life of the process until they unsubscribe.
 */
namespace Teltetia.Network.Protocols.CodeUpdateProtocol
{
    public static class CodeUpdateProtocolHandler
    {
        public static event KermitPacketArrivedHandler CodeUpdateQueryPacketArrived;
        public static event KermitPacketArrivedHandler CodeUpdateReplyPacketArrived;
        public static event KermitPacketArrivedHandler CodeUpdateRequestPacketArrived;
        public static event KermitPacketArrivedHandler CodeUpdateDataPacketArrived;
        public static event KermitPacketArrivedHandler CodeUpdateDonePacketArrived;

        internal static void OnCodeUpdateQueryPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            // Skipping the raise when nobody has subscribed avoids invoking a null delegate, which
            // would throw NullReferenceException.
            if (CodeUpdateQueryPacketArrived != null)
            {
                // The subtype argument is fixed per method, so one handler attached to several of
                // these events can still tell which packet kind arrived.
                CodeUpdateQueryPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.CodeUpdateQuery);
            }
        }

        internal static void OnCodeUpdateReplyPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (CodeUpdateReplyPacketArrived != null)
            {
                CodeUpdateReplyPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.CodeUpdateReply);
            }
        }

        internal static void OnCodeUpdateRequestPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (CodeUpdateRequestPacketArrived != null)
            {
                CodeUpdateRequestPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.CodeUpdateRequest);
            }
        }

        internal static void OnCodeUpdateDataPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (CodeUpdateDataPacketArrived != null)
            {
                // The packet is passed on as BaseKermitPacket, so subscribers must cast it to the
                // concrete packet type to reach its sections.
                CodeUpdateDataPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.CodeUpdateData);
            }
        }

        internal static void OnCodeUpdateDonePacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (CodeUpdateDonePacketArrived != null)
            {
                CodeUpdateDonePacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.CodeUpdateDone);
            }
        }
    }
}
