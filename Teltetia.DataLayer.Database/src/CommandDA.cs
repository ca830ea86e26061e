/*
 * Reads and writes the Command table in "Security.Database". Insert adds one row and returns the
 * key that the database layer reports. List returns an open reader over all commands, sorted by
 * CommandType. SQL CE errors in both methods go through ExceptionHelper, which logs and rethrows
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Database layer.
    /// </summary>
    internal static class CommandDA
    {
        #region Public methods

        /// <summary>
        /// Create a command.
        /// </summary>
        /// <param name="commandType">Type of command.</param>
        /// <returns>Id of the command created.</returns>
        public static int Insert(string commandType)
        {
            // Stays 0 when GetDatabase yields null, so 0 is the result when no database is
            // available.
            int key = 0;
            DatabaseManager db = null;
            try
            {
                db = DatabaseFactory.GetDatabase("Security.Database");
                if (db != null)
                {
                    string sql = "INSERT INTO Command (CommandType ) VALUES (@CommandType )";
                    using (SqlCeCommand command = db.CreateCommand(sql))
                    {
                        command.Parameters.AddWithValue("@CommandType", commandType);
                        key = db.ExecuteInsert(command);
                    }
                }
            }
            catch (SqlCeException exception)
            {
                // HanldeException always throws for a non-null exception, so the return below is
                // reached only after a successful insert or a null database.
                ExceptionHelper.HanldeException( exception);
            }
            return key;
        }

        /// <summary>
        /// Returns the commands.
        /// </summary>
        /// <returns>The commands.</returns>
        public static SqlCeDataReader List()
        {
            SqlCeDataReader dataReader = null;
            DatabaseManager db = null;
            try
            {
                db = DatabaseFactory.GetDatabase("Security.Database");
                string sql = @"SELECT CommandId, CommandType FROM Command ORDER BY CommandType";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    // The reader is handed back open after its command is disposed; the caller
                    // must read and dispose it.
                    dataReader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionHelper.HanldeException(exception);
            }
            return dataReader;
        }

        #endregion Public methods
    }
}
