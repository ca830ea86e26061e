/*
 * Reads and writes rows of the ControlHandleControlInput table, each pairing a control handle id
 * with a device control input id. Both methods get the database named "Teltetia.Database" from
 * DatabaseFactory, build a constant SQL string with named parameters and bind their int arguments
 * to it. They then pass the command to DatabaseManager. A SqlCeException is logged through
 * ExceptionManager and then rethrown, so callers still see the failure.
 */
using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    ///     This class contains methods for accessing the ControlHandleControlInput table.
    /// </summary>
    internal static class ControlHandleControlInputDA
    {
        #region Methods

        /// <summary>
        /// Adds one row linking controlHandleId to deviceControlInputId and returns the value given
        /// back by db.ExecuteInsert. The initial 0 is never returned on failure, because the catch
        /// block rethrows.
        /// </summary>
        public static int Insert(int controlHandleId, int deviceControlInputId)
        {
            int identity = 0;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sqlString = "INSERT INTO [ControlHandleControlInput]" +
                                         "([ControlHandleId]" +
                                         ",[DeviceControlInputId])" +
                                         "VALUES " +
                                         "(@ControlHandleId" +
                                         ",@DeviceControlInputId)";

                using (SqlCeCommand command = db.CreateCommand(sqlString))
                {
                    // The names bound here must match the @ placeholders in sqlString exactly, or
                    // the command fails for want of a parameter value.
                    command.Parameters.AddWithValue("@ControlHandleId", controlHandleId);
                    command.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);
                    identity = db.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ce1)
            {
                ExceptionManager.LogException(ce1);
                // A bare throw keeps the original exception and stack trace after logging, instead
                // of hiding the error behind a returned 0.
                throw;
            }
            return identity;
        }

        /// <summary>
        /// Returns the reader from db.ExecuteReader for rows whose DeviceControlInputId equals the
        /// argument, with columns PrimaryKey, ControlHandleId and DeviceControlInputId in that
        /// order. The caller takes the reader and must read and dispose it.
        /// </summary>
        public static SqlCeDataReader GetByDeviceControlInput(int deviceControlInputId)
        {
            SqlCeDataReader deviceReader = null;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sqlString = "SELECT [PrimaryKey]" +
                                         ",[ControlHandleId]" +
                                         ",[DeviceControlInputId] " +
                                         "FROM [ControlHandleControlInput] " +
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
