/*
 * Static relay that raises a public event for each incoming emergency command or response packet,
 * passing the matching subtype so subscribers sharing one handler type can tell them apart.
 */
using System;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Protocols;
using Teltetia.Devices;
using Teltetia.Network.Alarms;

namespace Teltetia.Network.Protocols.EmergencyProtocol
{
    public static class EmergencyProtocolHandler
    {
		public static event KermitPacketArrivedHandler EmergencyCommandPacketArrived;
        internal static void OnEmergencyCommandPacketArrived(Byte world, RawNetworkDevice device, BaseKermitPacket packet)
		{
			if (EmergencyCommandPacketArrived != null) { EmergencyCommandPacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.EmergencyCommand); }
		}

		public static event KermitPacketArrivedHandler EmergencyResponsePacketArrived;
        internal static void OnEmergencyResponsePacketArrived(Byte world, RawNetworkDevice device, BaseKermitPacket packet)
		{
			// Subscribers get device first, then world; when none are attached, the response
			// packet goes nowhere.
			if (EmergencyResponsePacketArrived != null) { EmergencyResponsePacketArrived(device, world, packet, KermitProtocolSubtypeNumbers.EmergencyResponse); }
		}

    }
}
