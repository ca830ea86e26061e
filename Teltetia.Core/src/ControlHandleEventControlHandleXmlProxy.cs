namespace Teltetia.Core
{
    using System;

    /// <summary>
    /// Defines the control handle event that is output by an event.
    /// </summary>
    [Serializable]
    public class ControlHandleEventControlHandleXmlProxy
    {
        /// <summary>
        /// The control handle id.
        /// </summary>
        private uint controlHandleId;

        /// <summary>
        /// Initializes a new instance of the ControlHandleEventControlHandleXmlProxy class.
        /// </summary>
        /// <remarks>
        /// There needs to be a empty constructor for seralization.
        /// </remarks>
        public ControlHandleEventControlHandleXmlProxy()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ControlHandleEventControlHandleXmlProxy class.
        /// </summary>
        /// <param name="doech">
        /// The control handle event control handle to serialize from.
        /// </param>
        public ControlHandleEventControlHandleXmlProxy(ControlHandleEventControlHandle doech)
        {
            this.ControlHandleId = doech.ControlHandle.HandleId;
        }

        /// <summary>
        /// Gets or sets the control handle Id.
        /// </summary>
        public uint ControlHandleId
        {
            get { return this.controlHandleId; }
            set { this.controlHandleId = value; }
        }

        /// <summary>
        /// Test whether the control handle event control handle is the same as an entity.
        /// </summary>
        /// <param name="doech">
        /// The control handle event control handle.
        /// </param>
        /// <returns>
        /// True if it is the same, false if it is not.
        /// </returns>
        public bool IsTheSameAs(ControlHandleEventControlHandle doech)
        {
            if (this.ControlHandleId != doech.ControlHandle.HandleId)
            {
                return false;
            }

            return true;
        }
    }
}
