/*
 * Stores and loads the universe's preambles in the UniversePreamble table: each is a priority
 * range from MinPriority to MaxPriority with an optional audio file. Save calls Insert once per
 * preamble and writes the returned identity back as its key. Fill walks the reader from List and
 * rebuilds the preambles on the universe. On both paths an audio file key of 0 stands for no audio
 * file.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    static class UniversePreambleDA
    {
        /// <summary>
        /// Every preamble in the list becomes a new row on each call; a null AudioFile is stored as
        /// 0, and the identity from Insert becomes that preamble's PrimaryKey.
        /// </summary>
        public static void Save(Universe universe)
        {
            foreach (Preamble preamble in universe.Preambles)
            {
                preamble.PrimaryKey = Insert(preamble.MinPriority, preamble.MaxPriority, preamble.AudioFile != null ? preamble.AudioFile.PrimaryKey : 0);
            }
        }

        public static void Fill(Universe universe)
        {
            // Fill owns the reader that List returns and disposes it when the loop ends.
            using (SqlCeDataReader data = List())
            {
                while (data.Read())
                {
                    Preamble preamble = new Preamble();
                    preamble.PrimaryKey = data.GetInt32(data.GetOrdinal("PrimaryKey"));
                    preamble.MinPriority = data.GetByte(data.GetOrdinal("MinPriority"));
                    preamble.MaxPriority = data.GetByte(data.GetOrdinal("MaxPriority"));
                    int audioFileId = data.GetInt32(data.GetOrdinal("AudioFileId"));
                    // Only keys above 0 are looked up, which matches the 0 that Save writes for no
                    // audio file. The lookup goes through the universe, so the audio files it
                    // finds by key must be in place before Fill runs.
                    if (audioFileId > 0)
                    {
                        preamble.AudioFile = universe.FindAudioFileByPrimaryKey(audioFileId);
                    }
                    universe.Preambles.Add(preamble);
                }
            }
        }

        /// <summary>
        /// Returns what db.ExecuteInsert gives for the new row, which Save takes as the primary
        /// key. A SqlCeException is logged and rethrown, so a failure never returns the initial 0.
        /// </summary>
        public static int Insert(byte minPriority, byte maxPriority, int audioFileId)
        {
            const string sql = "INSERT INTO [UniversePreamble] ([MinPriority],[MaxPriority],[AudioFileId])" +
                "VALUES (@MinPriority,@MaxPriority,@AudioFileId)";

            int identity = 0;

            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@MinPriority", minPriority);
                    command.Parameters.AddWithValue("@MaxPriority", maxPriority);
                    command.Parameters.AddWithValue("@AudioFileId", audioFileId);

                    identity = db.ExecuteInsert(command);
                }
            }
            catch (SqlCeException sqlexception)
            {
                ExceptionManager.LogException(sqlexception);
                throw;
            }

            return identity;
        }

        /// <summary>
        /// Returns an open reader over every preamble row, and the caller must dispose it, as Fill
        /// does.
        /// </summary>
        public static SqlCeDataReader List()
        {
            const string sql = "SELECT [PrimaryKey],[MinPriority],[MaxPriority],[AudioFileId] FROM [UniversePreamble]";

            SqlCeDataReader reader = null;

            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    reader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlexception)
            {
                ExceptionManager.LogException(sqlexception);
                throw;
            }

            return reader;
        }

        /// <summary>
        /// Works like List but only returns the row whose PrimaryKey matches, and the caller again
        /// owns and disposes the reader.
        /// </summary>
        public static SqlCeDataReader Get(int primaryKey)
        {
            const string sql = "SELECT [PrimaryKey],[MinPriority],[MaxPriority],[AudioFileId] FROM [UniversePreamble] WHERE [PrimaryKey] = @primaryKey";

            SqlCeDataReader reader = null;

            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@PrimaryKey", primaryKey);
                    reader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlexception)
            {
                ExceptionManager.LogException(sqlexception);
                throw;
            }

            return reader;
        }
    }
}
