/*
 * Stores and restores the links between TTS sequences and zones in the TtsSequence_Zone table.
 * Insert is called from TTSSequenceDA.Save once the sequence key is known, and it returns the link
 * row's key. Fill reads the links of one sequence through Get and turns each row into a
 * TTSSequenceZone whose zone is looked up in the universe by key.
 */
using System.Data;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    using System.Data.SqlServerCe;

    internal static class TTSZoneDA
    {
        /// <summary>
        /// Appends to sequence.Zones without clearing it; sequence.PrimaryKey must already hold the
        /// stored sequence key.
        /// </summary>
        public static void Fill(Universe universe, TTSSequence sequence)
        {
            using (SqlCeDataReader reader = Get(sequence.PrimaryKey))
            {
                // The try sits inside the using block, so a SqlCeException raised during Read is
                // logged and rethrown while the reader is still disposed.
                try
                {
                    while (reader.Read())
                    {
                        TTSSequenceZone sequenceZone = new TTSSequenceZone();
                        sequenceZone.PrimaryKey = reader.GetInt32(reader.GetOrdinal("SequenceZoneId"));

                        int zoneId = reader.GetInt32(reader.GetOrdinal("ZoneId"));
                        // The zone is resolved from the universe by its stored key, so the
                        // universe's zones must already be loaded before this runs.
                        sequenceZone.Zone = universe.FindZoneByPrimaryKey(zoneId);

                        sequence.Zones.Add(sequenceZone);
                    }
                }
                catch (SqlCeException ex)
                {
                    ExceptionManager.LogException(ex);
                    throw;
                }
            }
        }


        /// <summary>
        /// Returns an open reader over the link rows for one sequence; the caller owns and disposes
        /// it.
        /// </summary>
        public static SqlCeDataReader Get(int sequenceId)
        {
            SqlCeDataReader reader = null;
            try
            {
                DatabaseManager ttsDatabase = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sql = "SELECT " +
                    "SequenceZoneId," +
                    "[SequenceId], " +
                    "[ZoneId] " +
                    "FROM [TtsSequence_Zone]" +
                    " WHERE [SequenceId] = @SequenceId  ";

                using (SqlCeCommand command = ttsDatabase.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@SequenceId", sequenceId);
                    reader = ttsDatabase.ExecuteReader(command);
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
        /// Inserts one link row between a sequence and a zone and returns the new row's key, which
        /// Save assigns to TTSSequenceZone.PrimaryKey.
        /// </summary>
        public static int Insert(int sequenceId, int zoneId)
        {
            int primaryKey = 0;
            try
            {
                DatabaseManager ttsDatabase = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sql = "INSERT INTO [TtsSequence_Zone] "
                    + "([SequenceId], [ZoneId] ) "
                    + "VALUES (@SequenceId, @ZoneId )";

                using (SqlCeCommand command = ttsDatabase.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@SequenceId", sequenceId);
                    command.Parameters.AddWithValue("@ZoneId", zoneId);

                    primaryKey = ttsDatabase.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return primaryKey;
        }
    }
}
