/*
 * Links user audio input events to zones through Zone_UserAudioInputEvent. Insert writes one
 * event-zone pair and returns the new row identity. List returns an open reader of every link for
 * one event, including each link's own UserAudioInputEventZoneId, and the caller must dispose it.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Network;
using System.Collections.Generic;

namespace Teltetia.DataLayer.Database
{
    internal static class ZoneUserAudioInputEventDA
    {
        /// <summary>
        /// Both keys are stored unchanged, with no mapping of 0 to null. A SqlCeException is logged
        /// and rethrown rather than returning the 0 default.
        /// </summary>
        public static int Insert(int userAudioInputEventPrimaryKey, int zonePrimaryKey)
        {
            int primaryKey = 0;
            DatabaseManager dbManager = null;

            try
            {
                dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql =
                    "INSERT INTO Zone_UserAudioInputEvent (UserAudioInputEventId, ZoneId) VALUES (@UserAudioInputEventId, @ZoneId)";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@UserAudioInputEventId", userAudioInputEventPrimaryKey);
                    sqlCmd.Parameters.AddWithValue("@ZoneId", zonePrimaryKey);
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
        /// An event with no linked zones yields a reader with no rows, and the caller must dispose
        /// the reader.
        /// </summary>
        public static SqlCeDataReader List(int userAudioInputEventPrimaryKey)
        {
            SqlCeDataReader sqlReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql =
                    "SELECT UserAudioInputEventZoneId, UserAudioInputEventId, ZoneId FROM Zone_UserAudioInputEvent WHERE UserAudioInputEventId = @userAudioInputEventId";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@userAudioInputEventId", userAudioInputEventPrimaryKey);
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
