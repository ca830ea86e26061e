/*
 * Defines a schedule event whose type is fixed to Background. It carries its own list of
 * source-zone assignments, which the constructor creates empty so entries can be added without a
 * null check.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
    [Serializable]
    public class BackgroundEvent : ScheduleEvent
    {
        private BaseList<BackgroundEventSourceZone> zones;

        public BaseList<BackgroundEventSourceZone> BackgroundZoneAssignmentList
        {
            get { return zones; }
            set { zones = value; }
        }

        public BackgroundEvent()
            : base()
        {
            EventType = ScheduleEventType.Background;
            zones = new BaseList<BackgroundEventSourceZone>();
        }
    }
}
