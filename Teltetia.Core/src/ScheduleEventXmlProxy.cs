/*
 * Holds the schedule fields shared by every event proxy: world id, description, date range, the
 * four active-period flag arrays, enabled, and the days-of-week choice. It copies them from a live
 * event and checks them against one. The XmlInclude list lets XmlSerializer write and read each
 * derived proxy through this base type.
 */
using System;
using System.Xml.Serialization;

using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Each derived proxy must be listed here, or XmlSerializer rejects it when it meets an object
    /// of that type through a base-typed reference.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(BackgroundEventXmlProxy))]
    [XmlInclude(typeof(UserAudioInputEventXmlProxy1Point6))]
    [XmlInclude(typeof(UserAudioInputEventXmlProxy))]
    [XmlInclude(typeof(RecordedAnnouncementEventXmlProxy1Point6))]
    [XmlInclude(typeof(RecordedAnnouncementEventXmlProxy))]
    [XmlInclude(typeof(ControlHandleEventXmlProxy))]
    [XmlInclude(typeof(DigitalSignageEventXmlProxy))]
    public class ScheduleEventXmlProxy
    {
        /// <summary>
        /// Stores the world's Id rather than the world object.
        /// </summary>
        private byte world;
        private ScheduleEventType eventType;
        private string description = string.Empty;
        private DateTime startDate = DateTime.Today;
        private DateTime finishDate = DateTime.Today;
        private bool[] activeMonthsOfYear;
        private bool[] activeWeeksOfMonth;
        private bool[] activeDaysOfWeek;
        private bool[] activeDaysOfMonth;

        /// <summary>
        /// New for 1.6
        /// </summary>
        private bool usingDaysOfWeek = true;
        private bool enabled;

        /// <summary>
        /// New in version 1.1.16 - Added event database unique identifier
        /// </summary>
        private int eventId;

        /// <summary>
        /// Has no setter, so XmlSerializer does not write it. Its value comes from the constructor
        /// that was used.
        /// </summary>
        public ScheduleEventType ScheduleEventType
        {
            get { return eventType; }
        }

        public byte World
        {
            get { return world; }
            set { world = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public DateTime StartDateTime
        {
            get { return startDate; }
            set
            {
                startDate = value;
            }
        }

        public DateTime FinishDateTime
        {
            get { return finishDate; }
            set
            {
                finishDate = value;
            }
        }

        /// <summary>
        /// The setter copies element by element into the existing array, so the length stays fixed,
        /// e.g. 13 slots for months. The incoming array needs at least that many elements, and any
        /// extra ones are ignored. The three setters below work the same way.
        /// </summary>
        public bool[] ActiveMonths
        {
            get { return activeMonthsOfYear; }
            set
            {
                for (int i = 0; i < activeMonthsOfYear.Length; i++)
                    activeMonthsOfYear[i] = value[i];
            }
        }

        public bool[] ActiveWeeks
        {
            get { return activeWeeksOfMonth; }
            set
            {
                for (int i = 0; i < activeWeeksOfMonth.Length; i++)
                    activeWeeksOfMonth[i] = value[i];
            }
        }

        public bool[] ActiveDaysofWeek
        {
            get { return activeDaysOfWeek; }
            set
            {
                for (int i = 0; i < activeDaysOfWeek.Length; i++)
                    activeDaysOfWeek[i] = value[i];
            }
        }

        public bool[] ActiveDaysofMonth
        {
            get { return activeDaysOfMonth; }
            set
            {
                for (int i = 0; i < activeDaysOfMonth.Length; i++)
                    activeDaysOfMonth[i] = value[i];
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// New for 1.6
        /// </summary>
        public bool UsingDaysOfWeek
        {
            get { return usingDaysOfWeek; }
            set { usingDaysOfWeek = value; }
        }

        /// <summary>
        /// New in version 1.1.16 - Stores the database ID for later reference purposes.
        /// </summary>
        public int EventId
        {
            get { return eventId; }
            set { eventId = value; }
        }

        /// <summary>
        /// Sizes the arrays before any setter runs, since the element-wise setters copy into them
        /// and never replace them.
        /// </summary>
        public ScheduleEventXmlProxy()
        {
            // For the UI, add an extra element to reflect the day/month choices
            activeWeeksOfMonth = new bool[10];

            activeMonthsOfYear = new bool[13];

            // For the UI, add an extra element to reflect the day/month choices
            activeDaysOfWeek = new bool[9];

            // 1.2.8 - must have an array of the full month size available
            activeDaysOfMonth = new bool[31];
        }

        /// <summary>
        /// Used by derived parameterless constructors to tag the proxy with its event type after
        /// the arrays exist.
        /// </summary>
        public ScheduleEventXmlProxy(ScheduleEventType eventType)
            : this()
        {
            this.eventType = eventType;
        }

        /// <summary>
        /// Does not chain to this(), so each array is sized from the live event instead of from the
        /// fixed defaults.
        /// </summary>
        public ScheduleEventXmlProxy(ScheduleEvent scheduleEvent)
        {
            World = scheduleEvent.World.Id;
            Description = scheduleEvent.Description;
            StartDateTime = scheduleEvent.StartDate;
            FinishDateTime = scheduleEvent.FinishDate;

            // A new array is made and the values copied, so later edits to the event's array do
            // not reach the proxy.
            activeMonthsOfYear = new bool[scheduleEvent.ActiveMonthsOfYear.Length];
            Array.Copy(scheduleEvent.ActiveMonthsOfYear, activeMonthsOfYear, activeMonthsOfYear.Length);

            activeDaysOfWeek = new bool[scheduleEvent.ActiveDaysOfWeek.Length];
            Array.Copy(scheduleEvent.ActiveDaysOfWeek, activeDaysOfWeek, activeDaysOfWeek.Length);

            activeDaysOfMonth = new bool[scheduleEvent.ActiveDaysOfMonth.Length];
            Array.Copy(scheduleEvent.ActiveDaysOfMonth, activeDaysOfMonth, activeDaysOfMonth.Length);

            activeWeeksOfMonth = new bool[scheduleEvent.ActiveWeeksOfMonth.Length];
            Array.Copy(scheduleEvent.ActiveWeeksOfMonth, activeWeeksOfMonth, activeWeeksOfMonth.Length);

            Enabled = scheduleEvent.Enabled;

            UsingDaysOfWeek = scheduleEvent.UsingDaysOfWeek;
        }

        /// <summary>
        /// scheduleEvent and its World must not be null. Derived proxies call this first and add
        /// their own fields after it.
        /// </summary>
        public virtual bool IsTheSameAs(ScheduleEvent scheduleEvent)
        {
            if (World != scheduleEvent.World.Id)
                return false;

            if (Description != scheduleEvent.Description)
                return false;

            // DateTime equality compares ticks, so a date that differs only in its time of day
            // does not match.
            if (StartDateTime != scheduleEvent.StartDate)
                return false;

            if (FinishDateTime != scheduleEvent.FinishDate)
                return false;

            // Checks the four flag arrays in turn, and any differing slot or length fails the
            // whole match.
            if (!AreBoolArraysTheSame(ActiveMonths, scheduleEvent.ActiveMonthsOfYear))
                return false;

            if (!AreBoolArraysTheSame(ActiveWeeks, scheduleEvent.ActiveWeeksOfMonth))
                return false;

            if (!AreBoolArraysTheSame(ActiveDaysofWeek, scheduleEvent.ActiveDaysOfWeek))
                return false;

            if (!AreBoolArraysTheSame(ActiveDaysofMonth, scheduleEvent.ActiveDaysOfMonth))
                return false;

            if (Enabled != scheduleEvent.Enabled)
                return false;

            //New for V1.7.1
            if (UsingDaysOfWeek != scheduleEvent.UsingDaysOfWeek)
                return false;

            return true;
        }

        /// <summary>
        /// Example: two nulls give true, null against [false] gives false, and [true, false]
        /// against [true, true] fails at index 1.
        /// </summary>
        protected bool AreBoolArraysTheSame(bool[] a, bool[] b)
        {
            // Only two nulls are equal here; one null and one array are not.
            if (a == null || b == null)
                return (a == b);

            if (a.Length != b.Length)
                return false;

            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                    return false;
            }

            return true;
        }
    }
}
