/*
 * Static event hub for timesync and system-password packets. Each internal method raises its
 * matching public event with the arguments reordered to (device, world, packet) and the subtype
 * for that kind appended.
 */
namespace Teltetia.Network.Protocols.TimesyncProtocol
{
    public static class TimesyncProtocolHandler
    {
        #region Declarations

        public static event KermitPacketArrivedHandler TimesyncTimestampPacketArrived;
        public static event KermitPacketArrivedHandler SystemPasswordReplyPacketArrived;
        public static event KermitPacketArrivedHandler SystemPasswordRequestPacketArrived;

        #endregion

        #region Event Fires

        internal static void OnTimesyncTimestampPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            // Raising only when a handler is attached avoids invoking a null delegate.
            if (TimesyncTimestampPacketArrived != null)
            {
                TimesyncTimestampPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.TimeSyncTimestamp);
            }
        }

        internal static void OnSystemPasswordReplyPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket kermitPacket)
        {
            if (SystemPasswordReplyPacketArrived != null)
            {
                // Subscribers receive the packet typed as BaseKermitPacket and must cast it to
                // reach its sections.
                SystemPasswordReplyPacketArrived(device, world, kermitPacket, KermitProtocolSubtypeNumbers.SystemPasswordReply);
            }
        }

        internal static void OnSystemPasswordRequestPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket kermitPacket)
        {
            if (SystemPasswordRequestPacketArrived != null)
            {
                SystemPasswordRequestPacketArrived(device, world, kermitPacket, KermitProtocolSubtypeNumbers.SystemPasswordRequest);
            }
        }

        #endregion
    }

}
