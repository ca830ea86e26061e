/*
 * Wraps one SQL Server Compact connection with helpers that build commands and run them as
 * readers, scalars, non-queries, or inserts that return the new identity. Each string overload
 * creates a command through CreateCommand and passes it to the matching command overload, so a
 * call made from text passes through the trace hooks twice. The static conversions map
 * DateTime.MinValue to and from the smallest SqlDateTime date and keep the time of day.
 */
using System;
using System.Data.SqlServerCe;
using System.Data.SqlTypes;

namespace Teltetia.DataLayer.Database
{
    class DatabaseManager
    {
        /// <summary>
        /// The connection is not owned here; opening and closing it is left to DatabaseFactory.
        /// </summary>
        private SqlCeConnection connection;

        public DatabaseManager(SqlCeConnection connection)
        {
            this.connection = connection;
        }

        public SqlCeConnection Connection
        {
            get { return connection; }
        }

        #region Query methods

        // Reader

        public SqlCeDataReader ExecuteReader(string commandText)
        {
            trace_database_start();

            SqlCeCommand command = CreateCommand(commandText);
            // The caller owns the returned reader and must dispose it.
            SqlCeDataReader result = ExecuteReader(command);

            trace_database_end();
            return result;
        }

        public SqlCeDataReader ExecuteReader(SqlCeCommand command)
        {
            trace_database_start();

            SqlCeDataReader result = command.ExecuteReader();

            trace_database_end();
            return result;
        }

        // Scalar

        public object ExecuteScalar(string commandText)
        {
            trace_database_start();

            SqlCeCommand command = CreateCommand(commandText);
            object result = ExecuteScalar(command);

            trace_database_end();
            return result;
        }

        public object ExecuteScalar(SqlCeCommand command)
        {
            trace_database_start();

            object result = command.ExecuteScalar();

            trace_database_end();
            return result;
        }

        // Non-Query

        public int ExecuteNonQuery(string commandText)
        {
            trace_database_start();

            SqlCeCommand command = CreateCommand(commandText);
            int result = ExecuteNonQuery(command);

            trace_database_end();
            return result;
        }

        public int ExecuteNonQuery(SqlCeCommand command)
        {
            trace_database_start();

            int result = command.ExecuteNonQuery();

            trace_database_end();
            return result;
        }

        // Insert

        public int ExecuteInsert(SqlCeCommand command)
        {
            trace_database_start();

            int result = 0;

            // The identity is fetched only when exactly one row was affected; otherwise the result
            // stays 0, so 0 means no single new row.
            if (command.ExecuteNonQuery() == 1)
            {
                // The caller's command object is reused, so after this call its text is the
                // identity query and no longer the insert; its parameters stay attached but are
                // unused by the new text.
                command.CommandText = "SELECT @@IDENTITY";
                object identity = command.ExecuteScalar();
                // When no identity value was produced, the scalar is DBNull and the result stays
                // 0.
                if (!(identity is DBNull))
                    result = Convert.ToInt32(identity);
            }

            trace_database_end();
            return result;
        }

        #endregion

        #region Database conversions

        public static DateTime GetDateTimeValueForRead(DateTime value)
        {
            DateTime result = value;

            // Only the smallest SqlDateTime date is changed: it becomes DateTime.MinValue's date
            // with the same hour, minute and second, milliseconds dropped; any other value passes
            // through as is.
            if (value.Date == SqlDateTime.MinValue.Value)
                result = new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day, value.Hour, value.Minute, value.Second);

            return result;
        }

        public static DateTime GetDateTimeValueForUpdate(DateTime value)
        {
            DateTime result = value;

            // This is the inverse of GetDateTimeValueForRead, needed because DateTime.MinValue's
            // date lies before the earliest date SqlDateTime can hold; milliseconds are dropped
            // here as well.
            if (value.Date == DateTime.MinValue.Date)
                result = new DateTime(SqlDateTime.MinValue.Value.Year, SqlDateTime.MinValue.Value.Month, SqlDateTime.MinValue.Value.Day, value.Hour, value.Minute, value.Second);

            return result;
        }

        #endregion

        #region General methods

        /// <summary>
        /// The command is bound to this manager's connection; callers add parameters and dispose
        /// it.
        /// </summary>
        public SqlCeCommand CreateCommand(string commandText)
        {
            SqlCeCommand command = connection.CreateCommand();
            command.CommandText = commandText;

            return command;
        }

        #endregion

        #region Debugging methods

        private static void trace_database_start()
        {
            // Left empty to facilitate removal during compilation
        }

        private static void trace_database_end()
        {
            // Left empty to facilitate removal during compilation
        }

        #endregion
    }
}
