/*
 * Stores and reloads the voice prompts of a telephone line in the TelcoLineVoicePrompt table,
 * keyed by the line's device type, device key and line number. Save walks the line's prompts and
 * sends each one through Insert, then writes the returned key back into that prompt. Fill calls
 * List with the same three keys and builds one VoicePrompt per row, finding any audio file through
 * the supplied universe. Every method opens the database under the same name, and Insert and List
 * log a SqlCeException before rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data.SqlServerCe;

using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;



namespace Teltetia.DataLayer.Database
{
    internal static class TelcoLineVoicePromptDA
    {
        #region Public Methods

        /// <summary>
        /// Every prompt becomes a new row, and nothing here updates or deletes rows, so saving the
        /// same line twice stores its prompts twice. Each prompt's PrimaryKey is overwritten with
        /// the key of its new row.
        /// </summary>
        public static void Save(TelcoLine line)
        {
            foreach (VoicePrompt prompt in line.VoicePrompts)
            {
                prompt.PrimaryKey =
                    Insert(line.HardwareDevice.DeviceType,
                           line.HardwareDevice.PrimaryKey,
                           line.LineNumber,
                           prompt);
            }
        }

        /// <summary>
        /// Returns the key that ExecuteInsert reports. When a SqlCeException occurs, no key is
        /// returned because the exception is rethrown after logging.
        /// </summary>
        public static int Insert(DeviceType deviceTypeId, int deviceKeyId, byte lineNumber, VoicePrompt prompt)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "INSERT INTO [TelcoLineVoicePrompt]" +
                  "([DeviceTypeId],[DeviceKeyId],[LineNumber]" +
                  ",[PromptNumber],[PromptName],[AudioFileId])" +
                  "VALUES (@DeviceTypeId,@DeviceKeyId,@LineNumber" +
                  ",@PromptNumber,@PromptName,@AudioFileId)";

                using (SqlCeCommand command = dbManager.CreateCommand(query))
                {
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    command.Parameters.AddWithValue("@LineNumber", lineNumber);
                    command.Parameters.AddWithValue("@PromptNumber", prompt.PromptNumber);
                    command.Parameters.AddWithValue("@PromptName", prompt.PromptName);

                    // A prompt without an audio file is stored with a NULL AudioFileId, which Fill
                    // turns back into a null AudioFile.
                    if (prompt.AudioFile == null)
                    {
                        command.Parameters.AddWithValue("@AudioFileId", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@AudioFileId", prompt.AudioFile.PrimaryKey);
                    }

                    primaryKey = dbManager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                ExceptionManager.LogException(sqlCeException);
                // A bare throw keeps the original stack trace. Only SqlCeException is logged here;
                // any other exception passes up unlogged.
                throw;
            }

            return primaryKey;
        }

        /// <summary>
        /// Read prompts are added after whatever line.VoicePrompts already holds, and existing
        /// entries stay. Each audio file is looked up in universe by its stored key, so audio files
        /// have to be loaded there before this runs.
        /// </summary>
        public static void Fill(Universe universe, TelcoLine line)
        {
            using (SqlCeDataReader dataReader = List(line.HardwareDevice.DeviceType,
                                        line.HardwareDevice.PrimaryKey,
                                        line.LineNumber))
            {
                while (dataReader.Read())
                {
                    VoicePrompt voicePrompt = new VoicePrompt();

                    // PromptNumber is read as an int and narrowed to ushort to match the property.
                    voicePrompt.PromptNumber = (ushort)dataReader.GetInt32(dataReader.GetOrdinal("PromptNumber"));
                    voicePrompt.PromptName = dataReader.GetString(dataReader.GetOrdinal("PromptName"));
                    voicePrompt.AudioFile = null;

                    if (!dataReader.IsDBNull(dataReader.GetOrdinal("AudioFileId")))
                    {
                        voicePrompt.AudioFile = universe.FindAudioFileByPrimaryKey(dataReader.GetInt32(dataReader.GetOrdinal("AudioFileId")));
                    }

                    line.VoicePrompts.Add(voicePrompt);
                }
            }
        }

        /// <summary>
        /// The returned reader stays open and belongs to the caller, who must dispose it, as Fill
        /// does with a using block.
        /// </summary>
        public static SqlCeDataReader List(DeviceType deviceTypeId, int deviceKeyId, byte lineNumber)
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "SELECT [PrimaryKey],[DeviceTypeId],[DeviceKeyId],[LineNumber]" +
                  ",[PromptNumber],[PromptName],[AudioFileId] " +
                  "FROM [TelcoLineVoicePrompt] " +
                  "WHERE [DeviceTypeId] = @DeviceTypeId " +
                  "AND [DeviceKeyId] = @DeviceKeyId " +
                  "AND [LineNumber] = @LineNumber";


                using (SqlCeCommand command = dbManager.CreateCommand(query))
                {
                    // DeviceType is cast to int so the parameter carries the enum's numeric value
                    // for the comparison.
                    command.Parameters.AddWithValue("@DeviceTypeId", (int)deviceTypeId);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    command.Parameters.AddWithValue("@LineNumber", lineNumber);

                    dataReader = dbManager.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                ExceptionManager.LogException(sqlCeException);
                throw;
            }

            return dataReader;
        }
        #endregion 
    }
}
