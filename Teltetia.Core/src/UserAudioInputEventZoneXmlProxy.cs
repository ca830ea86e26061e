/*
 * Saves a user-input zone as its byte id and checks it against a live link. A missing zone is
 * saved as 0, and 0 matches a link that has no zone.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class UserAudioInputEventZoneXmlProxy
    {
        private byte zone;

        public UserAudioInputEventZoneXmlProxy()
        {
            // Nothing to do here.
        }

        /// <summary>
        /// uaiez must not be null. A link to zone 4 saves 4, and one with no zone saves 0.
        /// </summary>
        public UserAudioInputEventZoneXmlProxy(UserAudioInputEventZone uaiez)
        {
            if (uaiez.Zone != null)
                Zone = uaiez.Zone.Id;
            else
                Zone = 0;
        }

        public byte Zone
        {
            get { return zone; }
            set { zone = value; }
        }

        /// <summary>
        /// Example: a saved 4 matches a live zone whose Id is 4, while a saved 0 matches only a
        /// link that has no zone.
        /// </summary>
        public bool IsTheSameAs(UserAudioInputEventZone uaiez)
        {
            if (uaiez.Zone != null)
            {
                if (Zone != uaiez.Zone.Id)
                    return false;
            }
            else
            {
                if (Zone != 0)
                    return false;
            }
            return true;
        }
    }
}
