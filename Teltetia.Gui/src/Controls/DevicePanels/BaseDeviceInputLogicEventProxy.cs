using System;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{

    /// <summary>
    /// Class to represent a control input in the grid control.
    /// </summary>
    [Serializable]
    public abstract class BaseDeviceInputLogicEventProxy
    {
        #region Private Members

        /// <summary>
        /// Holds the live device input; the proxy's own fields are an editable copy that goes back
        /// into it through Rebuild.
        /// </summary>
        protected BaseControlInput baseControlInput;
        private LogicInputEventType inputEventType;
        private LogicEventBase inputEventValue;
        private ushort channelNumber;
        private string name;
        private string description;
        /// <summary>
        /// Both thresholds are bytes, so each stays within 0 to 255.
        /// </summary>
        private byte thresholdLow = 0;
        private byte thresholdHigh;
        private ControlInputTypeItem inputActionType;
        /// <summary>
        /// Declared abstract, so every subclass must supply it, even though nothing in this class
        /// calls it.
        /// </summary>
        protected abstract void PrepareForEditing();
        #endregion Private Members

        /// <summary>
        /// Constructor
        /// </summary>
        public BaseDeviceInputLogicEventProxy(BaseControlInput baseControlInput)
        {
            this.baseControlInput = baseControlInput;
        }

        /// <summary>
        /// The channel number associated with the input.
        /// </summary>
        public ushort ChannelNumber
        {
            get { return this.channelNumber; }
            set { this.channelNumber = value; }
        }

        /// <summary>
        /// The name of the input
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// The description of the input.
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// The input action type; edge or level triggered.
        /// </summary>
        public ControlInputTypeItem InputActionType
        {
            get { return this.inputActionType; }
            set { this.inputActionType = value; }
        }


        /// <summary>
        /// Threshold low; if exceeded triggers alarm.
        /// </summary>
        public byte ThresholdLow
        {
            get { return this.thresholdLow; }
            set { this.thresholdLow = value; }
        }

        /// <summary>
        /// Threshold high; if exceeded triggers alarm.
        /// </summary>
        public byte ThresholdHigh
        {
            get { return this.thresholdHigh; }
            set { this.thresholdHigh = value; }
        }

        /// <summary>
        /// The logic input event type.
        /// </summary>
        public LogicInputEventType InputEventType
        {
            get { return this.inputEventType; }
            set { this.inputEventType = value; }
        }

        /// <summary>
        /// The logic input event value.
        /// </summary>
        public LogicEventBase InputEventValue
        {
            get { return this.inputEventValue; }
            set { this.inputEventValue = value; }
        }

        /// <summary>
        /// The structure to hold deivice input details.
        /// </summary>
        public Teltetia.Core.BaseControlInput BaseControlInput
        {
            get { return this.baseControlInput; }
        }

        /// <summary>
        /// Rebuild the base control input.
        /// </summary>
        protected virtual void Rebuild()
        {
            Rebuild(this.baseControlInput, true);
        }

        /// <summary>
        /// Rebuild the base control input with an option to perform a check and availability
        /// change if the logic event type is a control handle type.
        /// </summary>
        /// <param name="baseControlInput">The base control input to rebuild.</param>
        /// <param name="checkControlHandleAvailability">True to perform a check and availability change,
        /// false otherwise.</param>
        protected virtual void Rebuild(BaseControlInput baseControlInput, 
            bool checkControlHandleAvailability)
        {
            // The old event is read before any field is overwritten; afterwards the old control
            // handle could no longer be released.
            ControlHandleLogicEvent previousHandleEvent = 
                baseControlInput.LogicEvent as ControlHandleLogicEvent;
            if (checkControlHandleAvailability && previousHandleEvent != null)
            {
                // If the input moves away from a control handle, or to a different control handle,
                // the old handle is released back to the device as available.
                if (previousHandleEvent.ControlHandle != null &&
                    (InputEventType != LogicInputEventType.ControlHandle ||
                     ((ControlHandleLogicEvent)this.InputEventValue).ControlHandle != previousHandleEvent.ControlHandle))
                {
                    Manager.ControlHandle.ControlHandleAvailabilityHasChanged(previousHandleEvent.ControlHandle,
                        baseControlInput.HardwareDevice, true);
                }
            }


            baseControlInput.ChannelNumber = this.ChannelNumber;
            baseControlInput.Name = this.Name;
            baseControlInput.Description = this.Description;

            // Must assign the event first
            baseControlInput.AssignEvent(this.InputEventType, this.InputEventValue);

            switch (this.InputEventType)
            {
                case LogicInputEventType.None:
                    baseControlInput.AssignEvent(LogicInputEventType.None, null);
                    break;

                case LogicInputEventType.ControlHandle:

                    if (checkControlHandleAvailability)
                    {
                        // Update any control handle availability counts
                        ControlHandleLogicEvent newHandleEvent =
                            (ControlHandleLogicEvent)this.InputEventValue;
                        // A handle is marked as used whenever it differs from the earlier handle,
                        // including a first assignment with no prior handle.
                        if (newHandleEvent.ControlHandle != null)
                        {
                            if (previousHandleEvent == null ||
                                newHandleEvent.ControlHandle != previousHandleEvent.ControlHandle)
                            {
                                Manager.ControlHandle.ControlHandleAvailabilityHasChanged(newHandleEvent.ControlHandle,
                                    baseControlInput.HardwareDevice, false);
                            }
                        }
                    }

                    break;

                case LogicInputEventType.EmergencyZoneReset:
                    baseControlInput.AssignEvent(LogicInputEventType.EmergencyZoneReset, null);
                    break;

                case LogicInputEventType.SystemMute:
                    baseControlInput.AssignEvent(LogicInputEventType.SystemMute, null);
                    break;
            }
        }

        /// <summary>
        /// Execute the the base control input with the buffered settings.
        /// </summary>
        public virtual void Execute()
        {
            Rebuild();
        }

        /// <summary>
        /// Execute the base control input with the parameter settings.
        /// </summary>
        /// <param name="controlInput">The base control input to rebuild.</param>
        public virtual void Execute(BaseControlInput controlInput)
        {
            // Writes to any given input and skips the handle-availability bookkeeping, so handle
            // counts are left unchanged.
            Rebuild(controlInput, false);
        }

        /// <summary>
        /// Formats the logic event into a readable string
        /// </summary>
        /// <returns>The readable string representation of the logic event.</returns>
        public override string ToString()
        {
            if (this.inputEventValue != null)                    
            {
                return this.inputEventValue.ToString();
            }
            // With no event value, the proxy shows the localized "none" text.
            return Resources.IdNone;
        }
    }
}
