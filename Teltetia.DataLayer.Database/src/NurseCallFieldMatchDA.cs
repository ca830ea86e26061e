/*
 * Stores and reloads the match conditions of nurse call fields in the NurseCallFieldMatch table of
 * the SQL Server CE database. Save walks the world's object tree down to each field's matches,
 * inserts one row per match and writes the returned key back onto the match. Fill does the reverse
 * for one field: it reads the rows that List selects by field key and appends a new match object
 * for each row. Insert and List log any SqlCeException through ExceptionManager and rethrow it, so
 * failures still reach the caller.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class NurseCallFieldMatchDA
    {
        /// <summary>
        /// Each field's PrimaryKey becomes the FieldId of its match rows, so fields must already
        /// hold their database keys when this runs. Rows are inserted one at a time, and nothing in
        /// this method undoes earlier inserts if a later one throws.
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
                        // loop through the TapTransactions
                        foreach (NurseCallTapTransaction transaction in rule.TapTransactions)
                        {
                            // loop through the Fields
                            foreach (NurseCallField field in transaction.Fields)
                            {
                                // loop through the Matches
                                foreach (NurseCallFieldMatch match in field.Matches)
                                {
                                    // The key from ExecuteInsert is written back so the match
                                    // object refers to the row just created.
                                    match.PrimaryKey = NurseCallFieldMatchDA.Insert(field.PrimaryKey, match);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills NurseCallField child collection
        /// </summary>
        public static void Fill(NurseCallField field)
        {
            // The using block disposes the reader that List leaves open, as List's remarks
            // require.
            using (SqlCeDataReader reader = NurseCallFieldMatchDA.List(field.PrimaryKey))
            {
                try
                {
                    // Rows arrive ordered by MatchElement, so matches are appended in that order.
                    // Entries already in field.Matches are kept, and if there are no rows the
                    // collection is left unchanged.
                    while (reader.Read())
                    {
                        NurseCallFieldMatch match = new NurseCallFieldMatch();
                        match.PrimaryKey = reader.GetInt32(reader.GetOrdinal("MatchId"));
                        // Insert stores MatchElement as its integer value, and it is cast back to
                        // the enum here.
                        match.MatchElement = (NurseCallMatchElement)reader.GetInt32(reader.GetOrdinal("MatchElement"));
                        match.Prefix = reader.GetString(reader.GetOrdinal("Prefix"));
                        // The range values are written into the existing match.Range rather than a
                        // new object, mirroring the four Range columns that Insert writes.
                        match.Range.Count = reader.GetInt32(reader.GetOrdinal("Count"));
                        match.Range.IsNumeric = reader.GetBoolean(reader.GetOrdinal("IsNumeric"));
                        match.Range.Lower = reader.GetString(reader.GetOrdinal("Lower"));
                        match.Range.Upper = reader.GetString(reader.GetOrdinal("Upper"));
                        match.Inverse = reader.GetBoolean(reader.GetOrdinal("Inverse"));

                        field.Matches.Add(match);
                    }
                }
                catch (SqlCeException exception)
                {
                    ExceptionManager.LogException(exception);
                    throw; // Rethrow exception, caller needs to know we had a problem
                }
            }
        }

        /// <summary>Generate list by fieldId
        /// </summary>
        /// <remarks>This method opens a data reader that must be closed by the caller.
        /// </remarks>
        /// <param name="fieldId">Field ID</param>
        /// <returns>A list of NurseCallFieldMatch records sorted by MatchElement</returns>
        public static SqlCeDataReader List(int fieldId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Count is bracketed because COUNT is a reserved word in SQL.
                string query = ""
                    + "SELECT [MatchId], [MatchElement], [Prefix], [Count], "
                    + "[IsNumeric], [Lower], [Upper], [Inverse] "
                    + "FROM [NurseCallFieldMatch] "
                    + "WHERE [FieldId] = @FieldId "
                    + "ORDER BY [MatchElement]";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@FieldId", fieldId);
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
        /// Writes one match row under the given field key and returns the value from ExecuteInsert,
        /// which Save stores as the match's PrimaryKey.
        /// </summary>
        public static int Insert(int fieldId, NurseCallFieldMatch match)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = ""
                    + "INSERT INTO [NurseCallFieldMatch] "
                    + "([FieldId], [MatchElement], [Prefix], [Count], [IsNumeric], [Lower], [Upper], [Inverse]) "
                    + "VALUES (@FieldId, @MatchElement, @Prefix, @Count, @IsNumeric, @Lower, @Upper, @Inverse)";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@FieldId", fieldId);
                    // The enum is cast to int so it is stored as its numeric value, which Fill
                    // casts back.
                    cmd.Parameters.AddWithValue("@MatchElement", (int)match.MatchElement);
                    cmd.Parameters.AddWithValue("@Prefix", match.Prefix);
                    cmd.Parameters.AddWithValue("@Count", match.Range.Count);
                    cmd.Parameters.AddWithValue("@IsNumeric", match.Range.IsNumeric);
                    cmd.Parameters.AddWithValue("@Lower", match.Range.Lower);
                    cmd.Parameters.AddWithValue("@Upper", match.Range.Upper);
                    cmd.Parameters.AddWithValue("@Inverse", match.Inverse);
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
