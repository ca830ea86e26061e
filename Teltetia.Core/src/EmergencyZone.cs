/*
 * Extends BaseZone with an emergency state and a phased delay setting, and builds its display text
 * from the id and the name.
 */
using System;

namespace Teltetia.Core
{
    /// <summary>
    /// A zone used for evacuation, defaulting to the Announce state with no phased delay.
    /// </summary>
    [Serializable]
    public class EmergencyZone : BaseZone
    {
        private Teltetia.Devices.EmergencyZoneStates defaultEmergencyState = Teltetia.Devices.EmergencyZoneStates.Announce;
        private UInt16 phasedEvacDelay = 0;

        public Teltetia.Devices.EmergencyZoneStates DefaultEmergencyState
        {
            get { return defaultEmergencyState; }
            set { defaultEmergencyState = value; }
        }

        public UInt16 PhasedEvacDelay
        {
            get { return phasedEvacDelay; }
            set { phasedEvacDelay = value; }
        }

        public EmergencyZone() : base()
        {
        }

        public override string ToString()
        {
            // Positive ids are padded to at least three digits: Id 7 gives "007 - Name", and Id
            // 1234 gives "1234 - Name". An id of zero or below shows the name alone.
            if (Id > 0)
            {
                return String.Format("{0} - {1}", Id.ToString("000"), Name);
            }
            else
            {
                return Name;
            }
        }
    }
}
