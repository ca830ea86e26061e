/*
 * Reads and inserts rows of the DigitalSignageEvent table. Get returns an open reader over the
 * rows whose id matches, and the caller must read and dispose it. Insert stores a duration and an
 * optional signage text and returns the generated key. Both methods log any SqlCeException and
 * rethrow it.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class DigitalSignageEventDA
    {
        #region Public Methods ----------------------------------------------

        /// <summary>
        /// The returned reader has not been read yet. Its columns are DigitalSignageEventId,
        /// Duration and SignageText, in that order.
        /// </summary>
        public static SqlCeDataReader Get(int digitalSignageEventId)
        {
            SqlCeDataReader dr = null;

            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sql = "SELECT [DigitalSignageEventId], [Duration], [SignageText] " +
                             "FROM [DigitalSignageEvent] " +
                             "WHERE [DigitalSignageEventId] = @digitalSignageEventId  "
                             ;

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@digitalSignageEventId", digitalSignageEventId);
                    dr = db.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return dr;
        }

        /// <summary>
        /// Returns the key that ExecuteInsert gives for the new row. It stays 0 only if no
        /// exception occurs and ExecuteInsert itself returns 0.
        /// </summary>
        public static int Insert(int duration, string signageText)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sql = "INSERT INTO [DigitalSignageEvent] ([Duration], [SignageText]) " +
                             "VALUES (@duration, @signageText)";

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@duration", duration);
                    // Only a null text becomes NULL, and an empty string is stored as an empty
                    // string. DeviceEmergencyZoneDA.Insert differs here, since it maps empty
                    // strings to NULL as well.
                    if (signageText != null)
                        cmd.Parameters.AddWithValue("@signageText", signageText);
                    else
                        cmd.Parameters.AddWithValue("@signageText", DBNull.Value);

                    primaryKey = db.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return primaryKey;
        }
        #endregion Public Methods

    }
}
