using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Emergency Zone Reset Control Input Data Access operations.
    /// </summary>
    static class EmergencyZoneResetControlInputDA    {
        /// <summary>
        /// Insert a Emergency Reset Control Input in database.
        /// </summary>
        /// <param name="emergencyZoneId">The emergency zone identifier</param>
        /// <param name="deviceControlInputId">The device control input identifier</param>
        /// <returns></returns>
        public static int Insert(int emergencyZoneId, int deviceControlInputId)
        {
            int result = 0;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Unlike the emergency page code insert, an emergency zone id of zero is stored as
                // zero, not as NULL.
                string sqlCommand = "INSERT INTO [EmergencyZoneResetControlInput]" +
                                    "([EmergencyZoneId]," +
                                    "[DeviceControlInputId])" +
                                    "VALUES " +
                                    "(@emergencyZoneId," +
                                    "@deviceControlInputId)";


                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    // Parameter names are lower case here, matching the placeholders in the
                    // command text above.
                    cmd.Parameters.AddWithValue("@emergencyZoneId", emergencyZoneId);    
                    cmd.Parameters.AddWithValue("@deviceControlInputId", deviceControlInputId);

                    // The result is the value returned by ExecuteInsert, and a database error is
                    // rethrown after it is logged.
                    result = dbo.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                ExceptionManager.LogException(sqlEx);

                //Throw again.
                throw;
            }
            return result;
        }        

        ///<summary>
        /// Gets a Reset Control Input by deviceControlInputId. 
        /// </summary>        
        /// <param name="deviceControlInputId">The unique device control input id.</param>
        /// <returns>SqlCeDataReader with Emergency Zone Reset Control Input information.</returns>
        public static SqlCeDataReader GetByDeviceControlInput(int deviceControlInputId)
        {
            SqlCeDataReader emergencyResetControlInputDR = null;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The select can match several rows for one input; the caller reads them from the
                // reader in the order the database gives.
                string sqlCommand = "SELECT " +
                                    "[PrimaryKey]," +
                                    "[EmergencyZoneId]," +
                                    "[DeviceControlInputId] " +
                                    "FROM [EmergencyZoneResetControlInput] " +
                                    "WHERE [DeviceControlInputId] = @deviceControlInputId";
                // The reader outlives this using block, so the caller must dispose it to release
                // the connection it holds.
                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    cmd.Parameters.AddWithValue("@deviceControlInputId", deviceControlInputId);

                    // Execute and return as a data reader.
                    emergencyResetControlInputDR = dbo.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                ExceptionManager.LogException(sqlEx);
                throw;
            }
            return emergencyResetControlInputDR;
        }
    }
}
