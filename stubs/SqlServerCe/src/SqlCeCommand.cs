// Stand-in for SQL Server Compact's SqlCeCommand (see SqlCeConnection.cs): runs the callers' SQL Server Compact
// SQL on SQLite, translating the few constructs SQLite spells differently, and table-direct access by table and
// index name.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum ResultSetOptions
    {
        None = 0,
        Updatable = 1,
        Scrollable = 2,
        Sensitive = 4,
        Insensitive = 8
    }

    public enum DbInsertOptions
    {
        PositionOnInsertedRow = 0,
        KeepCurrentPosition = 1
    }

    public enum DbRangeOptions
    {
        Default = 0,
        InclusiveStart = 0,
        InclusiveEnd = 0,
        ExclusiveStart = 1,
        ExclusiveEnd = 2,
        ExcludeNulls = 4,
        Prefix = 8,
        Match = 16
    }

    public sealed class SqlCeCommand : IDisposable
    {
        private readonly SqlCeConnection connection;
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        private object[] rangeStart;

        /// <summary>
        /// The constructor is internal, so commands come only from the connection; SQL Server
        /// Compact's SqlCeCommand also has public constructors.
        /// </summary>
        internal SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            CommandType = CommandType.Text;
            this.connection = connection;
        }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        /// <summary>For table-direct reads: the index whose columns SetRange matches and whose order rows come in.</summary>
        public string IndexName { get; set; }

        public SqlCeParameterCollection Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// SQL Server Compact honours every range option and both bounds. This stub accepts only
        /// Match and ignores endData, so startData becomes equality tests on the index's leading
        /// columns in BuildTableDirect.
        /// </summary>
        public void SetRange(DbRangeOptions options, object[] startData, object[] endData)
        {
            if ((options & DbRangeOptions.Match) == 0)
                throw new NotSupportedException("Only DbRangeOptions.Match is supported by this stand-in.");
            rangeStart = startData;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Build())
            {
                try
                {
                    return command.ExecuteNonQuery();
                }
                catch (SqliteException ex)
                {
                    throw SqlCeException.From(ex);
                }
            }
        }

        public object ExecuteScalar()
        {
            using (SqlCeDataReader reader = ExecuteReader())
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        public SqlCeDataReader ExecuteReader()
        {
            SqliteCommand command = Build();
            try
            {
                return new SqlCeDataReader(command, command.ExecuteReader());
            }
            catch (SqliteException ex)
            {
                command.Dispose();
                throw SqlCeException.From(ex);
            }
        }

        /// <summary>
        /// The options argument is ignored and only table-direct sets are built, whereas SQL Server
        /// Compact also returns result sets for queries.
        /// </summary>
        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            if (CommandType != CommandType.TableDirect)
                throw new NotSupportedException("Only table-direct result sets are supported by this stand-in.");
            return new SqlCeResultSet(connection, CommandText);
        }

        /// <summary>
        /// Releases nothing, unlike SQL Server Compact's command. The SQLite commands built here
        /// are disposed by ExecuteNonQuery or by closing the reader.
        /// </summary>
        public void Dispose()
        {
        }

        private SqliteCommand Build()
        {
            if (connection == null || connection.Inner == null)
                throw new InvalidOperationException("The connection is not open.");

            SqliteCommand command = connection.Inner.CreateCommand();
            if (CommandType == CommandType.TableDirect)
            {
                command.CommandText = BuildTableDirect(command);
            }
            else
            {
                string sql = Translate(CommandText);
                command.CommandText = sql;
                foreach (SqlCeParameter parameter in parameters)
                {
                    // Only parameters the text names are bound; SQL Server Compact ignores the others too.
                    if (Regex.IsMatch(sql, Regex.Escape(parameter.ParameterName) + @"\b", RegexOptions.IgnoreCase))
                        command.Parameters.Add(new SqliteParameter(parameter.ParameterName, ToSqlite(parameter.Value)));
                }
            }
            return command;
        }

        private string BuildTableDirect(SqliteCommand command)
        {
            var sql = new StringBuilder("SELECT * FROM [" + CommandText + "]");
            if (!string.IsNullOrEmpty(IndexName))
            {
                List<string> columns = SqlCeResultSet.IndexColumns(connection, IndexName);
                if (rangeStart != null)
                {
                    for (int i = 0; i < rangeStart.Length && i < columns.Count; i++)
                    {
                        sql.Append(i == 0 ? " WHERE " : " AND ");
                        sql.Append("[" + columns[i] + "] = @range" + i);
                        command.Parameters.Add(new SqliteParameter("@range" + i, ToSqlite(rangeStart[i])));
                    }
                }
                sql.Append(" ORDER BY ");
                sql.Append(string.Join(", ", columns.ConvertAll(c => "[" + c + "]").ToArray()));
            }
            return sql.ToString();
        }

        /// <summary>
        /// SQL Server Compact spellings SQLite lacks: @@IDENTITY, TOP(n) / TOP n, GETDATE() and the
        /// INFORMATION_SCHEMA views.
        /// </summary>
        internal static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "datetime('now', 'localtime')", RegexOptions.IgnoreCase);

            // Only a TOP right after the leading SELECT is rewritten, so a TOP in a subquery
            // reaches SQLite unchanged. For example, SELECT TOP (5) * FROM t becomes SELECT * FROM
            // t LIMIT 5.
            Match top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s*\(?\s*(\d+)\s*\)?\s+", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;

            // These views give only the name columns built here, not the full column sets of SQL
            // Server Compact's views, and constraints are read from SQLite indexes.
            sql = Regex.Replace(sql, @"\bINFORMATION_SCHEMA\.TABLES\b",
                "(SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bINFORMATION_SCHEMA\.COLUMNS\b",
                "(SELECT m.name AS TABLE_NAME, p.name AS COLUMN_NAME FROM sqlite_master AS m, pragma_table_info(m.name) AS p WHERE m.type = 'table')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bINFORMATION_SCHEMA\.TABLE_CONSTRAINTS\b",
                "(SELECT tbl_name AS TABLE_NAME, name AS CONSTRAINT_NAME FROM sqlite_master WHERE type = 'index')", RegexOptions.IgnoreCase);
            return sql;
        }

        /// <summary>
        /// Values as SQLite stores them: enums and unsigned numbers as integers, dates as sortable text
        /// (the reader turns them back by the column's declared type).
        /// </summary>
        internal static object ToSqlite(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            if (value is Enum || value is uint || value is ulong || value is ushort || value is sbyte)
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            if (value is bool)
                return (bool)value ? 1L : 0L;
            if (value is char)
                return value.ToString();
            if (value is Guid)
                return value.ToString();
            if (value is float)
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            return value;
        }
    }

    public sealed class SqlCeParameter
    {
        public SqlCeParameter(string parameterName, object value)
        {
            // SQL Server Compact accepts names with or without the leading @.
            ParameterName = parameterName.StartsWith("@", StringComparison.Ordinal) ? parameterName : "@" + parameterName;
            Value = value;
        }

        public string ParameterName { get; private set; }

        public object Value { get; set; }
    }

    public sealed class SqlCeParameterCollection : IEnumerable<SqlCeParameter>
    {
        private readonly List<SqlCeParameter> list = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter parameter)
        {
            list.Add(parameter);
            return parameter;
        }

        public SqlCeParameter Add(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        public IEnumerator<SqlCeParameter> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        Collections.IEnumerator Collections.IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
