/*
 * A logic-input entity that adds an action mode and byte-range settings to BaseControlInput. The
 * constructors only pass the input event type, and optionally a logic event, on to the base.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
    [Serializable]
    public class DeviceControlInput : BaseControlInput
    {
        private ControlInputModes inputActionType;

        /// <summary>
        /// Defaults span the whole byte range: step 1, range 0 to 255, and thresholds from 0 (the
        /// field default) to 255. The setters accept any byte and do not keep each minimum at or
        /// below its maximum.
        /// </summary>
        private byte stepSize = 1;
        private byte rangeMin = 0;
        private byte rangeMax = 255;
        private byte thresholdLow;
        private byte thresholdHigh = 255;

        public ControlInputModes InputActionType
        {
            get { return inputActionType; }
            set { inputActionType = value; }
        }

        public byte StepSize
        {
            get { return stepSize; }
            set { stepSize = value; }
        }

        public byte RangeMin
        {
            get { return rangeMin; }
            set { rangeMin = value; }
        }

        public byte RangeMax
        {
            get { return rangeMax; }
            set { rangeMax = value; }
        }

        public byte ThresholdLow
        {
            get { return thresholdLow; }
            set { thresholdLow = value; }
        }

        public byte ThresholdHigh
        {
            get { return thresholdHigh; }
            set { thresholdHigh = value; }
        }

        /// <summary>
        /// With no argument, the input starts with the None logic event type.
        /// </summary>
        public DeviceControlInput()
            : base(LogicInputEventType.None)
        {
        }

        public DeviceControlInput(LogicInputEventType inputEventType)
            : base(inputEventType)
        {
        }

        public DeviceControlInput(LogicInputEventType inputEventType, LogicEventBase logicEvent)
            : base(inputEventType, logicEvent)
        {
        }
    }
}
