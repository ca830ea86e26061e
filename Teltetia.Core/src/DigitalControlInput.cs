using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Defines a control input which can be assigned to specific device types.
    /// This control can only be assigned to a device channel that has digital
    /// control capabilities (such as a network audio subscriber/publisher).
    /// </summary>
    [Serializable]
    public class DigitalControlInput : BaseControlInput
    {
        /// <summary>
        /// Both values start at their enum defaults.
        /// </summary>
        private DigitalControlInputThresholdLevels logicLevel;
        private DigitalControlInputActiveLogicStates activeState;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DigitalControlInput()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets the digital logic level.
        /// </summary>
        public DigitalControlInputThresholdLevels LogicLevel
        {
            get { return logicLevel; }
            set { logicLevel = value; }
        }

        /// <summary>
        /// Gets or sets the digital logic's active state.
        /// </summary>
        public DigitalControlInputActiveLogicStates ActiveState
        {
            get { return activeState; }
            set { activeState = value; }
        }
    }
}
