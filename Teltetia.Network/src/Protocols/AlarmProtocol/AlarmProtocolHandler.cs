using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.AlarmProtocol
{
    /// <summary>
    /// Raises static events for the three alarm packet types. Packets are forwarded uncast with
    /// their matching subtype.
    /// </summary>
    public static class AlarmProtocolHandler
    {

        #region NewAlarmPacket events
        /// <summary>
        /// This event is fired if a New Alarm packet arrives at the comms driver
        /// </summary>
        public static event KermitPacketArrivedHandler NewAlarmPacketArrived;
        internal static void OnNewAlarmPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (NewAlarmPacketArrived != null)
                NewAlarmPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.AlarmUpdate);
        }
        #endregion

        #region AlarmQuery events
        /// <summary>
        /// This event is fired if an Alarm Query packet arrives at the comms driver
        /// </summary>
        public static event KermitPacketArrivedHandler AlarmQueryPacketArrived;
        /// <summary>
        /// A query request is raised as the AlarmQuery event. The method name and the event name
        /// differ.
        /// </summary>
        internal static void OnAlarmRequestPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket kermitPacket)
        {
            if (AlarmQueryPacketArrived != null)
                AlarmQueryPacketArrived(device, world, kermitPacket, KermitProtocolSubtypeNumbers.AlarmQuery);
        }
        #endregion
        #region AlarmQueryReply events
        /// <summary>
        /// This event is fired if an Alarm Query Reply packet arrives at the comms driver
        /// </summary>
        public static event KermitPacketArrivedHandler AlarmQueryReplyPacketArrived;

        /// <summary>
        /// The reply event is separate from the new-alarm event, although both carry alarm
        /// sections.
        /// </summary>
        internal static void OnAlarmQueryReplyPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket kermitPacket)
        {
            if (AlarmQueryReplyPacketArrived != null)
                AlarmQueryReplyPacketArrived(device, world, kermitPacket, KermitProtocolSubtypeNumbers.AlarmQueryReply);
        }
        #endregion

    }
}
