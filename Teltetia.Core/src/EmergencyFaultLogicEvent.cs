using System;

using Teltetia.Resource;
using Teltetia.Framework;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Defines an Emergency Fault logic event.
    /// </summary>
    [Serializable]
    public class EmergencyFaultLogicEvent : LogicEventBase
    {
        /// <summary>
        /// Set from the constructor; Initialise returns it to Unknown rather than leaving the
        /// previous fault.
        /// </summary>
        private EmergencyFaultTypes faultType;

        /// <summary>
        /// Constructs a new Emergency Fault logic event.
        /// </summary>
        public EmergencyFaultLogicEvent(EmergencyFaultTypes faultType)
        {
            this.faultType = faultType;
        }

        #region Public Properties

        /// <summary>
        /// Gets or Sets the fault type.
        /// </summary>
        public EmergencyFaultTypes FaultType
        {
            get { return faultType; }
            set { faultType = value; }
        }

        #endregion

        /// <summary>
        /// Implements the IInitialise.Initialise() method.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();

            faultType = EmergencyFaultTypes.None;
        }

        /// <summary>
        /// Returns a string representation of the emergency fault event object.
        /// </summary>
        /// <returns>A string representation of the emergency fault event object.</returns>
        public override string ToString()
        {
            // Text comes from the enum helper, so Unknown after Initialise still yields a readable
            // string.
            return (EnumHelper.GetText(faultType));

        }
    }
}
