using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Control output digital output event sql operations.
    /// </summary>
    static class ControlOutputDigitalOutputEventDA
    {
        /// <summary>
        /// Insert relationship between a digital output event and a control handle.
        /// </summary>
        /// <param name="controlHandleEventPrimaryKey">Digital output event primary key</param>
        /// <param name="controlHandlePrimaryKey">Control handle primary key</param>
        /// <returns>New Primary key created</returns>
        public static int Insert(int controlHandleEventPrimaryKey, int controlHandlePrimaryKey)
        {
            int result = 0;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The event parameter name differs from its column name; the parameter names must
                // still match the placeholders in the command text.
                string sqlCommand = "INSERT INTO [ControlOutput_DigitalOutputEvent] " +
                                    "([ControlHandleId],[DigitalOutputEventId]) " +
                                    "VALUES (@ControlHandleId, @ControlHandleEventId)";
                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    // The arguments are bound in the opposite order to the method signature,
                    // handle key first and event key second.
                    cmd.Parameters.AddWithValue("@ControlHandleId", controlHandlePrimaryKey);
                    cmd.Parameters.AddWithValue("@ControlHandleEventId", controlHandleEventPrimaryKey);

                    // Execute and return the new primary key.
                    result = dbo.ExecuteInsert(cmd);

                }
            }
            catch (SqlCeException sqlEx)
            {
                // The exception is logged and rethrown, so the insert result is never returned on
                // failure.
                ExceptionManager.LogException(sqlEx);

                //Throw again.
                throw;
            }
            return result;
        }

        ///<summary>
        /// Get list of control output from a event
        /// </summary>        
        /// <param name="digitalOutputEventId">Event id</param>
        /// <returns>SqlCeDataReader with control output information.</returns>
        public static SqlCeDataReader List(int digitalOutputEventId)
        {
            SqlCeDataReader controlHandleDR = null;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // No PrimaryKey is selected, so callers can only read the event id and handle id
                // columns.
                string sqlCommand = "SELECT [DigitalOutputEventId],  " +
                                    "[ControlHandleId] " +
                                    "FROM [ControlOutput_DigitalOutputEvent] " +
                                    "WHERE  [DigitalOutputEventId] = @DigitalOutputEventId  ";
                // Every handle linked to the event comes back as a row; the caller must close the
                // reader.
                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    cmd.Parameters.AddWithValue("@DigitalOutputEventId", digitalOutputEventId);

                    // Execute and return as a data reader.
                    controlHandleDR = dbo.ExecuteReader(cmd);

                }
            }
            catch (SqlCeException sqlEx)
            {
                ExceptionManager.LogException(sqlEx);
                throw;
            }
            return controlHandleDR;
        }

    }
}
