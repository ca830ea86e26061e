/*
 * Copies digital control input settings in two ways: between two DigitalControlInput objects,
 * binding the copy to a given hardware device, and from a DeviceControlInput, turning its input
 * mode into an active logic state. Both paths end by giving the target its own logic event, made
 * by CopyLogicEvent.CreateCopy, so source and target do not share an event object.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyDigitalControlInput : CopyDeviceEntity<DigitalControlInput>
    {
        public CopyDigitalControlInput() : base()
        {
        }

        public override void Copy(DigitalControlInput source, DigitalControlInput target, HardwareDevice hardwareDevice)
        {
            target.ChannelNumber = source.ChannelNumber;
            target.Description = source.Description;
            target.LogicLevel = source.LogicLevel;
            target.ActiveState = source.ActiveState;

            target.Name = source.Name;
            // The target is attached to the caller's hardwareDevice rather than the source's, so a
            // copied input can belong to a different device.
            target.HardwareDevice = hardwareDevice;

            // When the source has no event, AssignEvent is still called with the source's event
            // type and null. The target therefore matches the source's event type, and any event
            // it held is replaced.
            if (source.LogicEvent != null)
            {
                LogicEventBase logicEvent = CopyLogicEvent.CreateCopy(source.LogicEventType, source.LogicEvent);
                target.AssignEvent(source.LogicEventType, logicEvent);
            }
            else
                target.AssignEvent(source.LogicEventType, null);
        }

        /// <summary>
        /// Only the name, description, active state and logic event come from the
        /// DeviceControlInput. The target's channel number, logic level and hardware device stay as
        /// they were.
        /// </summary>
        public static void Copy(DeviceControlInput source, DigitalControlInput target)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            if (source.InputActionType == ControlInputModes.ToggleActiveHigh)
                target.ActiveState = DigitalControlInputActiveLogicStates.ToggleHigh;
            else if (source.InputActionType == ControlInputModes.ToggleActiveLow)
                target.ActiveState = DigitalControlInputActiveLogicStates.ToggleLow;
            else if (source.InputActionType == ControlInputModes.BistableActiveHigh)
            {
                // Bistable modes change the active state only when the target's logic level is not
                // HighRange. For example, BistableActiveHigh on a HighRange input leaves
                // ActiveState at its previous value. Modes other than the four tested here also
                // leave it unchanged.
                if (target.LogicLevel != DigitalControlInputThresholdLevels.HighRange)
                    target.ActiveState = DigitalControlInputActiveLogicStates.High;
            }
            else if (source.InputActionType == ControlInputModes.BistableActiveLow)
            {
                if (target.LogicLevel != DigitalControlInputThresholdLevels.HighRange)
                    target.ActiveState = DigitalControlInputActiveLogicStates.Low;
            }

            if (source.LogicEvent != null)
            {
                target.AssignEvent(source.LogicEventType, CopyLogicEvent.CreateCopy(source.LogicEventType, source.LogicEvent));
            }
            else
                target.AssignEvent(source.LogicEventType, null);
        }
    }
}
