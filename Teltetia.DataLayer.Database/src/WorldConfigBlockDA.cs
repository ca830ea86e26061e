/*
 * Persists compiled configuration blocks as raw bytes in the WorldConfigBlock table, keyed by
 * config version and world. Save serializes each block with GetBytes and inserts it under the
 * universe's last config version and the world's key. Fill reads every row for the last config
 * version, rebuilds each block through ConfigBlockFactory, and groups the blocks per WorldId in
 * lastConfig.WorldConfigBlocks. A row that cannot be turned into a block, or a root block whose
 * GUI build number disagrees with an earlier one, is logged and skipped instead of stopping the
 * load.
 */
using System;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Network.Config;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Class which exposes data access functions for a WorldConfigBlock Object
    /// </summary>
    internal static class WorldConfigBlockDA
    {
        #region Methods

        internal static void Save(Universe universe, World world, List<ConfigBlockBase> configBlocks)
        {
            foreach (ConfigBlockBase configBlock in configBlocks)
            {
                // universe.LastConfig.ConfigVersion.PrimaryKey must already be set, since Fill
                // later finds these rows by that key alone.
                Insert(universe.LastConfig.ConfigVersion.PrimaryKey, world.PrimaryKey, configBlock.GetBytes());
            }
        }

        /// <summary>
        /// Fill the world config blocks for the last config.
        /// NOTE: Config blocks that are unknown or invalid are logged and skipped.
        /// </summary>
        /// <param name="lastConfig">The last compiled config to fill.</param>
        public static void Fill(LastCompiledConfig lastConfig)
        {
            using (SqlCeDataReader reader = WorldConfigBlockDA.GetByConfigVersion(lastConfig.ConfigVersion.PrimaryKey))
            {
                // UInt32.MaxValue marks that no root block has been seen yet; the first root sets
                // the build number that all later roots must match.
                uint GUIRevision = UInt32.MaxValue;
                
                // Cleared first so the dictionary holds only blocks from this config version.
                lastConfig.WorldConfigBlocks.Clear();
                while (reader.Read())
                {
                    try
                    {
                        // Calling GetBytes with a null buffer returns the field's total length,
                        // which sizes the array; the second call then copies the data into it.
                        byte[] bytes = new byte[reader.GetBytes(reader.GetOrdinal("ConfigBlock"), 0, null, 0, Int32.MaxValue)];
                        reader.GetBytes(reader.GetOrdinal("ConfigBlock"), 0, bytes, 0, bytes.Length);
                        ConfigBlockBase entry = ConfigBlockFactory.GenerateConfigBlock(bytes, 0);

                        // A null from the factory is turned into an exception so the general catch
                        // below logs it and skips the row.
                        if (entry == null)
                        {
                            throw new ConfigBlockUnknownTypeException("GenerateConfigBlock returned null");
                        }

                        if (entry is ConfigBlockRoot)
                        {
                            ConfigBlockRoot root = entry as ConfigBlockRoot;

                            // Example: roots with build numbers 12, 12, 13 in reader order keep
                            // the first two; the third throws, is logged and is not added, while
                            // the blocks already added stay.
                            if (GUIRevision == UInt32.MaxValue)
                                GUIRevision = root.ConfigIdStructure.GUIBuildNumber;
                            else if (GUIRevision != root.ConfigIdStructure.GUIBuildNumber)
                                throw new Exception("GUI Build Number is inconsistent? " + GUIRevision + " != " + root.ConfigIdStructure.GUIBuildNumber);
                        }

                        int worldId = reader.GetInt32(reader.GetOrdinal("WorldId"));
                        List<ConfigBlockBase> worldConfigBlocks;

                        // Blocks are grouped under their WorldId, with a list created the first
                        // time a world appears; within a world they keep the order the reader
                        // returns, which the query does not fix.
                        if (lastConfig.WorldConfigBlocks.ContainsKey(worldId))
                        {
                            worldConfigBlocks = lastConfig.WorldConfigBlocks[worldId];
                        }
                        else
                        {
                            worldConfigBlocks = new List<ConfigBlockBase>();
                            lastConfig.WorldConfigBlocks.Add(worldId, worldConfigBlocks);
                        }

                        worldConfigBlocks.Add(entry);
                    }
                    catch (ConfigBlockInvalidBytesException ex)
                    {
                        // Both catches log and move on to the next row, so one bad block never
                        // ends the loop; a failure in reader.Read itself lies outside this try and
                        // ends Fill.
                        ExceptionManager.LogException(ex);
                        continue;
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.LogException(ex);
                        continue;
                    }
                }
            }
        }

        public static SqlCeDataReader GetByConfigVersion(int configVersionId)
        {
            SqlCeDataReader reader = null;

            // Wrap the database access
            try
            {
                // Get the instance of the database
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                //Create SQL Query
                string sqlCols = "SELECT WorldConfigBlockId, WorldId, ConfigBlock FROM WorldConfigBlock WHERE ConfigVersionId = @ConfigVersionId";

                // The returned reader is left open for the caller, which owns and disposes it.
                using (var command = database.CreateCommand(sqlCols))
                {
                    //add the parameters
                    command.Parameters.AddWithValue("@ConfigVersionId", configVersionId);

                    // Execute the query
                    reader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }

        public static int Insert(int configVersionId, int worldId, byte[] configBlock)
        {
            int inserted = 0;

            // Wrap the database access
            try
            {
                // Get the instance of the database
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                //Create SQL Query
                string sqlCols = "INSERT INTO WorldConfigBlock (" +
                                 "ConfigVersionId" + ", " +
                                 "WorldId" + ", " +
                                 "ConfigBlock" + ") " + 
                                 "VALUES (" +
                                 "@ConfigVersionId" + ", " +
                                 "@WorldId" + ", " +
                                 "@ConfigBlock" + ") ";

                //Create the Command
                using (var command = database.CreateCommand(sqlCols))
                {
                    //add the parameters
                    command.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    command.Parameters.Add(new SqlCeParameter("ConfigBlock", configBlock));

                    // Execute the query
                    inserted = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return inserted;
        }

        #endregion

    }
}
