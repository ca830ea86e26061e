/*
 * Like the ID-based state change, but names the device by its type and MAC address.
 */
using Teltetia.Devices;

namespace Teltetia.Network.Services
{
    public delegate void DeviceWithoutIdNetworkStateChangedHandler(byte world, DeviceType deviceType, byte[] macAddress, bool isOnline);
}
