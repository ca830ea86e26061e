/*
 * Copies a control output's name, description, channel number, action type, output type and pulse
 * time onto another output, attaches it to the given hardware device, and gives it its own copy of
 * the logic event.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    //===================================================================================================
    public class CopyDeviceControlOutput : CopyDeviceEntity<DeviceControlOutput>
    {
        // Override the Copy method.
        public override void Copy(DeviceControlOutput source, DeviceControlOutput target, HardwareDevice hardwareDevice)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            target.ChannelNumber = source.ChannelNumber;
            target.OutputActionType = source.OutputActionType;
            target.OutputType = source.OutputType;
            target.PulseTime = source.PulseTime;
            // The owner comes from the parameter, so a copied output belongs to the device it is
            // pasted into.
            target.HardwareDevice = hardwareDevice;

            // CopyLogicEvent creates a new event copy for the source's event type, which is then
            // assigned to the target.
            target.AssignEvent(source.LogicEventType, CopyLogicEvent.CreateCopy(source.LogicEventType, source.LogicEvent));
        }

    } // END class -----------------------------------------------------------------------------------

} // END namespace -------------------------------------------------------------------------------
