/*
 * A device output channel that can be bound to a logic event and builds its own display text. The
 * logic event and its type can be read from outside but change only through the constructors or
 * AssignEvent, which set them together. Initialise passes the call on to the bound event, and
 * GetLogicEvent returns that event cast to a requested subtype.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
    [Serializable]
    public class DeviceControlOutput : DeviceEntity
    {
        private byte channelNumber;
        private String description;
        private ControlOutputType outputType;

        private ControlOutputActionType outputActionType;
        private Int16 pulseTime;

        /// <summary>
        /// Stays None until a constructor or AssignEvent supplies a type.
        /// </summary>
        private LogicOutputEventType logicEventType = LogicOutputEventType.None;
        private Int32 foreignKey;

        private LogicEventBase logicEvent;
        public LogicEventBase LogicEvent
        {
            get { return logicEvent; }
        }

        public Int32 ForeignKey
        {
            get { return foreignKey; }
            set { foreignKey = value; }
        }

        public LogicOutputEventType LogicEventType
        {
            get { return logicEventType; }
        }

        public byte ChannelNumber
        {
            get { return channelNumber; }
            set { channelNumber = value; }
        }

        public String Description
        {
            get { return description; }
            set { description = value; }
        }

        public Int16 PulseTime
        {
            get { return pulseTime; }
            set { pulseTime = value; }
        }

        public ControlOutputType OutputType
        {
            get { return outputType; }
            set { outputType = value; }
        }

        public ControlOutputActionType OutputActionType
        {
            get { return outputActionType; }
            set { outputActionType = value; }
        }

        public DeviceControlOutput()
        {
        }

        public DeviceControlOutput(LogicOutputEventType outputEventType)
        {
            this.logicEventType = outputEventType;
        }

        public DeviceControlOutput(LogicOutputEventType outputEventType, LogicEventBase logicEvent)
        {
            this.logicEventType = outputEventType;
            this.logicEvent = logicEvent;
        }

        /// <summary>
        /// Replaces the type and the event in one call so the two stay paired. Passing a null event
        /// makes Initialise do nothing and GetLogicEvent return null.
        /// </summary>
        public void AssignEvent(LogicOutputEventType eventType, LogicEventBase logicEvent)
        {
            logicEventType = eventType;
            this.logicEvent = logicEvent;
        }

        /// <summary>
        /// Uses as, so it returns null both when no event is bound and when the bound event is not
        /// a T.
        /// </summary>
        public T GetLogicEvent<T>() where T : LogicEventBase
        {
            return logicEvent as T;
        }


        /// <summary>
        /// Skips the call when no event is bound; subclasses can override this method.
        /// </summary>
        virtual public void Initialise()
        {
            if (logicEvent != null)
            {
                logicEvent.Initialise();
            }
        }

        public override string ToString()
        {
            // Only Digital outputs get the digital label; every other output type is shown with
            // the relay label, as in "Out1 - <relay label> - Lobby".
            if (this.outputType == ControlOutputType.Digital)
            {
                return String.Format("{0} - {1} - {2}", this.Name, Teltetia.Resource.Resources.IdDigital, this.Description);
            }
            else
            {
                return String.Format("{0} - {1} - {2}", this.Name, Teltetia.Resource.Resources.IdRelay, this.Description);
            }
        }
    }
}
