/*
 * Reads and inserts rows of the DigitalOutputEvent table. Get returns an open reader over the rows
 * whose id matches, and the caller must read and dispose it. Insert stores the event type, repeat
 * mode, repetition rate and set value, and returns the generated key. Both methods log any
 * SqlCeException and rethrow it.
 */
using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class DigitalOutputEventDA
    {
        #region Public Methods ----------------------------------------------

        /// <summary>
        /// The reader is returned unread, so the caller must call Read before it takes any column.
        /// If no row matches, the first Read returns false.
        /// </summary>
        public static SqlCeDataReader Get(int digitalOutputEventId)
        {
            SqlCeDataReader dr = null;

            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The column is spelled RepititionRate, and the SQL text must keep that spelling
                // even though the argument of Insert is named repetitionRate.
                string sql = "SELECT [DigitalOutputEventId], [DigitalOutputEventType], [RepeatModeType], [RepititionRate], [SetValue] " +
                             "FROM [DigitalOutputEvent] " +
                             "WHERE [DigitalOutputEventId] = @DigitalOutputEventId  "
                             ;

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@DigitalOutputEventId", digitalOutputEventId);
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

        #endregion Public Methods

        #region Private Methods ---------------------------------------------
        /// <summary>
        /// All four values are bound as given, with no NULL mapping, and the key that ExecuteInsert
        /// returns is passed back.
        /// </summary>
        public static int Insert(int digitalOutputEventType, int repeatModeType, int repetitionRate, byte setValue)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sql = "INSERT INTO [DigitalOutputEvent] ([DigitalOutputEventType], [RepeatModeType], [RepititionRate], [SetValue] ) " +
                             "VALUES (@DigitalOutputEventType, @RepeatModeType, @RepititionRate, @SetValue )";

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@DigitalOutputEventType", digitalOutputEventType);
                    cmd.Parameters.AddWithValue("@RepeatModeType", repeatModeType);
                    cmd.Parameters.AddWithValue("@RepititionRate", repetitionRate);
                    // setValue is bound as a byte.
                    cmd.Parameters.AddWithValue("@SetValue", setValue);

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
        #endregion Private Methods
    }
}
