using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Alarms;

namespace Teltetia.Network.Protocols.ANCProtocol
{
    /// <summary>
    /// This static class raises the events for the ANC packets that arrive at the comms driver.
    /// </summary>
    public static class ANCProtocolHandler
    {

        #region ANC Set Level events
        /// <summary>
        /// This event is fired if an ANC set level packet arrives at the comms driver
        /// </summary>
        public static event KermitPacketArrivedHandler ANCSetLevelPacketArrived;
        /// <summary>
        /// The packet is forwarded uncast, so subscribers must cast it to ANCLevelSetPacket
        /// themselves.
        /// </summary>
        internal static void OnANCSetLevelPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (ANCSetLevelPacketArrived != null)
                ANCSetLevelPacketArrived(device, world, packet, 
                    KermitProtocolSubtypeNumbers.ANCLevelSet);
        }
        #endregion

    }
}
