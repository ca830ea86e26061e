
/*
 * Raises static events when paging activity or paging end packets arrive. Each internal On...
 * method receives the world, the sending device and the decoded packet, then invokes its event
 * with the device first and the matching subtype number attached.
 */
namespace Teltetia.Network.Protocols.PagingProtocol
{
    public static class PagingProtocolHandler
    {
        //***************************************
        //Paging Activity 
        //***************************************
        public static event KermitPacketArrivedHandler PagingActivityPacketArrived;
        internal static void OnPagingActivityPacketArrived(byte world, RawNetworkDevice device, 
                                                        BaseKermitPacket packet)
        {
            // An event with no subscribers is null, so invoking it without this check would throw.
            if (PagingActivityPacketArrived != null)
            {
                PagingActivityPacketArrived.Invoke(device, world, packet, 
                                                    KermitProtocolSubtypeNumbers.LivePageActivity);
            }
        }

        //***************************************
        //Paging End
        //***************************************
        public static event KermitPacketArrivedHandler PagingEndPacketArrived;
        internal static void OnPagingEndPacketArrived(byte world, RawNetworkDevice device, 
                                                        BaseKermitPacket packet)
        {
            if (PagingEndPacketArrived != null)
            {
                // The subtype tag lets one handler subscribed to both events tell end packets from
                // activity packets.
                PagingEndPacketArrived.Invoke(device, world, packet,
                                                    KermitProtocolSubtypeNumbers.LivePageEnd);
            }
        }
    }
}
