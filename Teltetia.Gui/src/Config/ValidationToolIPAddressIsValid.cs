using System.Net;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationToolIPAddressIsValid
    {
        // "If the first octet of an IP address is 0, it is part of a broadcast address." 
        private const int IPADDRESS_FIRSTBYTE_MIN = 1;
        /// <summary>
        /// Any first byte of 224 or above fails the range test, for example 230.1.1.1.
        /// </summary>
        private const int IPADDRESS_FIRSTBYTE_MAX = 223;
        private const int LOOPBACK_ADDRESS_FIRSTBYTE = 127;
        public static string Validate(IPAddress ipAddress)
        {
            string validationErrors = null;

            if (ipAddress != null)
            {
                if (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    if (ipAddress.Equals(IPAddress.Any))
                    {
                        validationErrors = string.Format(Resources.IdIPAddressMustNotBeBlank, ipAddress);
                    }
                    else
                    {
                        byte[] IPAddrs = ipAddress.GetAddressBytes();
                        if (IPAddrs[0] < IPADDRESS_FIRSTBYTE_MIN || IPAddrs[0] > IPADDRESS_FIRSTBYTE_MAX)
                        {
                            validationErrors = string.Format(Resources.IdIPAddressFirstByteInvalid, ipAddress,
                                IPADDRESS_FIRSTBYTE_MIN, IPADDRESS_FIRSTBYTE_MAX);
                        }
                        else if (IPAddrs[0] == LOOPBACK_ADDRESS_FIRSTBYTE)
                        {
                            validationErrors = string.Format(Resources.IdIPAddressMustNotBeALoopbackAddress, ipAddress, LOOPBACK_ADDRESS_FIRSTBYTE);
                        }
                    }
                }
                else
                {
                    validationErrors = string.Format(Resources.IdIPAddressMustBeIPv4, ipAddress);
                }
            }
            else
            {
                validationErrors = Resources.IdIPAddressIsNull;
            }

            return validationErrors;
        }
    }
}
