/*
 * Loads and inserts the CobraNet receivers of a non-Teltetia CobraNet device, using the
 * CobraNetReceiver table. Fill walks every receiver row for the device, builds a CobraNetReceiver
 * and adds it to the device's Receivers list. It then has CobraNetReceiverAssignmentDA.Fill
 * restore that receiver's assignment before moving on to the next row. List and Get return open
 * readers that the caller must dispose.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class CobraNetReceiverDA
    {
        // Now get the CobraNetReceivers
        public static void Fill(NonTeltetiaCobraNetDevice nonTeltetiaCobraNetDevice)
        {
            // The device's PrimaryKey must already be set, because it is the foreign key the rows
            // are filtered on.
            using (SqlCeDataReader cobraNetReceiverReader = List(nonTeltetiaCobraNetDevice.PrimaryKey))
            {
                while (cobraNetReceiverReader.Read())
                {
                    CobraNetReceiver cobraNetReceiver = new CobraNetReceiver();
                    cobraNetReceiver.Device = nonTeltetiaCobraNetDevice;
                    // Id and Type are stored as single bytes. Type is cast straight to
                    // CobraNetReceiverType, and only values with a case in the assignment Fill get
                    // a specific assignment.
                    cobraNetReceiver.Id = cobraNetReceiverReader.GetByte(cobraNetReceiverReader.GetOrdinal("Id"));
                    cobraNetReceiver.Type = (CobraNetReceiverType)cobraNetReceiverReader.GetByte(cobraNetReceiverReader.GetOrdinal("Type"));
                    cobraNetReceiver.Enabled = cobraNetReceiverReader.GetBoolean(cobraNetReceiverReader.GetOrdinal("Enabled"));
                    // PrimaryKey and Type must both be set before the assignment fill below, which
                    // queries by PrimaryKey and switches on Type.
                    cobraNetReceiver.PrimaryKey = cobraNetReceiverReader.GetInt32(cobraNetReceiverReader.GetOrdinal("PrimaryKey"));

                    nonTeltetiaCobraNetDevice.Receivers.Add(cobraNetReceiver);

                    // At this point we need to get items that rely on the presence of the CobraNetDevice:  CobraNetReceiver *AND* CobraNetReceiverAssignmentx
                    CobraNetReceiverAssignmentDA.Fill(nonTeltetiaCobraNetDevice.World, cobraNetReceiver);
                }
            }
        }

        #region Insert

        /// <summary>
        /// Returns whatever DatabaseManager.ExecuteInsert returns. Id and type go in as bytes and
        /// enabled as a bool parameter.
        /// </summary>
        public static int Insert(byte id, bool enabled, byte type, int nonTeltetiaCobraNetDeviceId)
        {
            int rowsAffected = 0;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"INSERT INTO [CobraNetReceiver]([Id],[Enabled],[Type],[NonTeltetiaCobraNetDeviceId])" +
                    @"VALUES (@Id,@Enabled,@Type,@NonTeltetiaCobraNetDeviceId)";
                using (SqlCeCommand command = manager.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@Id", id);
                    command.Parameters.AddWithValue("@Enabled", enabled);
                    command.Parameters.AddWithValue("@Type", type);
                    command.Parameters.AddWithValue("@NonTeltetiaCobraNetDeviceId", nonTeltetiaCobraNetDeviceId);
                    rowsAffected = manager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                // Logged, then rethrown unchanged, so callers see the original SqlCeException.
                ExceptionManager.LogException(sqlCeException);
                throw;
            }
            return rowsAffected;
        }

        #endregion

        #region List

        /// <summary>
        /// Returns an open reader over all receivers of one device; the query has no ORDER BY, so
        /// row order is not fixed. The caller must dispose the reader.
        /// </summary>
        public static SqlCeDataReader List(int nonTeltetiaCobraNetDeviceId)
        {
            SqlCeDataReader sqlCeDataReader = null;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sql = @"SELECT [PrimaryKey],[Id],[Enabled],[Type] FROM [CobraNetReceiver] WHERE [NonTeltetiaCobraNetDeviceId] = @NonTeltetiaCobraNetDeviceId";
                using (SqlCeCommand command = manager.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@NonTeltetiaCobraNetDeviceId", nonTeltetiaCobraNetDeviceId);
                    sqlCeDataReader = manager.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                ExceptionManager.LogException(sqlCeException);
                throw;
            }
            return sqlCeDataReader;
        }

        #endregion

        #region Get

        /// <summary>
        /// Looks up a single receiver row by its own key rather than by device; the caller disposes
        /// the reader.
        /// </summary>
        public static SqlCeDataReader Get(int primaryKey)
        {
            SqlCeDataReader sqlCeDataReader = null;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sql = @"SELECT [PrimaryKey],[Id],[Enabled],[Type] FROM [CobraNetReceiver] WHERE [PrimaryKey] = @primaryKey";
                using (SqlCeCommand command = manager.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@PrimaryKey", primaryKey);
                    sqlCeDataReader = manager.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                ExceptionManager.LogException(sqlCeException);
                throw;
            }
            return sqlCeDataReader;
        }

        #endregion
    }
}
