/*
 * Keeps one open SQL Server Compact connection per configuration section name, in a static
 * dictionary shared by all callers. InitializeDatabase must run for a section before GetDatabase
 * is asked for it; otherwise GetDatabase hands back a DatabaseManager around a null connection.
 * CloseConnection and CloseConnections close connections and forget them, so a later
 * InitializeDatabase can open them again.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Teltetia.Framework.Configuration;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    static class DatabaseFactory
    {
        /// <summary>
        /// Connections stay open between calls, and every DatabaseManager built for a section
        /// shares the one stored connection.
        /// </summary>
        private static readonly Dictionary<string, SqlCeConnection> connections = new Dictionary<string, SqlCeConnection>();

        public static void InitializeDatabase(DatabaseConfigurationSection section)
        {
            // A second call for a section name that is already present keeps the existing
            // connection and ignores the new connection string.
            if (!connections.ContainsKey(section.SectionName))
            {
                SqlCeConnection connection = new SqlCeConnection(section.ConnectionString);
                connection.Open();
                // The entry is added only after Open succeeds, so a failed open leaves nothing
                // behind and the call can be retried.
                connections.Add(section.SectionName, connection);
            }
        }

        public static DatabaseManager GetDatabase(string sectionName)
        {
            SqlCeConnection connection = GetConnection(sectionName);
            // Each call returns a new DatabaseManager, but all of them use the same stored
            // connection.
            DatabaseManager database = new DatabaseManager(connection);

            return database;
        }

        public static void CloseConnection(string sectionName)
        {
            if (connections.ContainsKey(sectionName))
            {
                SqlCeConnection connection = connections[sectionName];

                if (connection != null)
                    connection.Close();

                connections.Remove(sectionName);
            }
        }

        public static void CloseConnections()
        {
            foreach (KeyValuePair<string, SqlCeConnection> connection in connections)
            {
                if (connection.Value != null)
                    connection.Value.Close();
            }

            // The entries are cleared after the loop because removing them while the dictionary is
            // being enumerated would throw.
            connections.Clear();
        }

        private static SqlCeConnection GetConnection(string sectionName)
        {
            SqlCeConnection connection = null;
            // TryGetValue leaves the connection null for an unknown section name instead of
            // throwing.
            connections.TryGetValue(sectionName, out connection);

            return connection;
        }
    }
}
