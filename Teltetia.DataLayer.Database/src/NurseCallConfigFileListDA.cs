using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Data access for the generated nurse-call config file list, stored as bytes per config
    /// version and world.
    /// </summary>
    internal static class NurseCallConfigFileListDA
    {
        /// <summary>
        /// Saves the NCFL
        /// </summary>
        /// <param name="universe">Universe</param>
        /// <param name="world">World</param>
        public static void Save(Universe universe, World world)
        {
            // If the nurse call config file list isn't null, save the nurse call config file list.
            if (world.NurseCallConfigFileList.FileListXMLInBytes != null && world.NurseCallConfigFileList.FileListXML != null)
            {
                // Each save inserts a new row; older rows remain, and reads pick the newest by
                // DateOfGeneration.
                Insert(universe.LastConfig.ConfigVersion.PrimaryKey, world.PrimaryKey, world.NurseCallConfigFileList.FileListXML.DateOfGeneration, world.NurseCallConfigFileList.FileListXMLInBytes);
            }
        }

        /// <summary>
        /// Inserts ncfl into the database
        /// </summary>
        /// <param name="configVersionId">The config version for the ncfl</param>
        /// <param name="worldId">The world for the ncfl</param>
        /// <param name="dateOfGeneration">The date of generation fo the ncfl</param>
        /// <param name="nurseCallFileListInXml">The message in bytes</param>
        /// <returns>The primary key for the inserted record</returns>
        public static int Insert(int configVersionId, int worldId, DateTime dateOfGeneration, byte[] nurseCallFileListInXml)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");
                // The byte array goes straight into the binary column; no conversion is done here.
                string query = "INSERT INTO NurseCallConfigFileList (ConfigVersionId, WorldId, DateOfGeneration, NurseCallConfigFileListInXML) "
                                + "VALUES (@ConfigVersionId, @WorldId, @DateOfGeneration, @NurseCallConfigFileListInXML)";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    cmd.Parameters.AddWithValue("@WorldId", worldId);
                    cmd.Parameters.AddWithValue("@DateOfGeneration", dateOfGeneration);
                    cmd.Parameters.AddWithValue("@NurseCallConfigFileListInXML", nurseCallFileListInXml);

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

        /// <summary>
        /// Gets the latest NCFL in the database for the configversionid and worldid passed in
        /// </summary>
        /// <remarks>This method returns a datareader that must be closed and disposed by the caller.</remarks>
        /// <param name="configVersionId">The configversion of the NCFL</param>
        /// <param name="worldId">The world for the NCFL</param>
        /// <returns>A sqlreader of the values</returns>
        public static SqlCeDataReader GetLatestForWorldAndConfigVersion(int configVersionId, int worldId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The subquery finds the newest date for this version and world, and the outer
                // filter matches on ConfigVersionId, WorldId and date.
                string query = ""
                    + "SELECT NurseCallConfigFileListId, ConfigVersionId, WorldId, DateOfGeneration, NurseCallConfigFileListInXML "
                    + "FROM NurseCallConfigFileList "
                    + "WHERE ConfigVersionId = @ConfigVersionId AND WorldId = @WorldId AND DateOfGeneration in (SELECT MAX(DateOfGeneration) "
                    + "FROM NurseCallConfigFileList WHERE ConfigVersionId = @ConfigVersionId AND WorldId = @WorldId)";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    cmd.Parameters.AddWithValue("@WorldId", worldId);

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
        /// Fills the Nurse Call Config File List object passed in with the matching values
        /// from the database, if they exist (based on config version and world).
        /// </summary>
        /// <param name="configVersion">The config version</param>
        /// <param name="world">The world</param>
        internal static void Fill(ConfigVersion configVersion, World world)
        {
            // Unlike the compression fill, the config version is passed in rather than taken from
            // the universe's last config.
            using (SqlCeDataReader reader = NurseCallConfigFileListDA.GetLatestForWorldAndConfigVersion(configVersion.PrimaryKey, world.PrimaryKey))
            {
                // Only the first row is read, so when several rows share the newest date, which
                // one wins depends on the order the rows come back in.
                if (reader.Read())
                {
                    // The first GetBytes call with a null buffer returns the blob length; the
                    // second copies that many bytes.
                    byte[] buffer = new byte[reader.GetBytes(reader.GetOrdinal("NurseCallConfigFileListInXML"), 0, null, 0, int.MaxValue)];
                    reader.GetBytes(reader.GetOrdinal("NurseCallConfigFileListInXML"), 0, buffer, 0, buffer.Length);
                    world.NurseCallConfigFileList.FileListXMLInBytes = buffer;
                }
            }
        }
    }
}
