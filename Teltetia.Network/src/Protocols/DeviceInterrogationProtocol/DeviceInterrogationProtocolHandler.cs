using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.DeviceInterrogationProtocol
{
    /// <summary>
    /// Turns arrivals from the comms driver into static events. Handlers stay subscribed for the
    /// life of the process unless they detach.
    /// </summary>
    public class DeviceInterrogationProtocolHandler
    {

        #region Device Config Request protocol events
        /// <summary>
        /// This event is fired if a device config request packet arrives at the comms driver
        /// </summary>
        public static event KermitPacketArrivedHandler ConfigDeviceInterrogationRequestPacketArrived;
        /// <summary>
        /// The packet is cast with "as", so subscribers get null if it is not a request packet.
        /// </summary>
        internal static void OnConfigDeviceInterrogationRequestPacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (ConfigDeviceInterrogationRequestPacketArrived != null)
                ConfigDeviceInterrogationRequestPacketArrived(device, world, packet as DeviceInterrogationRequestPacket,
                    KermitProtocolSubtypeNumbers.DeviceInterrogationRequest);
        }
        #endregion


        #region Device Config Response protocol events
        /// <summary>
        /// This event is fired if a device config repsonse packet arrives at the comms driver
        /// </summary>
        public static event KermitPacketArrivedHandler ConfigDeviceInterrogationResponsePacketArrived;
        /// <summary>
        /// The packet is cast with "as", so subscribers get null if it is not a response packet.
        /// The subtype passed is the one written below.
        /// </summary>
        internal static void OnConfigDeviceInterrogationResponsePacketArrived(byte world, RawNetworkDevice device, BaseKermitPacket packet)
        {
            if (ConfigDeviceInterrogationResponsePacketArrived != null)
                ConfigDeviceInterrogationResponsePacketArrived(device, world, packet as DeviceInterrogationResponsePacket,
                    KermitProtocolSubtypeNumbers.DeviceInterrogationResponse);
        }
        #endregion

    }
}
