using System.Collections.Generic;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;


namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Static helpers for the named connections of a link, stored per link primary key.
    /// </summary>
    internal static class LSIConnectionNamesDA
    {
        /// <summary>
        /// Insert a record into the LSIConnectionNames table.
        /// </summary>
        /// <param name="lsiPrimaryKey">The primary key of the LSI.</param>
        /// <param name="connectionNameId">The connection name Id.</param>
        /// <param name="name">The name of the connection.</param>
        /// <returns>Returns the primary key for the newly created record.</returns>
        public static int Insert(int lsiPrimaryKey, int connectionNameId, string name)
        {
            int newPrimaryKey = 0;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string insertStatement = @"INSERT INTO [LSIConnectionNames] " +
                    "(LSIId, Id, Name) " +
                    "VALUES (@lsiId, @id, @name)";

                using (SqlCeCommand command = databaseManager.CreateCommand(insertStatement))
                {
                    command.Parameters.AddWithValue("@lsiId", lsiPrimaryKey);
                    command.Parameters.AddWithValue("@id", connectionNameId);
                    // A null name is converted to database null, as the
                    // input table does.
                    command.Parameters.AddWithValue("@name", (object)name ?? System.DBNull.Value);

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
        /// Return all the ConnectionNames present in the database, for a specified LSI
        /// </summary>
        /// <param name="lsiPrimaryKey"></param>
        /// <returns></returns>
        public static SqlCeDataReader List(int lsiPrimaryKey)
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Prepare statement.
                string selectStatement = @"SELECT " +
                    "* " +
                    "FROM [LSIConnectionNames] " +
                    "WHERE LSIId=@lsiId " +
                    "ORDER BY Id";

                using (SqlCeCommand query = databaseManager.CreateCommand(selectStatement))
                {
                    //setting parameters for dataReader.
                    query.Parameters.AddWithValue("@lsiId", lsiPrimaryKey);

                    // The caller must dispose the returned reader.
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
