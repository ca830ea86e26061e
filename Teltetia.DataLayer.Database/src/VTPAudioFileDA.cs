/*
 * Stores and loads a world's ordered links to audio files in the VTPAudioFile table. Save writes
 * one row per entry in world.VTPAudioFiles using world.PrimaryKey and the linked audio file's
 * PrimaryKey, so both keys need to hold saved values before it runs. Fill reads the rows for one
 * world back through List and resolves each AudioFileId through the universe. A missing audio file
 * travels as key 0 on the way in, becomes NULL in the table, and comes back as an unset AudioFile.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Class which expose data access functions for VTPAudioFile Object
    /// </summary>
    internal static class VTPAudioFileDA
    {
        public static void Save(World world)
        {
            // Save the AudioFiles
            foreach (var vtpAudioFile in world.VTPAudioFiles)
            {
                // A null AudioFile is sent as 0, which Insert turns into DBNull.Value.
                vtpAudioFile.PrimaryKey = Insert(world.PrimaryKey, vtpAudioFile.AudioFile != null ? vtpAudioFile.AudioFile.PrimaryKey : 0, vtpAudioFile.Order);
            }

        }

        public static void Fill(Universe universe, World world)
        {
            // The reader from List is disposed when the using block ends, even if reading a row
            // throws.
            using (var reader = List(world.PrimaryKey))
            {
                try
                {
                    while (reader.Read())
                    {
                        // Fill a new VTPAudioFile object
                        VTPAudioFile vtpAudioFile = new VTPAudioFile { World = world };

                        // Read the columns of the record into the VTPAudioFile object
                        int i = reader.GetOrdinal("VTPAudioFileId");
                        // Each column is checked for DBNull before it is read, so a NULL leaves
                        // that property at the value a new VTPAudioFile starts with.
                        if (!reader.IsDBNull(i))
                            vtpAudioFile.PrimaryKey = reader.GetInt32(i);
                        i = reader.GetOrdinal("AudioFileId");
                        if (!reader.IsDBNull(i))
                           vtpAudioFile.AudioFile = universe.FindAudioFileByPrimaryKey(reader.GetInt32(i));
                        i = reader.GetOrdinal("Order");
                        if (!reader.IsDBNull(i))
                            vtpAudioFile.Order = reader.GetInt32(i);

                        world.VTPAudioFiles.Add(vtpAudioFile);
                    }
                }
                catch (SqlCeException ex)
                {
                    // Only a SqlCeException raised while reading rows is logged here, and it is
                    // rethrown unchanged.
                    ExceptionManager.LogException(ex);
                    throw;
                }
            }
        }

        public static SqlCeDataReader List(int worldPrimaryKey)
        {
            SqlCeDataReader reader = null;

            // Wrap the database access
            try
            {
                // Get the instance of the database
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Rows are sorted by AudioFileId, not by Order, so after Fill the list follows the
                // audio file keys and the sequence is carried by each entry's Order value.
                string sqlCols = "SELECT [VTPAudioFileId], [WorldId], [AudioFileId], [Order] " +
                                 "FROM [VTPAudioFile] " +
                                 "WHERE [WorldId] = @WorldId " +
                                 "ORDER BY [AudioFileId]";

                // Execute the query
                using (var command = database.CreateCommand(sqlCols))
                {
                    command.Parameters.AddWithValue("@WorldId", worldPrimaryKey);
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

        public static int Insert(int worldPrimaryKey, int audioFilePrimaryKey, int order)
        {
            int inserted = 0;

            // Wrap the database access
            try
            {
                // Get the instance of the database
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                //Create SQL Query
                string sqlCols = "INSERT INTO [VTPAudioFile] ([WorldId], [AudioFileId], [Order]) " +
                                 "VALUES (@WorldID, @AudioFileId, @Order)";
                
                //Create the Command
                using (var command = database.CreateCommand(sqlCols))
                {
                    //add the parameters
                    command.Parameters.AddWithValue("@WorldId", worldPrimaryKey);
                    // A key of 0 is written as DBNull.Value. Example: AudioFile null → Save passes
                    // 0 → the row stores NULL → Fill skips the AudioFileId column → AudioFile
                    // stays null.
                    command.Parameters.AddWithValue("@AudioFileId", audioFilePrimaryKey == 0 ? (object)DBNull.Value : audioFilePrimaryKey);
                    command.Parameters.AddWithValue("@Order", order);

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
    }
}
