/*
 * Reads and writes the ordered audio files that make up one emergency message, kept in the
 * EmergencyMessage_WaveFile link table. Fill reads rows through GetByEmergencyMessage sorted by
 * Order and resolves each AudioFileId to an audio file through the Universe. The universe's audio
 * files therefore need to be loaded before Fill runs. Insert stores an audio key of 0 as NULL, and
 * Fill leaves AudioFile unset when that column is NULL, so 0 and "no file" round-trip to each
 * other.
 */
using System;
using System.Data.SqlServerCe;

using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class EmergencyMessageAudioFileDA
    {
        public static void Fill(Universe universe, EmergencyMessage emergencyMessage)
        {
            using (SqlCeDataReader reader = GetByEmergencyMessage(emergencyMessage.PrimaryKey))
            {
                try
                {
                    while (reader.Read())
                    {
                        EmergencyMessageAudioFile emergencyMessageAudioFile = new EmergencyMessageAudioFile();
                        // The back-reference to the owning message is set on every entry,
                        // including entries with no audio file.
                        emergencyMessageAudioFile.EmergencyMessage = emergencyMessage;



                        if (!reader.IsDBNull(reader.GetOrdinal("EmergencyMessageWaveFileId")))
                        {
                            emergencyMessageAudioFile.PrimaryKey = reader.GetInt32(reader.GetOrdinal("EmergencyMessageWaveFileId"));
                        }
                        if (!reader.IsDBNull(reader.GetOrdinal("AudioFileId")))
                        {
                            int audiofileId = reader.GetInt32(reader.GetOrdinal("AudioFileId"));
                            // The stored id is not kept on this object. Only the object that the
                            // universe lookup returns for it is kept.
                            emergencyMessageAudioFile.AudioFile = universe.FindAudioFileByPrimaryKey(audiofileId);
                        }


                        // Order and PauseDurationInSeconds are read without a DBNull check, so
                        // these columns must hold values for every row.
                        emergencyMessageAudioFile.Order = reader.GetInt32(reader.GetOrdinal("Order"));
                        emergencyMessageAudioFile.PauseDurationInSeconds = reader.GetInt32(reader.GetOrdinal("PauseDurationInSeconds"));
                        // Entries are appended in the order the query returns them, which is
                        // ascending Order, so list position follows the stored Order.
                        emergencyMessage.EmergencyMessageAudioFiles.Add(emergencyMessageAudioFile);
                    }
                }
                catch (SqlCeException exception)
                {
                    ExceptionManager.LogException(exception);
                    throw;
                }
            }
        }


        /// <summary>
        /// Returns an open reader that the caller must dispose; Fill does this with a using block.
        /// </summary>
        public static SqlCeDataReader GetByEmergencyMessage(int emergencyMessagePrimaryKey)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Order is bracketed because it is a reserved word in SQL.
                string sqlCommand ="SELECT EmergencyMessageWaveFileId, EmergencyMessageId, AudioFileId, PauseDurationInSeconds, [Order] " +
                    "FROM EmergencyMessage_WaveFile " +
                    "WHERE EmergencyMessageId = @EmergencyMessageId " +
                    "ORDER BY [Order]";;
                {
                    using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                    {
                        command.Parameters.AddWithValue("@EmergencyMessageId", emergencyMessagePrimaryKey);

                        reader = database.ExecuteReader(command);
                    }
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return reader;
        }

        public static int Insert(int emergencyMessagePrimaryKey, int audioFilePrimaryKey, int order, int pauseDurationInSeconds)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");


                string sqlCommand = "INSERT INTO EmergencyMessage_WaveFile (EmergencyMessageId, AudioFileId, PauseDurationInSeconds, [Order]) " +
                    "VALUES (@EmergencyMessageId, @AudioFileId, @PauseDurationInSeconds, @Order)";
                {
                    using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                    {
                        command.Parameters.AddWithValue("@EmergencyMessageId", emergencyMessagePrimaryKey);
                        // A key of 0 means no audio file and is written as NULL.
                        // EmergencyMessageDA.Save passes 0 whenever AudioFile is null.
                        if (audioFilePrimaryKey == 0)
                        { command.Parameters.AddWithValue("@AudioFileId", DBNull.Value); }
                        else { command.Parameters.AddWithValue("@AudioFileId", audioFilePrimaryKey); }
                        command.Parameters.AddWithValue("@PauseDurationInSeconds", pauseDurationInSeconds);
                        command.Parameters.AddWithValue("@Order", order);

                        // The new row's key is returned, and the caller stores it on the audio
                        // file entry.
                        primaryKey = database.ExecuteInsert(command);
                    }
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return primaryKey;
        }
    }
}
