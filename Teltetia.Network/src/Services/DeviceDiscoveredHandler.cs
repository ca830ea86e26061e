/*
 * Callback that receives the event arguments of a discovered device.
 */
namespace Teltetia.Network.Services
{
    public delegate void DeviceDiscoveredHandler(DeviceDiscoveredEventArgs e);
}
