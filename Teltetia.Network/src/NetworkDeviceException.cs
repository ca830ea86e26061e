namespace Teltetia.Network
{
    using System;

    /// <summary>
    /// Raised by NetworkDevice when the network interface cannot be opened, read or written.
    /// </summary>
    public class NetworkDeviceException : Exception
    {
        public NetworkDeviceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
