namespace Teltetia.Network.Protocols
{
    /// <summary>
    /// Every classified Kermit packet, whatever its protocol, is raised here after its own
    /// protocol handler has seen it.
    /// </summary>
    public static class KermitProtocolHandler
    {
        public static event KermitPacketArrivedHandler KermitPacketReceived;

        internal static void OnKermitPacketReceived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            KermitPacketArrivedHandler handler = KermitPacketReceived;
            if (handler != null)
            {
                handler.Invoke(device, world, packet, (KermitProtocolSubtypeNumbers)packet.KermitProtocolSubType);
            }
        }
    }
}
