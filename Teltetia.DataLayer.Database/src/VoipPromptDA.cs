/*
 * Saves and loads the voice prompts of an MS1 through the [VOIPPrompt] table, linked by the MS1's
 * PrimaryKey as MessageBoxId. Insert turns an audio file key of zero or less into NULL. Fill maps
 * NULL back to a prompt with no AudioFile and resolves any other key against the Universe's audio
 * files, not the World's.
 */
#region Using Directives

using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

#endregion

namespace Teltetia.DataLayer.Database
{
    internal static class VoipPromptDA
    {
        /// <summary>
        /// The universe's audio files must be loaded before this runs; prompts are appended to
        /// ms1.VoIPPrompts.
        /// </summary>
        public static void Fill(Universe universe, MS1 ms1)
        {
            using (var voipPromptReader = VoipPromptDA.List(ms1.PrimaryKey))
            {
                while (voipPromptReader.Read())
                {
                    var voipPrompt = new VoicePrompt
                        {
                            PrimaryKey = voipPromptReader.GetInt32(voipPromptReader.GetOrdinal("VOIPPromptId"))
                        };

                    if (!voipPromptReader.IsDBNull(voipPromptReader.GetOrdinal("AudioFileId")))
                    {
                        voipPrompt.AudioFile = universe.FindAudioFileByPrimaryKey(voipPromptReader.GetInt32(voipPromptReader.GetOrdinal("AudioFileId")));
                    }
                    else
                    {
                        voipPrompt.AudioFile = null;
                    }

                    // The int column is cast to ushort. In the default unchecked context a value
                    // above 65535 wraps, so 65536 becomes 0 and 70000 becomes 4464.
                    voipPrompt.PromptNumber = (ushort)voipPromptReader.GetInt32(voipPromptReader.GetOrdinal("VOIPPromptNumber"));
                    voipPrompt.PromptName = voipPromptReader.GetString(voipPromptReader.GetOrdinal("PromptName"));

                    ms1.VoIPPrompts.Add(voipPrompt);
                }
            }
        }

        /// <summary>
        /// An audioFileId of 0 or below is stored as NULL. voipPromptNumber is stored as a full
        /// int, even though Fill narrows it to ushort.
        /// </summary>
        public static int Insert(int messageBoxId, int audioFileId, string voipPromptName, int voipPromptNumber)
        {
            var ret = 0;
            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");
                var sql = @"INSERT INTO [VOIPPrompt] ( [MessageBoxId], [AudioFileId],  [PromptName],  [VOIPPromptNumber] ) VALUES ( @MessageBoxId, @AudioFileId,  @PromptName,  @VOIPPromptNumber )";

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@MessageBoxId", messageBoxId);
                    if (audioFileId > 0)
                    {
                        cmd.Parameters.AddWithValue("@AudioFileId", audioFileId);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@AudioFileId", System.DBNull.Value);
                    }
                    cmd.Parameters.AddWithValue("@PromptName", voipPromptName);
                    cmd.Parameters.AddWithValue("@VOIPPromptNumber", voipPromptNumber);

                    ret = db.ExecuteInsert(cmd);
                }

                // Returning inside the try gives the same result as returning after it; a
                // SqlCeException still reaches the catch, where it is logged and rethrown.
                return ret;
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// The caller must dispose the returned reader, as Fill does with its using block.
        /// </summary>
        public static SqlCeDataReader List(int messageBoxId)
        {
            SqlCeDataReader dr = null;
            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");
                var sql = @"SELECT [VOIPPromptId], [AudioFileId], [PromptName], [VOIPPromptNumber] FROM [VOIPPrompt] WHERE [MessageBoxId] = @MessageBoxId";

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@MessageBoxId", messageBoxId);

                    dr = db.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return dr;
        }
    }
}
