/*
 * Persists the nurse call groups of each TTS1 in a world to the NurseCallGroup table and loads
 * them back. Save inserts one row per group, keyed by its TTS1's PrimaryKey, and writes the
 * returned key onto the group. Fill reads the rows that List selects for one TTS1 and appends a
 * group object for each row to its NurseCallGroups. Database errors are logged through
 * ExceptionManager and rethrown.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Text;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class NurseCallGroupDA
    {
        /// <summary>
        /// Each TTS1 must already have its database key, since that key becomes the TTS1Id of every
        /// group row. Afterwards every group carries the key of its own new row.
        /// </summary>
        public static void Save(World world)
        {
            // loop through the TTS1s
            foreach (TTS1 tts1 in world.TTS1s)
            {
                // loop through the NurseCallGroups for the current TTS1
                foreach (NurseCallGroup group in tts1.NurseCallGroups)
                {
                    group.PrimaryKey = NurseCallGroupDA.Insert(tts1.PrimaryKey, group);
                }
            }
        }

        /// <summary>
        /// Groups are appended to tts.NurseCallGroups without clearing it first, and the using
        /// block closes the reader that List returns.
        /// </summary>
        public static void Fill(TTS1 tts)
        {
            using (SqlCeDataReader reader = NurseCallGroupDA.List(tts.PrimaryKey))
            {
                try
                {
                    while (reader.Read())
                    {
                        NurseCallGroup nurseCallGroup = new NurseCallGroup();
                        // NurseCallGroupId is the row key, while GroupId is a separate stored
                        // value that Insert writes.
                        nurseCallGroup.PrimaryKey = reader.GetInt32(reader.GetOrdinal("NurseCallGroupId"));
                        nurseCallGroup.GroupId = reader.GetInt32(reader.GetOrdinal("GroupId"));
                        nurseCallGroup.Name = reader.GetString(reader.GetOrdinal("Name"));

                        tts.NurseCallGroups.Add(nurseCallGroup);
                    }
                }
                catch (SqlCeException exception)
                {
                    ExceptionManager.LogException(exception);
                    throw; // Rethrow exception, caller needs to know we had a problem
                }
            }
        }

        /// <summary>Generate list by ttsId
        /// </summary>
        /// <remarks>This method opens a data reader that must be closed by the caller.
        /// </remarks>
        /// <param name="ttsId">TTS1 ID</param>
        /// <returns>A list of NurseCallGroup records</returns>
        public static SqlCeDataReader List(int ttsId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // There is no ORDER BY, so groups are added in whatever order the database returns
                // them.
                string query = ""
                    + "SELECT [NurseCallGroupId], [Name], [GroupId] "
                    + "FROM [NurseCallGroup] "
                    + "WHERE [TTS1Id] = @TTS1Id";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@TTS1Id", ttsId);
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
        /// Returns the value ExecuteInsert gives for the new row, which Save assigns to
        /// group.PrimaryKey. The group's own PrimaryKey is not written to the row.
        /// </summary>
        public static int Insert(int ttsId, NurseCallGroup group)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = ""
                    + "INSERT INTO [NurseCallGroup] "
                    + "([GroupId], [Name], [TTS1Id]) "
                    + "VALUES (@GroupId, @Name, @TTS1Id)";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@GroupId", group.GroupId);
                    cmd.Parameters.AddWithValue("@Name", group.Name);
                    cmd.Parameters.AddWithValue("@TTS1Id", ttsId);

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
