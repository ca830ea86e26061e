namespace Teltetia.Network.Protocols.SystemMuteProtocol
{
    /// <summary>
    /// Raises an event for each system mute command a device multicasts.
    /// </summary>
    public static class SystemMuteProtocolHandler
    {
        public static event KermitPacketArrivedHandler SystemMuteCommandPacketArrived;

        internal static void OnSystemMuteCommandPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (SystemMuteCommandPacketArrived != null)
                SystemMuteCommandPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.SystemMuteCommand);
        }
    }
}
