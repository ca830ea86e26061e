namespace Teltetia.Network.Protocols.LoggingProtocol
{
    /// <summary>
    /// Handles Logging Packet events.
    /// </summary>
    public static class LoggingProtocolHandler
    {
        /// <summary>
        /// Event handler for Log events.
        /// </summary>
        public static event KermitPacketArrivedHandler NewLogEntryPacketArrived;

        /// <summary>
        /// Event handler for Log events.
        /// </summary>
        public static event KermitPacketArrivedHandler LoggedEntryPacketArrived;

        /// <summary>
        /// Event handler for Log events.
        /// </summary>
        public static event KermitPacketArrivedHandler LogEmptyPacketArrived;

        /// <summary>
        /// Logged Event Packet Arrived
        /// </summary>
        /// <param name="packet"></param>
        internal static void OnLoggedEntryPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            // Raising is skipped when no handler is subscribed. The handler arguments put the
            // device first, then the world, which is the reverse of this method's parameters.
            if (LoggedEntryPacketArrived != null)
            {
                // The subtype passed to handlers is fixed per event, whatever the packet's own
                // subtype field holds.
                LoggedEntryPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.LoggedEvent);
            }
        }

        /// <summary>
        /// Log entry does not exist packet.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="world"></param>
        /// <param name="packet"></param>
        internal static void OnLogEmptyPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (LogEmptyPacketArrived != null)
            {
                // Raised for the LogEmpty subtype, which tells the caller that a requested log
                // entry does not exist.
                LogEmptyPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.LogEmpty);
            }
        }

        /// <summary>
        /// New log entry.
        /// </summary>
        /// <param name="world"></param>
        /// <param name="device"></param>
        /// <param name="packet"></param>
        internal static void OnNewLogEntryPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (NewLogEntryPacketArrived != null)
            {
                // Handlers receive the packet as BaseKermitPacket and need to cast it to read its
                // sections.
                NewLogEntryPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.LogNewEntry);
            }
        }


    }
}
