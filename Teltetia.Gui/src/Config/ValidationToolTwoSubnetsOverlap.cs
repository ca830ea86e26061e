/*
 * Tells whether two IPv4 subnets, each given as address and mask bytes, share any address,
 * returning true on overlap. Each subnet becomes a numeric range from its network address to its
 * broadcast address, and the ranges overlap when an end of either lies inside the other.
 */
using System;
using System.Linq;

namespace Teltetia.Gui.Config
{
    public static class ValidationToolTwoSubnetsOverlap
    {
        private const int NumberOfIPAddressParts = 4;
        public static bool Validate(byte[] ipAddressBytes1, byte[] subnetMaskBytes1, byte[] ipAddressBytes2, byte[] subnetMaskBytes2)
        {
            bool subnetsOverlap = false;

            byte[] networkAddressBytes = new byte[NumberOfIPAddressParts];
            byte[] broadcastAddress = new byte[NumberOfIPAddressParts];

            // Get network address, and broadcast address for subnet 1.
            for (int i = 0; i < NumberOfIPAddressParts; i++)
            {
                networkAddressBytes[i] = (byte)(subnetMaskBytes1[i] & ipAddressBytes1[i]);
            }

            uint networkAddressIPAddress = BitConverter.ToUInt32(Enumerable.Reverse(networkAddressBytes).ToArray(), 0);

            for (int i = 0; i < NumberOfIPAddressParts; i++)
            {
                broadcastAddress[i] = (byte)(~subnetMaskBytes1[i] | ipAddressBytes1[i]);
            }

            uint broadcastAddressIPAddress = BitConverter.ToUInt32(Enumerable.Reverse(broadcastAddress).ToArray(), 0);

            // Get network address, and broadcast address for subnet 2
            for (int i = 0; i < NumberOfIPAddressParts; i++)
            {
                // Both arrays are reused for the second subnet; every byte is overwritten, so
                // nothing from the first subnet carries over.
                networkAddressBytes[i] = (byte)(subnetMaskBytes2[i] & ipAddressBytes2[i]);
            }

            uint networkAddressIPAddress2 = BitConverter.ToUInt32(Enumerable.Reverse(networkAddressBytes).ToArray(), 0);

            for (int i = 0; i < NumberOfIPAddressParts; i++)
            {
                broadcastAddress[i] = (byte)(~subnetMaskBytes2[i] | ipAddressBytes2[i]);
            }

            uint broadcastAddressIPAddress2 = BitConverter.ToUInt32(Enumerable.Reverse(broadcastAddress).ToArray(), 0);

            if(networkAddressIPAddress2 >= networkAddressIPAddress && networkAddressIPAddress2 <= broadcastAddressIPAddress ||
               broadcastAddressIPAddress2 >= networkAddressIPAddress && broadcastAddressIPAddress2 <= broadcastAddressIPAddress)
            {
                subnetsOverlap = true;
                return subnetsOverlap;
            }

            // The reverse test catches the first subnet lying wholly inside the second, such as
            // the example pair passed in swapped order.
            if (networkAddressIPAddress >= networkAddressIPAddress2 && networkAddressIPAddress <= broadcastAddressIPAddress2 ||
                broadcastAddressIPAddress >= networkAddressIPAddress2 && broadcastAddressIPAddress <= broadcastAddressIPAddress2)
            {
                subnetsOverlap = true;
                return subnetsOverlap;
            }
            
            return subnetsOverlap;
        }
    }
}
