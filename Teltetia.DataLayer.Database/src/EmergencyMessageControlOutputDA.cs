/*
 * Stores and fetches the parent row that ties an emergency message output to its emergency zone.
 * Its PrimaryKey, returned by Insert, is the key that rows in
 * EmergencyMessageControlOutputMessages hang from. Both methods log a SqlCeException and rethrow
 * it.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class EmergencyMessageControlOutputDA
    {


        /// <summary>
        /// Returns the new row's id, which Save passes on as the parent key to
        /// EmergencyMessageControlOutputMessagesDA.Insert.
        /// </summary>
        public static int Insert(int deviceControlOutputId, int emergencyZoneId)
        {
            int newRecordId = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = @"INSERT INTO [EmergencyMessageControlOutput]([DeviceControlOutputId],[EmergencyZoneId])VALUES (@DeviceControlOutputId,@EmergencyZoneId)";

                using (SqlCeCommand command = database.CreateCommand(query))
                {
                    command.Parameters.AddWithValue("@DeviceControlOutputId", deviceControlOutputId);
                    command.Parameters.AddWithValue("@EmergencyZoneId", emergencyZoneId);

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
        /// Returns an open reader the caller must dispose. ControlOutputReader reads only its first
        /// row.
        /// </summary>
        public static SqlCeDataReader GetByDeviceControlOutput(int deviceControlOutputId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = @"SELECT [PrimaryKey],[DeviceControlOutputId],[EmergencyZoneId] FROM [EmergencyMessageControlOutput] WHERE [DeviceControlOutputId] = @DeviceControlOutputId";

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
