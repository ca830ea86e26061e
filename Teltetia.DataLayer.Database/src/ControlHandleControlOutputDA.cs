using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Control handle control output sql operations.
    /// </summary>
    static class ControlHandleControlOutputDA
    {
        ///<summary>
        /// Associates a control output to a Control Handle
        /// </summary>        
        /// <param name="controlHandleId">The control handle identifier.</param>
        /// <param name="deviceControlOutputId">The device control output identifier.</param>
        public static int Insert(int controlHandleId, int deviceControlOutputId)
        {
            int result = 0;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Each call adds one link row between a control handle and a control output.
                string sqlCommand = "INSERT INTO [ControlHandleControlOutput]" +
                                    "([ControlHandleId]," +
                                    "[DeviceControlOutputId])" +
                                    "VALUES " +
                                    "(@ControlHandleId," +
                                    "@DeviceControlOutputId)";


                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    // Both ids are stored as given, zero included, with no NULL mapping.
                    cmd.Parameters.AddWithValue("@ControlHandleId", controlHandleId);
                    cmd.Parameters.AddWithValue("@DeviceControlOutputId", deviceControlOutputId);

                    // The value from ExecuteInsert is returned, and an SqlCeException is logged
                    // and rethrown.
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
        /// Gets a By Device Control Output if any. 
        /// </summary>        
        /// <param name="deviceControlOutputId">The unique device control output id.</param>
        /// <returns>SqlCeDataReader with Control Handle information.</returns>
        public static SqlCeDataReader GetByDeviceControlOutput(int deviceControlOutputId)
        {
            SqlCeDataReader controlHandleDR = null;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // An output with no handle gives an empty reader, not null, so callers must check
                // Read.
                string sqlCommand = "SELECT " +
                                    "[PrimaryKey]," +
                                    "[ControlHandleId]," +
                                    "[DeviceControlOutputId] " +
                                    "FROM [ControlHandleControlOutput] " +
                                    "WHERE [DeviceControlOutputId] = @DeviceControlOutputId";
                // The reader stays open after the command is disposed, and the caller must close
                // it.
                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    cmd.Parameters.AddWithValue("@DeviceControlOutputId", deviceControlOutputId);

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
