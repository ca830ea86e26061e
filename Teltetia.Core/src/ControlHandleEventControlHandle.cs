namespace Teltetia.Core
{
    using System;

    /// <summary>
    /// Defines a control handle event.
    /// </summary>
    [Serializable]
    public class ControlHandleEventControlHandle : BaseEntity
    {
        /// <summary>
        /// The control handle event.
        /// </summary>
        private ControlHandleEvent controlHandleEvent;

        /// <summary>
        /// The control handle that is output by an event.
        /// </summary>
        private ControlHandle controlHandle;

        /// <summary>
        /// Gets or sets the control handle event.
        /// </summary>
        public ControlHandleEvent ControlHandleEvent
        {
            get { return this.controlHandleEvent; }
            set { this.controlHandleEvent = value; }
        }

        /// <summary>
        /// Gets or sets the control handle.
        /// </summary>
        public ControlHandle ControlHandle
        {
            get { return this.controlHandle; }
            set { this.controlHandle = value; }
        }

        /// <summary>
        /// Initializes a new instance of the ControlHandleEventControlHandle class.
        /// </summary>
        /// <remarks>
        /// Needed for serialization.
        /// </remarks>
        public ControlHandleEventControlHandle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ControlHandleEventControlHandle class.
        /// </summary>
        /// <param name="controlHandle">
        /// The control handle.
        /// </param>
        public ControlHandleEventControlHandle(ControlHandle controlHandle)
        {
            this.controlHandle = controlHandle;
        }
    }
}
