/*
 * Writes a World's schedule events to a ScheduleEvent table plus per-type detail and link tables,
 * and rebuilds them from those tables on load. Save takes each event in turn. It writes the
 * type-specific detail row first to get the ScheduleEventIdKey, then the child link rows against
 * that key, and only then the shared ScheduleEvent row that records the key and the type id. Fill
 * reverses that path: List returns a reader over the world's ScheduleEvent rows, and
 * CreateScheduleEvent builds the concrete event from the type id, copies the shared calendar
 * columns, then follows ScheduleEventIdKey into the detail and link tables. The calendar flags
 * travel as fixed-index bool arrays, and Insert, List and CreateScheduleEvent must all use the
 * same index-to-column mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    ///  Schedule Event data access.
    /// </summary>
    internal static class ScheduleEventDA
    {
        /// <summary>
        /// Saves the World schedule events.
        /// Encompasses the base ScheduleEvent and all the concrete ScheduleEvent classes.
        /// </summary>
        /// <param name="world">World.</param>
        public static void Save(World world)
        {
            // Every event goes through the same two stages: its type-specific rows first, then the
            // shared ScheduleEvent row. Nothing in this method deletes or updates existing rows.
            foreach (ScheduleEvent scheduleEvent in world.ScheduleEvents)
            {
                // The event type decides which detail table gets a row. A type with no case here
                // writes no detail row and keeps whatever ScheduleEventIdKey it already held, and
                // that value is then written to the shared row unchanged.
                switch (scheduleEvent.EventType)
                {
                    case ScheduleEventType.Background:
                        // The as-cast depends on EventType matching the runtime class. If they
                        // disagree, as yields null and the key assignment that follows throws
                        // NullReferenceException.
                        BackgroundEvent backgroundEvent = scheduleEvent as BackgroundEvent;

                        // The background detail insert takes no arguments. Its returned key is the
                        // only link between this event, its zone rows and the shared row written
                        // after the switch, so it must be assigned before either of those is
                        // written.
                        backgroundEvent.ScheduleEventIdKey = BackgroundEventDA.Insert();

                        // Writes one link row per zone assignment. Each row carries the zone key
                        // and the source channel as a pair of source type (cast to byte) and
                        // channel key; CreateScheduleEvent later passes that same pair to
                        // FindAudioInputChannelByPrimaryKey to find the channel again.
                        foreach (BackgroundEventSourceZone zone in backgroundEvent.BackgroundZoneAssignmentList)
                        {
                            // zone.Zone and zone.BackgroundSourceChannel are dereferenced
                            // directly, so every assignment needs both set at save time.
                            ZoneBackgroundEventDA.Insert(
                                backgroundEvent.ScheduleEventIdKey,
                                zone.Zone.PrimaryKey,
                                (byte)zone.BackgroundSourceChannel.SourceType,
                                AudioInputChannelDA.GetPrimaryKey(zone.BackgroundSourceChannel));
                        }
                        break;

                    case ScheduleEventType.ControlHandle:
                        // ControlHandle events are stored through the DigitalOutputEvent tables;
                        // the local variable name follows those tables rather than the event
                        // class.
                        ControlHandleEvent digitalOutputEvent = scheduleEvent as ControlHandleEvent;

                        // Both enum values are stored as their int codes, and CreateScheduleEvent
                        // casts the same int columns back to ControlHandleEventType and
                        // ScheduleEventRepeatMode. Renumbering either enum therefore changes the
                        // meaning of rows already stored.
                        digitalOutputEvent.ScheduleEventIdKey = DigitalOutputEventDA.Insert(
                            (int)digitalOutputEvent.ControlHandleEventType,      // DigitalOutputEventType(ControlOut, ControlStatus)
                            (int)digitalOutputEvent.RepeatMode,  // RepeatModeType (No Repeat, Repeat)
                            digitalOutputEvent.RepetitionRate,  // RepititionRate
                            digitalOutputEvent.SetValue);


                        // Each referenced control handle gets one link row keyed by the new detail
                        // key. Only the handle's PrimaryKey is stored, and loading resolves it
                        // again through world.FindControlHandleByPrimaryKey.
                        foreach (ControlHandleEventControlHandle controlHandle in digitalOutputEvent.ControlHandleList)
                        {
                            ControlOutputDigitalOutputEventDA.Insert(
                                digitalOutputEvent.ScheduleEventIdKey,
                                controlHandle.ControlHandle.PrimaryKey);
                        }
                        break;

                    case ScheduleEventType.RecordedAnnouncement:

                        // The detail row carries preamble, priority, repeat and signage settings.
                        // Zones and audio files go to two separate link tables, both keyed by the
                        // ScheduleEventIdKey this insert returns.
                        RecordedAnnouncementEvent recordedAnnouncementEvent = scheduleEvent as RecordedAnnouncementEvent;

                        // RepeatMode is stored as its int code, and FillRecordedAnnouncementEvent
                        // reads it back from the RepeatModeType column with the matching cast.
                        recordedAnnouncementEvent.ScheduleEventIdKey = RecordedAnnouncementEventDA.Insert(
                            recordedAnnouncementEvent.PreambleFlag, 
                            recordedAnnouncementEvent.Priority,
                            (int)recordedAnnouncementEvent.RepeatMode,  // RepeatModeType (No Repeat, Repeat)
                            recordedAnnouncementEvent.RepetitionRate,  // RepititionRate
                            recordedAnnouncementEvent.SignageEnabled,
                            recordedAnnouncementEvent.SignageText);

                        // Zone link rows store only the zone key. On load, each key is resolved
                        // again through world.FindZoneByPrimaryKey.
                        foreach (RecordedAnnouncementEventZone zone in recordedAnnouncementEvent.ZoneList)
                        {
                            ZoneRecordedAnnouncementEventDA.Insert(
                                recordedAnnouncementEvent.ScheduleEventIdKey,
                                zone.Zone.PrimaryKey);
                        }

                        // sequence numbers the announcements in list order, starting at 0. With
                        // three files the values written are 0, 1 and 2, and the loader copies
                        // each value into the announcement's Order.
                        int sequence = 0;
                        foreach (RecordedAnnouncementAudioFile announcement in recordedAnnouncementEvent.AnnouncementList)
                        {
                            // sequence++ passes the current value and then increments it, so the
                            // first file gets 0, not 1.
                            RecordedAnnouncementAudioFileDA.Insert(
                                recordedAnnouncementEvent.ScheduleEventIdKey,
                                announcement.AudioFile.PrimaryKey,
                                sequence++);
                        }
                        break;

                    case ScheduleEventType.UserAudioInput:
                        UserAudioInputEvent userAudioInputEvent = scheduleEvent as UserAudioInputEvent;

                        // A missing input channel is written as source type 0. The conditional's
                        // result is an int because of the literal 0, so the outer cast is needed
                        // to fit it into the byte variable.
                        byte sourceType = (byte)(userAudioInputEvent.InputChannel == null ? 0 : (byte)userAudioInputEvent.InputChannel.SourceType);

                        // On load, only a DB null in the AudioInputChannelPrimaryKey column gives
                        // a null InputChannel; the source type written here is not read in that
                        // case.
                        userAudioInputEvent.ScheduleEventIdKey = UserAudioInputEventDA.Insert(
                            userAudioInputEvent.DuckLevel,  // DuckLevel
                            sourceType,      // audioInputChannelSourceType
                            AudioInputChannelDA.GetPrimaryKey(userAudioInputEvent.InputChannel),  // audioInputChannelPrimaryKey
                            userAudioInputEvent.BackgroundMode,  // backgroundMode
                            userAudioInputEvent.Priority,  // PriorityId
                            userAudioInputEvent.Duration,  // Duration
                            userAudioInputEvent.SignageEnabled,
                            userAudioInputEvent.SignageText);

                        // Follows the same zone-link pattern as the other audio event types: one
                        // row per zone, carrying only the zone key.
                        foreach (UserAudioInputEventZone zone in userAudioInputEvent.ZoneList)
                        {
                            ZoneUserAudioInputEventDA.Insert(
                                userAudioInputEvent.ScheduleEventIdKey,
                                zone.Zone.PrimaryKey);
                        }
                        break;

                    case ScheduleEventType.DigitalSignage:
                        // Digital signage writes no link rows; its whole detail is a duration and
                        // the text.
                        DigitalSignageEvent digitalSignageEvent = scheduleEvent as DigitalSignageEvent;

                        // On load, a DB null SignageText is skipped, and the new event keeps its
                        // default text.
                        digitalSignageEvent.ScheduleEventIdKey = DigitalSignageEventDA.Insert(
                            digitalSignageEvent.Duration,  // Duration
                            digitalSignageEvent.SignageText);
                        break;
                }

                // The shared row is written last because it records ScheduleEventIdKey, which
                // exists only after the detail insert above. The value returned becomes the
                // event's PrimaryKey, which CreateScheduleEvent reads back from the
                // ScheduleEventId column. The type id stored here is what the loader uses to pick
                // the concrete class.
                scheduleEvent.PrimaryKey = ScheduleEventDA.Insert(
                    scheduleEvent.Description,  // Long Description
                    scheduleEvent.Enabled,
                    scheduleEvent.StartDate,   // StartDate
                    scheduleEvent.FinishDate,  // FinishDate
                    scheduleEvent.ScheduleEventIdKey,         // ScheduleEventIdKey
                    (int)scheduleEvent.EventType,  // ScheduleEventTypeId
                    scheduleEvent.UsingDaysOfWeek,  // UsingDaysOfWeek
                    scheduleEvent.ActiveDaysOfMonth,    // Active Days of Month bool[32]
                    scheduleEvent.ActiveDaysOfWeek,  // Active Days of Week bool[9]
                    scheduleEvent.ActiveWeeksOfMonth,  // Active Week Instance of Month bool[10] 
                    scheduleEvent.ActiveMonthsOfYear,  // Active Month Instance of Year bool[13]
                    scheduleEvent.World.PrimaryKey);
            }
        }

        /// <summary>
        /// Fill with Schedules.
        /// </summary>
        /// <param name="universe">Universe.</param>
        /// <param name="world">World.</param>
        public static void Fill(Universe universe, World world)
        {
            // List returns an open reader. This using block owns it and disposes it even if
            // building an event throws partway through.
            using (SqlCeDataReader reader = ScheduleEventDA.List(world.PrimaryKey))
            {
                // Rows are handled one at a time. An exception on any row stops the load, and
                // events from earlier rows stay in world.ScheduleEvents.
                while (reader.Read())
                {
                    try
                    {
                        // CreateScheduleEvent issues more queries for detail rows while this outer
                        // reader is still open, so several readers are open at once during a load.
                        ScheduleEvent scheduleEvent = ScheduleEventDA.CreateScheduleEvent(reader, universe, world);
                        // Events are appended; world.ScheduleEvents is not cleared here first.
                        world.ScheduleEvents.Add(scheduleEvent);
                    }
                    catch (SqlCeException e)
                    {
                       // Only SqlCeException is logged before being rethrown; other exception
                       // types pass up without being logged here. The bare throw keeps the
                       // original stack trace.
                       ExceptionManager.LogException(e);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the ScheduleEvent.
        /// </summary>
        /// <param name="description">Description.</param>
        /// <param name="enabled">Enabled.</param>
        /// <param name="startDate">Start of event.</param>
        /// <param name="finishDate">End of event.</param>
        /// <param name="scheduleEventIdKey">ScheduleEventIdKey.</param>
        /// <param name="scheduleEventTypeId">ScheduleEvenType.EventType, specifies the particular type of ScheduleEvent.</param>
        /// <param name="usingDaysOfWeek">True if Active Days are based on Day of the Week, False if Days are based on Date of ther Month.</param>
        /// <param name="activeDaysOfMonth">Active Days of Date of the Month bool[32].</param>
        /// <param name="activeDaysOfWeek">Active Days of Day of Week bool[9].</param>
        /// <param name="activeWeeks">Active Weeks of the Month bool[10].</param>
        /// <param name="activeMonths">Active Months of Year bool[14].</param>
        /// <param name="worldPrimaryKey">worldPrimaryKey.</param>
        /// <returns> returns an integer value.</returns>
        public static int Insert(
            string description,
            bool enabled,
            DateTime startDate,
            DateTime finishDate,
            int scheduleEventIdKey,
            int scheduleEventTypeId,
            bool usingDaysOfWeek,
            bool[] activeDaysOfMonth,
            bool[] activeDaysOfWeek,
            bool[] activeWeeks,
            bool[] activeMonths,
            int worldPrimaryKey)
        {
            // ExecuteInsert failures are rethrown, so this initial 0 is returned only if
            // ExecuteInsert itself yields 0.
            int returnValue = 0;

            try
            {
                // The database is looked up by its configured name on every call; List uses the
                // same name.
                DatabaseManager dbMgr = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Each value is bound by its @name placeholder, so the column order here need not
                // follow array order. The WeeksofMonth columns list Every after 5th, while the
                // arrays hold Every at index 0 and the parameter binding below maps it correctly.
                string cmd = @"INSERT INTO [ScheduleEvent]
                                ([DaysofMonth_1st]
                                ,[DaysofMonth_2nd]
                                ,[DaysofMonth_3rd]
                                ,[DaysofMonth_4th]
                                ,[DaysofMonth_5th]
                                ,[DaysofMonth_6th]
                                ,[DaysofMonth_7th]
                                ,[DaysofMonth_8th]
                                ,[DaysofMonth_9th]
                                ,[DaysofMonth_10th]
                                ,[DaysofMonth_11th]
                                ,[DaysofMonth_12th]
                                ,[DaysofMonth_13th]
                                ,[DaysofMonth_14th]
                                ,[DaysofMonth_15th]
                                ,[DaysofMonth_16th]
                                ,[DaysofMonth_17th]
                                ,[DaysofMonth_18th]
                                ,[DaysofMonth_19th]
                                ,[DaysofMonth_20th]
                                ,[DaysofMonth_21st]
                                ,[DaysofMonth_22nd]
                                ,[DaysofMonth_23rd]
                                ,[DaysofMonth_24th]
                                ,[DaysofMonth_25th]
                                ,[DaysofMonth_26th]
                                ,[DaysofMonth_27th]
                                ,[DaysofMonth_28th]
                                ,[DaysofMonth_29th]
                                ,[DaysofMonth_30th]
                                ,[DaysofMonth_31st]
                                ,[DaysofWeek_Every]
                                ,[DaysofWeek_EveryWeekend]
                                ,[DaysofWeek_Sunday]
                                ,[DaysofWeek_Monday]
                                ,[DaysofWeek_Tuesday]
                                ,[DaysofWeek_Wednesday]
                                ,[DaysofWeek_Thursday]
                                ,[DaysofWeek_Friday]
                                ,[DaysofWeek_Saturday]
                                ,[Description]
                                ,[Enabled]
                                ,[ScheduleEventIdKey]
                                ,[ScheduleEventTypeId]
                                ,[StartDate]
                                ,[FinishDate]
                                ,[UsingDaysOfWeek]
                                ,[WorldId]
                                ,[MonthsofYear_Every]
                                ,[MonthsofYear_January]
                                ,[MonthsofYear_February]
                                ,[MonthsofYear_March]
                                ,[MonthsofYear_April]
                                ,[MonthsofYear_May]
                                ,[MonthsofYear_June]
                                ,[MonthsofYear_July]
                                ,[MonthsofYear_August]
                                ,[MonthsofYear_September]
                                ,[MonthsofYear_October]
                                ,[MonthsofYear_November]
                                ,[MonthsofYear_December]
                                ,[WeeksofMonth_1st]
                                ,[WeeksofMonth_2nd]
                                ,[WeeksofMonth_3rd]
                                ,[WeeksofMonth_4th]
                                ,[WeeksofMonth_5th]
                                ,[WeeksofMonth_Every]
                                ,[WeeksofMonth_Last]
                                ,[WeeksofMonth_2ndLast]
                                ,[WeeksofMonth_3rdLast]
                                ,[WeeksofMonth_4thLast] )                                                               
                    VALUES (@DaysofMonth_1st,@DaysofMonth_2nd,@DaysofMonth_3rd,@DaysofMonth_4th,@DaysofMonth_5th,@DaysofMonth_6th,@DaysofMonth_7th,@DaysofMonth_8th,@DaysofMonth_9th,@DaysofMonth_10th,@DaysofMonth_11th,@DaysofMonth_12th,@DaysofMonth_13th,@DaysofMonth_14th,@DaysofMonth_15th,@DaysofMonth_16th,@DaysofMonth_17th,@DaysofMonth_18th,@DaysofMonth_19th,@DaysofMonth_20th,@DaysofMonth_21st,@DaysofMonth_22nd,@DaysofMonth_23rd,@DaysofMonth_24th,@DaysofMonth_25th,@DaysofMonth_26th,@DaysofMonth_27th,@DaysofMonth_28th,@DaysofMonth_29th,@DaysofMonth_30th,@DaysofMonth_31st,
                    @DaysofWeek_Every,@DaysofWeek_EveryWeekend,@DaysofWeek_Sunday,@DaysofWeek_Monday,@DaysofWeek_Tuesday,@DaysofWeek_Wednesday,@DaysofWeek_Thursday,@DaysofWeek_Friday,@DaysofWeek_Saturday,
                    @Description,@Enabled,@ScheduleEventIdKey,@ScheduleEventTypeId,@StartDate,@FinishDate,@UsingDaysOfWeek,@WorldId,
                    @MonthsofYear_Every,@MonthsofYear_January,@MonthsofYear_February,@MonthsofYear_March,@MonthsofYear_April,@MonthsofYear_May,@MonthsofYear_June,@MonthsofYear_July,@MonthsofYear_August,@MonthsofYear_September,@MonthsofYear_October,@MonthsofYear_November,@MonthsofYear_December,
                    @WeeksofMonth_1st,@WeeksofMonth_2nd,@WeeksofMonth_3rd,@WeeksofMonth_4th,@WeeksofMonth_5th,@WeeksofMonth_Every,@WeeksofMonth_Last,@WeeksofMonth_2ndLast,@WeeksofMonth_3rdLast,@WeeksofMonth_4thLast)";

                // ExecuteInsert runs inside this block, and the command is disposed when the block
                // ends.
                using (SqlCeCommand dbCmd = dbMgr.CreateCommand(cmd))
                {
                    // activeDaysOfMonth maps day d of the month to index d-1, so the 15th is index
                    // 14 and the 31st is index 30. Indices 0 to 30 are read, so the array needs at
                    // least 31 elements; a shorter one throws IndexOutOfRangeException before any
                    // SQL runs.
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_1st", activeDaysOfMonth[0]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_2nd", activeDaysOfMonth[1]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_3rd", activeDaysOfMonth[2]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_4th", activeDaysOfMonth[3]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_5th", activeDaysOfMonth[4]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_6th", activeDaysOfMonth[5]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_7th", activeDaysOfMonth[6]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_8th", activeDaysOfMonth[7]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_9th", activeDaysOfMonth[8]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_10th", activeDaysOfMonth[9]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_11th", activeDaysOfMonth[10]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_12th", activeDaysOfMonth[11]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_13th", activeDaysOfMonth[12]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_14th", activeDaysOfMonth[13]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_15th", activeDaysOfMonth[14]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_16th", activeDaysOfMonth[15]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_17th", activeDaysOfMonth[16]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_18th", activeDaysOfMonth[17]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_19th", activeDaysOfMonth[18]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_20th", activeDaysOfMonth[19]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_21st", activeDaysOfMonth[20]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_22nd", activeDaysOfMonth[21]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_23rd", activeDaysOfMonth[22]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_24th", activeDaysOfMonth[23]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_25th", activeDaysOfMonth[24]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_26th", activeDaysOfMonth[25]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_27th", activeDaysOfMonth[26]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_28th", activeDaysOfMonth[27]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_29th", activeDaysOfMonth[28]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_30th", activeDaysOfMonth[29]);
                    dbCmd.Parameters.AddWithValue("@DaysofMonth_31st", activeDaysOfMonth[30]);
                    // activeDaysOfWeek has two aggregate flags before the seven days: index 0 is
                    // Every and 1 is EveryWeekend, then Sunday is 2 through Saturday at 8. For
                    // example, Wednesday is index 5. Nine elements are read.
                    dbCmd.Parameters.AddWithValue("@DaysofWeek_Every", activeDaysOfWeek[0]);
                    dbCmd.Parameters.AddWithValue("@DaysofWeek_EveryWeekend", activeDaysOfWeek[1]);
                    dbCmd.Parameters.AddWithValue("@DaysofWeek_Sunday", activeDaysOfWeek[2]);
                    dbCmd.Parameters.AddWithValue("@DaysofWeek_Monday", activeDaysOfWeek[3]);
                    dbCmd.Parameters.AddWithValue("@DaysofWeek_Tuesday", activeDaysOfWeek[4]);
                    dbCmd.Parameters.AddWithValue("@DaysofWeek_Wednesday", activeDaysOfWeek[5]);
                    dbCmd.Parameters.AddWithValue("@DaysofWeek_Thursday", activeDaysOfWeek[6]);
                    dbCmd.Parameters.AddWithValue("@DaysofWeek_Friday", activeDaysOfWeek[7]);
                    dbCmd.Parameters.AddWithValue("@DaysofWeek_Saturday", activeDaysOfWeek[8]);
                    dbCmd.Parameters.AddWithValue("@Description", description);
                    dbCmd.Parameters.AddWithValue("@Enabled", enabled);
                    // scheduleEventIdKey points at the row in the type's own detail table; the
                    // ScheduleEvent row holds no other link to it.
                    dbCmd.Parameters.AddWithValue("@ScheduleEventIdKey", scheduleEventIdKey);
                    // The type id is the int code of ScheduleEventType, which CreateScheduleEvent
                    // casts back in both of its switches.
                    dbCmd.Parameters.AddWithValue("@ScheduleEventTypeId", scheduleEventTypeId);

                    // Both dates go through GetDateTimeValueForUpdate before binding.
                    // CreateScheduleEvent applies GetDateTimeValueForRead when reading them back,
                    // so these two DatabaseManager conversions sit on either side of the stored
                    // value.
                    startDate = DatabaseManager.GetDateTimeValueForUpdate(startDate);
                    dbCmd.Parameters.AddWithValue("@StartDate", startDate);

                    finishDate = DatabaseManager.GetDateTimeValueForUpdate(finishDate);
                    dbCmd.Parameters.AddWithValue("@FinishDate", finishDate);

                    dbCmd.Parameters.AddWithValue("@UsingDaysOfWeek", usingDaysOfWeek);
                    // WorldId is the column List filters on, so this key decides which world the
                    // event loads into.
                    dbCmd.Parameters.AddWithValue("@WorldId", worldPrimaryKey);
                    // activeMonths holds Every at index 0 and month m at index m, so January is 1
                    // and December is 12. Indices 0 to 12 are read, so it needs at least 13
                    // elements.
                    dbCmd.Parameters.AddWithValue("@MonthsofYear_Every", activeMonths[0]);
                    dbCmd.Parameters.AddWithValue("@MonthsofYear_January", activeMonths[1]);
                    dbCmd.Parameters.AddWithValue("@MonthsofYear_February", activeMonths[2]);
                    dbCmd.Parameters.AddWithValue("@MonthsofYear_March", activeMonths[3]);
                    dbCmd.Parameters.AddWithValue("@MonthsofYear_April", activeMonths[4]);
                    dbCmd.Parameters.AddWithValue("@MonthsofYear_May", activeMonths[5]);
                    dbCmd.Parameters.AddWithValue("@MonthsofYear_June", activeMonths[6]);
                    dbCmd.Parameters.AddWithValue("@MonthsofYear_July", activeMonths[7]);
                    dbCmd.Parameters.AddWithValue("@MonthsofYear_August",activeMonths[8]);
                    dbCmd.Parameters.AddWithValue("@MonthsofYear_September", activeMonths[9]);
                    dbCmd.Parameters.AddWithValue("@MonthsofYear_October", activeMonths[10]);
                    dbCmd.Parameters.AddWithValue("@MonthsofYear_November", activeMonths[11]);
                    dbCmd.Parameters.AddWithValue("@MonthsofYear_December", activeMonths[12]);
                    // activeWeeks uses index 0 for Every, 1 to 5 for the first through fifth week,
                    // and 6 to 9 for Last, 2ndLast, 3rdLast and 4thLast. For example, the
                    // second-to-last week is index 7. Ten elements are read.
                    dbCmd.Parameters.AddWithValue("@WeeksofMonth_Every", activeWeeks[0]);
                    dbCmd.Parameters.AddWithValue("@WeeksofMonth_1st", activeWeeks[1]);
                    dbCmd.Parameters.AddWithValue("@WeeksofMonth_2nd", activeWeeks[2]);
                    dbCmd.Parameters.AddWithValue("@WeeksofMonth_3rd", activeWeeks[3]);
                    dbCmd.Parameters.AddWithValue("@WeeksofMonth_4th", activeWeeks[4]);
                    dbCmd.Parameters.AddWithValue("@WeeksofMonth_5th", activeWeeks[5]);
                    dbCmd.Parameters.AddWithValue("@WeeksofMonth_Last", activeWeeks[6]);
                    dbCmd.Parameters.AddWithValue("@WeeksofMonth_2ndLast", activeWeeks[7]);
                    dbCmd.Parameters.AddWithValue("@WeeksofMonth_3rdLast", activeWeeks[8]);
                    dbCmd.Parameters.AddWithValue("@WeeksofMonth_4thLast", activeWeeks[9]);
                    // The result of ExecuteInsert becomes the method's result, and Save stores it
                    // as the event's PrimaryKey.
                    returnValue = dbMgr.ExecuteInsert(dbCmd);
                }
            }
            catch (SqlCeException e)
            {
               // The exception is logged, then rethrown unchanged, so callers still see the same
               // SqlCeException.
               ExceptionManager.LogException(e);
                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the ScheduleEvents.
        /// </summary>
        /// <param name="worldId">worldId.</param>
        /// <returns> returns a SqlCeDataReader.</returns>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager dbMgr = DatabaseFactory.GetDatabase("Teltetia.Database");

                // These column names must match the names CreateScheduleEvent reads through
                // GetOrdinal. ScheduleEventId, which Insert never supplies, is selected so the
                // loader can restore each event's PrimaryKey.
                string cmd = @"SELECT [DaysofMonth_1st]
                                      ,[DaysofMonth_2nd]
                                      ,[DaysofMonth_3rd]
                                      ,[DaysofMonth_4th]
                                      ,[DaysofMonth_5th]
                                      ,[DaysofMonth_6th]
                                      ,[DaysofMonth_7th]
                                      ,[DaysofMonth_8th]
                                      ,[DaysofMonth_9th]
                                      ,[DaysofMonth_10th]
                                      ,[DaysofMonth_11th]
                                      ,[DaysofMonth_12th]
                                      ,[DaysofMonth_13th]
                                      ,[DaysofMonth_14th]
                                      ,[DaysofMonth_15th]
                                      ,[DaysofMonth_16th]
                                      ,[DaysofMonth_17th]
                                      ,[DaysofMonth_18th]
                                      ,[DaysofMonth_19th]
                                      ,[DaysofMonth_20th]
                                      ,[DaysofMonth_21st]
                                      ,[DaysofMonth_22nd]
                                      ,[DaysofMonth_23rd]
                                      ,[DaysofMonth_24th]
                                      ,[DaysofMonth_25th]
                                      ,[DaysofMonth_26th]
                                      ,[DaysofMonth_27th]
                                      ,[DaysofMonth_28th]
                                      ,[DaysofMonth_29th]
                                      ,[DaysofMonth_30th]
                                      ,[DaysofMonth_31st]
                                      ,[DaysofWeek_Every]
                                      ,[DaysofWeek_EveryWeekend]
                                      ,[DaysofWeek_Sunday]
                                      ,[DaysofWeek_Monday]
                                      ,[DaysofWeek_Tuesday]
                                      ,[DaysofWeek_Wednesday]
                                      ,[DaysofWeek_Thursday]
                                      ,[DaysofWeek_Friday]
                                      ,[DaysofWeek_Saturday]
                                      ,[Description]
                                      ,[Enabled]
                                      ,[ScheduleEventIdKey]
                                      ,[ScheduleEventTypeId]
                                      ,[StartDate]
                                      ,[FinishDate]
                                      ,[UsingDaysOfWeek]
                                      ,[WorldId]
                                      ,[ScheduleEventId]
                                      ,[MonthsofYear_Every]
                                      ,[MonthsofYear_January]
                                      ,[MonthsofYear_February]
                                      ,[MonthsofYear_March]
                                      ,[MonthsofYear_April]
                                      ,[MonthsofYear_May]
                                      ,[MonthsofYear_June]
                                      ,[MonthsofYear_July]
                                      ,[MonthsofYear_August]
                                      ,[MonthsofYear_September]
                                      ,[MonthsofYear_October]
                                      ,[MonthsofYear_November]
                                      ,[MonthsofYear_December]
                                      ,[WeeksofMonth_Every]
                                      ,[WeeksofMonth_1st]
                                      ,[WeeksofMonth_2nd]
                                      ,[WeeksofMonth_3rd]
                                      ,[WeeksofMonth_4th]
                                      ,[WeeksofMonth_5th]
                                      ,[WeeksofMonth_Last]
                                      ,[WeeksofMonth_2ndLast]
                                      ,[WeeksofMonth_3rdLast]
                                      ,[WeeksofMonth_4thLast]
                                 FROM [ScheduleEvent]
                                 WHERE [WorldId] = @WorldId  ";

                // The command is disposed at the end of this block while the reader it produced is
                // returned still open. The caller owns that reader and must dispose it, as Fill
                // does with its using block.
                using (SqlCeCommand dbCmd = dbMgr.CreateCommand(cmd))
                {
                    dbCmd.Parameters.AddWithValue("@WorldId", worldId);
                    reader = dbMgr.ExecuteReader(dbCmd);
                }
            }
            catch (SqlCeException e)
            {
               ExceptionManager.LogException(e);
                throw;
            }

            // The reader is returned before its first row, so callers must advance it with Read.
            return reader;
        }

        /// <summary>
        /// Creates Schedule Event.
        /// </summary>
        /// <param name="reader">SqlCeDataReader.</param>
        /// <param name="universe">Universe.</param>
        /// <param name="world">World.</param>
        /// <returns> returns a ScheduleEvent.</returns>
        private static ScheduleEvent CreateScheduleEvent(SqlCeDataReader reader, Universe universe, World world)
        {
            // Starts as null; one switch case per known type id assigns it.
            ScheduleEvent scheduleEvent = null;
            // The type id column selects the concrete class. Its int values are the
            // ScheduleEventType codes that Save wrote.
            ScheduleEventType eventType = (ScheduleEventType)reader.GetInt32(reader.GetOrdinal("ScheduleEventTypeId"));

            switch (eventType)
            {
                case ScheduleEventType.Background:
                    scheduleEvent = new BackgroundEvent();
                    break;
                case ScheduleEventType.ControlHandle:
                    ControlHandleEvent controlHandleEvent = new ControlHandleEvent();
                    scheduleEvent = controlHandleEvent;
                    break;
                case ScheduleEventType.RecordedAnnouncement:
                    RecordedAnnouncementEvent rAnnouncementEvent = new RecordedAnnouncementEvent();
                    scheduleEvent = rAnnouncementEvent;
                    break;
                case ScheduleEventType.UserAudioInput:
                    UserAudioInputEvent userAudioInputEvent = new UserAudioInputEvent();
                    scheduleEvent = userAudioInputEvent;
                    break;
                case ScheduleEventType.DigitalSignage:
                    DigitalSignageEvent digitalSignageEvent = new DigitalSignageEvent();
                    scheduleEvent = digitalSignageEvent;
                    break;
            }

            // The event is tied to the world passed in; the row's WorldId column is not read here.
            scheduleEvent.World = world;

            // Columns are read by name through GetOrdinal, so their position in the SELECT list
            // does not matter. Description is read without an IsDBNull check, so GetString throws
            // on a DB null there.
            scheduleEvent.Description = reader.GetString(reader.GetOrdinal("Description"));
            scheduleEvent.Enabled = reader.GetBoolean(reader.GetOrdinal("Enabled"));
            // Both the day-of-week and the day-of-month arrays are loaded, whatever this flag
            // says.
            scheduleEvent.UsingDaysOfWeek = reader.GetBoolean(reader.GetOrdinal("UsingDaysofWeek"));
            // GetDateTimeValueForRead is the read-side counterpart of the conversion Insert
            // applies before storing.
            scheduleEvent.StartDate = DatabaseManager.GetDateTimeValueForRead(reader.GetDateTime(reader.GetOrdinal("StartDate")));
            scheduleEvent.FinishDate = DatabaseManager.GetDateTimeValueForRead( reader.GetDateTime(reader.GetOrdinal("FinishDate")));
            // Values are written into arrays the new event already owns, so each concrete
            // constructor must provide all four arrays with enough elements. The indices match
            // Insert: 0 is Every, 1 is EveryWeekend, and 2 Sunday through 8 Saturday.
            scheduleEvent.ActiveDaysOfWeek[0] = reader.GetBoolean(reader.GetOrdinal("DaysofWeek_Every"));
            scheduleEvent.ActiveDaysOfWeek[1] = reader.GetBoolean(reader.GetOrdinal("DaysofWeek_EveryWeekend"));
            scheduleEvent.ActiveDaysOfWeek[2] = reader.GetBoolean(reader.GetOrdinal("DaysofWeek_Sunday"));
            scheduleEvent.ActiveDaysOfWeek[3] = reader.GetBoolean(reader.GetOrdinal("DaysofWeek_Monday"));
            scheduleEvent.ActiveDaysOfWeek[4] = reader.GetBoolean(reader.GetOrdinal("DaysofWeek_Tuesday"));
            scheduleEvent.ActiveDaysOfWeek[5] = reader.GetBoolean(reader.GetOrdinal("DaysofWeek_Wednesday"));
            scheduleEvent.ActiveDaysOfWeek[6] = reader.GetBoolean(reader.GetOrdinal("DaysofWeek_Thursday"));
            scheduleEvent.ActiveDaysOfWeek[7] = reader.GetBoolean(reader.GetOrdinal("DaysofWeek_Friday"));
            scheduleEvent.ActiveDaysOfWeek[8] = reader.GetBoolean(reader.GetOrdinal("DaysofWeek_Saturday"));
            // Day d of the month goes into index d-1, the same mapping Insert uses when writing;
            // the 1st is index 0 and the 31st is index 30.
            scheduleEvent.ActiveDaysOfMonth[0] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_1st"));
            scheduleEvent.ActiveDaysOfMonth[1] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_2nd"));
            scheduleEvent.ActiveDaysOfMonth[2] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_3rd"));
            scheduleEvent.ActiveDaysOfMonth[3] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_4th"));
            scheduleEvent.ActiveDaysOfMonth[4] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_5th"));
            scheduleEvent.ActiveDaysOfMonth[5] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_6th"));
            scheduleEvent.ActiveDaysOfMonth[6] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_7th"));
            scheduleEvent.ActiveDaysOfMonth[7] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_8th"));
            scheduleEvent.ActiveDaysOfMonth[8] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_9th"));
            scheduleEvent.ActiveDaysOfMonth[9] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_10th"));
            scheduleEvent.ActiveDaysOfMonth[10] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_11th"));
            scheduleEvent.ActiveDaysOfMonth[11] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_12th"));
            scheduleEvent.ActiveDaysOfMonth[12] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_13th"));
            scheduleEvent.ActiveDaysOfMonth[13] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_14th"));
            scheduleEvent.ActiveDaysOfMonth[14] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_15th"));
            scheduleEvent.ActiveDaysOfMonth[15] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_16th"));
            scheduleEvent.ActiveDaysOfMonth[16] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_17th"));
            scheduleEvent.ActiveDaysOfMonth[17] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_18th"));
            scheduleEvent.ActiveDaysOfMonth[18] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_19th"));
            scheduleEvent.ActiveDaysOfMonth[19] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_20th"));
            scheduleEvent.ActiveDaysOfMonth[20] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_21st"));
            scheduleEvent.ActiveDaysOfMonth[21] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_22nd"));
            scheduleEvent.ActiveDaysOfMonth[22] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_23rd"));
            scheduleEvent.ActiveDaysOfMonth[23] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_24th"));
            scheduleEvent.ActiveDaysOfMonth[24] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_25th"));
            scheduleEvent.ActiveDaysOfMonth[25] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_26th"));
            scheduleEvent.ActiveDaysOfMonth[26] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_27th"));
            scheduleEvent.ActiveDaysOfMonth[27] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_28th"));
            scheduleEvent.ActiveDaysOfMonth[28] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_29th"));
            scheduleEvent.ActiveDaysOfMonth[29] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_30th"));
            scheduleEvent.ActiveDaysOfMonth[30] = reader.GetBoolean(reader.GetOrdinal("DaysofMonth_31st"));

            // Week indices mirror Insert: 0 is Every, 1 to 5 are the numbered weeks, and 6 to 9
            // are Last through 4thLast.
            scheduleEvent.ActiveWeeksOfMonth[0] = reader.GetBoolean(reader.GetOrdinal("WeeksofMonth_Every"));
            scheduleEvent.ActiveWeeksOfMonth[1] = reader.GetBoolean(reader.GetOrdinal("WeeksofMonth_1st"));
            scheduleEvent.ActiveWeeksOfMonth[2] = reader.GetBoolean(reader.GetOrdinal("WeeksofMonth_2nd"));
            scheduleEvent.ActiveWeeksOfMonth[3] = reader.GetBoolean(reader.GetOrdinal("WeeksofMonth_3rd"));
            scheduleEvent.ActiveWeeksOfMonth[4] = reader.GetBoolean(reader.GetOrdinal("WeeksofMonth_4th"));
            scheduleEvent.ActiveWeeksOfMonth[5] = reader.GetBoolean(reader.GetOrdinal("WeeksofMonth_5th"));
            scheduleEvent.ActiveWeeksOfMonth[6] = reader.GetBoolean(reader.GetOrdinal("WeeksofMonth_Last"));
            scheduleEvent.ActiveWeeksOfMonth[7] = reader.GetBoolean(reader.GetOrdinal("WeeksofMonth_2ndLast"));
            scheduleEvent.ActiveWeeksOfMonth[8] = reader.GetBoolean(reader.GetOrdinal("WeeksofMonth_3rdLast"));
            scheduleEvent.ActiveWeeksOfMonth[9] = reader.GetBoolean(reader.GetOrdinal("WeeksofMonth_4thLast"));

            // Month indices mirror Insert: 0 is Every, then month m at index m, so March is 3.
            scheduleEvent.ActiveMonthsOfYear[0] = reader.GetBoolean(reader.GetOrdinal("MonthsofYear_Every"));
            scheduleEvent.ActiveMonthsOfYear[1] = reader.GetBoolean(reader.GetOrdinal("MonthsofYear_January"));
            scheduleEvent.ActiveMonthsOfYear[2] = reader.GetBoolean(reader.GetOrdinal("MonthsofYear_February"));
            scheduleEvent.ActiveMonthsOfYear[3] = reader.GetBoolean(reader.GetOrdinal("MonthsofYear_March"));
            scheduleEvent.ActiveMonthsOfYear[4] = reader.GetBoolean(reader.GetOrdinal("MonthsofYear_April"));
            scheduleEvent.ActiveMonthsOfYear[5] = reader.GetBoolean(reader.GetOrdinal("MonthsofYear_May"));
            scheduleEvent.ActiveMonthsOfYear[6] = reader.GetBoolean(reader.GetOrdinal("MonthsofYear_June"));
            scheduleEvent.ActiveMonthsOfYear[7] = reader.GetBoolean(reader.GetOrdinal("MonthsofYear_July"));
            scheduleEvent.ActiveMonthsOfYear[8] = reader.GetBoolean(reader.GetOrdinal("MonthsofYear_August"));
            scheduleEvent.ActiveMonthsOfYear[9] = reader.GetBoolean(reader.GetOrdinal("MonthsofYear_September"));
            scheduleEvent.ActiveMonthsOfYear[10] = reader.GetBoolean(reader.GetOrdinal("MonthsofYear_October"));
            scheduleEvent.ActiveMonthsOfYear[11] = reader.GetBoolean(reader.GetOrdinal("MonthsofYear_November"));
            scheduleEvent.ActiveMonthsOfYear[12] = reader.GetBoolean(reader.GetOrdinal("MonthsofYear_December"));

            // PrimaryKey comes from ScheduleEventId, the value Save received from Insert.
            scheduleEvent.PrimaryKey = reader.GetInt32(reader.GetOrdinal("ScheduleEventId"));

            // One variable is reused for every detail query below; each using block disposes the
            // reader it holds when that block ends.
            SqlCeDataReader detailReader = null;

            try
            {
                // This second switch on the same type id loads the detail and link rows. Each
                // branch first copies ScheduleEventIdKey, which is the key for every detail query
                // in that branch.
                switch (eventType)
                {
                    case ScheduleEventType.Background:
                        BackgroundEvent backgroundEvent = scheduleEvent as BackgroundEvent;
                        // The assignment list is replaced with a new, empty list before zone rows
                        // are added. The other types add to the lists the new event already has.
                        backgroundEvent.BackgroundZoneAssignmentList = new BaseList<BackgroundEventSourceZone>();

                        backgroundEvent.ScheduleEventIdKey =
                            reader.GetInt32(reader.GetOrdinal("ScheduleEventIdKey"));

                        using (detailReader = ZoneBackgroundEventDA.List(backgroundEvent.ScheduleEventIdKey))
                        {
                            while (detailReader.Read())
                            {
                                try
                                {
                                    BackgroundEventSourceZone bkgrdEventZone = new BackgroundEventSourceZone();
                                    // Zones and channels are resolved against objects already in
                                    // the world, so the world's zones and audio input channels
                                    // must be loaded before its schedule events.
                                    bkgrdEventZone.Zone = world.FindZoneByPrimaryKey(detailReader.GetInt32(detailReader.GetOrdinal("ZoneId")));

                                    // The channel is looked up only when the zone resolves. If it
                                    // does not, the entry is still added with no zone and no
                                    // source channel.
                                    if (bkgrdEventZone.Zone != null)
                                    {
                                        // The source type byte and the channel key are the pair
                                        // Save wrote, and FindAudioInputChannelByPrimaryKey needs
                                        // both of them to find the channel.
                                        InputChannelSourceTypes inputChannelSourceType = (InputChannelSourceTypes)detailReader.GetByte(detailReader.GetOrdinal("SourceType"));
                                        int primaryKeyAudioInputChannel = detailReader.GetInt32(detailReader.GetOrdinal("AudioInputChannelPrimaryKey"));
                                        bkgrdEventZone.BackgroundSourceChannel = world.FindAudioInputChannelByPrimaryKey(inputChannelSourceType, primaryKeyAudioInputChannel);
                                    }

                                    // Each zone assignment keeps its own link-row key in addition
                                    // to the event's keys.
                                    bkgrdEventZone.PrimaryKey = detailReader.GetInt32(detailReader.GetOrdinal("ZoneBackgroundEventId"));
                                    // The back-reference lets each assignment reach its event, and
                                    // the event's list holds all its assignments.
                                    bkgrdEventZone.BackgroundEvent = backgroundEvent;
                                    backgroundEvent.BackgroundZoneAssignmentList.Add(bkgrdEventZone);
                                }
                                catch (SqlCeException e)
                                {
                                   ExceptionManager.LogException(e);
                                    throw;
                                }
                            }
                        }
                        break;
                    case ScheduleEventType.ControlHandle:
                        ControlHandleEvent digitalOutputEvent  = scheduleEvent as ControlHandleEvent;

                        digitalOutputEvent.ScheduleEventIdKey =
                            reader.GetInt32(reader.GetOrdinal("ScheduleEventIdKey"));

                        // Get controlOutputEvent
                        using (detailReader = DigitalOutputEventDA.Get(digitalOutputEvent.ScheduleEventIdKey))
                        {
                            // At most one detail row is read. If none exists, the handle event
                            // type, repeat mode, rate and set value keep their defaults from the
                            // ControlHandleEvent constructor.
                            if (detailReader.Read())
                            {
                                try
                                {
                                    // The int columns are cast straight back to enums with no
                                    // range check, so an unknown stored code becomes an unnamed
                                    // enum value rather than an error.
                                    digitalOutputEvent.ControlHandleEventType =
                                       (ControlHandleEventType)detailReader.GetInt32(detailReader.GetOrdinal("DigitalOutputEventType"));
                                    digitalOutputEvent.RepeatMode =
                                        (ScheduleEventRepeatMode)detailReader.GetInt32(detailReader.GetOrdinal("RepeatModeType"));
                                    // This detail table's column is named RepititionRate, while
                                    // the recorded-announcement detail is read from a column named
                                    // RepetitionRate.
                                    digitalOutputEvent.RepetitionRate =
                                        detailReader.GetInt32(detailReader.GetOrdinal("RepititionRate"));
                                    digitalOutputEvent.SetValue =
                                        detailReader.GetByte(detailReader.GetOrdinal("SetValue"));
                                }
                                catch (SqlCeException e)
                                {
                                   ExceptionManager.LogException(e);
                                    throw;
                                }
                            }
                        }

                        // Handles are added to the event's existing ControlHandleList. Each row's
                        // ControlHandleId is resolved through world.FindControlHandleByPrimaryKey
                        // and wrapped in a new ControlHandleEventControlHandle.
                        using (detailReader = ControlOutputDigitalOutputEventDA.List(digitalOutputEvent.ScheduleEventIdKey))
                        {
                            while (detailReader.Read())
                            {
                                try
                                {
                                    ControlHandleEventControlHandle controlHandle = new ControlHandleEventControlHandle(world.FindControlHandleByPrimaryKey(detailReader.GetInt32(detailReader.GetOrdinal("ControlHandleId"))));
                                    digitalOutputEvent.ControlHandleList.Add(controlHandle);
                                }
                                catch (SqlCeException e)
                                {
                                   ExceptionManager.LogException(e);
                                    throw;
                                }
                            }
                        }
                        break;

                    case ScheduleEventType.RecordedAnnouncement:
                        // This is a direct cast rather than as, so a mismatch between type id and
                        // class throws InvalidCastException here instead of yielding null.
                        RecordedAnnouncementEvent rAnnouncementEvent = (RecordedAnnouncementEvent)scheduleEvent;

                        rAnnouncementEvent.ScheduleEventIdKey =
                            reader.GetInt32(reader.GetOrdinal("ScheduleEventIdKey"));

                        // For this type, detail and link loading happens in
                        // FillRecordedAnnouncementEvent, which relies on the ScheduleEventIdKey
                        // set just above.
                        ScheduleEventDA.FillRecordedAnnouncementEvent(universe, world, rAnnouncementEvent);
                        break;

                    case ScheduleEventType.UserAudioInput:
                        UserAudioInputEvent userAudioInputEvent = scheduleEvent as UserAudioInputEvent;

                        userAudioInputEvent.ScheduleEventIdKey =
                            reader.GetInt32(reader.GetOrdinal("ScheduleEventIdKey"));

                        // Get UserInputEvent
                        using (detailReader = UserAudioInputEventDA.Get(userAudioInputEvent.ScheduleEventIdKey))
                        {
                            if (detailReader.Read())
                            {
                                try
                                {
                                    // A DB null channel key marks an event with no input channel,
                                    // and SourceType is read only when a key is present.
                                    if (detailReader.IsDBNull(detailReader.GetOrdinal("AudioInputChannelPrimaryKey")))
                                    {
                                        userAudioInputEvent.InputChannel = null;
                                    }
                                    else
                                    {
                                        userAudioInputEvent.InputChannel = world.FindAudioInputChannelByPrimaryKey(
                                            (InputChannelSourceTypes)detailReader.GetByte(detailReader.GetOrdinal("SourceType")),
                                            detailReader.GetInt32(detailReader.GetOrdinal("AudioInputChannelPrimaryKey")));
                                    }

                                    // BGMMode is stored as an int and cast back to BackGroundMode
                                    // without a range check.
                                    userAudioInputEvent.BackgroundMode = (BackGroundMode)detailReader.GetInt32(detailReader.GetOrdinal("BGMMode"));
                                    // DuckLevel is read from an int column and converted to float.
                                    userAudioInputEvent.DuckLevel = (float)detailReader.GetInt32(detailReader.GetOrdinal("DuckLevel"));
                                    // Convert.ToByte throws OverflowException for a stored
                                    // priority outside 0 to 255, such as 300.
                                    userAudioInputEvent.Priority = System.Convert.ToByte(detailReader.GetInt32(detailReader.GetOrdinal("PriorityId")));
                                    userAudioInputEvent.Duration = detailReader.GetInt32(detailReader.GetOrdinal("Duration"));
                                    userAudioInputEvent.SignageEnabled = detailReader.GetBoolean(detailReader.GetOrdinal("SignageEnabled"));
                                    // A DB null SignageText leaves the text the new event already
                                    // had. SignageEnabled has no such check and is read directly.
                                    if (!detailReader.IsDBNull(detailReader.GetOrdinal("SignageText")))
                                    {
                                        userAudioInputEvent.SignageText = detailReader.GetString(detailReader.GetOrdinal("SignageText"));
                                    }
                                }
                                catch (SqlCeException e)
                                {
                                   ExceptionManager.LogException(e);
                                    throw;
                                }
                            }
                        }

                        // Each zone link row carries its own key, which is stored on the zone
                        // entry together with the back-reference to the event.
                        using (detailReader = ZoneUserAudioInputEventDA.List(userAudioInputEvent.ScheduleEventIdKey))
                        {
                            while (detailReader.Read())
                            {
                                try
                                {
                                    UserAudioInputEventZone uaInputEventZone = new UserAudioInputEventZone();
                                    uaInputEventZone.UserAudioInputEvent = userAudioInputEvent;
                                    uaInputEventZone.PrimaryKey = detailReader.GetInt32(detailReader.GetOrdinal("UserAudioInputEventZoneId"));
                                    // Zones are resolved from the world as for the other event
                                    // types, and the entry is added whatever the lookup returns.
                                    uaInputEventZone.Zone = world.FindZoneByPrimaryKey(detailReader.GetInt32(detailReader.GetOrdinal("ZoneId")));
                                    userAudioInputEvent.ZoneList.Add(uaInputEventZone);
                                }
                                catch (SqlCeException e)
                                {
                                   ExceptionManager.LogException(e);
                                    throw;
                                }
                            }
                        }
                        break;

                    case ScheduleEventType.DigitalSignage:
                        DigitalSignageEvent digitalSignageEvent = scheduleEvent as DigitalSignageEvent;

                        digitalSignageEvent.ScheduleEventIdKey =
                            reader.GetInt32(reader.GetOrdinal("ScheduleEventIdKey"));

                        // Get DigitalSignageEvent
                        using (detailReader = DigitalSignageEventDA.Get(digitalSignageEvent.ScheduleEventIdKey))
                        {
                            // At most one detail row is read. If none exists, Duration and
                            // SignageText keep the values the DigitalSignageEvent constructor gave
                            // them.
                            if (detailReader.Read())
                            {
                                try
                                {
                                    digitalSignageEvent.Duration = detailReader.GetInt32(detailReader.GetOrdinal("Duration"));
                                    if (!detailReader.IsDBNull(detailReader.GetOrdinal("SignageText")))
                                    {
                                        digitalSignageEvent.SignageText = detailReader.GetString(detailReader.GetOrdinal("SignageText"));
                                    }
                                }
                                catch (SqlCeException e)
                                {
                                   ExceptionManager.LogException(e);
                                    throw;
                                }
                            }
                        }
                        break;

                }
            }
            finally
            {
            }

            // The event is returned with its detail values and child lists filled in, and Fill
            // then adds it to the world.
            return scheduleEvent;
        }

        /// <summary>
        /// Populate the Scheduled Events.
        /// </summary>
        /// <param name="universe">Universe.</param>
        /// <param name="world">World.</param>
        /// <param name="raEvent">ra(RecordedAnnouncement)Event.</param>
        private static void FillRecordedAnnouncementEvent(
            Universe universe,
            World world,
            RecordedAnnouncementEvent raEvent)
        {

            // The detail row gives the scalar settings, and the two link tables that follow give
            // zones and audio files. All three queries use raEvent.ScheduleEventIdKey, so the
            // caller must set it first.
            using (SqlCeDataReader detailReader = RecordedAnnouncementEventDA.Get(
                raEvent.ScheduleEventIdKey))
            {
                // At most one detail row is read. If none exists, the repeat, priority and signage
                // settings keep their constructor values, and zones and files are still loaded.
                if (detailReader.Read())
                {
                    try
                    {
                        // RepeatModeType holds the int code Save wrote for RepeatMode, and it is
                        // cast back without a range check.
                        raEvent.RepeatMode = (ScheduleEventRepeatMode)detailReader.GetInt32(detailReader.GetOrdinal("RepeatModeType"));
                        raEvent.RepetitionRate = detailReader.GetInt32(detailReader.GetOrdinal("RepetitionRate"));
                        raEvent.PreambleFlag = detailReader.GetBoolean(detailReader.GetOrdinal("PreambleFlag"));
                        // This is the same byte conversion as the user-input priority: a stored
                        // value above 255 throws OverflowException.
                        raEvent.Priority = Convert.ToByte(detailReader.GetInt32(detailReader.GetOrdinal("PriorityId")));
                        raEvent.SignageEnabled = detailReader.GetBoolean(detailReader.GetOrdinal("SignageEnabled"));
                        // Only the text is guarded against DB null; SignageEnabled and
                        // PreambleFlag are read directly.
                        if (!detailReader.IsDBNull(detailReader.GetOrdinal("SignageText")))
                        {
                            raEvent.SignageText = detailReader.GetString(detailReader.GetOrdinal("SignageText"));
                        }
                    }
                    catch (SqlCeException e)
                    {
                      ExceptionManager.LogException(e);
                        throw;
                    }
                }
            }

            // One variable serves both link queries; each using block disposes the reader it holds
            // when the block ends.
            SqlCeDataReader reader = null;
            
            using (reader = ZoneRecordedAnnouncementEventDA.List(raEvent.ScheduleEventIdKey))
            {
                while (reader.Read())
                {
                    try
                    {
                        RecordedAnnouncementEventZone raZoneEvent = new RecordedAnnouncementEventZone();
                        raZoneEvent.RecordedAnnouncementEvent = raEvent;
                        // Zone entries are resolved through the world and appended to the event's
                        // existing ZoneList.
                        raZoneEvent.Zone = world.FindZoneByPrimaryKey(reader.GetInt32(reader.GetOrdinal("ZoneId")));
                        raEvent.ZoneList.Add(raZoneEvent);
                    }
                    catch (SqlCeException e)
                    {
                      ExceptionManager.LogException(e);
                        throw;
                    }
                }
            }

            // Audio files are looked up in the universe, not the world, so the universe's audio
            // files must be loaded before schedule events.
            using (reader = RecordedAnnouncementAudioFileDA.List(raEvent.ScheduleEventIdKey))
            {
                while (reader.Read())
                {
                    try
                    {
                        RecordedAnnouncementAudioFile announcement = new RecordedAnnouncementAudioFile();
                        announcement.AudioFile = universe.FindAudioFileByPrimaryKey(reader.GetInt32(reader.GetOrdinal("AudioFileId")));
                        // Order restores the sequence number Save wrote, which is 0 for the first
                        // file. The list itself is filled in whatever row order this reader
                        // returns.
                        announcement.Order = reader.GetInt32(reader.GetOrdinal("Order"));
                        announcement.PrimaryKey = reader.GetInt32(reader.GetOrdinal("RecordedAnnouncementWaveFileId"));
                        announcement.RecordedAnnouncementEvent = raEvent;
                        // Each announcement keeps a back-reference to its event and its own
                        // link-row key from RecordedAnnouncementWaveFileId.
                        raEvent.AnnouncementList.Add(announcement);
                    }
                    catch (SqlCeException e)
                    {
                      ExceptionManager.LogException(e);
                        throw;
                    }
                }
            }
        }
    }
}
