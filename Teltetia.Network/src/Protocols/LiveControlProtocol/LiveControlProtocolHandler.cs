namespace Teltetia.Network.Protocols.LiveControlProtocol
{
    /// <summary>
    /// Handles Live Control Packet events.
    /// </summary>
    public static class LiveControlProtocolHandler
    {   
        /// <summary>
        /// Event handler for live control events.
        /// </summary>
        public static event KermitPacketArrivedHandler LiveControlRequestPacketArrived;       

        /// <summary>
        /// Event handler for live control events.
        /// </summary>
        public static event KermitPacketArrivedHandler LiveControlValuesPacketArrived;

        /// <summary>
        /// Event handler for live control events.
        /// </summary>
        public static event KermitPacketArrivedHandler LiveControlAckPacketArrived;

        /// <summary>
        /// Live control request packet arrived handler
        /// </summary>
        /// <param name="packet"></param>
        internal static void OnLiveControlRequestPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            // Nothing is raised when no handler is subscribed. Handlers receive the device first,
            // then the world.
            if (LiveControlRequestPacketArrived != null)
            {
                // The subtype is fixed to LiveControlRequest for this event.
                LiveControlRequestPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.LiveControlRequest);
            }
        }

        /// <summary>
        /// Live control values packet arrived handler
        /// </summary>
        /// <param name="packet"></param>
        internal static void OnLiveControlValuesPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (LiveControlValuesPacketArrived != null)
            {
                // The subtype is fixed to LiveControlValues for this event.
                LiveControlValuesPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.LiveControlValues);
            }
        }

        /// <summary>
        /// Live control ack packet arrived handler
        /// </summary>
        /// <param name="packet"></param>
        internal static void OnLiveControlAckPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (LiveControlAckPacketArrived != null)
            {
                // The subtype is fixed to LiveControlAck for this event.
                LiveControlAckPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.LiveControlAck);
            }
        }
        
    }
}
