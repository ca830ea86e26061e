/*
 * Stores and fetches rows of the PageCodeControlInput table, which pairs a page code id with a
 * device control input id. Insert binds both ids as named parameters and returns the value from
 * ExecuteInsert. GetByDeviceControlInput returns an open reader over the rows for one input. Both
 * methods log SQL Server Compact errors and rethrow them.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Network;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Page Code Control Input Data Access operations.
    /// </summary>
    static class PageCodeControlInputDA    {
        /// <summary>
        /// Insert a Page Code Control Input in database.
        /// </summary>
        /// <param name="pageCodeId"></param>
        /// <param name="deviceControlInputId"></param>
        /// <returns></returns>
        public static int Insert(int pageCodeId, int deviceControlInputId)
        {
            // Set to 0 only for definite assignment; it is never returned as 0 after a failure,
            // because the catch always rethrows.
            int result = 0;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCommand = "INSERT INTO [PageCodeControlInput]" +
                                    "([PageCodeId]," +
                                    "[DeviceControlInputId])" +
                                    "VALUES " +
                                    "(@PageCodeId," +
                                    "@DeviceControlInputId)";


                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    // Unlike the page code user and emergency page code inserts, this one writes a
                    // page code id of 0 as 0, not as NULL.
                    cmd.Parameters.AddWithValue("@PageCodeId", pageCodeId);
                    cmd.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);

                    result = dbo.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                // The exception is logged first and then rethrown with a bare throw, so the caller
                // still sees the original exception and stack trace.
                ExceptionManager.LogException(sqlEx);

                //Throw again.
                throw;
            }
            return result;
        }
        /// <summary>
        /// Gets a Page Code Control Input by deviceControlInputId. 
        /// </summary>        
        /// <param name="deviceControlInputId">The unique device control input id.</param>
        /// <returns>SqlCeDataReader with Page Code Control Input information.</returns>
        public static SqlCeDataReader GetByDeviceControlInput(int deviceControlInputId)
        {
            SqlCeDataReader pageCodeControlInputDR = null;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The filter is on DeviceControlInputId alone, so any number of rows may match.
                // The column order is PrimaryKey, PageCodeId, DeviceControlInputId.
                string sqlCommand = "SELECT " +
                                    "[PrimaryKey]," +
                                    "[PageCodeId]," +
                                    "[DeviceControlInputId] " +
                                    "FROM [PageCodeControlInput] " +
                                    "WHERE [DeviceControlInputId] = @DeviceControlInputId";
                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    cmd.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);

                    // Execute and return as a data reader.
                    pageCodeControlInputDR = dbo.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                ExceptionManager.LogException(sqlEx);
                throw;
            }
            // The reader is handed back open, and the caller must close it.
            return pageCodeControlInputDR;
        }
    }
}
