using System;

using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Base for all scheduled events. The array sizes set in the constructor are what the XML proxy
    /// copies and compares.
    /// </summary>
    [Serializable]
    public abstract class ScheduleEvent : WorldEntity
    {
        private int scheduleEventIdKey;
        private ScheduleEventType eventType;

        private string description = string.Empty;
        private DateTime startDate = DateTime.Today;
        private DateTime finishDate = DateTime.Today;
        /// <summary>
        /// StartTime defaults to the current time of creation, but ScheduleEventXmlProxy neither
        /// copies nor compares it, so a change here is not detected.
        /// </summary>
        private DateTime startTime = DateTime.Now;

        private bool[] activeMonthsOfYear;
        private bool[] activeWeeksOfMonth;
        private bool[] activeDaysOfWeek;
        private bool[] activeDaysOfMonth;
        
        /// <summary>
        /// New in version 1.2.8 - Stores whether to use days of months or weeks
        /// </summary>
        private bool usingDaysOfWeek = true;

        private bool enabled;

        public int ScheduleEventIdKey
        {
            get { return scheduleEventIdKey; }
            set { scheduleEventIdKey = value; }
        }

        public ScheduleEventType EventType
        {
            get { return eventType; }
            set { eventType = value; }
        }

        /// <summary>
        /// Also sets Name, which ToString returns, so the description is the label shown for the
        /// event.
        /// </summary>
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                Name = value;
            }
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime FinishDate
        {
            get { return finishDate; }
            set { finishDate = value; }
        }

        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        public bool[] ActiveMonthsOfYear
        {
            get { return activeMonthsOfYear; }
            set { activeMonthsOfYear = value; }
        }

        public bool[] ActiveWeeksOfMonth
        {
            get { return activeWeeksOfMonth; }
            set { activeWeeksOfMonth = value; }
        }

        public bool[] ActiveDaysOfWeek
        {
            get { return activeDaysOfWeek; }
            set { activeDaysOfWeek = value; }
        }

        public bool[] ActiveDaysOfMonth
        {
            get { return activeDaysOfMonth; }
            set { activeDaysOfMonth = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// New in version 1.2.8 - Stores whether to use days of months or weeks
        /// </summary>
        public bool UsingDaysOfWeek
        {
            get { return usingDaysOfWeek; }
            set { usingDaysOfWeek = value; }
        }

        protected ScheduleEvent()
        {
            // For the UI, add an extra element to reflect the day/month choices
            activeWeeksOfMonth = new bool[10];

            // 13 slots: 12 months plus one extra.
            activeMonthsOfYear = new bool[13];

            // For the UI, add an extra element to reflect the day/month choices
            activeDaysOfWeek = new bool[9];

            // 1.2.8 - must have an array of the full month size available
            activeDaysOfMonth = new bool[31];
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
