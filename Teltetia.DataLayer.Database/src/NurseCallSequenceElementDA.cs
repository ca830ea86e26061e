/*
 * Saves and reloads the ordered sequence elements of nurse call rules using the
 * NurseCallSequenceElement table. Save walks every TTS1, group and rule of a world, inserts one
 * row per element under the rule's PrimaryKey and stores the returned key on the element.
 * NurseCallSequenceElementAudioFilesDA and NurseCallSequenceElementTextStringsDA use that key as
 * ElementId, so this Save has to run before theirs. Fill rebuilds a rule's elements from List and
 * resolves each stored audio file id through the universe. SqlCeExceptions are logged and
 * rethrown.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class NurseCallSequenceElementDA
    {
        /// <summary>
        /// Rules must already have database keys, because rule.PrimaryKey becomes each element's
        /// RuleId.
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
                            element.PrimaryKey = NurseCallSequenceElementDA.Insert(rule.PrimaryKey, element);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills NurseCallRule child collection
        /// </summary>
        public static void Fill(Universe universe, NurseCallRule rule)
        {
            // The reader from List is disposed by this using block. Rows come back sorted by
            // Index, so elements are appended to rule.SequenceElements in sequence order.
            using (SqlCeDataReader reader = NurseCallSequenceElementDA.List(rule.PrimaryKey))
            {
                try
                {
                    while (reader.Read())
                    {
                        NurseCallSequenceElement element = new NurseCallSequenceElement();
                        element.PrimaryKey = reader.GetInt32(reader.GetOrdinal("ElementId"));
                        element.Index = reader.GetInt32(reader.GetOrdinal("Index"));
                        // ElementType is read as an int column and cast to the enum.
                        element.ElementType = (NurseCallElementType)reader.GetInt32(reader.GetOrdinal("ElementType"));
                        element.FieldIndex = reader.GetInt32(reader.GetOrdinal("FieldIndex"));
                        // Insert stores null text as an empty string, so a reloaded element has
                        // empty Text rather than null.
                        element.Text = reader.GetString(reader.GetOrdinal("Text"));
                        // Elements saved without an audio file have AudioFileId 0, and that 0 is
                        // passed to the lookup like any other id.
                        element.AudioFile = universe.FindAudioFileByPrimaryKey(reader.GetInt32(reader.GetOrdinal("AudioFileId")));

                        rule.SequenceElements.Add(element);
                    }
                }
                catch (SqlCeException exception)
                {
                    ExceptionManager.LogException(exception);
                    throw; // Rethrow exception, caller needs to know we had a problem
                }
            }
        }

        /// <summary>Generate list by ruleId
        /// </summary>
        /// <remarks>This method opens a data reader that must be closed by the caller.
        /// </remarks>
        /// <param name="ruleId">Rule ID</param>
        /// <returns>A list of NurseCallSequenceElement records sorted by Index</returns>
        public static SqlCeDataReader List(int ruleId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Index is bracketed because it is a reserved word in SQL, and Insert brackets it
                // the same way.
                string query = ""
                    + "SELECT [ElementId], [Index], [ElementType], [Text], [FieldIndex], [AudioFileId] "
                    + "FROM [NurseCallSequenceElement] "
                    + "WHERE [RuleId] = @RuleId "
                    + "ORDER BY [Index]";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@RuleId", ruleId);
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
        /// Inserts one element row under the rule key and returns the value from ExecuteInsert,
        /// which Save stores as element.PrimaryKey.
        /// </summary>
        public static int Insert(int ruleId, NurseCallSequenceElement element)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = ""
                    + "INSERT INTO [NurseCallSequenceElement] "
                    + "([RuleId], [Index], [ElementType], [Text], [FieldIndex], [AudioFileId]) "
                    + "VALUES (@RuleId, @Index, @ElementType, @Text, @FieldIndex, @AudioFileId)";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@RuleId", ruleId);
                    cmd.Parameters.AddWithValue("@Index", element.Index);
                    cmd.Parameters.AddWithValue("@ElementType", element.ElementType);
                    cmd.Parameters.AddWithValue("@FieldIndex", element.FieldIndex);
                    // Null Text is replaced by an empty string before it is stored.
                    cmd.Parameters.AddWithValue("@Text", element.Text != null ? element.Text : string.Empty);
                    // A missing audio file is stored as id 0.
                    cmd.Parameters.AddWithValue("@AudioFileId", element.AudioFile != null ? element.AudioFile.PrimaryKey : 0);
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
