/*
 * Copies an IM16G input by handing the digital-input settings to a CopyDigitalControlInput and
 * then adding the IM16G-specific option module. A static overload fills an IM16G input from a
 * DeviceControlInput through the same helper.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyIM16GInput : CopyDeviceEntity<IM16GInput>
    {
        private CopyDigitalControlInput copyDigitalControlInput;

        public CopyIM16GInput() : base()
        {
            copyDigitalControlInput = new CopyDigitalControlInput();
        }

        public override void Copy(IM16GInput source, IM16GInput target, HardwareDevice hardwareDevice)
        {
            copyDigitalControlInput.Copy(source, target, hardwareDevice);
            target.OptionModule = source.OptionModule;
        }

        public static void Copy(DeviceControlInput source, IM16GInput target)
        {
            // The upcast selects CopyDigitalControlInput's static DeviceControlInput overload.
            // OptionModule is not touched on this path.
            DigitalControlInput newTarget = target;
            CopyDigitalControlInput.Copy(source, newTarget);
        }

    }
}
