/*
 * Four static events report the live interworld paging packets: request, request acknowledgement,
 * setup status and page end. Each internal On method raises its own event and does nothing when no
 * handler is attached. Handlers get the device first and the world second, though the methods take
 * them the other way round, plus a subtype fixed by the method.
 */
namespace Teltetia.Network.Protocols.LiveInterworldPaging
{
    /// <summary>
    /// Raises an event for each live interworld paging packet received.
    /// </summary>
    public static class LiveInterworldPagingProtocol
    {
        public static event KermitPacketArrivedHandler LiveInterworldPagingRequestPacketArrived;
        public static event KermitPacketArrivedHandler LiveInterworldPagingRequestAckPacketArrived;
        public static event KermitPacketArrivedHandler LiveInterworldPagingSetupStatusPacketArrived;
        public static event KermitPacketArrivedHandler LiveInterworldPagingPageEndPacketArrived;

        /// <summary>
        /// The subtype handed on is LiveInterworldPageRequest whatever the packet's own subtype
        /// field holds.
        /// </summary>
        internal static void OnLiveInterworldPagingRequestPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (LiveInterworldPagingRequestPacketArrived != null)
                LiveInterworldPagingRequestPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.LiveInterworldPageRequest);
        }

        /// <summary>
        /// This raises the acknowledgement event with the LiveInterworldPageRequestAck subtype.
        /// </summary>
        internal static void OnLiveInterworldPagingRequestAckPacketPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (LiveInterworldPagingRequestAckPacketArrived != null)
                LiveInterworldPagingRequestAckPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.LiveInterworldPageRequestAck);
        }

        /// <summary>
        /// The setup status event is raised with the LiveInterworldPageStatus subtype, whose name
        /// differs from the event's.
        /// </summary>
        internal static void OnLiveInterworldPagingSetupStatusPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (LiveInterworldPagingSetupStatusPacketArrived != null)
                LiveInterworldPagingSetupStatusPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.LiveInterworldPageStatus);
        }

        /// <summary>
        /// Page end handlers receive the LiveInterworldPageEnd subtype.
        /// </summary>
        internal static void OnLiveInterworldPagingPageEndPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (LiveInterworldPagingPageEndPacketArrived != null)
                LiveInterworldPagingPageEndPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.LiveInterworldPageEnd);
        }
    }
}
