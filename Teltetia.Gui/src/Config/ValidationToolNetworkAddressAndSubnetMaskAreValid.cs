/*
 * Validates a network address and mask pair, returning the first error or null. After each is
 * checked on its own, the address must have no bits set outside the mask, so it is exactly the
 * network address of its subnet.
 */
using System;
using System.Net;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationToolNetworkAddressAndSubnetMaskAreValid
    {
        private const int NumberOfIPAddressParts = 4;

        public static string Validate(IPAddress networkAddress, IPAddress subnetMask)
        {
            string validationErrors = null;

            validationErrors = ValidationToolIPAddressIsValid.Validate(networkAddress);
            if (validationErrors != null)
            {
                return validationErrors;
            }

            validationErrors = ValidationToolSubnetMaskIsValid.Validate(subnetMask);
            if (validationErrors != null)
            {
                return validationErrors;
            }

            // ipAddress is network addr if:
            // (IPAddress | SubnetMask) == SubnetMask
            bool matchesSubnetExactly = true;
            byte[] ipAddressBytes = networkAddress.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            for (int i = 0; i < NumberOfIPAddressParts; i++)
            {
                if ((ipAddressBytes[i] | subnetMaskBytes[i]) != subnetMaskBytes[i])
                {
                    matchesSubnetExactly = false;
                    break;
                }
            }

            if (!matchesSubnetExactly)
            {
                validationErrors = 
                    String.Format(Resources.IdSubnetMaskMustMatchNetworkAddress, subnetMask, networkAddress);
                return validationErrors;
            }

            return validationErrors;
        }
    }
}
