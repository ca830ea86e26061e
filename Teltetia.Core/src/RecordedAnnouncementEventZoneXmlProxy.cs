/*
 * Saves an announcement zone as its byte zone id and can rebuild a live zone link from a world. A
 * missing zone is saved as id 0, and id 0 matches a live link that has no zone.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class RecordedAnnouncementEventZoneXmlProxy
    {
        private byte mZone;

        public byte Zone
        {
            get { return mZone; }
            set { mZone = value; }
        }

        public RecordedAnnouncementEventZoneXmlProxy()
        {
            // Nothing to do here.
        }

        /// <summary>
        /// raez must not be null. Example: a link to zone 5 saves 5, and a link with no zone saves
        /// 0.
        /// </summary>
        public RecordedAnnouncementEventZoneXmlProxy(RecordedAnnouncementEventZone raez)
        {
            if (raez.Zone != null)
                Zone = raez.Zone.Id;
            else
                Zone = 0;
        }

        public bool IsTheSameAs(RecordedAnnouncementEventZone raez)
        {
            if (raez.Zone != null)
            {
                if (Zone != raez.Zone.Id)
                    return false;
            }
            else
            {
                if (Zone != 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Looks the saved id up in the given world. The returned link has no event set, so the
        /// caller must attach it.
        /// </summary>
        public RecordedAnnouncementEventZone GenerateRealObject(World world)
        {
            return new RecordedAnnouncementEventZone(world.FindZoneById(Zone));
        }
    }
}
