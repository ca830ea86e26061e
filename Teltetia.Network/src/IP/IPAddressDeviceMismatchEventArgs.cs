using System;
using System.Net;
using Teltetia.Devices;

namespace Teltetia.Network.IP
{
    /// <summary>
    /// Event data raised when the device found at an IP address reports a different device type
    /// than the one requested, carrying both types so a listener can compare them.
    /// </summary>
    public class IPAddressDeviceMismatchEventArgs : EventArgs
    {
        private DeviceTypeId _actualDevice;
        private IPAddress _ipAddress;
        private DeviceTypeId _specifiedDevice;
        private byte _world;

        /// <summary>
        /// This constructor takes 4 parameters.
        /// </summary>
        /// <param name="world">Takes a byte value of the world.</param>
        /// <param name="ip">Takes a<see cref="IPAddress" /> value of the IP address of the device that returneted the mismatch.</param>
        /// <param name="specifiedDevice">Takes a <see cref="DeviceTypeId" /> device type ID of the IP address the user tried to search for.</param>
        /// <param name="actualDevice">Takes a <see cref="DeviceTypeId" /> device type ID of the device that returned the misatch.</param>
        public IPAddressDeviceMismatchEventArgs(byte world, IPAddress ip, DeviceTypeId specifiedDevice, DeviceTypeId actualDevice)
        {
            // All four values are fixed here; only IPAddress has a public setter, so the other
            // three stay as the caller passed them.
            World = world;
            IPAddress = ip;
            SpecifiedDevice = specifiedDevice;
            ActualDevice = actualDevice;
        }

        /// <summary>
        /// Gets the world ID of the device that returned the misatch.
        /// </summary>
        /// <value>The world ID.</value>
        public byte World
        {
            get { return _world; }
            private set { _world = value; }
        }

        /// <summary>
        /// Gets the IP Address of the device that returned the misatch.
        /// </summary>
        /// <value>The IP Address.</value>
        public IPAddress IPAddress
        {
            get { return _ipAddress; }
            // Unlike the other properties this setter is public, so a handler can replace the
            // address after the event is raised.
            set { _ipAddress = value; }
        }

        /// <summary>
        /// Gets the actual <see cref="DeviceTypeId" /> device ID of the device misatch.
        /// </summary>
        /// <value>The actual device.</value>
        public DeviceTypeId ActualDevice
        {
            get { return _actualDevice; }
            private set { _actualDevice = value; }
        }

        /// <summary>
        /// Gets the specified <see cref="DeviceTypeId" /> device ID the user initially tried to search for.
        /// </summary>
        /// <value>The specified device.</value>
        public DeviceTypeId SpecifiedDevice
        {
            get { return _specifiedDevice; }
            private set { _specifiedDevice = value; }
        }
    }
}
