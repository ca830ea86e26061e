/*
 * Links audio files to a recorded announcement event through rows in the
 * Wavefile_RecordedAnnouncementEvent table. Insert adds one link holding the file's position, and
 * List reads an event's links back sorted by that position. Both methods log a SqlCeException and
 * rethrow it.
 */
using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Link Audio File to Recorded Announcement Event in database
    /// </summary>
    internal static class RecordedAnnouncementAudioFileDA
    {

        /// <summary>
        /// Order is the file's position within the event, for example 0, 1 and 2 for three files;
        /// nothing here checks for duplicate positions. Returns the key reported by ExecuteInsert.
        /// </summary>
        public static int Insert( int recordedAnnouncementEventKeyId, int audioFileId, int order )
        {
            var newId = 0;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase( "Teltetia.Database" );

                // Order is bracketed in the SQL text because ORDER is a reserved keyword.
                var commandText = "INSERT INTO [Wavefile_RecordedAnnouncementEvent] ([RecordedAnnouncementEventId], [AudioFileId], [Order] ) VALUES (@RecordedAnnouncementEventId, @AudioFileId, @Order )";

                using ( var command = dbManager.CreateCommand( commandText ) )
                {
                    command.Parameters.AddWithValue( "@RecordedAnnouncementEventId", recordedAnnouncementEventKeyId );
                    command.Parameters.AddWithValue( "@AudioFileId", audioFileId );
                    command.Parameters.AddWithValue( "@Order", order );

                    newId = dbManager.ExecuteInsert( command );
                }
            }
            catch ( SqlCeException exception )
            {
                ExceptionManager.LogException( exception );
                throw;
            }

            return newId;
        }


        /// <summary>
        /// Returns an open reader the caller must dispose. Rows come back by ascending Order, so
        /// the audio files can be taken in sequence.
        /// </summary>
        public static SqlCeDataReader List( int recordedAnnouncementEventId )
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase( "Teltetia.Database" );

                // Only the rows for this one event are returned; an event with no links yields an
                // empty reader.
                var commandText = "SELECT [RecordedAnnouncementWaveFileId], " +
                                  " [RecordedAnnouncementEventId], " +
                                  " [AudioFileId], " +
                                  "[Order] " +
                                  "FROM [Wavefile_RecordedAnnouncementEvent] " +
                                  "WHERE [RecordedAnnouncementEventId] = @RecordedAnnouncementEventId " +
                                  " ORDER BY [Order]";

                using ( var command = dbManager.CreateCommand( commandText ) )
                {
                    command.Parameters.AddWithValue( "@RecordedAnnouncementEventId", recordedAnnouncementEventId );

                    dataReader = dbManager.ExecuteReader( command );
                }
            }
            catch ( SqlCeException exception )
            {
                ExceptionManager.LogException( exception );
                throw;
            }

            return dataReader;
        }
    }
}
