/*
 * Reads and inserts rows of the RecordedAnnouncementEvent table in a SQL Server Compact database
 * obtained by name from DatabaseFactory. Get binds an id and returns a data reader over the
 * matching row, while Insert binds six column values, writes a new row and returns the value given
 * by ExecuteInsert. Both methods log any SqlCeException through ExceptionManager and then rethrow
 * it, so callers still receive the failure.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    static class RecordedAnnouncementEventDA
    {
        public static SqlCeDataReader Get(int recordedAnnouncementEventId)
        {
            SqlCeDataReader reader = null;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string query = @"SELECT [RecordedAnnouncementEventId], [PreambleFlag], [PriorityId], [RepeatModeType], [RepetitionRate], SignageEnabled, SignageText FROM [RecordedAnnouncementEvent] WHERE [RecordedAnnouncementEventId] = @RecordedAnnouncementEventId ";
                using (SqlCeCommand cmd = db.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@RecordedAnnouncementEventId", recordedAnnouncementEventId);
                    // The reader is handed back to the caller while the command is disposed at the
                    // end of this using block, so the caller takes ownership of the reader.
                    reader = db.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
            return reader;
        }

        public static int Insert(bool preamble, int priorityId,int repeatModeType,int repetitionRate, bool signageEnabled, string signageText)
        {
            int id = 0;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string query = @"INSERT INTO [RecordedAnnouncementEvent] ([PreambleFlag], [PriorityId], [RepeatModeType], [RepetitionRate], SignageEnabled, SignageText ) VALUES (@PreambleFlag, @PriorityId, @RepeatModeType, @RepetitionRate, @signageEnabled, @signageText )";
                using (SqlCeCommand cmd = db.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@PreambleFlag", preamble);
                    cmd.Parameters.AddWithValue("@PriorityId", priorityId);
                    cmd.Parameters.AddWithValue("@RepeatModeType", repeatModeType);
                    cmd.Parameters.AddWithValue("@RepetitionRate", repetitionRate);
                    cmd.Parameters.AddWithValue("@signageEnabled", signageEnabled);
                    // A parameter whose value is null is treated by ADO.NET as not supplied, so a
                    // missing text is sent as DBNull to store SQL NULL.
                    if (signageText != null)
                    {
                        cmd.Parameters.AddWithValue("@signageText", signageText);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@signageText", DBNull.Value);
                    }
                    // Whatever ExecuteInsert returns becomes this method's result.
                    id = db.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex); throw;
            }
            return id;
        }
    }
}
