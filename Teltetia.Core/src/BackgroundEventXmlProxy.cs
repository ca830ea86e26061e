/*
 * Gives a BackgroundEvent a form that can be written as XML, and checks whether a stored form
 * still matches a live event. The converting constructor lets the base proxy copy the shared event
 * fields, then wraps each source-zone assignment in its own proxy. IsTheSameAs first uses the base
 * comparison, then compares the two assignment lists.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;

namespace Teltetia.Core
{
    [Serializable]
    public class BackgroundEventXmlProxy : ScheduleEventXmlProxy
    {
        private List<BackgroundEventSourceZoneXmlProxy> backgroundZoneAssignmentList = new List<BackgroundEventSourceZoneXmlProxy>();

        /// <summary>
        /// The parameterless form passes the Background type straight to the base, since there is
        /// no event to read it from.
        /// </summary>
        public BackgroundEventXmlProxy()
            : base(ScheduleEventType.Background)
        {
        }

        public BackgroundEventXmlProxy(BackgroundEvent backgroundEvent)
            : base(backgroundEvent)
        {
            foreach (BackgroundEventSourceZone eventSourceZone in backgroundEvent.BackgroundZoneAssignmentList)
            {
                BackgroundZoneAssignmentList.Add(new BackgroundEventSourceZoneXmlProxy(eventSourceZone));
            }
        }

        public List<BackgroundEventSourceZoneXmlProxy> BackgroundZoneAssignmentList
        {
            get { return backgroundZoneAssignmentList; }
            set { backgroundZoneAssignmentList = value; }
        }

        public override Boolean IsTheSameAs(ScheduleEvent scheduleEvent)
        {
            if (!base.IsTheSameAs(scheduleEvent))
            {
                return false;
            }

            BackgroundEvent backgroundEvent = scheduleEvent as BackgroundEvent;
            if (backgroundEvent == null)
            {
                return false;
            }

            // With equal counts, the loop below ignores order: each proxy entry only needs some
            // matching entry in the event's list, so [A, B] matches [B, A]. A matched event entry
            // stays available, so one event entry can satisfy several proxy entries.
            if (BackgroundZoneAssignmentList.Count != backgroundEvent.BackgroundZoneAssignmentList.Count)
            {
                return false;
            }

            foreach (BackgroundEventSourceZoneXmlProxy proxy in BackgroundZoneAssignmentList)
            {
                Boolean hasMatch = false;
                foreach (BackgroundEventSourceZone bez in backgroundEvent.BackgroundZoneAssignmentList)
                {
                    if (proxy.IsTheSameAs(bez))
                    {
                        hasMatch = true;
                        break;
                    }
                }

                if (!hasMatch)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
