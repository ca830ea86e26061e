/*
 * Links a recorded announcement event to one zone it plays in. The event reference and the zone
 * are separate, freely settable fields.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class RecordedAnnouncementEventZone : BaseEntity
    {
        private RecordedAnnouncementEvent mRecordedAnnouncementEvent;
        private Zone mZone;

        public RecordedAnnouncementEvent RecordedAnnouncementEvent
        {
            get { return mRecordedAnnouncementEvent; }
            set { mRecordedAnnouncementEvent = value; }
        }

        public Zone Zone
        {
            get { return mZone; }
            set { mZone = value; }
        }

        public RecordedAnnouncementEventZone()
        {
            // Nothing to do here.
        }

        /// <summary>
        /// Sets only the zone. RecordedAnnouncementEvent stays null until the caller assigns it.
        /// </summary>
        public RecordedAnnouncementEventZone(Zone zone)
        {
            mZone = zone;
        }
    }
}
