/*
 * Validates an IPv4 host address together with its subnet mask, returning the first error message
 * found or null. The address and mask are first checked on their own by
 * ValidationToolIPAddressIsValid and ValidationToolSubnetMaskIsValid; only then are their bytes
 * combined to reject an address equal to its subnet's broadcast address or its network address.
 */
using System;
using System.Net;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationToolIPAddressAndSubnetMaskAreValid
    {
        /// <summary>
        /// The byte loops assume four address bytes, which holds for IPv4, the only family
        /// ValidationToolIPAddressIsValid accepts.
        /// </summary>
        private const int NumberOfIPAddressParts = 4;

        public static string Validate(IPAddress ipAddress, IPAddress subnetMask)
        {
            string validationErrors = null;
            
            validationErrors = ValidationToolIPAddressIsValid.Validate(ipAddress);
            if (validationErrors != null)
            {
                return validationErrors;
            }

            validationErrors = ValidationToolSubnetMaskIsValid.Validate(subnetMask);
            if (validationErrors != null)
            {
                return validationErrors;
            }

            // ipAddress is broadcast addr if:
            // (~SubnetMask | IPAddress) == IPAddress
            byte[] ipAddressBytes = ipAddress.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();
            byte[] bitComplement = new byte[NumberOfIPAddressParts];

            for (int i = 0; i < NumberOfIPAddressParts; i++)
            {
                bitComplement[i] = (byte)(~subnetMaskBytes[i] | ipAddressBytes[i]);
            }

            bool matchesSubnetExactly = false;

            for (int i = 0; i < NumberOfIPAddressParts; i++)
            {
                // The flag turns true as soon as one byte differs, meaning the address is not the
                // broadcast address; it stays false only for an exact match.
                if (ipAddressBytes[i] != bitComplement[i])
                {
                    matchesSubnetExactly = true;
                    break;
                }
            }

            if (!matchesSubnetExactly)
            {
                validationErrors = String.Format(Resources.IdIPAddressMustNotBeTheBroadcastAddress, ipAddress);
                return validationErrors;
            }

            // ipAddress is the subnet addr if:
            // (SubnetMask & IPAddress) == IPAddress
            byte[] networkAddressBytes = new byte[NumberOfIPAddressParts];
            for (int i = 0; i < NumberOfIPAddressParts; i++)
            {
                networkAddressBytes[i] = (byte)(subnetMaskBytes[i] & ipAddressBytes[i]);
            }

            matchesSubnetExactly = false;

            for (int i = 0; i < NumberOfIPAddressParts; i++)
            {
                if (ipAddressBytes[i] != networkAddressBytes[i])
                {
                    matchesSubnetExactly = true;
                    break;
                }
            }

            if (!matchesSubnetExactly)
            {
                validationErrors =  String.Format(Resources.IdIPAddressMustNotBeTheNetworkAddress, ipAddress);
                return validationErrors;
            }
           
            return validationErrors;
        }
    }
}
