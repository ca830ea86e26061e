/*
 * Copies control input settings. The override copies one DeviceControlInput to another and
 * attaches it to the given hardware device. The static Copy converts a DigitalControlInput from
 * the device layer into a DeviceControlInput, turning its active logic state into an input mode.
 * Both give the target its own copy of the source's logic event through CopyLogicEvent.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    //===================================================================================================
    public class CopyDeviceControlInput : CopyDeviceEntity<DeviceControlInput>
    {
        // Override the Copy method.
        public override void Copy(DeviceControlInput source, DeviceControlInput target, HardwareDevice hardwareDevice)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            target.ChannelNumber = source.ChannelNumber;
            target.InputActionType = source.InputActionType;
            target.StepSize = source.StepSize;
            target.RangeMin = source.RangeMin;
            target.RangeMax = source.RangeMax;
            target.ThresholdLow = source.ThresholdLow;
            target.ThresholdHigh = source.ThresholdHigh;
            target.HardwareDevice = hardwareDevice;

            // The target receives a new event copy made for the source's event type, rather than
            // the source's event object.
            target.AssignEvent(source.LogicEventType, CopyLogicEvent.CreateCopy(source.LogicEventType, source.LogicEvent));
        }

        /// <summary>
        /// Sets only name, description, input mode and logic event. Channel number, ranges,
        /// thresholds and hardware device keep whatever the target already holds.
        /// </summary>
        public static void Copy(DigitalControlInput source, DeviceControlInput target)
        {
            target.Name = source.Name;
            target.Description = source.Description;

            if (source.ActiveState == DigitalControlInputActiveLogicStates.High)
            {
                target.InputActionType = ControlInputModes.BistableActiveHigh;
            }
            else if (source.ActiveState == DigitalControlInputActiveLogicStates.Low)
            {
                target.InputActionType = ControlInputModes.BistableActiveLow;
            }
            else if (source.ActiveState == DigitalControlInputActiveLogicStates.ToggleHigh)
            {
                // A toggle state with a contact-closure logic level sets no mode, so the target's
                // previous InputActionType remains. The same is true for any active state not
                // matched by the four branches.
                if (source.LogicLevel != DigitalControlInputThresholdLevels.ContactClosure)
                {
                    target.InputActionType = ControlInputModes.ToggleActiveHigh;
                }
            }
            else if (source.ActiveState == DigitalControlInputActiveLogicStates.ToggleLow)
            {
                if (source.LogicLevel != DigitalControlInputThresholdLevels.ContactClosure)
                {
                    target.InputActionType = ControlInputModes.ToggleActiveLow;
                }
            }

            target.AssignEvent(source.LogicEventType, CopyLogicEvent.CreateCopy(source.LogicEventType, source.LogicEvent));
        }

    } // END class -----------------------------------------------------------------------------------

} // END namespace -------------------------------------------------------------------------------
