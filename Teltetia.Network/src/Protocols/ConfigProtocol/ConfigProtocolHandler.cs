using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.ConfigProtocol
{
    /// <summary>
    /// Config Protocol Glue Class.
    /// </summary>
    public static class ConfigProtocolHandler
    {
        /// <summary>
        /// Config Ack Packet Arrived Event.
        /// </summary>
        public static event KermitPacketArrivedHandler ConfigAckPacketArrived;
        /// <summary>
        /// Handler for the Config Ack Packet Arrived Event.
        /// </summary>
        /// <param name="device">Device that the packet arrived on.</param>
        /// <param name="packet">Packet that arrived - in the form of a Config Ack Packet.</param>
        internal static void OnConfigAckPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            // Each handler casts with "as", so a packet of the wrong type reaches subscribers as
            // null rather than throwing.
            if (ConfigAckPacketArrived != null)
            {
                // The event arguments are ordered device then world, the reverse of this method's
                // own parameters.
                ConfigAckPacketArrived(device, world, packet as ConfigAckPacket, KermitProtocolSubtypeNumbers.ConfigAck);
            }
        }

        /// <summary>
        /// Config Bid Packet Arrived Event.
        /// </summary>
        public static event KermitPacketArrivedHandler ConfigBidPacketArrived;
        /// <summary>
        /// Handler for the Config Bid Packet Arrived Event.
        /// </summary>
        /// <param name="device">Device that the packet arrived on.</param>
        /// <param name="packet">Packet that arrived - in the form of a Config Bid Packet.</param>
        internal static void OnConfigBidPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (ConfigBidPacketArrived != null)
            {
                ConfigBidPacketArrived(device, world, packet as ConfigBidPacket, KermitProtocolSubtypeNumbers.ConfigBid);
            }
        }

        /// <summary>
        /// Config Request Packet Arrived Event.
        /// </summary>
        public static event KermitPacketArrivedHandler ConfigRequestPacketArrived;
        /// <summary>
        /// Handler for the Config Request Packet Arrived Event.
        /// </summary>
        /// <param name="device">Device that the packet arrived on.</param>
        /// <param name="packet">Packet that arrived - in the form of a Config Request Packet.</param>
        internal static void OnConfigRequestPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (ConfigRequestPacketArrived != null)
            {
                ConfigRequestPacketArrived(device, world, packet as ConfigRequestPacket, KermitProtocolSubtypeNumbers.DeviceConfigRequest);
            }
        }

        /// <summary>
        /// Config Sequence Ack Packet Arrived Event.
        /// </summary>
        public static event KermitPacketArrivedHandler ConfigSequenceAckPacketArrived;
        /// <summary>
        /// Handler for the Config Request Sequence Packet Arrived Event.
        /// </summary>
        /// <param name="device">Device that the packet arrived on.</param>
        /// <param name="packet">Packet that arrived - in the form of a Config Sequence Ack Packet.</param>
        internal static void OnConfigSequenceAckPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (ConfigSequenceAckPacketArrived != null)
            {
                // The subtype reported to subscribers is ConfigAck, matching the subtype this
                // packet is built with.
                ConfigSequenceAckPacketArrived(device, world, packet as ConfigSequenceAckPacket, KermitProtocolSubtypeNumbers.ConfigAck);
            }
        }

        /// <summary>
        /// Device Config Packet Arrived Event.
        /// </summary>
        public static event KermitPacketArrivedHandler DeviceConfigPacketArrived;
        /// <summary>
        /// Handler for the Device Config Packet Arrived Event.
        /// </summary>
        /// <param name="device">Device that the packet arrived on.</param>
        /// <param name="packet">Packet that arrived - in the form of a Device Packet.</param>
        internal static void OnDeviceConfigPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (DeviceConfigPacketArrived != null)
            {
                DeviceConfigPacketArrived(device, world, packet as DeviceConfigPacket, KermitProtocolSubtypeNumbers.DeviceConfig);
            }
        }
    }
}
