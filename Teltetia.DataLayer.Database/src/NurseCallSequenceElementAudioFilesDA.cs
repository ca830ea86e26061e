using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Data access for the keyed audio files attached to each sequence element.
    /// </summary>
    internal static class NurseCallSequenceElementAudioFilesDA
    {
        /// <summary>
        /// Element keys must be set by NurseCallSequenceElementDA.Save before this runs, since each
        /// row stores element.PrimaryKey.
        /// </summary>
        public static void Save(World world)
        {
            // loop through the TTS1s
            foreach (TTS1 tts1 in world.TTS1s)
            {
                // loop through the NurseCallGroups
                foreach (NurseCallGroup group in tts1.NurseCallGroups)
                {
                    // loop through the rules
                    foreach (NurseCallRule rule in group.Rules)
                    {
                        // loop through the SequenceElements
                        foreach (NurseCallSequenceElement element in rule.SequenceElements)
                        {
                            // An empty dictionary writes no rows, and Fill then leaves the
                            // element's collection empty.
                            if (element.AudioFiles.Count > 0)
                            {
                                // loop through the Audio File List
                                foreach (KeyValuePair<string, AudioFile> keyValPair in element.AudioFiles)
                                {
                                    // A null AudioFile value is stored as id 0.
                                    NurseCallSequenceElementAudioFilesDA.Insert(element.PrimaryKey, keyValPair.Key, keyValPair.Value);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills NurseCallSequenceElement child collection
        /// </summary>
        public static void Fill(Universe universe, NurseCallSequenceElement element)
        {
            using (SqlCeDataReader reader = NurseCallSequenceElementAudioFilesDA.List(element.PrimaryKey))
            {
                try
                {
                    while (reader.Read())
                    {
                        // Add throws if a key is repeated, so duplicate keys stored for one
                        // element fail the load; id 0 rows rely on FindByPrimaryKey handling a
                        // missing key.
                        element.AudioFiles.Add(reader["Key"].ToString(), universe.AudioFiles.FindByPrimaryKey((int)reader["AudioFileId"]));
                    }
                }
                catch (SqlCeException exception)
                {
                    ExceptionManager.LogException(exception);
                    throw; // Rethrow exception, caller needs to know we had a problem
                }
            }
        }

        /// <summary>Generate list by elementId
        /// </summary>
        /// <remarks>This method opens a data reader that must be closed by the caller.
        /// </remarks>
        /// <param name="elementId">Sequence Element ID</param>
        /// <returns>A list of NurseCallSequenceElementAudioFile records sorted by ElementAudioFileId</returns>
        public static SqlCeDataReader List(int elementId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Ordering by the identity column puts rows back in the order they were inserted.
                string query = ""
                    + "SELECT [ElementAudioFileId], [Key], [AudioFileId] "
                    + "FROM [NurseCallSequenceElementAudioFile] "
                    + "WHERE [ElementId] = @ElementId "
                    + "ORDER BY [ElementAudioFileId]";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@ElementId", elementId);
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

        /// <summary>
        /// Inserts an audio file reference for a sequence element
        /// </summary>
        /// <param name="elementId">Sequence Element ID</param>
        /// <param name="key">The key of the audio file</param>
        /// <param name="value">The audio file, stored as 0 when null</param>
        /// <returns>The primary key for the inserted record</returns>
        public static int Insert(int elementId, string key, AudioFile value)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = ""
                    + "INSERT INTO [NurseCallSequenceElementAudioFile] "
                    + "([ElementId], [Key], [AudioFileId]) "
                    + "VALUES (@ElementId, @Key, @AudioFileId)";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@ElementId", elementId);
                    cmd.Parameters.AddWithValue("@Key", key);
                    // 0 stands for "no audio file" because the column takes an int, not a null.
                    cmd.Parameters.AddWithValue("@AudioFileId", value != null ? value.PrimaryKey : 0);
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
    }
}
