/*
 * Event signature that passes the sender and a device's DeviceTypeId.
 */
using Teltetia.Devices;

namespace Teltetia.Network.NetworkActions
{
    public delegate void DeviceOnlineHandler(object sender, DeviceTypeId device);
}
