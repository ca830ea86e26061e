/*
 * Moves the universe's audio files between the AudioFile table and the Universe object model. Save
 * inserts each audio file through Insert and stores the value returned by ExecuteInsert as that
 * object's PrimaryKey. Fill reads every row through List and appends a new AudioFile to
 * universe.AudioFiles. Both data access methods log a SqlCeException and rethrow it, so callers
 * still see the failure. The keys set here are the values other tables hold in their AudioFileId
 * columns.
 */
using System.Data.SqlServerCe;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Class which exposes data access functions for an AudioFile object.
    /// </summary>
    internal static class AudioFileDA
    {
        /// <summary>
        /// Every call inserts one new row per audio file, in collection order, and nothing is
        /// updated in place, so each object's PrimaryKey is replaced by the newly returned key.
        /// </summary>
        public static void Save(Universe universe)
        {
            // Save the AudioFiles
            foreach (AudioFile af in universe.AudioFiles)
                af.PrimaryKey = Insert(af.AudioFileNo, af.FilenameAndRelativePath, af.AudioFileType);
        }

        public static void Fill(Universe universe)
        {
            // The using block disposes the reader that List returns open, once all rows are read.
            using (SqlCeDataReader reader = AudioFileDA.List())
            {
                while (reader.Read())
                {
                    // Fill a new AudioFile object
                    AudioFile audioFile = new AudioFile();

                    // Read the columns of the record into the object
                    audioFile.PrimaryKey = reader.GetInt32(reader.GetOrdinal("AudioFileId"));
                    audioFile.AudioFileNo = (ushort)reader.GetInt32(reader.GetOrdinal("AudioFileNo"));
                    audioFile.FilenameAndRelativePath = reader.GetString(reader.GetOrdinal("FileName"));
                    // The column is read as a byte and cast to AudioFileTypes; the cast accepts
                    // any byte, including one with no named enum member.
                    audioFile.AudioFileType = (AudioFileTypes)reader.GetByte(reader.GetOrdinal("AudioFileType"));

                    universe.AudioFiles.Add(audioFile);
                }
            }
        }

        public static int Insert(ushort audioFileNo, string fileName, AudioFileTypes audioFileType)
        {
            int inserted = 0;

            // Wrap the database access
            try
            {
                // Get the instance of the database
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                //Create SQL Query
                string sqlCols = "INSERT INTO [AudioFile] ([AudioFileNo], [FileName], [AudioFileType] ) " +
                                "VALUES (@AudioFileNo, @FileName, @AudioFileType )";

                //Create the Command
                using (var command = database.CreateCommand(sqlCols))
                {
                    //add the parameters
                    command.Parameters.AddWithValue("@AudioFileNo", audioFileNo);
                    command.Parameters.AddWithValue("@FileName", fileName);
                    command.Parameters.AddWithValue("@AudioFileType", audioFileType);

                    // Execute the query
                    inserted = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                // Rethrowing with throw; keeps the original stack trace; exceptions of other types
                // pass through unlogged.
                throw;
            }

            return inserted;
        }

        /// <summary>
        /// Returns an open reader over all audio file rows; with no ORDER BY their order is not
        /// fixed. The caller owns the reader and must dispose it, as Fill does.
        /// </summary>
        public static SqlCeDataReader List()
        {
            SqlCeDataReader reader = null;

            // Wrap the database access
            try
            {
                // Get the instance of the database
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCols = "SELECT [AudioFileId], [AudioFileNo], [FileName], [AudioFileType] " +
                                 "FROM [AudioFile] ";
                                 
                // Execute the query
                reader = database.ExecuteReader(sqlCols);
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }
    }
}
