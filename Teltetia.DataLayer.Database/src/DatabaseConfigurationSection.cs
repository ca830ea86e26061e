/*
 * Holds the settings for one database connection, the connection string that
 * DatabaseFactory.InitializeDatabase opens and a database name, both starting as empty strings
 * rather than null; the factory keys the connection by the section's SectionName.
 */
using System;
using Teltetia.Framework.Configuration;

namespace Teltetia.DataLayer.Database
{
    class DatabaseConfigurationSection : ConfigurationSection
    {
        // Configuration properties

        private string connectionString = String.Empty;
        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        private string database = String.Empty;
        public string Database
        {
            get { return database; }
            set { database = value; }
        }
    }
}
