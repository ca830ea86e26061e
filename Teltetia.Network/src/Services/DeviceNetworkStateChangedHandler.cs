/*
 * Reports a device's world and ID, and whether it is now online.
 */
using Teltetia.Devices;

namespace Teltetia.Network.Services
{
    public delegate void DeviceNetworkStateChangedHandler(byte world, DeviceTypeId device, bool isOnline);
}
