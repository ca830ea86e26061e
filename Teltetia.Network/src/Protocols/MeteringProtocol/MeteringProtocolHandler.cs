/*
 * Lets listeners subscribe to arriving metering data packets. The internal raiser forwards the
 * device, world and packet, tagged as MeteringData, and does nothing when no listener is attached.
 */
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.MeteringProtocol
{
    public static class MeteringProtocolHandler
    {
        public static event KermitPacketArrivedHandler MeteringDataPacketArrived;

        internal static void OnMeteringDataPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            // fire event on callback to UI app..
            if (MeteringDataPacketArrived != null)
            {
                MeteringDataPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.MeteringData);
            }
        }
    }
}
