using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Text;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Data access for the cross-site audio compression config, one XML blob per config version and
    /// world.
    /// </summary>
    internal static class InterworldCompressionDA
    {
        public static void Fill(Universe universe, World world)
        {
            // Reads against the universe's last config version, so that version's key must be set
            // before filling.
            using (SqlCeDataReader reader = InterworldCompressionDA.List(universe.LastConfig.ConfigVersion.PrimaryKey, world.PrimaryKey))
            {
                // Only the first matching row is used; if none exists, XmlBytes is left unchanged.
                if (reader.Read())
                {
                    // Passing a null buffer makes GetBytes return the field length, which sizes
                    // the array before the second call copies the bytes.
                    byte[] buffer = new byte[reader.GetBytes(reader.GetOrdinal("XmlData"), 0, null, 0, int.MaxValue)];
                    reader.GetBytes(reader.GetOrdinal("XmlData"), 0, buffer, 0, buffer.Length);
                    world.InterworldCompressionConfigFile.XmlBytes = buffer;
                }
            }
        }

        /// <summary>
        /// Saves the IW values for the world
        /// Only saves IW values if it is not null and if there are values to save
        /// </summary>
        /// <param name="universe">Universe</param>
        /// <param name="world">World</param>
        public static void Save(Universe universe, World world)
        {
            // Both the proxy list and the raw bytes must be present, since the date comes from one
            // and the payload from the other.
            if (world.InterworldCompressionConfigFile.XmlProxy != null && world.InterworldCompressionConfigFile.XmlBytes != null)
            {
                // If the list of IW Proxies contains items, Save to the database
                if (world.InterworldCompressionConfigFile.XmlProxy.Count > 0)
                {
                    // The generation date of the first proxy stands for the whole file; each save
                    // adds a new row.
                    InterworldCompressionDA.Insert(universe.LastConfig.ConfigVersion.PrimaryKey, world.InterworldCompressionConfigFile.XmlProxy[0].DateOfGeneration, world.InterworldCompressionConfigFile.XmlBytes, world.PrimaryKey);
                }
            }
        }

        /// <summary>
        /// Inserts a new record into the IWCompression table
        /// </summary>
        /// <returns>The id of the record inserted</returns>
        public static int Insert(int configVersionId, DateTime dateOfGeneration, byte[] xmlData, int worldId)
        {
            // Stays 0 only if ExecuteInsert returns 0; SQL errors are rethrown instead.
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = ""
                    + "INSERT INTO [IWCompression]"
                    + "([ConfigVersionId],[DateOfGeneration],[XmlData],[WorldId])"
                    + "VALUES (@ConfigVersionId,@DateOfGeneration,@XmlData,@WorldId)";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    cmd.Parameters.AddWithValue("@DateOfGeneration", dateOfGeneration);
                    cmd.Parameters.AddWithValue("@XmlData", xmlData);
                    cmd.Parameters.AddWithValue("@WorldId", worldId);

                    primaryKey = database.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw; // Rethrow exception, caller needs to know we had a problem
            }

            return primaryKey;
        }

        /// <summary>
        /// Gets all values for an InterWorld Compression record
        /// </summary>
        /// <remarks>This method opens a data reader that must be closed by the caller.
        /// </remarks>
        /// <param name="configVersionId">The config version for filtering</param>
        /// <param name="worldId">The world for filtering</param>
        /// <returns>The record referenced</returns>
        public static SqlCeDataReader List(int configVersionId, int worldId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = ""
                            + "SELECT [PrimaryKey],[ConfigVersionId],[DateOfGeneration],[XmlData],[WorldId] FROM [IWCompression] "
                            + "WHERE ConfigVersionId = @ConfigVersionId AND WorldId = @WorldId";
                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    cmd.Parameters.AddWithValue("@WorldId", worldId);

                    reader = database.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw; // Rethrow exception, caller needs to know we had a problem
            }

            return reader;
        }
    }
}
