using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Data access for the keyed text strings attached to each sequence element.
    /// </summary>
    internal static class NurseCallSequenceElementTextStringsDA
    {
        /// <summary>
        /// Runs after sequence elements are saved so element.PrimaryKey points at the new rows.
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
                            // Elements with no strings write nothing and reload with an empty
                            // collection.
                            if (element.TextStrings.Count > 0)
                            {
                                // loop through the Text String List
                                foreach (KeyValuePair<string, string> keyValPair in element.TextStrings)
                                {
                                    NurseCallSequenceElementTextStringsDA.Insert(element.PrimaryKey, keyValPair.Key, keyValPair.Value);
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
        public static void Fill(NurseCallSequenceElement element)
        {
            using (SqlCeDataReader reader = NurseCallSequenceElementTextStringsDA.List(element.PrimaryKey))
            {
                try
                {
                    while (reader.Read())
                    {
                        // ToString turns a DBNull Text into an empty string; a repeated Key for
                        // one element makes Add throw.
                        element.TextStrings.Add(reader["Key"].ToString(), reader["Text"].ToString());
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
        /// <returns>A list of NurseCallSequenceElementTextString records sorted by ElementTextStringId</returns>
        public static SqlCeDataReader List(int elementId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Sorting by ElementTextStringId restores insertion order.
                string query = ""
                    + "SELECT [ElementTextStringId], [Key], [Text] "
                    + "FROM [NurseCallSequenceElementTextString] "
                    + "WHERE [ElementId] = @ElementId "
                    + "ORDER BY [ElementTextStringId]";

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
        /// Inserts a text string for a sequence element
        /// </summary>
        /// <param name="elementId">Sequence Element ID</param>
        /// <param name="key">The key of the text string</param>
        /// <param name="value">The text, stored as empty when null</param>
        /// <returns>The primary key for the inserted record</returns>
        public static int Insert(int elementId, string key, string value)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = ""
                    + "INSERT INTO [NurseCallSequenceElementTextString] "
                    + "([ElementId], [Key], [Text]) "
                    + "VALUES (@ElementId, @Key, @Text)";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@ElementId", elementId);
                    cmd.Parameters.AddWithValue("@Key", key);
                    // A null text is stored as empty, so it reloads as "" rather than null.
                    cmd.Parameters.AddWithValue("@Text", value != null ? value : string.Empty);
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
