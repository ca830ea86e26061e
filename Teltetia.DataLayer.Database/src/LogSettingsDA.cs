/*
 * Moves log viewer preferences between universe.ProjectInfo.LogViewerInfo and the LogSettings
 * table. Save wipes the table and inserts one row built from the object, and Fill reads that row
 * back onto the same object. Mode and Window go in as enum member names and come out through
 * Enum.Parse, while dates go in as text and come out through DateTime.TryParse. Both methods get
 * their connection from DatabaseFactory under the name "Teltetia.Database".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Text;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Persists log viewer preferences as a single row in LogSettings.
    /// </summary>
    static class LogSettingsDA
    {
        public static void Save(Universe universe)
        {
            try
            {
                // The table is emptied first so it holds only one row and Fill always reads the
                // current settings.
                string sqlDelete = "DELETE FROM LogSettings";

                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");
                using (SqlCeCommand command = database.CreateCommand(sqlDelete))
                {
                    // The delete goes through ExecuteInsert, the same helper used for the insert
                    // below, and its return value is ignored.
                    database.ExecuteInsert(command);
                }

                // The LUE column receives LiveUpdatesEnabled; all other columns map to the
                // LogViewerInfo member of the same name.
                string sql = "INSERT INTO LogSettings " +
                    "([StartDate], [EndDate], [LUE], [LogMode], [Window], [Grouping], [Filter]) " +
                    "VALUES (@StartDate, @EndDate, @LUE, @LogMode, @Window, @Grouping, @Filter)";

                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    // Dates are saved in the sortable "s" format, e.g. 2000-01-31T08:15:00, which
                    // Fill parses back with DateTime.TryParse.
                    command.Parameters.AddWithValue("@StartDate", universe.ProjectInfo.LogViewerInfo.Range.StartDate.ToString("s"));
                    // The "s" format has no fractional seconds and no offset, so a round trip
                    // drops fractions and the DateTime Kind.
                    command.Parameters.AddWithValue("@EndDate", universe.ProjectInfo.LogViewerInfo.Range.EndDate.ToString("s"));
                    command.Parameters.AddWithValue("@LUE", universe.ProjectInfo.LogViewerInfo.LiveUpdatesEnabled);
                    // Enum values are stored by member name, so renaming a FilterMode or
                    // TimeWindow member makes previously saved rows fail in Fill's Enum.Parse.
                    command.Parameters.AddWithValue("@LogMode", universe.ProjectInfo.LogViewerInfo.Mode.ToString());
                    command.Parameters.AddWithValue("@Window", universe.ProjectInfo.LogViewerInfo.Window.ToString());
                    command.Parameters.AddWithValue("@Grouping", universe.ProjectInfo.LogViewerInfo.Grouping);
                    if (universe.ProjectInfo.LogViewerInfo.Filter != null) {
                        // A filter longer than 1024 characters is cleared, both in storage and on
                        // the object itself, instead of being saved.
                        if (universe.ProjectInfo.LogViewerInfo.Filter.Length > 1024) {
                            // The limit is strict: a 1024-character filter is saved as it is,
                            // while a 1025-character one becomes an empty string.
                            universe.ProjectInfo.LogViewerInfo.Filter = "";
                        }
                    }
                    command.Parameters.AddWithValue("@Filter", universe.ProjectInfo.LogViewerInfo.Filter);

                    database.ExecuteInsert(command);
                }
            }

            catch (SqlCeException ex)
            {
                // Only SqlCeException is wrapped, always with the same message whichever statement
                // failed; any other exception passes up unwrapped.
                throw new DataStoreException("Insert Dictionary Failed", ex);
            }

        }

        /// <summary>
        /// With no stored row nothing changes; Mode and Window are reset to their defaults only
        /// when a row exists.
        /// </summary>
        public static void Fill(Universe universe)
        {

            // Unlike Save, Fill has no catch, so a database error reaches the caller as the raw
            // exception.
            DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");
            string sql = "SELECT * FROM LogSettings";
            using (SqlCeCommand command = database.CreateCommand(sql)) {
                using (SqlCeDataReader dataReader = database.ExecuteReader(command)) {
                    // Only the first row is read, which matches the single row Save leaves behind.
                    if (dataReader.Read()) {
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("StartDate"))) {
                            string startDateString = dataReader.GetString(dataReader.GetOrdinal("StartDate"));
                            DateTime startDate;
                            // A date that cannot be parsed falls back to today rather than failing
                            // the load.
                            if (DateTime.TryParse(dataReader.GetString(dataReader.GetOrdinal("StartDate")), out startDate)) {
                                // An "s" string such as 2000-01-31T08:15:00 parses back to the
                                // same date and time.
                                universe.ProjectInfo.LogViewerInfo.Range.StartDate = startDate;
                            } else {
                                universe.ProjectInfo.LogViewerInfo.Range.StartDate = DateTime.Today;
                            }
                        }
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("EndDate"))) {
                            string endDateString = dataReader.GetString(dataReader.GetOrdinal("EndDate"));
                            DateTime endDate;
                            if (DateTime.TryParse(dataReader.GetString(dataReader.GetOrdinal("EndDate")), out endDate)) {
                                universe.ProjectInfo.LogViewerInfo.Range.EndDate = endDate;
                            } else {
                                universe.ProjectInfo.LogViewerInfo.Range.EndDate = DateTime.Today;
                            }
                        }
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("LUE"))) {
                            // A NULL LUE leaves LiveUpdatesEnabled at its current in-memory value.
                            universe.ProjectInfo.LogViewerInfo.LiveUpdatesEnabled = dataReader.GetBoolean(dataReader.GetOrdinal("LUE"));
                        }
                        // Mode is set to EventDate before the NULL check, so a stored NULL gives
                        // EventDate rather than keeping the earlier value.
                        universe.ProjectInfo.LogViewerInfo.Mode = Teltetia.Framework.Logging.FilterMode.EventDate;
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("LogMode"))) {
                            string logModeString = dataReader.GetString(dataReader.GetOrdinal("LogMode"));
                            // Enum.Parse throws on a name that is not a member of the enum, so a
                            // stored value that does not parse aborts the load.
                            universe.ProjectInfo.LogViewerInfo.Mode = (Teltetia.Framework.Logging.FilterMode)Enum.Parse(typeof(Teltetia.Framework.Logging.FilterMode), logModeString);
                        }
                        // Window follows the same pattern as Mode: a NULL column gives Today, and
                        // a stored name replaces it.
                        universe.ProjectInfo.LogViewerInfo.Window = Teltetia.Framework.Logging.TimeWindow.Today;
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("Window"))) {
                            string windowString = dataReader.GetString(dataReader.GetOrdinal("Window"));
                            universe.ProjectInfo.LogViewerInfo.Window = (Teltetia.Framework.Logging.TimeWindow)Enum.Parse(typeof(Teltetia.Framework.Logging.TimeWindow), windowString);
                        }
                        // Grouping and Filter have no reset, so a NULL column keeps whatever the
                        // object already held.
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("Grouping"))) {
                            universe.ProjectInfo.LogViewerInfo.Grouping = dataReader.GetString(dataReader.GetOrdinal("Grouping"));
                        }
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("Filter"))) {
                            // A stored filter is already at most 1024 characters, because Save
                            // clears anything longer before writing.
                            universe.ProjectInfo.LogViewerInfo.Filter = dataReader.GetString(dataReader.GetOrdinal("Filter"));
                        }
                    }
                }
            }
        }
    }
}
