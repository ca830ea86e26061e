using Teltetia.Devices;

namespace Teltetia.Network.IP
    {
    /// <summary>
    /// A delegate for when an IP address is being assigned to the wrong type of device
    /// </summary>
    public delegate void IPAddressDeviceMismatchHandler(object src, IPAddressDeviceMismatchEventArgs e);
    }
