/*
 * Loads and inserts the CobraNet transmitters of a non-Teltetia CobraNet device in the
 * CobraNetTransmitter table. Fill reads each transmitter row for the device, builds the
 * transmitter and adds it to the device's Transmitters list. It then immediately restores that
 * transmitter's assignment through CobraNetTransmitterAssignmentDA.Fill, which relies on the
 * PrimaryKey and Type set just before it. List and Get return open readers that the caller must
 * dispose.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Devices;

namespace Teltetia.DataLayer.Database
{
    internal static class CobraNetTransmitterDA
    {
        // Now get the CobraNetTransmitters
        public static void Fill(NonTeltetiaCobraNetDevice nonTeltetiaCobraNetDevice)
        {
            // The device's PrimaryKey is the filter, so it must be set before Fill runs; a device
            // with no rows gets no transmitters.
            using (SqlCeDataReader cobraNetTransmitterReader = List(nonTeltetiaCobraNetDevice.PrimaryKey))
            {
                while (cobraNetTransmitterReader.Read())
                {
                    CobraNetTransmitter cobraNetTransmitter = new CobraNetTransmitter();
                    cobraNetTransmitter.Device = nonTeltetiaCobraNetDevice;
                    cobraNetTransmitter.Id = cobraNetTransmitterReader.GetByte(cobraNetTransmitterReader.GetOrdinal("Id"));
                    // The stored byte is cast to CobraNetTransmitterType as is, and the assignment
                    // fill switches on this value.
                    cobraNetTransmitter.Type = (CobraNetTransmitterType)cobraNetTransmitterReader.GetByte(cobraNetTransmitterReader.GetOrdinal("Type"));
                    cobraNetTransmitter.Enabled = cobraNetTransmitterReader.GetBoolean(cobraNetTransmitterReader.GetOrdinal("Enabled"));
                    // PrimaryKey must be set before the assignment fill below, because that fill
                    // lists assignment rows by this key.
                    cobraNetTransmitter.PrimaryKey = cobraNetTransmitterReader.GetInt32(cobraNetTransmitterReader.GetOrdinal("PrimaryKey"));

                    nonTeltetiaCobraNetDevice.Transmitters.Add(cobraNetTransmitter);

                    // At this point we need to get items that rely on the presence of the CobraNetDevice:  CobraNetTransmitter *AND* CobraNetTransmitterAssignmentx
                    CobraNetTransmitterAssignmentDA.Fill(nonTeltetiaCobraNetDevice.World, cobraNetTransmitter);
                }
            }
        }

        #region Insert

        /// <summary>
        /// Id and type go in as bytes and enabled as a bool. Returns whatever
        /// DatabaseManager.ExecuteInsert returns.
        /// </summary>
        public static int Insert(byte id, bool enabled, byte type, int nonTeltetiaCobraNetDeviceId)
        {
            int rowsAffected = 0;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"INSERT INTO [CobraNetTransmitter]([Id],[Enabled],[Type],[NonTeltetiaCobraNetDeviceId])" +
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
                // Logged and rethrown unchanged; exceptions other than SqlCeException are not
                // caught here.
                ExceptionManager.LogException(sqlCeException);
                throw;
            }
            return rowsAffected;
        }

        #endregion

        #region List
        /// <summary>
        /// Returns an open reader over every transmitter of one device, in no fixed order; the
        /// caller must dispose it.
        /// </summary>
        public static SqlCeDataReader List(int nonTeltetiaCobraNetDeviceId)
        {
            SqlCeDataReader sqlCeDataReader = null;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sql = @"SELECT [PrimaryKey],[Id],[Enabled],[Type] FROM [CobraNetTransmitter] WHERE [NonTeltetiaCobraNetDeviceId] = @NonTeltetiaCobraNetDeviceId";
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
        /// Looks up a single transmitter row by its own key; the caller disposes the reader.
        /// </summary>
        public static SqlCeDataReader Get(int primaryKey)
        {
            SqlCeDataReader sqlCeDataReader = null;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sql = @"SELECT [PrimaryKey],[Id],[Enabled],[Type] FROM [CobraNetTransmitter] WHERE [PrimaryKey] = @primaryKey";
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
