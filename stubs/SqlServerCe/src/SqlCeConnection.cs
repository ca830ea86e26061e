// Stand-in for SQL Server Compact's System.Data.SqlServerCe, which no registry serves. Only the members the
// Teltetia parts call are here; each hands on to SQLite through Mono.Data.Sqlite (Mono's own assembly with the
// system libsqlite3). The database file is a SQLite file; SQL Server Compact syntax is translated where SQLite
// differs (see SqlCeCommand.Translate).
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        private readonly string connectionString;
        private SqliteConnection connection;

        public SqlCeConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return connectionString; }
        }

        internal SqliteConnection Inner
        {
            get { return connection; }
        }

        /// <summary>
        /// Reads "Data Source" and "SSCE:Mode" of the SQL Server Compact connection string. The password is not
        /// used: the system SQLite has no encryption. A missing file fails as SQL Server Compact does.
        /// </summary>
        public void Open()
        {
            var builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;

            string dataSource = builder.ContainsKey("Data Source") ? Convert.ToString(builder["Data Source"]) : string.Empty;
            bool readOnly = builder.ContainsKey("SSCE:Mode") &&
                Convert.ToString(builder["SSCE:Mode"]).Trim().Equals("Read Only", StringComparison.OrdinalIgnoreCase);

            if (!File.Exists(dataSource))
                throw new SqlCeException("The database file cannot be found. [ Data Source = " + dataSource + " ]", 25046, null);

            var sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = dataSource;
            sqlite.ReadOnly = readOnly;
            sqlite.FailIfMissing = true;
            sqlite.Pooling = false;

            try
            {
                connection = new SqliteConnection(sqlite.ToString());
                connection.Open();
                using (var pragma = connection.CreateCommand())
                {
                    pragma.CommandText = "PRAGMA foreign_keys = ON";
                    pragma.ExecuteNonQuery();
                }
            }
            catch (SqliteException ex)
            {
                throw SqlCeException.From(ex);
            }
        }

        public void Close()
        {
            if (connection != null)
            {
                connection.Close();
                connection.Dispose();
                connection = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(string.Empty, this);
        }

        public SqlCeTransaction BeginTransaction()
        {
            try
            {
                return new SqlCeTransaction(connection.BeginTransaction());
            }
            catch (SqliteException ex)
            {
                throw SqlCeException.From(ex);
            }
        }
    }

    public sealed class SqlCeTransaction : IDisposable
    {
        private readonly SqliteTransaction transaction;

        internal SqlCeTransaction(SqliteTransaction transaction)
        {
            this.transaction = transaction;
        }

        public void Commit()
        {
            transaction.Commit();
        }

        public void Rollback()
        {
            transaction.Rollback();
        }

        public void Dispose()
        {
            transaction.Dispose();
        }
    }

    /// <summary>
    /// NativeError carries the SQL Server Compact error number where a SQLite error has one
    /// (25016 duplicate key, 25025 key still referenced, 25104 database full, 25039 read-only);
    /// any other SQLite error keeps its SQLite code.
    /// </summary>
    [Serializable]
    public class SqlCeException : DbException
    {
        private readonly int nativeError;

        internal SqlCeException(string message, int nativeError, Exception inner)
            : base(message, inner)
        {
            this.nativeError = nativeError;
        }

        protected SqlCeException(Runtime.Serialization.SerializationInfo info, Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        public int NativeError
        {
            get { return nativeError; }
        }

        internal static SqlCeException From(SqliteException ex)
        {
            // Callers test these numbers and the SQL Server Compact message wording.
            int native;
            switch (ex.ErrorCode)
            {
                case SQLiteErrorCode.Constraint:
                    if (ex.Message.IndexOf("FOREIGN KEY", StringComparison.OrdinalIgnoreCase) >= 0)
                        return new SqlCeException("The primary key value cannot be deleted because references to this key still exist. " + ex.Message, 25025, ex);
                    if (ex.Message.IndexOf("UNIQUE", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        ex.Message.IndexOf("PRIMARY KEY", StringComparison.OrdinalIgnoreCase) >= 0)
                        return new SqlCeException("A duplicate value cannot be inserted into a unique index. " + ex.Message, 25016, ex);
                    native = (int)ex.ErrorCode;
                    break;
                case SQLiteErrorCode.Full:
                    native = 25104;
                    break;
                case SQLiteErrorCode.ReadOnly:
                case SQLiteErrorCode.Perm:
                    return new SqlCeException("Permission denied. " + ex.Message, 25039, ex);
                default:
                    native = (int)ex.ErrorCode;
                    break;
            }
            return new SqlCeException(ex.Message, native, ex);
        }
    }
}

namespace System.Data.SqlServerCe.Management
{
    // SQL Server Compact's management namespace, named by a using in the callers; nothing in it is called.
    internal static class NamespaceMarker
    { }
}
