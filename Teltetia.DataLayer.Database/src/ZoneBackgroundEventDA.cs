/*
 * Writes and reads rows of Zone_BackgroundEvent, each of which ties a background event key to an
 * optional zone and to an audio input channel with its source type. Insert returns the new
 * identity for the caller to keep. List returns an open reader of all rows for one background
 * event, which the caller must read and dispose.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Network;

namespace Teltetia.DataLayer.Database
{
    internal static class ZoneBackgroundEventDA
    {
        /// <summary>
        /// Only exactly 0 maps to null. For example, zoneId 0 stores NULL, zoneId 5 stores 5, and a
        /// negative key is stored unchanged.
        /// </summary>
        public static int Insert(int backgroundEventId, int zoneId, byte sourceType, int audioInputChannelPrimaryKey)
        {
            // The 0 default is not returned on failure, because a SqlCeException is logged and
            // rethrown.
            int primaryKey = 0;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql = "INSERT INTO [Zone_BackgroundEvent] ([BackgroundEventId], [ZoneId], [SourceType], [AudioInputChannelPrimaryKey] " +
                    ") VALUES (@BackgroundEventId, @ZoneId, @SourceType, @AudioInputChannelPrimaryKey " +
                    ")";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@BackgroundEventId", backgroundEventId);
                    if (zoneId == 0)
                    {
                        sqlCmd.Parameters.AddWithValue("@ZoneId", DBNull.Value);
                    }
                    else
                    {
                        sqlCmd.Parameters.AddWithValue("@ZoneId", zoneId);
                    }
                    sqlCmd.Parameters.AddWithValue("@SourceType", sourceType);
                    sqlCmd.Parameters.AddWithValue("@AudioInputChannelPrimaryKey", audioInputChannelPrimaryKey);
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

        /// <summary>
        /// The selected columns include each row's own ZoneBackgroundEventId key but not
        /// BackgroundEventId, which the caller already has. ZoneId may come back null.
        /// </summary>
        public static SqlCeDataReader List(int backgroundEventId)
        {
            SqlCeDataReader sqlReader = null;

            try 
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql = "SELECT [ZoneBackgroundEventId], [ZoneId], [SourceType], [AudioInputChannelPrimaryKey] " +
                    "FROM [Zone_BackgroundEvent] " +
                    "WHERE  [BackgroundEventId] = @BackgroundEventId  " +
                    "";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@BackgroundEventId", backgroundEventId);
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
