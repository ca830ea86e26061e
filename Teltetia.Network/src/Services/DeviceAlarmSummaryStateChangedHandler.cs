/*
 * Callback that receives alarm event arguments when a device's alarm summary changes.
 */
namespace Teltetia.Network.Services
{
    public delegate void DeviceAlarmSummaryStateChangedHandler(AlarmEventArgs a);
}
