/*
 * Callback that receives DeviceStatusEventArgs when a device's status updates.
 */
namespace Teltetia.Network.Services
{
    public delegate void DeviceStatusUpdatedHandler(DeviceStatusEventArgs e);
}
