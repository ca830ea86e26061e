using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Each save inserts a new row instead of updating one. Loading always takes the row with the
    /// latest DateOfGeneration for the config version and MS1.
    /// </summary>
    internal static class EmailNotificationConfigFileDA
    {
        /// <summary>
        /// Fills the specified universe.
        /// </summary>
        /// <param name="universe">The universe.</param>
        /// <param name="ms1">The MS device.</param>
        public static void Fill(Universe universe, MS1 ms1)
        {
            // Requires universe.LastConfig.ConfigVersion to be set, because its key selects the
            // rows.
            using (SqlCeDataReader reader = GetLatestForMS1AndConfigVersion(universe.LastConfig.ConfigVersion.PrimaryKey, ms1.PrimaryKey))
            {
                // If no row exists, the settings bytes on ms1 are left unchanged.
                if (reader.Read())
                {
                    // Get the blob.
                    byte[] originalXml = new byte[reader.GetBytes(reader.GetOrdinal("EmailNotificationConfigFileInXML"), 
                        0, null, 0, int.MaxValue)];
                    
                    // The first GetBytes call, with a null buffer, returns the blob length. This
                    // second call copies the data. For example, a 512-byte blob gives a
                    // 512-element array that is then filled.
                    reader.GetBytes(reader.GetOrdinal("EmailNotificationConfigFileInXML"), 0, originalXml, 0, originalXml.Length);
                    ms1.Email.ConfigFile.EmailNotificationSettingsXMLInBytes = originalXml;
                }
            }
        }

        /// <summary>
        /// Saves the specified universe.
        /// </summary>
        /// <param name="universe">The universe.</param>
        /// <param name="ms1">The MS device.</param>
        public static void Save(Universe universe, MS1 ms1)
        {
            // Both the parsed settings and their bytes must be present. Otherwise nothing is
            // written, and the previous row stays the latest.
            if (ms1.Email.ConfigFile.EmailNotificationSettingsXML != null && ms1.Email.ConfigFile.EmailNotificationSettingsXMLInBytes != null)
            {
                // DateOfGeneration becomes the ordering key that GetLatestForMS1AndConfigVersion
                // uses to choose the newest row.
                Insert(universe.LastConfig.ConfigVersion.PrimaryKey, ms1.PrimaryKey,
                    ms1.Email.ConfigFile.EmailNotificationSettingsXML.DateOfGeneration,
                    ms1.Email.ConfigFile.EmailNotificationSettingsXMLInBytes);
            }
        }

        /// <summary>
        /// Inserts the specified configuration version id.
        /// </summary>
        /// <param name="configVersionId">The configuration version id.</param>
        /// <param name="messageBoxId">The message box device id.</param>
        /// <param name="dateOfGeneration">The date of generation.</param>
        /// <param name="emailNotificationConfigFileInXml">The email notification configuration file in XML.</param>
        /// <returns></returns>
        public static int Insert(int configVersionId, int messageBoxId, DateTime dateOfGeneration, byte[] emailNotificationConfigFileInXml)
        {
            int returnValue = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCommand = "INSERT INTO EmailNotificationConfigFile (ConfigVersionId, MessageBoxId, DateOfGeneration, EmailNotificationConfigFileInXML) " +
                     "VALUES (@ConfigVersionId, @MessageBoxId, @DateOfGeneration, @EmailNotificationConfigFileInXML)";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    // Parameters:
                    command.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    command.Parameters.AddWithValue("@MessageBoxId", messageBoxId);
                    command.Parameters.AddWithValue("@DateOfGeneration", dateOfGeneration);

                    // A null or empty array is stored as NULL instead of a zero-length blob.
                    if (emailNotificationConfigFileInXml == null || emailNotificationConfigFileInXml.Length == 0)
                    {
                        command.Parameters.AddWithValue("@EmailNotificationConfigFileInXML", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@EmailNotificationConfigFileInXML", emailNotificationConfigFileInXml);
                    }

                    returnValue = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException sqlException)
            {
                ExceptionManager.LogException(sqlException);
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the latest for MS1 and configuration version.
        /// </summary>
        /// <param name="configVersionId">The configuration version id.</param>
        /// <param name="messageBoxId">The message box id.</param>
        /// <returns></returns>
        public static SqlCeDataReader GetLatestForMS1AndConfigVersion(int configVersionId, int messageBoxId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The subquery finds the latest date for this config version and MessageBoxId. The
                // outer query filters on both ConfigVersionId and MessageBoxId as well, and Fill
                // uses the first row read.
                string sqlCommand = "SELECT EmailNotificationConfigFileId, ConfigVersionId, MessageBoxId, DateOfGeneration, EmailNotificationConfigFileInXML " +
                    "FROM EmailNotificationConfigFile WHERE ConfigVersionId = @ConfigVersionId AND MessageBoxId = @MessageBoxId AND DateOfGeneration in " +
                    "(SELECT MAX(DateOfGeneration) FROM EmailNotificationConfigFile WHERE ConfigVersionId = @ConfigVersionId AND MessageBoxId = @MessageBoxId)";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    // Parameters:
                    command.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    command.Parameters.AddWithValue("@MessageBoxId", messageBoxId);

                    // Returns an open reader that the caller must dispose.
                    reader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlException)
            {
                ExceptionManager.LogException(sqlException);
                throw;
            }

            return reader;
        }
    }
}
