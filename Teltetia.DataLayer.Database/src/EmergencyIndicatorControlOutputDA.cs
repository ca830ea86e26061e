/*
 * Stores and fetches the emergency status and LSI id attached to an emergency indicator output,
 * keyed by its DeviceControlOutputId. Insert returns the new row's id from ExecuteInsert.
 * GetByDeviceControlOutput returns an open reader the caller must dispose. Both log a
 * SqlCeException and rethrow it.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class EmergencyIndicatorControlOutputDA
    {


        /// <summary>
        /// Each call adds one row. ControlOutputReader walks all rows for an output and stops at
        /// the first whose LSI resolves.
        /// </summary>
        public static int Insert(int deviceControlOutputId, int emergencyStatus, int lsiId)
        {
            int newRecordId = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = @"INSERT INTO [EmergencyIndicatorControlOutput]([DeviceControlOutputId],[EmergencyStatus],[LSIId])VALUES (@DeviceControlOutputId,@EmergencyStatus,@LSIId)";

                using (SqlCeCommand command = database.CreateCommand(query))
                {
                    command.Parameters.AddWithValue("@DeviceControlOutputId", deviceControlOutputId);
                    command.Parameters.AddWithValue("@EmergencyStatus", emergencyStatus);
                    command.Parameters.AddWithValue("@LSIId", lsiId);

                    newRecordId = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return newRecordId;
        }

        /// <summary>
        /// No ORDER BY is given, so rows come back in the engine's order. That order decides which
        /// row ControlOutputReader stops at.
        /// </summary>
        public static SqlCeDataReader GetByDeviceControlOutput(int deviceControlOutputId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = @"SELECT [PrimaryKey],[DeviceControlOutputId],[EmergencyStatus],[LSIId] FROM [EmergencyIndicatorControlOutput] WHERE [DeviceControlOutputId] = @DeviceControlOutputId";

                using (SqlCeCommand command = database.CreateCommand(query))
                {
                    //
                    // Assign the parameters
                    //
                    command.Parameters.AddWithValue("@DeviceControlOutputId", deviceControlOutputId);
                    //
                    // Execute the reader
                    //
                    reader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }

    }
}
