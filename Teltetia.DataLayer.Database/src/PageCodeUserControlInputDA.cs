/*
 * Writes and reads rows of the PageCodeUserControlInput table, which pairs a page code id with a
 * device control input id. Insert stores a page code id of 0 as NULL and returns what
 * ExecuteInsert gives back. GetByDeviceControlInput returns an open reader over every row for one
 * input id. Both methods log SqlCeException and rethrow it.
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
    /// Page Code User Control Input Data Access operations.
    /// </summary>
    static class PageCodeUserControlInputDA    {
        /// <summary>
        /// Insert a Page Code User Control Input in database.
        /// </summary>
        /// <param name="pageCodeId"></param>
        /// <param name="deviceControlInputId"></param>
        /// <returns></returns>
        public static int Insert(int pageCodeId, int deviceControlInputId)
        {
            // Starts at 0 only so the variable is assigned. The catch always rethrows, so the
            // return is reached only after ExecuteInsert has succeeded.
            int result = 0;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCommand = "INSERT INTO [PageCodeUserControlInput]" +
                                    "([PageCodeId]," +
                                    "[DeviceControlInputId])" +
                                    "VALUES " +
                                    "(@PageCodeId," +
                                    "@DeviceControlInputId)";


                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    // A page code id of 0 becomes NULL, so the row can mean an input with no page
                    // code. For example, Insert(0, 7) stores NULL and 7, while Insert(3, 7) stores
                    // 3 and 7. Negative ids are not mapped and are written as given.
                    if(pageCodeId == 0)
                    {
                        cmd.Parameters.AddWithValue("@PageCodeId", DBNull.Value);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@PageCodeId", pageCodeId);
                    }
                    
                    cmd.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);

                    result = dbo.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                // Only SQL Server Compact exceptions are logged. The bare throw rethrows the same
                // exception object with its stack trace intact.
                ExceptionManager.LogException(sqlEx);

                //Throw again.
                throw;
            }
            return result;
        }
        /// <summary>
        /// Gets a Page Code User Control Input by deviceControlInputId. 
        /// </summary>        
        /// <param name="deviceControlInputId">The unique device control input id.</param>
        /// <returns>SqlCeDataReader with Page Code User Control Input information.</returns>
        public static SqlCeDataReader GetByDeviceControlInput(int deviceControlInputId)
        {
            SqlCeDataReader pageCodeUserControlInputDR = null;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Several rows can match one DeviceControlInputId. Read by ordinal, the columns
                // are PrimaryKey, PageCodeId (possibly NULL), DeviceControlInputId.
                string sqlCommand = "SELECT " +
                                    "[PrimaryKey]," +
                                    "[PageCodeId]," +
                                    "[DeviceControlInputId] " +
                                    "FROM [PageCodeUserControlInput] " +
                                    "WHERE [DeviceControlInputId] = @DeviceControlInputId";
                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    cmd.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);

                    // Execute and return as a data reader.
                    pageCodeUserControlInputDR = dbo.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                ExceptionManager.LogException(sqlEx);
                throw;
            }
            // The open reader goes to the caller, who has to read and close it.
            return pageCodeUserControlInputDR;
        }
    }
}
