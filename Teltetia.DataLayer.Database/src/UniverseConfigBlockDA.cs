/*
 * Saves and restores the compiled configuration blocks of a universe, one binary row per block in
 * the UniverseConfigBlock table, keyed by config version. Save serialises each block with GetBytes
 * and passes it to Insert. Fill reads every row for the last config's version through
 * GetByConfigVersion and rebuilds the blocks with ConfigBlockFactory. Fill clears
 * lastConfig.UniverseConfigBlocks before reading, so afterwards the list holds only blocks rebuilt
 * from the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Network.Config;

namespace Teltetia.DataLayer.Database
{
    internal static class UniverseConfigBlockDA
    {
        public static void Fill(LastCompiledConfig lastConfig)
        {
            using (SqlCeDataReader dataReader = GetByConfigVersion(lastConfig.ConfigVersion.PrimaryKey))
            {
                // Clear out the current configuration blocks before filling them from the database
                lastConfig.UniverseConfigBlocks.Clear();

                // The list is already empty when this loop starts. If a row fails with a rethrown
                // exception, the list keeps only the blocks built from the rows read before it.
                while (dataReader.Read())
                {
                    try
                    {
                        int columnOrdinalConfigBlock = dataReader.GetOrdinal("ConfigBlock");

                        Byte[] configBlockBytes = new Byte[dataReader.GetBytes(columnOrdinalConfigBlock, 0, null, 0, Int32.MaxValue)];
                        dataReader.GetBytes(columnOrdinalConfigBlock, 0, configBlockBytes, 0, configBlockBytes.Length);

                        // Decoding starts at offset 0, the first byte of the stored blob, which is
                        // the array Save obtained from the block's GetBytes.
                        ConfigBlockBase configBlock = ConfigBlockFactory.GenerateConfigBlock(configBlockBytes, 0);

                        if (configBlock == null)
                        {
                            // A null result is turned into an exception so that the catch clauses
                            // below deal with it, and no null entry reaches the list.
                            throw new ConfigBlockUnknownTypeException("GenerateConfigBlock returned null");
                        }

                        lastConfig.UniverseConfigBlocks.Add(configBlock);
                    }
                    catch (ConfigBlockInvalidBytesException e)
                    {
                        // A row whose bytes the factory rejects with this exception is logged and
                        // skipped, and the loop moves on to the next row.
                        ExceptionManager.LogException(e);
                    }
                    catch (Exception e)
                    {
                        // Any other failure is logged and rethrown. This ends the loop, and the
                        // using block disposes the reader.
                        ExceptionManager.LogException(e);
                        throw;
                    }
                }
            }  
        }

        public static SqlCeDataReader GetByConfigVersion(int configVersionId)
        {
            SqlCeDataReader dataReader = null;
            
            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string selectStatement = @"SELECT " 
                    + "UniverseConfigBlockId, " 
                    + "configVersionId, " 
                    + "ConfigBlock " 
                    + "FROM " 
                    + "UniverseConfigBlock " 
                    + "WHERE configVersionId = @configVersionId";

                using (SqlCeCommand query = databaseManager.CreateCommand(selectStatement))
                {
                    //setting parameters for dataReader.
                    query.Parameters.AddWithValue("@configVersionId", configVersionId);
                    dataReader = databaseManager.ExecuteReader(query);
                }      
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                throw;
            }
            
            return dataReader;
        }

        public static int Insert(int configVersionId, byte[] configBlock)
        {
            int newPrimaryKey = 0;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string insertStatement = @"INSERT INTO " 
                    + "UniverseConfigBlock ( " 
                    + "ConfigVersionId, " 
                    + " ConfigBlock " 
                    + " ) "
                    + " VALUES ( "
                    + " @ConfigVersionId, "
                    + " @ConfigBlock "
                    + " ) ";
                    
                using (SqlCeCommand command = databaseManager.CreateCommand(insertStatement))
                {
                    command.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    command.Parameters.Add(new SqlCeParameter("ConfigBlock", configBlock));

                    newPrimaryKey = databaseManager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                throw;
            }
            
            return newPrimaryKey;
        }

        internal static void Save(Universe universe, List<ConfigBlockBase> universeConfigBlocks)
        {
            foreach (ConfigBlockBase configBlock in universeConfigBlocks)
            {
                // Every block is stored under the universe's last config version key, the same key
                // Fill later reads by. An empty list inserts nothing.
                UniverseConfigBlockDA.Insert(universe.LastConfig.ConfigVersion.PrimaryKey, configBlock.GetBytes());
            }
        }             
    }
}
