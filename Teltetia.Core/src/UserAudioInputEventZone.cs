/*
 * Links a user audio input event to one zone it routes to. ToString shows the zone's name, which
 * lets a list of these links display zone names.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class UserAudioInputEventZone : UniverseEntity
    {
        private UserAudioInputEvent userAudioInputEvent;
        private Zone zone;

        public UserAudioInputEvent UserAudioInputEvent
        {
            get { return userAudioInputEvent; }
            set { userAudioInputEvent = value; }
        }

        public Zone Zone
        {
            get { return zone; }
            set { zone = value; }
        }

        public UserAudioInputEventZone()
        {
            // Nothing to do here.
        }

        /// <summary>
        /// Sets only the zone. UserAudioInputEvent stays null until it is assigned.
        /// </summary>
        public UserAudioInputEventZone(Zone zone)
        {
            this.zone = zone;
        }

        /// <summary>
        /// Zone must be set, because its Name is read directly.
        /// </summary>
        public override string ToString()
        {
            return zone.Name;
        }
    }
}
