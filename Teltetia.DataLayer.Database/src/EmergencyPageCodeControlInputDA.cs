/*
 * Writes and reads rows of the EmergencyPageCodeControlInput table, which pairs an emergency code
 * id with a device control input id. Insert binds both ids as named parameters, turning an
 * emergency code id of 0 into NULL, and returns what ExecuteInsert gives back.
 * GetByDeviceControlInput runs a SELECT filtered on the input id and returns an open reader. Both
 * methods log a SQL Server Compact exception and then rethrow it.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Network;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Emergency Page Code Control Input Data Access operations.
    /// </summary>
    static class EmergencyPageCodeControlInputDA    {
        /// <summary>
        /// Insert a Page Code Control Input in database.
        /// </summary>
        /// <param name="emergencyCodeId"></param>
        /// <param name="deviceControlInputId"></param>
        /// <returns></returns>
        public static int Insert(int emergencyCodeId, int deviceControlInputId)
        {
            // The 0 is only there so the variable is definitely assigned: the catch always
            // rethrows, so a value is returned only after ExecuteInsert has set it.
            int result = 0;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCommand = "INSERT INTO [EmergencyPageCodeControlInput]" +
                                    "([EmergencyCodeId]," +
                                    "[DeviceControlInputId])" +
                                    "VALUES " +
                                    "(@EmergencyCodeId," +
                                    "@DeviceControlInputId)";


                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    // An id of 0 is stored as NULL, so a row can link an input to no emergency
                    // code; every other value, negative ones included, is written as given. For
                    // example, Insert(0, 12) stores NULL and 12, while Insert(5, 12) stores 5 and
                    // 12.
                    if(emergencyCodeId == 0)
                    {
                        cmd.Parameters.AddWithValue("@EmergencyCodeId", DBNull.Value);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@EmergencyCodeId", emergencyCodeId);
                    }
                    
                    cmd.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);

                    result = dbo.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                // Only SqlCeException is logged here; any other exception passes out unlogged. The
                // bare throw keeps the original stack trace.
                ExceptionManager.LogException(sqlEx);

                //Throw again.
                throw;
            }
            return result;
        }

        ///<summary>
        /// Gets an Emergency Page Code Control Input by deviceControlInputId. 
        /// </summary>        
        /// <param name="deviceControlInputId">The unique device control input id.</param>
        /// <returns>SqlCeDataReader with Emergency Page Code Control Input information.</returns>
        public static SqlCeDataReader GetByDeviceControlInput(int deviceControlInputId)
        {
            SqlCeDataReader emergencyPageCodeControlInputDR = null;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The filter is on DeviceControlInputId only, so zero, one or several rows can
                // come back. Read by ordinal, the columns are PrimaryKey, EmergencyCodeId,
                // DeviceControlInputId; EmergencyCodeId may be NULL.
                string sqlCommand = "SELECT " +
                                    "[PrimaryKey]," +
                                    "[EmergencyCodeId]," +
                                    "[DeviceControlInputId] " +
                                    "FROM [EmergencyPageCodeControlInput] " +
                                    "WHERE [DeviceControlInputId] = @DeviceControlInputId";
                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    cmd.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);

                    // Execute and return as a data reader.
                    emergencyPageCodeControlInputDR = dbo.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                ExceptionManager.LogException(sqlEx);
                throw;
            }
            // The reader is not closed in this method; reading and closing it is left to the
            // caller.
            return emergencyPageCodeControlInputDR;
        }
    }
}
