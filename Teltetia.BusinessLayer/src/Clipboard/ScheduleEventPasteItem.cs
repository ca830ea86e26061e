/*
 * Carries a world's schedule events and its scheduler-enabled flag as a paste-special item. In the
 * Schedule context, PasteWorld.PasteSpecial copies ScheduleEvents into the target world and sets
 * the target's SchedulerEnabled from ScheduleEnabled.
 */
using Teltetia.Core;
using System.Collections.Generic;


namespace Teltetia.BusinessLayer.Clipboard
{
    public class ScheduleEventPasteItem : PasteSpecialItem
    {
        #region private member variables

        private readonly bool scheduleEnabled;
        private readonly  List<ScheduleEvent> scheduleEvents;

        #endregion

        #region constructors
        /// <summary>
        /// The constructor takes the event list first and the flag second. The list is stored as
        /// the caller's instance.
        /// </summary>
        public ScheduleEventPasteItem( List<ScheduleEvent> scheduleEvents,  bool scheduleEnabled)
        {
            this.scheduleEvents = scheduleEvents;
            this.scheduleEnabled = scheduleEnabled;
        }
        #endregion

        #region functions


        #endregion

        #region properties

         public bool ScheduleEnabled {
             get { return this.scheduleEnabled; }
         }

         public List<ScheduleEvent> ScheduleEvents {
             get { return this.scheduleEvents; }
         }
        #endregion
    }



}
