/*
 * Answers schema questions and runs SQL against named databases obtained from DatabaseFactory,
 * with the helpers suffixed Teltetia fixed to the "Teltetia.Database" entry. The three existence
 * checks build a COUNT(*) query over INFORMATION_SCHEMA views from names passed through
 * EscapeLiteral, and report true for any nonzero count. The scalar and table helpers pass raw
 * command text straight to the database. The script runners all funnel into RunScripts, which
 * wraps a batch in one transaction and turns SQL CE errors into DataStoreException.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using Teltetia.Data.Schema;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
    internal static class SchemaHelper
    {
        /// <summary>
        /// Table and column names are embedded as SQL literals, so single quotes are doubled first.
        /// </summary>
        public static bool TableExists( string databaseName, string tableName )
        {
            bool exists;

            DatabaseManager dbManager = DatabaseFactory.GetDatabase( databaseName );

            string commandText = $"SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '{EscapeLiteral( tableName )}'";

            // The cast expects COUNT(*) to come back boxed as int, so a count of 1 for a table
            // named Orders yields true.
            int count = (int)dbManager.ExecuteScalar( commandText );
            exists = count > 0;

            return exists;
        }

        public static bool ColumnExists( string databaseName, string tableName, string columnName )
        {
            bool exists;

            DatabaseManager dbManager = DatabaseFactory.GetDatabase( databaseName );

            // Both conditions must match, so a column name that exists only in some other table
            // still reports false.
            string commandText = $"SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='{EscapeLiteral( tableName )}' AND COLUMN_NAME='{EscapeLiteral( columnName )}'";

            int count = (int)dbManager.ExecuteScalar( commandText );
            exists = count > 0;

            return exists;
        }

        public static bool ConstraintExists( string databaseName, string tableName, string constraintName )
        {
            bool exists;

            DatabaseManager dbManager = DatabaseFactory.GetDatabase( databaseName );

            // Constraint names are matched within the given table only.
            string commandText = $"SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE TABLE_NAME = '{EscapeLiteral( tableName )}' AND CONSTRAINT_NAME = '{EscapeLiteral( constraintName )}'";

            int count = (int)dbManager.ExecuteScalar( commandText );
            exists = count > 0;

            return exists;
        }

        /// <summary>
        /// Doubles quotes so a name like O'Brien becomes O''Brien inside the literal; null becomes
        /// an empty string.
        /// </summary>
        private static string EscapeLiteral( string value )
        {
            return value == null ? string.Empty : value.Replace( "'", "''" );
        }

        /// <summary>
        /// The scalar is returned unconverted, so callers must handle null, DBNull or whatever
        /// numeric type the provider boxes.
        /// </summary>
        public static object ExecuteScalar( string commandText )
        {
            DatabaseManager dbManager = DatabaseFactory.GetDatabase( "Teltetia.Database" );

            return dbManager.ExecuteScalar( commandText );
        }

        /// <summary>
        /// A result that cannot be converted gives 0, as does a DBNull, which Convert turns into 0.
        /// </summary>
        public static int GetInt32ValueTeltetia( string commandText )
        {
            DatabaseManager dbManager = DatabaseFactory.GetDatabase( "Teltetia.Database" );

            object value = dbManager.ExecuteScalar( commandText );

            int val;

            try
            {
                // A null result converts to 0 without an exception, while a text result such as
                // "abc" lands in the FormatException branch. An OverflowException from a value
                // outside the int range is not caught and reaches the caller.
                val = Convert.ToInt32( value );
            }
            catch ( FormatException )
            {
                val = 0;
            }
            catch ( InvalidCastException )
            {
                val = 0;
            }

            return val;
        }

        /// <summary>
        /// The table is disposed when the using block ends, even though it is returned to the
        /// caller.
        /// </summary>
        public static DataTable GetDataTableTeltetia( string commandText )
        {
            DatabaseManager dbManager = DatabaseFactory.GetDatabase( "Teltetia.Database" );

            using ( var adapter = new SqlCeDataAdapter( commandText, dbManager.Connection ) )
            {
                using ( var table = new DataTable() )
                {
                    // The locale is set before Fill so that culture-sensitive operations on the
                    // table, such as sorting and comparing text, follow the current culture.
                    table.Locale = CultureInfo.CurrentCulture;
                    adapter.Fill( table );
                    return table;
                }
            }
        }

        /// <summary>
        /// The three public runners differ only in the configured database name they pass to
        /// RunScripts.
        /// </summary>
        public static void RunScriptsTeltetia( string[] scriptsToRun )
        {
            RunScripts( "Teltetia.Database", scriptsToRun );
        }

        public static void RunScriptsSecurity( string[] scriptsToRun )
        {
            RunScripts( "Security.Database", scriptsToRun );
        }

        public static void RunScriptsDeviceLog( string[] scriptsToRun )
        {
            RunScripts( "Logging.Database", scriptsToRun );
        }

        /// <summary>
        /// All scripts run in one transaction, so a failure rolls back the whole batch.
        /// </summary>
        private static void RunScripts( string databaseName, string[] scriptsToRun )
        {
            SqlCeTransaction transaction = null;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase( databaseName );

                // A null manager means nothing runs and no error is raised.
                if ( dbManager != null )
                {
                    transaction = dbManager.Connection.BeginTransaction();

                    // Scripts execute in array order, so a later script can rely on objects an
                    // earlier one created. An empty array begins and commits a transaction that
                    // does nothing.
                    foreach ( string script in scriptsToRun )
                    {
                        dbManager.ExecuteNonQuery( script );
                    }
                    transaction.Commit();
                }
            }
            catch ( SqlCeException exception )
            {
                // The transaction is still null when the failure happens before BeginTransaction
                // returns, for example while getting the database, and then there is nothing to
                // roll back.
                if ( transaction != null )
                {
                    transaction.Rollback();
                }

                // Only SqlCeException is wrapped here. Other exception types leave this method
                // unchanged, and this method does not roll back for them.
                throw new DataStoreException( Resources.IdRunScriptsFailed, exception );
            }
        }
    }
}
