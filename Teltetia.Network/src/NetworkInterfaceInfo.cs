namespace Teltetia.Network
{
    using System;

    /// <summary>
    /// One network interface of this machine, as listed by NetworkDevice.GetList: its name,
    /// description, hardware and IP address, and the device that sends and receives on it.
    /// </summary>
    public class NetworkInterfaceInfo
    {
        private NetworkDevice _device;
        private string _name;
        private string _description;
        private byte[] _macAddress;
        private string _ipAddress;

        internal NetworkInterfaceInfo(NetworkDevice device, string name, string description, byte[] macAddress, string ipAddress)
        {
            _device = device;
            _name = name;
            _description = description;
            _macAddress = macAddress;
            _ipAddress = ipAddress;
        }

        public NetworkDevice Device
        {
            get { return _device; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// The hardware address as text, for example "00:1A:2B:3C:4D:5E".
        /// </summary>
        public string MACAddress
        {
            get { return Teltetia.Network.NetworkInterface.MACAddress.ToString(_macAddress); }
        }

        public byte[] MACAddressAsBytes
        {
            get { return _macAddress; }
        }

        /// <summary>
        /// The first IPv4 address of the interface, or an empty string when it has none.
        /// </summary>
        public string IPAddress
        {
            get { return _ipAddress; }
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
