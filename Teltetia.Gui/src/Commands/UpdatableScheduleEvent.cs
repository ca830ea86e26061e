/*
 * Base for the editable copies of schedule events that the GUI works on before they touch the core
 * model. Each subclass keeps field copies of an event's settings: PrepareForEditing pulls them
 * from the wrapped ScheduleEvent and Rebuild pushes them back. The subclass's Execute then
 * decides, using mIsNew and mIsDeleted, whether the event is added to, updated in or removed from
 * the world. The static factories turn a world's event list or a schedule XML proxy into matching
 * subclass wrappers by switching on the event type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Commands
{
    public abstract class UpdatableScheduleEvent : ICommand

    {
        #region Members
        /// <summary>
        /// World the event belongs to; PrepareForEditing overwrites it with the wrapped event's own
        /// world.
        /// </summary>
        protected World mWorld;
        /// <summary>
        /// Wrapped core event; it stays null until a subclass constructor assigns one, and Rebuild
        /// writes into it, so it must be set before Rebuild or PrepareForEditing runs.
        /// </summary>
        protected ScheduleEvent mScheduleEvent;
        /// <summary>
        /// True while the core event has not yet been added to the world; the world-only and XML
        /// constructors set it, while the event-wrapping constructor leaves it false.
        /// </summary>
        protected bool mIsNew;
        /// <summary>
        /// When set, a subclass Execute removes the event instead of saving the edited fields.
        /// </summary>
        protected bool mIsDeleted;
        // members shared by all events subclasses
        protected ScheduleEventType mEventType;
        protected string mDescription;
        protected DateTime mStartDate;
        protected DateTime mFinishDate;
        protected DateTime mStartTime;
        protected bool[] mActiveMonthsOfYear;
        protected bool[] mActiveWeeksOfMonth;
        protected bool[] mActiveDaysOfWeek;
        protected bool[] mActiveDaysOfMonth;
        protected bool mEnabled;
        protected bool mUsingDaysOfWeek;
        #endregion

        public abstract void Execute();

        #region Public properties
        public World World
        {
            get { return this.mWorld; }
            set { this.mWorld = value; }
        }

        public ScheduleEvent ScheduleEvent
        {
            get { return this.mScheduleEvent; }
        }

        public bool IsDeleted
        {
            get { return this.mIsDeleted; }
            set { this.mIsDeleted = value; }
        }

        public ScheduleEventType EventType
        {
            get { return this.mEventType; }
            set { this.mEventType = value; }
        }

        public string Description
        {
            get { return this.mDescription; }
            set { this.mDescription = value; }
        }

        public DateTime StartDate
        {
            get { return this.mStartDate; }
            set { this.mStartDate = value; }
        }

        public DateTime FinishDate
        {
            get { return this.mFinishDate; }
            set { this.mFinishDate = value; }
        }

        public DateTime StartTime
        {
            get { return this.mStartTime; }
            set { this.mStartTime = value; }
        }

        public bool[] ActiveMonthsOfYear
        {
            get { return this.mActiveMonthsOfYear; }
            // Stores a fresh copy of the given array, so later changes to the caller's array do
            // not reach this object; the getter hands out the stored array itself. A null value
            // throws on value.Length. The three array properties below work the same way.
            set
            {
                this.mActiveMonthsOfYear = new bool[value.Length];
                Array.Copy(value, this.mActiveMonthsOfYear, value.Length);
            }
        }

        public bool[] ActiveWeeksOfMonth
        {
            get { return this.mActiveWeeksOfMonth; }
            set
            {
                this.mActiveWeeksOfMonth = new bool[value.Length];
                Array.Copy(value, this.mActiveWeeksOfMonth, value.Length);
            }
        }

        public bool[] ActiveDaysOfWeek
        {
            get { return this.mActiveDaysOfWeek; }
            set
            {
                this.mActiveDaysOfWeek = new bool[value.Length];
                Array.Copy(value, this.mActiveDaysOfWeek, value.Length);
            }
        }

        public bool[] ActiveDaysOfMonth
        {
            get { return this.mActiveDaysOfMonth; }
            set
            {
                this.mActiveDaysOfMonth = new bool[value.Length];
                Array.Copy(value, this.mActiveDaysOfMonth, value.Length);
            }
        }

        public bool Enabled
        {
            get { return this.mEnabled; }
            set { this.mEnabled = value; }
        }

        public bool UsingDaysOfWeek
        {
            get { return this.mUsingDaysOfWeek; }
            set { this.mUsingDaysOfWeek = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creating new ScheduleEvent from its XML proxy
        /// </summary>
        /// <param name="world"></param>
        /// <param name="xml"></param>
        public UpdatableScheduleEvent(World world, ScheduleEventXmlProxy xml)
        {
            // Defaults are set first, then every one of them is overwritten from the proxy below;
            // the proxy's arrays are stored as given rather than copied through the property
            // setters.
            this.mDescription = string.Empty;
            this.mStartDate = DateTime.Today;
            // The default finish is one minute before the next midnight: today 00:00 plus one day
            // minus one minute gives today 23:59.
            this.mFinishDate = DateTime.Today.AddDays(1).AddMinutes(-1);
            this.mStartTime = DateTime.Now;
            this.mActiveMonthsOfYear = new bool[13];
            this.mActiveWeeksOfMonth = new bool[10];
            this.mActiveDaysOfWeek = new bool[9];
            this.mActiveDaysOfMonth = new bool[31];
            this.mUsingDaysOfWeek=true;

            this.mActiveDaysOfMonth = xml.ActiveDaysofMonth;
            this.mActiveDaysOfWeek = xml.ActiveDaysofWeek;
            this.mActiveMonthsOfYear = xml.ActiveMonths;
            this.mActiveWeeksOfMonth = xml.ActiveWeeks;
            this.mDescription = xml.Description;
            this.mEnabled = xml.Enabled;
            this.mEventType = xml.ScheduleEventType;
            this.mFinishDate = xml.FinishDateTime;
            this.mStartDate = xml.StartDateTime;
            // Start date and start time both come from the proxy's single StartDateTime.
            this.mStartTime = xml.StartDateTime;
            this.mUsingDaysOfWeek = xml.UsingDaysOfWeek;

            this.mWorld = world;
            // No core event exists yet; the subclass constructor supplies one, and the first
            // Execute adds it to the world.
            this.mIsNew = true;
            this.mIsDeleted = false;
        }

        /// <summary>
        /// Creating new ScheduleEvent
        /// </summary>
        /// <param name="world"></param>
        public UpdatableScheduleEvent(World world)
        {
            this.mDescription = string.Empty;
            this.mStartDate = DateTime.Today;
            this.mFinishDate = DateTime.Today.AddDays(1).AddMinutes(-1);
            this.mStartTime = DateTime.Now;
            this.mActiveMonthsOfYear = new bool[13];
            this.mActiveWeeksOfMonth = new bool[10];
            this.mActiveDaysOfWeek = new bool[9];
            this.mActiveDaysOfMonth = new bool[31];
            this.mUsingDaysOfWeek=true;

            this.mWorld = world;
            this.mScheduleEvent = null;
            this.mIsNew = true;
            // A fresh event starts with only the first element of each flag array set and all the
            // others false.
            this.mActiveDaysOfWeek[0] = true;
            this.mActiveWeeksOfMonth[0] = true;
            this.mActiveMonthsOfYear[0] = true;
            this.mActiveDaysOfMonth[0] = true;
        }

        /// <summary>
        /// Wraps an existing event: mIsNew stays false, so a subclass Execute updates the event
        /// rather than adding it. The defaults set here are replaced once the subclass calls
        /// PrepareForEditing.
        /// </summary>
        public UpdatableScheduleEvent(World world, ScheduleEvent scheduleEvent)
        {
            this.mDescription = string.Empty;
            this.mStartDate = DateTime.Today;
            this.mFinishDate = DateTime.Today.AddDays(1).AddMinutes(-1);
            this.mStartTime = DateTime.Now;
            this.mActiveMonthsOfYear = new bool[13];
            this.mActiveWeeksOfMonth = new bool[10];
            this.mActiveDaysOfWeek = new bool[9];
            this.mActiveDaysOfMonth = new bool[31];
            this.mUsingDaysOfWeek=true;

            this.mWorld = world;
            this.mScheduleEvent = scheduleEvent;
        }
        #endregion

        #region Editing/rebuilding
        /// <summary>
        /// Copies every shared setting out of the wrapped event into this object. The arrays go
        /// through the property setters, so edits made here stay apart from the event's own arrays
        /// until Rebuild. Requires ScheduleEvent to be non-null.
        /// </summary>
        protected virtual void PrepareForEditing()
        {
            this.mWorld = ScheduleEvent.World;
            this.mEventType = ScheduleEvent.EventType;
            this.mDescription = ScheduleEvent.Description;
            this.mStartDate = ScheduleEvent.StartDate;
            this.mFinishDate = ScheduleEvent.FinishDate;
            this.mStartTime = ScheduleEvent.StartTime;
            this.ActiveMonthsOfYear = ScheduleEvent.ActiveMonthsOfYear;
            this.ActiveWeeksOfMonth = ScheduleEvent.ActiveWeeksOfMonth;
            this.ActiveDaysOfWeek = ScheduleEvent.ActiveDaysOfWeek;
            this.ActiveDaysOfMonth = ScheduleEvent.ActiveDaysOfMonth;
            this.mEnabled = ScheduleEvent.Enabled;
            this.mUsingDaysOfWeek = ScheduleEvent.UsingDaysOfWeek;
        }

        /// <summary>
        /// Reverse of PrepareForEditing: writes each field back onto the wrapped event, handing the
        /// event's setters this object's own array references.
        /// </summary>
        protected virtual void Rebuild()
        {
            this.ScheduleEvent.World = this.mWorld;
            this.ScheduleEvent.EventType = this.mEventType;
            this.ScheduleEvent.Description = this.mDescription;
            this.ScheduleEvent.StartDate = this.mStartDate;
            this.ScheduleEvent.FinishDate = this.mFinishDate;
            this.ScheduleEvent.StartTime = this.mStartTime;
            this.ScheduleEvent.ActiveMonthsOfYear = this.mActiveMonthsOfYear;
            this.ScheduleEvent.ActiveWeeksOfMonth = this.mActiveWeeksOfMonth;
            this.ScheduleEvent.ActiveDaysOfWeek = this.mActiveDaysOfWeek;
            this.ScheduleEvent.ActiveDaysOfMonth = this.mActiveDaysOfMonth;
            this.ScheduleEvent.Enabled = this.mEnabled;
            this.ScheduleEvent.UsingDaysOfWeek = this.mUsingDaysOfWeek;
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Builds one wrapper per event according to its EventType; events of any other type fall
        /// to the default branch and are skipped, so the result can be shorter than the input.
        /// </summary>
        public static List<UpdatableScheduleEvent> GenerateUpdatableScheduleEventsList(World world, IList<ScheduleEvent> scheduleEventList)
        {
            List<UpdatableScheduleEvent> usel = new List<UpdatableScheduleEvent>();
            foreach (ScheduleEvent se in scheduleEventList)
            {
                switch (se.EventType)
                {
                    case (ScheduleEventType.Background):
                        // If an event's class does not match its type, the as cast yields null and
                        // the wrapper receives a null event.
                        usel.Add(new UpdatableBackgroundEvent(world, se as BackgroundEvent));
                        break;
                    case (ScheduleEventType.ControlHandle):
                        usel.Add(new UpdatableControlHandleEvent(world, se as ControlHandleEvent));
                        break;
                    case (ScheduleEventType.RecordedAnnouncement):
                        usel.Add(new UpdatableRecordedAnnouncementEvent(world, se as RecordedAnnouncementEvent));
                        break;
                    case (ScheduleEventType.UserAudioInput):
                        usel.Add(new UpdatableUserAudioInputEvent(world, se as UserAudioInputEvent));
                        break;
                    case (ScheduleEventType.DigitalSignage):
                        usel.Add(new UpdatableDigitalSignageEvent (world,se as DigitalSignageEvent));
                        break;
                    default:
                        break;
                }
            }
            return usel;
        }

        /// <summary>
        /// Wraps every event in the world's own schedule list.
        /// </summary>
        public static List<UpdatableScheduleEvent> GenerateUpdatableScheduleEventsForWorld(World world)
        {
            return GenerateUpdatableScheduleEventsList(world, world.ScheduleEvents);
        }

        /// <summary>
        /// A null proxy yields an empty list rather than an error; otherwise each proxy entry maps
        /// to one wrapper, and an entry of an unknown type throws out of the whole call.
        /// </summary>
        public static List<UpdatableScheduleEvent> GenerateUpdatableScheduleEventsFromXMLProxy(World world, ScheduleXMLProxy scheduleXMLProxy)
        {
            List<UpdatableScheduleEvent> usel = new List<UpdatableScheduleEvent>();
            if (scheduleXMLProxy != null)
            {
                foreach (ScheduleEventXmlProxy se in scheduleXMLProxy.ScheduleEvents)
                {
                    usel.Add(GenerateUpdatableScheduleEventFromXMLProxy(world, se));
                }
            }
            else
            {
                usel.Clear();
            }
            return usel;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for any type not listed. A proxy whose class does not
        /// match its type is passed on as null.
        /// </summary>
        public static UpdatableScheduleEvent GenerateUpdatableScheduleEventFromXMLProxy(World world, ScheduleEventXmlProxy xmlProxy)
        {
            switch (xmlProxy.ScheduleEventType)
            {
                case (ScheduleEventType.Background):
                    return new UpdatableBackgroundEvent(world, xmlProxy as BackgroundEventXmlProxy);
                case (ScheduleEventType.ControlHandle):
                    return new UpdatableControlHandleEvent(world, xmlProxy as ControlHandleEventXmlProxy);
                case (ScheduleEventType.RecordedAnnouncement):
                    return new UpdatableRecordedAnnouncementEvent(world, xmlProxy as RecordedAnnouncementEventXmlProxy1Point6);
                case (ScheduleEventType.UserAudioInput):
                    return new UpdatableUserAudioInputEvent(world, xmlProxy as UserAudioInputEventXmlProxy1Point6);
                case (ScheduleEventType.DigitalSignage):
                    return new UpdatableDigitalSignageEvent(world, xmlProxy as DigitalSignageEventXmlProxy);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        #endregion

    }
}
