// Stand-in for SQL Server Compact's SqlCeDataReader, SqlCeResultSet, SqlCeUpdatableRecord and SqlCeDataAdapter
// (see SqlCeConnection.cs). Values come back in the .NET type SQL Server Compact gives the column's declared type
// (int -> Int32, tinyint -> Byte, bit -> Boolean, datetime -> DateTime, ...), whatever SQLite stored.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader reader;

        internal SqlCeDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        /// <summary>The .NET type for a declared column type; null for an expression (no declared type).</summary>
        internal static Type TypeOf(string declaredType)
        {
            string name = (declaredType ?? string.Empty).ToLowerInvariant();
            int paren = name.IndexOf('(');
            if (paren >= 0)
                name = name.Substring(0, paren);
            switch (name.Trim())
            {
                case "int":
                case "integer":
                    return typeof(int);
                case "bigint":
                    return typeof(long);
                case "smallint":
                    return typeof(short);
                case "tinyint":
                    return typeof(byte);
                case "bit":
                    return typeof(bool);
                case "float":
                case "double":
                    return typeof(double);
                case "real":
                    return typeof(float);
                case "numeric":
                case "decimal":
                case "money":
                    return typeof(decimal);
                case "datetime":
                    return typeof(DateTime);
                case "uniqueidentifier":
                    return typeof(Guid);
                case "image":
                case "varbinary":
                case "binary":
                case "blob":
                case "rowversion":
                    return typeof(byte[]);
                case "nvarchar":
                case "nchar":
                case "ntext":
                case "varchar":
                case "char":
                case "text":
                    return typeof(string);
                default:
                    return null;
            }
        }

        internal static object Convert(object value, Type type)
        {
            if (value == null || value is DBNull)
                return DBNull.Value;
            if (type == null)
            {
                // Expressions (COUNT, MAX, ...) give Int32 as in SQL Server Compact when the value fits.
                if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                    return (int)(long)value;
                return value;
            }
            if (type.IsInstanceOfType(value))
                return value;
            if (type == typeof(DateTime))
                return DateTime.Parse(System.Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            if (type == typeof(Guid))
                return value is byte[] ? new Guid((byte[])value) : new Guid(value.ToString());
            if (type == typeof(byte[]))
                return value is string ? Text.Encoding.UTF8.GetBytes((string)value) : value;
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static object Raw(SqliteDataReader reader, int ordinal)
        {
            // The declared-type conversion of Mono.Data.Sqlite is bypassed for dates, which are stored as text.
            if (reader.IsDBNull(ordinal))
                return DBNull.Value;
            Type type = TypeOf(reader.GetDataTypeName(ordinal));
            if (type == typeof(DateTime) || type == typeof(Guid))
                return reader.GetString(ordinal);
            return reader.GetValue(ordinal);
        }

        internal static object ValueOf(SqliteDataReader reader, int ordinal)
        {
            return Convert(Raw(reader, ordinal), TypeOf(reader.GetDataTypeName(ordinal)));
        }

        public override object GetValue(int ordinal)
        {
            return ValueOf(reader, ordinal);
        }

        public override Type GetFieldType(int ordinal)
        {
            Type type = TypeOf(reader.GetDataTypeName(ordinal));
            if (type != null)
                return type;
            type = reader.GetFieldType(ordinal);
            return type == typeof(long) ? typeof(int) : type;
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
                values[i] = GetValue(i);
            return count;
        }

        private T Get<T>(int ordinal)
        {
            object value = GetValue(ordinal);
            if (value is DBNull)
                throw new SqlNullValueException();
            return value is T ? (T)value : (T)System.Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public override bool GetBoolean(int ordinal) { return Get<bool>(ordinal); }
        public override byte GetByte(int ordinal) { return Get<byte>(ordinal); }
        public override char GetChar(int ordinal) { return Get<char>(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return Get<DateTime>(ordinal); }
        public override decimal GetDecimal(int ordinal) { return Get<decimal>(ordinal); }
        public override double GetDouble(int ordinal) { return Get<double>(ordinal); }
        public override float GetFloat(int ordinal) { return Get<float>(ordinal); }
        public override Guid GetGuid(int ordinal) { return (Guid)Convert(Raw(reader, ordinal), typeof(Guid)); }
        public override short GetInt16(int ordinal) { return Get<short>(ordinal); }
        public override int GetInt32(int ordinal) { return Get<int>(ordinal); }
        public override long GetInt64(int ordinal) { return Get<long>(ordinal); }
        public override string GetString(int ordinal) { return Get<string>(ordinal); }

        public SqlString GetSqlString(int ordinal)
        {
            return IsDBNull(ordinal) ? SqlString.Null : new SqlString(GetString(ordinal));
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] data = (byte[])Convert(Raw(reader, ordinal), typeof(byte[]));
            if (buffer == null)
                return data.Length;
            int count = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string data = GetString(ordinal);
            if (buffer == null)
                return data.Length;
            int count = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            data.CopyTo((int)dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override string GetDataTypeName(int ordinal) { return reader.GetDataTypeName(ordinal); }
        public override string GetName(int ordinal) { return reader.GetName(ordinal); }
        public override int GetOrdinal(string name) { return reader.GetOrdinal(name); }
        public override bool IsDBNull(int ordinal) { return reader.IsDBNull(ordinal); }
        public override int FieldCount { get { return reader.FieldCount; } }
        public override bool HasRows { get { return reader.HasRows; } }
        public override bool IsClosed { get { return reader.IsClosed; } }
        public override int RecordsAffected { get { return reader.RecordsAffected; } }
        public override int Depth { get { return 0; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override bool NextResult() { return reader.NextResult(); }
        public override DataTable GetSchemaTable() { return reader.GetSchemaTable(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this, false); }

        public override bool Read()
        {
            try
            {
                return reader.Read();
            }
            catch (SqliteException ex)
            {
                throw SqlCeException.From(ex);
            }
        }

        public override void Close()
        {
            reader.Close();
            command.Dispose();
        }
    }

    /// <summary>
    /// An updatable table-direct result set: inserts records by column ordinal and stays on the inserted row.
    /// </summary>
    public sealed class SqlCeResultSet : IDisposable
    {
        private readonly SqlCeConnection connection;
        private readonly string tableName;
        private readonly List<string> columns = new List<string>();
        private object[] current;

        internal SqlCeResultSet(SqlCeConnection connection, string tableName)
        {
            this.connection = connection;
            this.tableName = tableName;
            using (SqliteCommand command = connection.Inner.CreateCommand())
            {
                command.CommandText = "PRAGMA table_info([" + tableName + "])";
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        columns.Add(reader.GetString(reader.GetOrdinal("name")));
                }
            }
        }

        internal static List<string> IndexColumns(SqlCeConnection connection, string indexName)
        {
            var result = new List<string>();
            using (SqliteCommand command = connection.Inner.CreateCommand())
            {
                command.CommandText = "PRAGMA index_info([" + indexName + "])";
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        result.Add(reader.GetString(reader.GetOrdinal("name")));
                }
            }
            if (result.Count == 0)
                throw new SqlCeException("The specified index does not exist. [ " + indexName + " ]", 25061, null);
            return result;
        }

        public SqlCeUpdatableRecord CreateRecord()
        {
            return new SqlCeUpdatableRecord(columns.Count);
        }

        /// <summary>
        /// The options argument is ignored: the set always moves to the inserted row, whereas SQL
        /// Server Compact keeps the current position for KeepCurrentPosition.
        /// </summary>
        public void Insert(SqlCeUpdatableRecord record, DbInsertOptions options)
        {
            var names = new List<string>();
            var values = new List<string>();
            using (SqliteCommand command = connection.Inner.CreateCommand())
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    if (!record.IsSet(i))
                        continue;
                    names.Add("[" + columns[i] + "]");
                    values.Add("@p" + i);
                    command.Parameters.Add(new SqliteParameter("@p" + i, SqlCeCommand.ToSqlite(record.GetValue(i))));
                }
                command.CommandText = "INSERT INTO [" + tableName + "] (" + string.Join(", ", names.ToArray()) + ") VALUES (" + string.Join(", ", values.ToArray()) + ")";
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (SqliteException ex)
                {
                    throw SqlCeException.From(ex);
                }
            }

            using (SqliteCommand command = connection.Inner.CreateCommand())
            {
                command.CommandText = "SELECT * FROM [" + tableName + "] WHERE rowid = last_insert_rowid()";
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    current = new object[reader.FieldCount];
                    for (int i = 0; i < current.Length; i++)
                        current[i] = SqlCeDataReader.ValueOf(reader, i);
                }
            }
        }

        /// <summary>
        /// Reads only the row captured by the last Insert. SQL Server Compact's result set is a
        /// full reader that also reads, seeks and updates rows.
        /// </summary>
        public int GetInt32(int ordinal)
        {
            return System.Convert.ToInt32(current[ordinal], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Releases nothing, since Insert disposes its own SQLite commands; SQL Server Compact's
        /// result set closes itself here.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public sealed class SqlCeUpdatableRecord
    {
        private readonly object[] values;
        private readonly bool[] set;

        internal SqlCeUpdatableRecord(int fieldCount)
        {
            values = new object[fieldCount];
            set = new bool[fieldCount];
        }

        internal bool IsSet(int ordinal)
        {
            return set[ordinal];
        }

        internal object GetValue(int ordinal)
        {
            return values[ordinal];
        }

        private void Set(int ordinal, object value)
        {
            values[ordinal] = value;
            set[ordinal] = true;
        }

        /// <summary>
        /// Only these four setters exist in this stub. SQL Server Compact's record also has
        /// SetValue, SetInt64, SetBoolean and others, so other column types cannot be set here.
        /// </summary>
        public void SetByte(int ordinal, byte value) { Set(ordinal, value); }
        public void SetString(int ordinal, string value) { Set(ordinal, value); }
        public void SetInt32(int ordinal, int value) { Set(ordinal, value); }
        public void SetDateTime(int ordinal, DateTime value) { Set(ordinal, value); }
    }

    /// <summary>
    /// Only Fill exists here. SQL Server Compact's adapter is a full DbDataAdapter with
    /// SelectCommand, Update and the other Fill overloads.
    /// </summary>
    public sealed class SqlCeDataAdapter : IDisposable
    {
        private readonly SqlCeCommand command;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection)
        {
            command = connection.CreateCommand();
            command.CommandText = selectCommandText;
        }

        /// <summary>Adds a column per result column (in the reader's field type) and a row per result row.</summary>
        public int Fill(DataTable dataTable)
        {
            int rows = 0;
            using (SqlCeDataReader reader = command.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (!dataTable.Columns.Contains(reader.GetName(i)))
                        dataTable.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                }
                var values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    DataRow row = dataTable.NewRow();
                    for (int i = 0; i < values.Length; i++)
                        row[reader.GetName(i)] = values[i];
                    dataTable.Rows.Add(row);
                    rows++;
                }
            }
            dataTable.AcceptChanges();
            return rows;
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }
}
