using System;
using System.Net;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationToolIPAddressAndSubnetMaskAndGatewayAreValid
    {
        public static string Validate(IPAddress ipAddress, IPAddress subnetMask, IPAddress gateway)
        {
            string validationErrors = null;

            // check if the ipAddress & subnet mask combination are valid
            validationErrors = ValidationToolIPAddressAndSubnetMaskAreValid.Validate(ipAddress, subnetMask);
            if (validationErrors != null)
            {
                return validationErrors;
            }

            // check if the gateway is on the same subnet as the ip address
            // if gateway is not 0.0.0.0
            if (!gateway.Equals(IPAddress.Any))
            {
                // The gateway goes through the same address checks. Any error is prefixed with the
                // word for gateway so the user can tell which field failed.
                validationErrors = ValidationToolIPAddressAndSubnetMaskAreValid.Validate(gateway, subnetMask);
                if (validationErrors != null)
                {
                    return String.Format("{0} {1}", Resources.IdGateway, validationErrors);
                }

                // check if they're the same address
                if (ipAddress.Equals(gateway))
                {
                    validationErrors = String.Format(Resources.IdIPAddressCannotBeItsOwnGateway, ipAddress);
                    return validationErrors;
                }

                // check it's reachable using the ipaddress and the submask
                if (!ValidationToolIPAddressIsOnSubnet.Validate(gateway, ipAddress, subnetMask))
                {
                    validationErrors = String.Format(Resources.IdGatewayMustFallOnSubnet, gateway, ipAddress);
                    return validationErrors;
                }
            }

            return validationErrors;
        }
    }
}
