/*
 * Loads and stores the ordered list of audio files attached to a page code, kept in the
 * PageCode_WaveFile table. GetByPageCode selects a page code's rows joined to AudioFile and sorted
 * by Order. Fill walks that reader and builds a PageCodeAudioFile per row, resolving the audio
 * file through the universe. Insert writes one row and is called by PageCodeDA.Save once the page
 * code has its key. A SqlCeException is logged and rethrown; other exceptions are not caught.
 */
using System.Data.SqlServerCe;

namespace Teltetia.DataLayer.Database
{
    using Teltetia.Core;
    using Teltetia.Framework.ExceptionManagement;

    static class PageCodeAudioFileDA
    {
        /// <summary>
        /// pageCode.PrimaryKey must already hold the stored key. Entries are appended in ascending
        /// Order because the query sorts on it, so rows stored with Order 2, 0, 1 arrive as 0, 1,
        /// 2. The universe's audio files need to be loaded for FindAudioFileByPrimaryKey to resolve
        /// each AudioFileId.
        /// </summary>
        public static void Fill(Universe universe, PageCode pageCode)
        {
            using (SqlCeDataReader dataReader = PageCodeAudioFileDA.GetByPageCode(pageCode.PrimaryKey))
            {
                try
                {
                    while (dataReader.Read())
                    {
                        PageCodeAudioFile pageCodeAudioFile = new PageCodeAudioFile();

                        // The PageCodeWaveFileId column becomes the entry's PrimaryKey.
                        pageCodeAudioFile.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("PageCodeWaveFileId"));
                        pageCodeAudioFile.AudioFile = universe.FindAudioFileByPrimaryKey(dataReader.GetInt32(dataReader.GetOrdinal("AudioFileId")));
                        pageCodeAudioFile.Order = dataReader.GetInt32(dataReader.GetOrdinal("Order"));

                        pageCode.PageCodeAudioFiles.Add(pageCodeAudioFile);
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
        /// The inner join drops link rows whose AudioFileId has no AudioFile row. The caller owns
        /// the returned reader and must dispose it.
        /// </summary>
        public static SqlCeDataReader GetByPageCode(int pageCodeId)
        {
            SqlCeDataReader retVal = null;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string commandText = "SELECT [PageCodeWaveFileId], [PageCodeId], [PageCode_WaveFile].[AudioFileId], [Order], [FileName] FROM [PageCode_WaveFile]" +
                            " inner join [AudioFile] ON [PageCode_WaveFile].AudioFileId = [AudioFile].AudioFileId" +
                            " WHERE [PageCodeId] = @PageCodeId" +
                             " ORDER BY [Order]";

                using (SqlCeCommand sqlCeCommand = databaseManager.CreateCommand(commandText))
                {
                    sqlCeCommand.Parameters.AddWithValue("@PageCodeId", pageCodeId);

                    retVal = databaseManager.ExecuteReader(sqlCeCommand);
                }

            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);

                throw;
            }

            return retVal;
        }
     
        /// <summary>
        /// waveFileId is written to the AudioFileId column. The method returns the value of
        /// ExecuteInsert, which PageCodeDA.Save does not use.
        /// </summary>
        public static int Insert(int pageCodeId, int waveFileId, int order)
        {
            int retVal = 0;
            try
            {
                try
                {
                    DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                    string commandText = @"INSERT INTO [PageCode_WaveFile] ([PageCodeId], [AudioFileId], [Order] ) VALUES (@PageCodeId, @AudioFileId, @Order )";

                    using (SqlCeCommand sqlCeCommand = databaseManager.CreateCommand(commandText))
                    {
                        sqlCeCommand.Parameters.AddWithValue("@PageCodeId", pageCodeId);
                        sqlCeCommand.Parameters.AddWithValue("@AudioFileId", waveFileId);
                        sqlCeCommand.Parameters.AddWithValue("@Order", order);

                        retVal = databaseManager.ExecuteInsert(sqlCeCommand);
                    }
                }
                catch (SqlCeException ex)
                {
                    ExceptionManager.LogException(ex);

                    throw;
                }
            }
            finally
            {

            }
            return retVal;
        }
    }
}
