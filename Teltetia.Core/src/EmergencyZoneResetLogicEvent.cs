using System;

using Teltetia.Resource;
using Teltetia.Framework;

using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Defines a Zone Alarm Reset logic event.
    /// </summary>
    [Serializable]
    public class EmergencyZoneResetLogicEvent : LogicEventBase
    {
        /// <summary>
        /// May be null, for example after Initialise; ToString then falls back to the resource
        /// "none" text.
        /// </summary>
        private EmergencyZone emergencyZone;

        /// <summary>
        /// Constructs a new Zone Alarm Reset logic event.
        /// </summary>
        /// <param name="emergencyZone">The emergency zone triggered the event.</param>
        public EmergencyZoneResetLogicEvent(EmergencyZone emergencyZone)
        {
            this.emergencyZone = emergencyZone;
        }

        #region Public Properties

        /// <summary>
        /// Gets or Sets the emergency zone.
        /// </summary>
        public EmergencyZone EmergencyZone
        {
            get { return emergencyZone; }
            set { emergencyZone = value; }
        }

        #endregion

        /// <summary>
        /// Implements the IInitialise.Initialise() method.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();

            // Clears the reference so a reused event does not report a previous zone.
            emergencyZone = null;
        }

        /// <summary>
        /// Returns a string representation of the emergency zone reset event object.
        /// </summary>
        /// <returns>A string representation of the emergency zone reset event object.</returns>
        public override string ToString()
        {
            if (emergencyZone != null)
            {
                return (emergencyZone.ToString());
            }

            return (Resources.IdNone);
        }
    }
}
