/*
 * Two static events report arriving IP configuration packets. Each internal On method raises its
 * event with the device, world, packet and a fixed subtype, and does nothing when the event has no
 * subscribers.
 */
namespace Teltetia.Network.Protocols.IPConfigProtocol
{
    /// <summary>
    /// Raises an event for each IP configuration packet received.
    /// </summary>
    public static class IPConfigProtocolHandler
    {
        public static event KermitPacketArrivedHandler ConfigIPAddressPacketArrived;
        public static event KermitPacketArrivedHandler ConfigIPResponsePacketArrived;

        /// <summary>
        /// The parameters arrive as world then device, but handlers receive them as device then
        /// world. The subtype is set by this method, not read from the packet.
        /// </summary>
        internal static void OnConfigIPAddressPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (ConfigIPAddressPacketArrived != null)
                ConfigIPAddressPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.ConfigIPAddress);
        }

        internal static void OnConfigIPResponsePacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (ConfigIPResponsePacketArrived != null)
                ConfigIPResponsePacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.ConfigIPResponse);
        }
    }
}
