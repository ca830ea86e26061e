/*
 * Reads and writes rows of the EmergencyFaultControlInput table, each pairing an EmergencyFault
 * int with a device control input id. The table is reached through the DatabaseManager that
 * DatabaseFactory returns for "Teltetia.Database". Each method binds its int arguments to named
 * parameters in a constant SQL string and hands the command to the manager. Any SqlCeException is
 * logged and rethrown unchanged.
 */
using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    ///     This class contains methods for accessing the EmergencyFaultControlInput table.
    /// </summary>
    internal static class EmergencyFaultControlInputDA
    {
        #region Methods

        /// <summary>
        /// Adds one row storing emergencyFault against deviceControlInputId and returns what
        /// db.ExecuteInsert gives back. The int arguments go in as parameters, not as text in the
        /// SQL.
        /// </summary>
        public static int Insert(int emergencyFault, int deviceControlInputId)
        {
            int identity = 0;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sqlString = "INSERT INTO [EmergencyFaultControlInput]" +
                                         "([EmergencyFault]" +
                                         ",[DeviceControlInputId])" +
                                         "VALUES " +
                                         "(@emergencyFault" +
                                         ",@deviceControlInputId)";

                using (SqlCeCommand command = db.CreateCommand(sqlString))
                {
                    // Parameter names here are lowercase to match @emergencyFault and
                    // @deviceControlInputId in sqlString. Renaming one side without the other
                    // leaves a placeholder unbound.
                    command.Parameters.AddWithValue("@emergencyFault", emergencyFault);
                    command.Parameters.AddWithValue("@deviceControlInputId", deviceControlInputId);
                    identity = db.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ce1)
            {
                ExceptionManager.LogException(ce1);
                // Rethrowing after logging lets the caller react to the failed insert, rather than
                // receiving the default identity of 0.
                throw;
            }
            return identity;
        }

        /// <summary>
        /// Returns the reader for EmergencyFaultControlInput rows matching deviceControlInputId,
        /// with columns ordered PrimaryKey, EmergencyFault and DeviceControlInputId. Ordinal reads
        /// by the caller depend on that order.
        /// </summary>
        public static SqlCeDataReader GetByDeviceControlInput(int deviceControlInputId)
        {
            SqlCeDataReader deviceReader = null;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sqlString = "SELECT [PrimaryKey]" +
                                         ",[EmergencyFault]" +
                                         ",[DeviceControlInputId] " +
                                         "FROM [EmergencyFaultControlInput] " +
                                         "WHERE [DeviceControlInputId] = @DeviceControlInputId";

                using (SqlCeCommand command = db.CreateCommand(sqlString))
                {
                    command.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);
                    deviceReader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException ce1)
            {
                ExceptionManager.LogException(ce1);
                throw;
            }
            return deviceReader;
        }

        #endregion
    }
}
