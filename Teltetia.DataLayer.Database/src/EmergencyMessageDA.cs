/*
 * Persists a world's emergency messages and, through EmergencyMessageAudioFileDA, each message's
 * audio sequence. Save inserts each message and then its audio rows, using the key the message
 * insert just returned, and overwrites the primary keys held in memory with the new database keys.
 * Fill reads only the message rows, sorted by name, and does not load their audio files.
 * EmergencyMessageAudioFileDA.Fill does that for one message at a time.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;

using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class EmergencyMessageDA
    {
        public static void Save(World world)
        {
            foreach (EmergencyMessage emergencyMessage in world.EmergencyMessages)
            {
                // Mute messages are never written, so Fill never reads them back from the
                // database.
                if (!emergencyMessage.IsMuteMessage)
                {
 

                    // The new key has to be stored before the loop below, because every audio row
                    // uses it as its message id.
                    emergencyMessage.PrimaryKey = Insert(emergencyMessage.Name, world.PrimaryKey, emergencyMessage.SignageEnabled, emergencyMessage.SignageText);

                    foreach (EmergencyMessageAudioFile emergencyMessageAudioFile in emergencyMessage.EmergencyMessageAudioFiles)
                    {
                        // A null AudioFile is passed as 0, which the audio insert turns into a
                        // NULL column.
                        emergencyMessageAudioFile.PrimaryKey = EmergencyMessageAudioFileDA.Insert(emergencyMessage.PrimaryKey, 
                            emergencyMessageAudioFile.AudioFile != null ? emergencyMessageAudioFile.AudioFile.PrimaryKey : 0,
                            emergencyMessageAudioFile.Order,
                            emergencyMessageAudioFile.PauseDurationInSeconds
                            );
                    }
                }
            }
        }


        public static void Fill(World world)
        {           
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                try
                {
                    while (reader.Read())
                    {
                        EmergencyMessage emergencyMessage = new EmergencyMessage();
                        emergencyMessage.World = world;
                        // Name and SignageEnabled are read without a DBNull check; only
                        // SignageText may be NULL.
                        emergencyMessage.PrimaryKey = reader.GetInt32(reader.GetOrdinal("EmergencyMessageId"));
                        emergencyMessage.Name = reader.GetString(reader.GetOrdinal("Name"));
                        emergencyMessage.SignageEnabled = reader.GetBoolean(reader.GetOrdinal("SignageEnabled"));
                        if (!reader.IsDBNull(reader.GetOrdinal("SignageText")))
                        {
                            emergencyMessage.SignageText = reader.GetString(reader.GetOrdinal("SignageText"));
                        }

                        // Messages are appended in Name order, and nothing is cleared from the
                        // world's list first.
                        world.EmergencyMessages.Add(emergencyMessage);
                    }
                }
                catch (SqlCeException exception)
                {
                    ExceptionManager.LogException(exception);
                    throw;
                }
            }
        }

        public static int Insert(string name, int worldPrimaryKey, bool signageEnabled, string signageText)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");


                string sqlCommand = "INSERT INTO [EmergencyMessage] ([Name], [WorldId], SignageEnabled, SignageText) VALUES (@Name, @WorldId, @signageEnabled, @signageText)";
                {
                    using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                    {
                        command.Parameters.AddWithValue("@Name", name);
                        command.Parameters.AddWithValue("@WorldId", worldPrimaryKey);
                        command.Parameters.AddWithValue("@signageEnabled", signageEnabled);
                        // Only null becomes NULL. An empty string is stored as an empty string,
                        // unlike the email addresses in EmailNotificationDA.
                        if (signageText != null) { command.Parameters.AddWithValue("@signageText", signageText); }
                        else { command.Parameters.AddWithValue("@signageText", DBNull.Value); }

                        primaryKey = database.ExecuteInsert(command);
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return primaryKey;
        }




        /// <summary>
        /// Returns an open reader that the caller must dispose; Fill does this with a using block.
        /// </summary>
        public static SqlCeDataReader List(int worldPrimaryKey)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCommand = "SELECT [EmergencyMessageId], [Name], [WorldId], [SignageEnabled], [SignageText] FROM [EmergencyMessage] " +
                    "WHERE [WorldId] = @worldId " +
                    "ORDER BY [Name]";
                {
                    using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                    {
                        command.Parameters.AddWithValue("@WorldId", worldPrimaryKey);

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

    }
}
