/*
 * Copies an LSI16e indicator assignment: first the indicator channel, then the assigned device
 * list. The list is rebuilt so the target holds newly created devices instead of references to the
 * source's devices.
 */
using Teltetia.Core;
using Teltetia.BusinessLayer.Factories;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyLSI16eIndicatorAssignment : CopyBaseEntity<LSI16eIndicatorAssignment>
    {
        public CopyLSI16eIndicatorAssignment()
            : base()
        {
        }

        public override void Copy(LSI16eIndicatorAssignment source, LSI16eIndicatorAssignment target)
        {
            target.IndicatorChannel = source.IndicatorChannel;
            // Clearing first means the target ends with exactly the source's entries, in source
            // order, with no entries left over from before.
            target.AssignedDevices.Clear();

            // Each new device is created by DeviceFactory from the source device's type id and
            // then cast to GPIO1, so every assigned device's type id must produce a GPIO1. The
            // entry's Order is kept.
            foreach (DeviceIndicatedByAnLSI16eIndicator indicatedDevice in source.AssignedDevices)
            {
                // DeviceIndicatedByAnLSI16eIndicator contains a device reference; we need a copy of that.
                GPIO1 newDevice = (GPIO1)DeviceFactory.CreateDevice(indicatedDevice.Device.GetDeviceTypeId(), false, false, false, false);
                
                // Copy the assigned element into a new object.
                target.AssignedDevices.Add(new DeviceIndicatedByAnLSI16eIndicator(indicatedDevice.Order, newDevice));
            }
        }
    }
}
