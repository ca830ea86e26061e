/*
 * Links recorded announcement events to zones through Zone_RecordedAnnouncementEvent, one row per
 * pair. Insert adds a link and returns its identity. List returns an open reader over the zone
 * keys linked to one event, for the caller to read and dispose.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using System.Collections.Generic;

namespace Teltetia.DataLayer.Database
{
    internal static class ZoneRecordedAnnouncementEventDA
    {
        /// <summary>
        /// Both keys are written as given. Unlike in the background-event table, a zone key of 0 is
        /// not turned into null.
        /// </summary>
        public static int Insert(int recordedAnnouncementEventId, int zoneId)
        {
            // This value stays 0 only until ExecuteInsert returns. On a SqlCeException the error
            // is logged and rethrown instead.
            int primaryKey = 0;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql = "INSERT INTO [Zone_RecordedAnnouncementEvent] ([RecordedAnnouncementEventId], [ZoneId] " +
                    ") VALUES (@RecordedAnnouncementEventId, @ZoneId " +
                    ")";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@RecordedAnnouncementEventId", recordedAnnouncementEventId);
                    sqlCmd.Parameters.AddWithValue("@ZoneId", zoneId);
                    //add the record to the db and retrieve the new identity
                    primaryKey = dbManager.ExecuteInsert(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                Framework.ExceptionManagement.ExceptionManager.LogException(ex);
                throw;
            }
            return primaryKey;
        }

        public static SqlCeDataReader List(int recordedAnnouncementEventId)
        {
            SqlCeDataReader sqlReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                // Each row repeats the requested event key alongside one ZoneId. An event with no
                // links yields a reader with no rows.
                string sql = "SELECT [RecordedAnnouncementEventId],  [ZoneId] " +
                    "FROM [Zone_RecordedAnnouncementEvent] " +
                    "WHERE [RecordedAnnouncementEventId] = @recordedAnnouncementEventId  " +
                    "";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@recordedAnnouncementEventId", recordedAnnouncementEventId);
                    sqlReader = dbManager.ExecuteReader(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                Framework.ExceptionManagement.ExceptionManager.LogException(ex);
                throw;
            }

            return sqlReader;
        }
    }
}
