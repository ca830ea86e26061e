/*
 * Stores and fetches the emergency messages linked to one EmergencyMessageControlOutput row, one
 * row per message. Rows are keyed by the parent row's PrimaryKey, not by the device output's key,
 * so the parent must be inserted first. Both methods log a SqlCeException and rethrow it.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class EmergencyMessageControlOutputMessagesDA
    {


        /// <summary>
        /// emergencyMessageId is the message's PrimaryKey; the reader treats -1 as the shared mute
        /// message.
        /// </summary>
        public static int Insert(int emergencyMessageControlOutputId, int emergencyMessageId)
        {
            int newRecordId = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = @"INSERT INTO [EmergencyMessageControlOutputMessages]([EmergencyMessageControlOutputId],[EmergencyMessageId])VALUES (@EmergencyMessageControlOutputId,@EmergencyMessageId)";

                using (SqlCeCommand command = database.CreateCommand(query))
                {
                    command.Parameters.AddWithValue("@EmergencyMessageControlOutputId", emergencyMessageControlOutputId);
                    command.Parameters.AddWithValue("@EmergencyMessageId", emergencyMessageId);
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
        /// No ORDER BY is given, so the rebuilt message list follows the engine's row order. The
        /// caller must dispose the reader.
        /// </summary>
        public static SqlCeDataReader GetByEmergencyMessageControlOutput(int emergencyMessageControlOutputId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = @"SELECT [PrimaryKey],[EmergencyMessageControlOutputId],[EmergencyMessageId] FROM [EmergencyMessageControlOutputMessages] WHERE [EmergencyMessageControlOutputId] = @EmergencyMessageControlOutputId";

                using (SqlCeCommand command = database.CreateCommand(query))
                {
                    //
                    // Assign the parameters
                    //
                    command.Parameters.AddWithValue("@EmergencyMessageControlOutputId", emergencyMessageControlOutputId);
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
