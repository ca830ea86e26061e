/*
 * Acts as a static relay for control handle packets. It has four public events, one per packet
 * kind, and each is raised by an internal On method that code in the same assembly calls when a
 * packet of that kind arrives. Each On method passes the device, world, packet and the matching
 * subtype constant to subscribers, and does nothing when there are none.
 */
using Teltetia.Network.Protocols;
using Teltetia.Network.Utilities;
using Teltetia.Network.Settings;
using Teltetia.Network.ControlHandles;
using Teltetia.Network.Protocols.Sections ;

namespace Teltetia.Network.Protocols.ControlHandleProtocol
{
    public static class ControlHandleProtocolHandler
    {

        /// <summary>
        /// Because these events are static, they keep every subscriber referenced until it
        /// unsubscribes.
        /// </summary>
        public static event KermitPacketArrivedHandler ControlHandleSetPacketArrived;
        public static event KermitPacketArrivedHandler ControlHandleAckPacketArrived;
        public static event KermitPacketArrivedHandler ControlHandleRequestPacketArrived;
        public static event KermitPacketArrivedHandler ControlHandleReplyPacketArrived;

        internal static void OnControlHandleSetPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (ControlHandleSetPacketArrived != null)
            {
                // Subscribers receive the device first and the world second, the reverse of this
                // method's parameter order. The subtype is fixed for each method, so one handler
                // attached to several events can still tell the packet kinds apart.
                ControlHandleSetPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.ControlHandleSet);
            }
        }

        internal static void OnControlHandleAckPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (ControlHandleAckPacketArrived != null)
            {
                ControlHandleAckPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.ControlHandleAck);
            }
        }

        internal static void OnControlHandleRequestPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (ControlHandleRequestPacketArrived != null)
            {
                ControlHandleRequestPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.ControlHandleRequest);
            }
        }

        internal static void OnControlHandleReplyPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (ControlHandleReplyPacketArrived != null)
            {
                ControlHandleReplyPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.ControlHandleReply);

            }

        }

    }
}
