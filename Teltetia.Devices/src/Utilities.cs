using System;
using System.Net;

namespace Teltetia.Devices
{
    /// <summary>
    /// This object contains various utilities that simplify management of devices.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// This method parses the specified IP address representative of a string, attempting to create a new
        /// IPAddress object from the attempted conversion.  If the string does not correspond to an acceptable IP address representation, return
        /// a blank IP address.
        /// </summary>
        /// <param name="ipAddressString">The string of an IP address from which to attempt a conversion.</param>
        /// <returns>An IPAddress object representative of the specified string, or a blank IPAddress, if the string does not
        /// represent an IP address.
        /// </returns>
        public static IPAddress ParseIPAddress(string ipAddressString)
        {
            // A null start lets the finally block tell a parse that threw apart from one that
            // produced an address.
            IPAddress address = null;
            try
            {
                address = IPAddress.Parse(ipAddressString);
            }
            catch (ArgumentNullException)
            {
            }
            catch (FormatException)
            {
            }
            finally
            {
                if (address == null)
                {
                    address = new IPAddress(new byte[4]);
                }
            }

            return address;
        }
    }
}
