using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Network;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Alarm input activation data.
    /// </summary>
    static class EmergencyZoneAlarmControlInputDA    {
        /// <summary>
        /// Insert an alarm input activation into the Emergency Zone Alarm Control Input table.
        /// </summary>
        /// <param name="emergencyZoneId">The alarm zone id</param>
        /// <param name="emergencyMessageId">The emergency message id</param>
        /// <param name="deviceControlInputId">The devcie input activation id</param>
        /// <returns></returns>
        public static int Insert(int emergencyZoneId, int emergencyMessageId, int deviceControlInputId)
        {
            int result = 0;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The emergency message column may hold NULL, because a zone alarm can be stored
                // without any message.
                string sqlCommand = "INSERT INTO [EmergencyZoneAlarmControlInput]" +
                                    "([EmergencyZoneId], " +
                                    "[EmergencyMessageId], " +
                                    "[DeviceControlInputId])" +
                                    "VALUES " +
                                    "(@emergencyZoneId," +
                                    "@emergencyMessageId," +
                                    "@deviceControlInputId)";


                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    // The zone id is stored as given, even when it is zero.
                    cmd.Parameters.AddWithValue("@emergencyZoneId", emergencyZoneId);

                    // Only store a emergency message id if it exists.
                    if (emergencyMessageId > 0)
                    {
                        cmd.Parameters.AddWithValue("@emergencyMessageId", emergencyMessageId);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@emergencyMessageId", DBNull.Value);
                    }
                    cmd.Parameters.AddWithValue("@deviceControlInputId", deviceControlInputId);

                    // The value from ExecuteInsert is returned to the caller; an SqlCeException is
                    // logged and then rethrown.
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
        /// Gets a zone alarm input activation by the device control input ehandle. 
        /// </summary>        
        /// <param name="deviceControlInputId">The unique device control input id.</param>
        /// <returns>SqlCeDataReader with zone alarm input activation information.</returns>
        public static SqlCeDataReader GetByDeviceControlInput(int deviceControlInputId)
        {
            SqlCeDataReader emergencyZoneAlarmControlInputDR = null;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Readers of EmergencyMessageId must expect NULL for alarms that were stored
                // without a message.
                string sqlCommand = "SELECT " +
                                    "[PrimaryKey]," +
                                    "[EmergencyZoneId]," +
                                    "[EmergencyMessageId], " +
                                    "[DeviceControlInputId] " +
                                    " FROM [EmergencyZoneAlarmControlInput] " +
                                    "WHERE [DeviceControlInputId] = @DeviceControlInputId";
                // The returned reader stays open after the command is disposed, and the caller
                // must close it.
                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    cmd.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);

                    // Execute and return as a data reader.
                    emergencyZoneAlarmControlInputDR = dbo.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                ExceptionManager.LogException(sqlEx);
                throw;
            }
            return emergencyZoneAlarmControlInputDR;
        }
    }
}
