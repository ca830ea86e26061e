using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Stores the VoIP prompt list bytes per MS1 and config version. Each save adds a row, and
    /// loading takes the one with the latest DateOfGeneration.
    /// </summary>
    internal static class VOIPPromptListDA
    {
        /// <summary>
        /// Fills the specified universe.
        /// </summary>
        /// <param name="universe">The universe.</param>
        /// <param name="ms1">The MS device.</param>
        public static void Fill(Universe universe, MS1 ms1)
        {
            using (SqlCeDataReader reader = GetLatestForMS1AndConfigVersion(universe.LastConfig.ConfigVersion.PrimaryKey, ms1.PrimaryKey))
            {
                // If no row exists, VoIPConfigFileXmlBytes is left unchanged.
                if (reader.Read())
                {
                    // Get the blob.
                    byte[] originalXml = new byte[0];

                    // A NULL blob loads as an empty array instead of null. Insert stores an empty
                    // array as NULL, so an empty list round-trips as empty.
                    if (!reader.IsDBNull(reader.GetOrdinal("VOIPPromptListInXML")))
                    {
                        // The first GetBytes call, with a null buffer, returns only the length.
                        // The next call copies the data. For example, a 300-byte blob gives a
                        // 300-element array.
                        originalXml = new byte[reader.GetBytes(reader.GetOrdinal("VOIPPromptListInXML"),
                            0, null, 0, int.MaxValue)];

                        reader.GetBytes(reader.GetOrdinal("VOIPPromptListInXML"), 0, originalXml, 0, originalXml.Length);                        
                    }

                    ms1.VoIPConfigFile.VoIPConfigFileXmlBytes = originalXml;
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
            // Both the bytes and the proxy are needed, because the proxy supplies
            // DateOfGeneration. If either is null, nothing is saved.
            if (ms1.VoIPConfigFile.VoIPConfigFileXmlBytes != null && ms1.VoIPConfigFile.VoIPConfigFileXmlProxy != null)
            {
                // The inserted key is written back to the config file object.
                ms1.VoIPConfigFile.PrimaryKey = Insert(universe.LastConfig.ConfigVersion.PrimaryKey, ms1.PrimaryKey,
                    ms1.VoIPConfigFile.VoIPConfigFileXmlProxy.DateOfGeneration,
                    ms1.VoIPConfigFile.VoIPConfigFileXmlBytes);
            }
        }

        /// <summary>
        /// Inserts the specified configuration version id.
        /// </summary>
        /// <param name="configVersionId">The configuration version id.</param>
        /// <param name="messageBoxId">The message box device id.</param>
        /// <param name="dateOfGeneration">The date of generation.</param>
        /// <param name="voipConfigFileXmlBytes">The VOIP config file XML bytes.</param>
        /// <returns></returns>
        public static int Insert(int configVersionId, int messageBoxId, DateTime dateOfGeneration, byte[] voipConfigFileXmlBytes)
        {
            int returnValue = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCommand = "INSERT INTO VOIPPromptList (ConfigVersionId, MessageBoxId, DateOfGeneration, VOIPPromptListInXML) " +
                     "VALUES (@ConfigVersionId, @MessageBoxId, @DateOfGeneration, @VOIPPromptListInXML)";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    // Parameters:
                    command.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    command.Parameters.AddWithValue("@MessageBoxId", messageBoxId);
                    command.Parameters.AddWithValue("@DateOfGeneration", dateOfGeneration);

                    // A null or empty array is stored as NULL.
                    if (voipConfigFileXmlBytes == null || voipConfigFileXmlBytes.Length == 0)
                    {
                        command.Parameters.AddWithValue("@VOIPPromptListInXML", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@VOIPPromptListInXML", voipConfigFileXmlBytes);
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

                // The subquery takes the latest date for this config version and MessageBoxId. The
                // outer filter is on ConfigVersionId and MessageBoxId too, so only rows of this
                // message box match, and Fill reads just the first row.
                string sqlCommand = "SELECT VOIPPromptListId, ConfigVersionId, MessageBoxId, DateOfGeneration, VOIPPromptListInXML " +
                    "FROM VOIPPromptList WHERE ConfigVersionId = @ConfigVersionId AND MessageBoxId = @MessageBoxId AND DateOfGeneration in " +
                    "(SELECT MAX(DateOfGeneration) FROM VOIPPromptList WHERE ConfigVersionId = @ConfigVersionId AND MessageBoxId = @MessageBoxId)";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    // Parameters:
                    command.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    command.Parameters.AddWithValue("@MessageBoxId", messageBoxId);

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
