using Teltetia.Devices;

namespace Teltetia.Network.Services
{
    // This is for handling events that are for specific devices, not a whole network.
    public delegate void DeviceEventHandler(byte world, DeviceTypeId device);
}
