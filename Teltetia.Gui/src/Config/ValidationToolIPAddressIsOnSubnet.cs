/*
 * Tests whether an IPv4 address lies strictly inside a subnet, with the subnet's network and
 * broadcast addresses excluded. Each address is turned into an unsigned number and compared.
 */
using System;
using System.Linq;
using System.Net;

namespace Teltetia.Gui.Config
{
    public static class ValidationToolIPAddressIsOnSubnet
    {
        private const int NumberOfIPAddressParts = 4;

        /// <summary>
        /// Derives the network address from ipAddressOnSubnet and the mask, then tests ipAddress
        /// against that range.
        /// </summary>
        public static bool Validate(IPAddress ipAddress, IPAddress ipAddressOnSubnet, IPAddress subnetMask)
        {
            byte[] networkAddressBytes = new byte[NumberOfIPAddressParts];
            for (int i = 0; i < NumberOfIPAddressParts; i++)
            {
                networkAddressBytes[i] = (byte)(ipAddressOnSubnet.GetAddressBytes()[i] & subnetMask.GetAddressBytes()[i]);
            }

            return Validate(ipAddress.GetAddressBytes(), networkAddressBytes, subnetMask.GetAddressBytes());
        }

        public static bool Validate(byte[] ipAddressBytes, byte[] networkAddressBytes, byte[] subnetMaskBytes)
        {
            bool ipAddressWithinSubnet = false;

            // Reversing the big-endian address bytes lets BitConverter on a little-endian machine
            // read them as one number ordered like the address.
            uint networkAddressIPAddress = BitConverter.ToUInt32(Enumerable.Reverse(networkAddressBytes).ToArray(), 0);

            byte[] broadcastAddress = new byte[NumberOfIPAddressParts];
            for (int i = 0; i < NumberOfIPAddressParts; i++)
            {
                // Setting every host bit gives the broadcast address; for the example above, that
                // is 192.168.1.255.
                broadcastAddress[i] = (byte)(~subnetMaskBytes[i] | networkAddressBytes[i]);
            }

            uint broadcastAddressIPAddress = BitConverter.ToUInt32(Enumerable.Reverse(broadcastAddress).ToArray(), 0);

            uint IPaddressIPAddress = BitConverter.ToUInt32(Enumerable.Reverse(ipAddressBytes).ToArray(), 0);

            // The comparisons are strict, so in that subnet .1 to .254 pass while .0 and .255
            // fail.
            if (IPaddressIPAddress > networkAddressIPAddress && IPaddressIPAddress < broadcastAddressIPAddress)
            {
                ipAddressWithinSubnet = true;
            }

            return ipAddressWithinSubnet;
        }
    }
}
