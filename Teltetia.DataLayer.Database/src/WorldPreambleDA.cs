/*
 * Stores and loads a world's preambles, each holding a MinPriority, a MaxPriority and an optional
 * audio file, in the WorldPreamble table. Save inserts one row per preamble using world.PrimaryKey
 * and the audio file's PrimaryKey, writing 0 when there is no audio file, and stores each returned
 * key on the preamble. Fill reads a world's rows through List and resolves any positive
 * AudioFileId through the universe. Get returns a reader over the row chosen by its PrimaryKey
 * column.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Class which expose data access functions for a preamble
    /// </summary>
    internal static class WorldPreambleDA
    {
        #region Methods

        /// <summary>
        /// Relies on world.PrimaryKey and each audio file's PrimaryKey already holding saved keys,
        /// as WorldDA.Save and AudioFileDA.Save assign them.
        /// </summary>
        public static void Save(World world)
        {
            // Save the preamble list
            foreach (Preamble preamble in world.Preambles)
                preamble.PrimaryKey = Insert(
                    preamble.MinPriority,
                    preamble.MaxPriority,
                    preamble.AudioFile != null ? preamble.AudioFile.PrimaryKey : 0,
                    world.PrimaryKey);
        }

        public static void Fill(Universe universe, World world)
        {
            // The reader from List is disposed when the using block ends.
            using (var reader = List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    // Fill a new Preamble object
                    Preamble preamble = new Preamble();

                    // Read the columns of the record into the Preamble object
                    preamble.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));
                    // Priorities are read as bytes, matching the byte values Insert stores.
                    preamble.MinPriority = reader.GetByte(reader.GetOrdinal("MinPriority"));
                    preamble.MaxPriority = reader.GetByte(reader.GetOrdinal("MaxPriority"));
                    // GetInt32 is called without a DBNull check, so this column is expected to
                    // hold a number, as Insert always writes one.
                    int audioFilePrimaryKey = reader.GetInt32(reader.GetOrdinal("AudioFileId"));
                    // Example: a stored AudioFileId of 0 skips the lookup and leaves
                    // preamble.AudioFile null, while 7 looks up the universe's audio file with key
                    // 7.
                    if(audioFilePrimaryKey > 0)
                    {
                        preamble.AudioFile = universe.FindAudioFileByPrimaryKey(audioFilePrimaryKey);
                    }

                    //add to the list
                    world.Preambles.Add(preamble);
                }
            }
        }

        /// <summary>
        /// Returns what ExecuteInsert yields, which Save stores as the preamble's PrimaryKey; a
        /// SqlCeException is logged and rethrown.
        /// </summary>
        public static int Insert(byte minPriority, byte maxPriority, int audioFileId, int worldPrimaryKey)
        {
            int inserted = 0;

            // Wrap the database access
            try
            {
                // Get the instance of the database
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                //Create SQL Query
                string sqlCols =
                    "INSERT INTO [WorldPreamble]" +
                    "(" +
                        "[MinPriority]," +
                        "[MaxPriority]," +
                        "[AudioFileId]," +
                        "[WorldId]" +
                    ")" +
                    "VALUES " +
                    "(" +
                        "@MinPriority," +
                        "@MaxPriority," +
                        "@AudioFileId," +
                        "@WorldId" +
                    ")";

                //Create the Command
                using (var command = database.CreateCommand(sqlCols))
                {
                    //add the parameters
                    command.Parameters.AddWithValue("@MinPriority", minPriority);
                    command.Parameters.AddWithValue("@MaxPriority", maxPriority);
                    // Unlike VTPAudioFileDA, a missing audio file is stored as the number 0, not
                    // as NULL; Fill treats any key of 0 or below as no audio file.
                    command.Parameters.AddWithValue("@AudioFileId", audioFileId);
                    command.Parameters.AddWithValue("@WorldId", worldPrimaryKey);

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

        /// <summary>
        /// Returns an open reader over every preamble of one world; with no ORDER BY the row order
        /// is not fixed, so the order of Fill's list is whatever the database returns.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader reader = null;

            // Wrap the database access
            try
            {
                // Get the instance of the database
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCols =
                    "SELECT " +
                        "[PrimaryKey]," +
                        "[MinPriority]," +
                        "[MaxPriority]," +
                        "[AudioFileId]," +
                        "[WorldId] " +
                    "FROM [WorldPreamble] WHERE WorldId = @WorldId";

                using (var command = database.CreateCommand(sqlCols))
                {
                    command.Parameters.AddWithValue("@WorldId", worldId);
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

        /// <summary>
        /// Returns an open reader over the rows whose PrimaryKey column equals the given key; the
        /// caller must dispose it.
        /// </summary>
        public static SqlCeDataReader Get(int primaryKey)
        {
            SqlCeDataReader reader = null;

            // Wrap the database access
            try
            {
                // Get the instance of the database
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCols =
                    "SELECT " +
                        "[PrimaryKey]," +
                        "[MinPriority]," +
                        "[MaxPriority]," +
                        "[AudioFileId]," +
                        "[WorldId] " +
                    "FROM [WorldPreamble] " +
                    "WHERE [PrimaryKey] = @primaryKey";

                using (var command = database.CreateCommand(sqlCols))
                {
                    command.Parameters.AddWithValue("@PrimaryKey", primaryKey);
                    reader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                // Logged and rethrown unchanged, which keeps the original stack trace.
                ExceptionManager.LogException(ex);
                throw;
            }
            return reader;
        }
        #endregion
    }
}
