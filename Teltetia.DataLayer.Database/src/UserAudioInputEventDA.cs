/*
 * Reads and writes rows of the UserAudioInputEvent table. Get returns an open reader over the rows
 * matching one UserAudioInputEventId, which the caller must read and dispose. Insert writes one
 * event row and returns the key produced by ExecuteInsert. In both methods, each SqlCeException is
 * logged and then rethrown unchanged.
 */
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;
using System;
using System.Data.SqlServerCe;
using Teltetia.Devices;

namespace Teltetia.DataLayer.Database
{
    internal static class UserAudioInputEventDA
    {
        /// <summary>
        /// The returned reader is open and owned by the caller; an id with no matching row yields a
        /// reader whose first Read returns false.
        /// </summary>
        public static SqlCeDataReader Get(int userAudioInputEventId)
        {
            SqlCeDataReader reader = null;
            try
            {
                DatabaseManager ttsDatabase = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Callers reading this reader by column name depend on this exact list, including
                // the unbracketed SignageEnabled and SignageText columns.
                string sql = "SELECT [UserAudioInputEventId], [DuckLevel], [SourceType], [AudioInputChannelPrimaryKey], [BGMMode], [PriorityId], [Duration], SignageEnabled, SignageText FROM [UserAudioInputEvent] WHERE [UserAudioInputEventId] = @UserAudioInputEventId  ";

                using (SqlCeCommand command = ttsDatabase.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@UserAudioInputEventId", userAudioInputEventId);
                    reader = ttsDatabase.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            return reader;
        }

        /// <summary>
        /// The initial 0 is never returned on failure, because the catch rethrows; it only
        /// satisfies definite assignment before the try.
        /// </summary>
        public static int Insert(float duckLevel, byte sourceType, int audioInputChannelPrimaryKey, BackGroundMode backgroundMode, byte priorityId, int duration, bool signageEnabled, string signageText)
        {
            int primaryKey = 0;
            try
            {
                DatabaseManager ttsDatabase = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sql = "INSERT INTO [UserAudioInputEvent] ([DuckLevel], [SourceType], [AudioInputChannelPrimaryKey], [BGMMode], [PriorityId], [Duration], SignageEnabled, SignageText ) VALUES (@DuckLevel, @SourceType, @AudioInputChannelPrimaryKey, @BGMMode, @PriorityId, @Duration, @signageEnabled, @signageText )";

                using (SqlCeCommand command = ttsDatabase.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@DuckLevel", duckLevel);
                    command.Parameters.AddWithValue("@SourceType", sourceType);
                    command.Parameters.AddWithValue("@AudioInputChannelPrimaryKey", audioInputChannelPrimaryKey);
                    // The BackGroundMode enum is stored as its int value and priorityId is widened
                    // from byte to int. A reader must cast them back, for example the stored int 2
                    // back to (BackGroundMode)2.
                    command.Parameters.AddWithValue("@BGMMode", (int)backgroundMode);
                    command.Parameters.AddWithValue("@PriorityId", (int)priorityId);
                    command.Parameters.AddWithValue("@Duration", duration);
                    command.Parameters.AddWithValue("@signageEnabled", signageEnabled);
                    // A null signageText becomes DBNull.Value, so the column receives SQL NULL
                    // rather than an empty string.
                    if (signageText != null)
                    {
                        command.Parameters.AddWithValue("@signageText", signageText);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@signageText", DBNull.Value);
                    }
                    primaryKey = ttsDatabase.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                // Only SqlCeException is logged here; other exceptions propagate unlogged, and
                // `throw;` keeps the original stack trace.
                ExceptionManager.LogException(ex);
                throw;
            }
            return primaryKey;
        }
    }
}
