using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Defines an abstract base class which all control inputs are derived from.
    /// </summary>
    [Serializable]
    public abstract class BaseControlInput : DeviceEntity
    {
        private ushort channelNumber;
        private string description;
        private LogicInputEventType logicEventType;
        private LogicEventBase logicEvent;
        /// <summary>
        /// Starts at 0 until it is assigned.
        /// </summary>
        private int foreignKey = 0;

        public int ForeignKey 
        { 
            get { return foreignKey; } 
            set { foreignKey = value; } 
        }

        /// <summary>
        /// LogicEventType and LogicEvent change only through the constructors or AssignEvent, which
        /// sets both together.
        /// </summary>
        public LogicInputEventType LogicEventType => logicEventType;

        public LogicEventBase LogicEvent => logicEvent;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected BaseControlInput()
        {
            // The parameterless constructor starts with no event type and a null event.
            logicEventType = LogicInputEventType.None;
        }

        protected BaseControlInput(LogicInputEventType inputEventType)
        {
            logicEventType = inputEventType;
        }

        protected BaseControlInput(LogicInputEventType inputEventType, LogicEventBase logicEvent)
        {
            logicEventType = inputEventType;
            this.logicEvent = logicEvent;
        }

        /// <summary>
        /// Gets or sets the number of the device input channel that the control input is assigned to.
        /// </summary>
        public ushort ChannelNumber
        {
            get { return channelNumber; }
            set { channelNumber = value; }
        }

        /// <summary>
        /// Gets or sets a description that applies to this control input.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public void AssignEvent(LogicInputEventType eventType, LogicEventBase logicEvent)
        {
            this.logicEventType = eventType;
            this.logicEvent = logicEvent;
        }

        /// <summary>
        /// Returns null when no event is assigned or it is not of type T.
        /// </summary>
        public T GetLogicEvent<T>() where T : LogicEventBase
        {
            return logicEvent as T;
        }

        public void Initialise()
        {
            // Does nothing when no logic event is assigned.
            logicEvent?.Initialise();
        }
    }
}
