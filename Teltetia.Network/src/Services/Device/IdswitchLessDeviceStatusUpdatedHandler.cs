/*
 * Callback that receives IdSwitchLessDeviceStatusEventArgs when such a device's status updates.
 */
namespace Teltetia.Network.Services.Device
{
    public delegate void IdSwitchLessDeviceStatusUpdatedHandler(IdSwitchLessDeviceStatusEventArgs e);
}
