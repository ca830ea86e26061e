/*
 * Frame sizes and protocol identifiers for Kermit packets carried in CobraNet Ethernet frames;
 * sizes are ints, and identifiers fit a ushort or a byte.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols
{
    public static class KermitProtocols
    {
        public const int ETHERNET_MAX_PACKET_LENGTH = 1514;
        public const int ETHERNET_MIN_PACKET_LENGTH = 60;   // Ethernet packets must be at least this long on the wire; padding added otherwise.
        public const ushort COBRANET_PROTOCOL_NUMBER = 0x8819;
        public const byte KERMIT_COBRANET_PACKET_TYPE = 0x84;
        public const byte KERMIT_PROTOCOL_NUMBER = 0x01;
        public const byte KERMIT_PROTOCOL_VERSION = 0x01;
        public const Int32 KERMIT_HEADER_LENGTH = 18;
        public const Int32 COBRANET_PACKET_TERMINATOR_LENGTH = 2;
        /// <summary>
        /// Derived from the frame maximum: 1514 - 18 leaves 1496 payload bytes per packet.
        /// </summary>
        public const Int32 KERMIT_PACKET_MAX_DATA_PAYLOAD_LENGTH = ETHERNET_MAX_PACKET_LENGTH - KERMIT_HEADER_LENGTH;  
    }
}
