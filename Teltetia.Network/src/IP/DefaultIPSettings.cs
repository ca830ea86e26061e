/*
 * Holds the starting network addresses for the MS1 and TTS1 ports as public static fields, which
 * any code can reassign at run time. Both MS1 ports share the same address and mask, and the
 * gateway and both DNS entries start at 0.0.0.0.
 */
using System.Net;

namespace Teltetia.Network.IP
{
    public static class DefaultIPSettings
    {
        public static IPAddress MS1ControlPortIP = IPAddress.Parse("192.168.1.101");
        public static IPAddress MS1ControlPortSubnetMask = IPAddress.Parse("255.255.255.0");

        public static IPAddress MS1VoIPPortIP = IPAddress.Parse("192.168.1.101");
        public static IPAddress MS1VoIPPortSubnetMask = IPAddress.Parse("255.255.255.0");

        public static IPAddress MS1DefaultGateway = IPAddress.Parse("0.0.0.0");
        public static IPAddress MS1PrimaryDNS = IPAddress.Parse("0.0.0.0");
        public static IPAddress MS1SecondaryDNS = IPAddress.Parse("0.0.0.0");

        public static IPAddress TTS1ControlPortIP = IPAddress.Parse("192.168.1.102");
        public static IPAddress TTS1ControlPortSubnetMask = IPAddress.Parse("255.255.255.0");
    }
}
