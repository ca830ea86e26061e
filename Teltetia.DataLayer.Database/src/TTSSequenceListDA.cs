/*
 * Persists and reloads a world's TTS sequence list as a byte blob in the TTSSequenceList table,
 * keyed by config version and world. Save takes the bytes and the generation date from the world
 * and hands them to Insert under the universe's last compiled config version. Fill runs the
 * reverse path: GetLatestForWorldAndConfigVersion selects the rows with the newest
 * DateOfGeneration for that pair, and Fill copies the first row's blob back onto the world. This
 * code only inserts rows, so older lists stay in the table and the date query picks the current
 * one.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;


namespace Teltetia.DataLayer.Database
{
    internal static class TTSSequenceListDA
    {
        /// <summary>
        /// Save the TTS Sequence List for the specified world.
        /// </summary>
        /// <param name="universe"> Universe with which the world is linked.</param>
        /// <param name="world"> World with which the TTS Sequence List is linked.</param>
        public static void Save(Universe universe, World world)
        {
            // Both the raw bytes and the parsed XML object are needed, because the bytes are
            // stored while the XML object supplies DateOfGeneration. If either is null, nothing is
            // written. The key returned by Insert is not kept here.
            if (world.TTSSequenceList.TTSSequenceListXMLInBytes != null && world.TTSSequenceList.TTSSequenceListXML != null)
            {
                // Save the TTS Sequence List.
                TTSSequenceListDA.Insert(
                    universe.LastConfig.ConfigVersion.PrimaryKey,
                    world.PrimaryKey,
                    world.TTSSequenceList.TTSSequenceListXML.DateOfGeneration,
                    world.TTSSequenceList.TTSSequenceListXMLInBytes);
            }
        }

        /// <summary>
        /// Each call adds one row. Saving the same world and config version twice leaves two rows,
        /// and the read side then picks the one with the latest generation date.
        /// </summary>
        public static int Insert(int configVersionId, int worldId, System.DateTime dateOfGeneration, byte[] ttsSequenceListInXml)
        {
            int newPrimaryKey = 0;

            try
            {
                // Insert related TTSSequenceList to DB
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string insertStatement =  @"INSERT INTO TTSSequenceList " +
                    "(ConfigVersionId, WorldId, DateOfGeneration, TTSSequenceListInXML) " +
                    "VALUES (@ConfigVersionId, @WorldId, @DateOfGeneration, @TTSSequenceListInXML)";

                using (SqlCeCommand command = databaseManager.CreateCommand(insertStatement))
                {
                    command.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    command.Parameters.AddWithValue("@DateOfGeneration", dateOfGeneration);
                    command.Parameters.AddWithValue("@TTSSequenceListInXML", ttsSequenceListInXml);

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

        /// <summary>
        ///  Gets the latest TTS Sequence List for the configuration version and the specific World.
        /// </summary>
        /// <param name="configVersionId"> Configuration version identifier.</param>
        /// <param name="worldId"> World identifier.</param>
        /// <returns></returns>
        public static SqlCeDataReader GetLatestForWorldAndConfigVersion(int configVersionId, int worldId)
        {
            SqlCeDataReader dataReader = null;
            
            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The subquery finds the greatest DateOfGeneration for the config version and
                // world pair, and the outer query keeps the rows with that date. If two rows share
                // that timestamp, both are returned; a pair with no rows gives an empty reader.
                string selectStatement = @"SELECT " + 
                "TTSSequenceListId, " +
                "ConfigVersionId, " +
                "WorldId, " +
                "DateOfGeneration, " +
                "TTSSequenceListInXML " +
                "FROM " +
                "TTSSequenceList " +
                "WHERE ConfigVersionId = @ConfigVersionId " +
                    "AND WorldId = @WorldId " +
                    "AND DateOfGeneration in (SELECT MAX(DateOfGeneration) FROM TTSSequenceList WHERE ConfigVersionId = @ConfigVersionId AND WorldId = @WorldId)";

                using (SqlCeCommand query = databaseManager.CreateCommand(selectStatement))
                {
                    //setting parameters for dataReader.
                    query.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    query.Parameters.AddWithValue("@WorldId", worldId);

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

        internal static void Fill(ConfigVersion configVersion, World world)
        {
            using (SqlCeDataReader dataReader = TTSSequenceListDA.GetLatestForWorldAndConfigVersion(configVersion.PrimaryKey, world.PrimaryKey))
            {   
                // Only the first row is read, so when several rows tie on the latest date just one
                // is used. When there is no row, the world's existing bytes are left as they are.
                if (dataReader.Read())
                {
                    int columnOrdinalTTSSequenceList = dataReader.GetOrdinal("TTSSequenceListInXML");

                    // Calling GetBytes with a null buffer returns the field's length without
                    // copying anything, for example 1,500 for a 1,500-byte blob. The array is
                    // sized to that length, and the second call copies all 1,500 bytes starting at
                    // offset 0.
                    Byte[] ttsSequenceListInBytes = new Byte[dataReader.GetBytes(columnOrdinalTTSSequenceList, 0, null, 0, Int32.MaxValue)];
                    dataReader.GetBytes(columnOrdinalTTSSequenceList, 0, ttsSequenceListInBytes, 0, ttsSequenceListInBytes.Length);

                    world.TTSSequenceList.TTSSequenceListXMLInBytes = ttsSequenceListInBytes;
                }
            }   
        } 

    }
}
