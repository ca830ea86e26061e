/*
 * Stores and reads the option modules attached to an LSI in the LSIOptionModule table. Insert adds
 * one row that links an LSI key to a module type and returns the value ExecuteInsert reports as
 * the new key. List returns an open reader over the module id and type of every row for one LSI.
 * Both get the same named database from DatabaseFactory, and both log any SqlCeException before
 * rethrowing it to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class LSIOptionModuleDA
    {
        /// <summary>
        /// Insert a record into the OptionModule table.
        /// </summary>
        /// <param name="lsiPrimaryKey">The primary key of the LSI.</param>
        /// <param name="optionModuleType">The OptionModule Type.</param>
        /// <returns>Returns the primary key for the newly created record.</returns>
        public static int Insert(int lsiPrimaryKey, int optionModuleType)
        {
            // The value only stays zero if ExecuteInsert itself yields zero; a SqlCeException
            // leaves the method through the rethrow, so a failure never comes back as this
            // default.
            int newPrimaryKey = 0;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string insertStatement = @"INSERT INTO [LSIOptionModule] " +
                    "([LSIId], [OptionModuleType]) " +
                    "VALUES (@lsiId, @optionModuleType)";

                using (SqlCeCommand command = databaseManager.CreateCommand(insertStatement))
                {
                    command.Parameters.AddWithValue("@lsiId", lsiPrimaryKey);
                    command.Parameters.AddWithValue("@optionModuleType", optionModuleType);

                    newPrimaryKey = databaseManager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                throw;
            }

            return newPrimaryKey;
        }
        
        /// <summary>
        /// Get all option modules of an LSI
        /// </summary>
        /// <returns></returns>
        public static SqlCeDataReader List(int lsiPrimaryKey)
        {
            SqlCeDataReader dataReader = null;

            try
            {

                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Prepare statement.
                string selectStatement = @"SELECT " +
                    "[OptionModuleId], [OptionModuleType] " +
                    "FROM [LSIOptionModule] " +
                    "WHERE LSIId=@lsiId";

                using (SqlCeCommand query = databaseManager.CreateCommand(selectStatement))
                {
                    //setting parameters for dataReader.
                    query.Parameters.AddWithValue("@lsiId", lsiPrimaryKey);

                    // The returned reader is left open for the caller to read and dispose. Only
                    // the two selected columns, OptionModuleId and OptionModuleType, can be read
                    // from it, unlike the SELECT * queries used for inputs and connection names.
                    dataReader = databaseManager.ExecuteReader(query);
                }
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                throw;
            }

            return dataReader;
        }
    }
}
