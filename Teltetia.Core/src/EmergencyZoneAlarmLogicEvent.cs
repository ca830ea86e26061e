using System;

using Teltetia.Resource;
using Teltetia.Framework;

using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Defines a Zone Alarm logic event.
    /// </summary>
    [Serializable]
    public class EmergencyZoneAlarmLogicEvent : LogicEventBase
    {
        /// <summary>
        /// Either field may be null, for example after Initialise, and ToString handles every
        /// combination.
        /// </summary>
        private EmergencyZone emergencyZone;
        private EmergencyMessage emergencyMessage;

        /// <summary>
        /// Constructs a new Zone Alarm logic event.
        /// </summary>
        /// <param name="emergencyZone">The emergency zone triggered the event.</param>
        /// <param name="emergencyMessage">The emergency message played.</param>
        public EmergencyZoneAlarmLogicEvent(EmergencyZone emergencyZone, EmergencyMessage emergencyMessage)
        {
            this.emergencyZone = emergencyZone;
            this.emergencyMessage = emergencyMessage;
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

        /// <summary>
        /// Gets or Sets the emergency message.
        /// </summary>
        public EmergencyMessage EmergencyMessage
        {
            get { return emergencyMessage; }
            set { emergencyMessage = value; }
        }

        #endregion

        /// <summary>
        /// Implements the IInitialise.Initialise() method.
        /// </summary>
        public override void Initialise()
        {
            // The base state is reset first, then both references are cleared so a reused event
            // holds no stale zone or message.
            base.Initialise();

            emergencyMessage = null;
            emergencyZone = null;
        }

        /// <summary>
        /// Returns a string representation of the zone alarm event object.
        /// </summary>
        /// <returns>A string representation of the zone alarm event object.</returns>
        public override string ToString()
        {
            // The zone must be present for anything but the resource "none" text; a message with
            // no zone is never shown.
            if (emergencyZone != null)
            {
                if (emergencyMessage != null)
                {
                    // Only the message name is used, while the zone supplies its own ToString.
                    return (string.Format("{0}; {1}", emergencyZone, emergencyMessage.Name));
                }
                else
                {
                    return (emergencyZone.ToString());
                }
            }

            return (Resources.IdNone);
        }
    }
}
