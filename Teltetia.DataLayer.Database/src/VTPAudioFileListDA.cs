/*
 * Persists a world's generated VTP audio file list as a byte blob in the VTPAudioFileList table,
 * keyed by the universe's last config version and the world. Save inserts a new row each time
 * rather than updating one. Fill reloads the bytes of the row with the latest DateOfGeneration for
 * the same config version and world. Fill sets only the byte array on world.VTPAudioFileList, not
 * the XML object.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
    internal static class VTPAudioFileListDA
    {
        public static void Save(Universe universe, World world)
        {
            // Both the XML object and its byte form must be present: the XML object supplies
            // DateOfGeneration and the bytes are what gets stored. If either is null, nothing is
            // written.
            if ((world.VTPAudioFileList.VTPAudioFileListXml != null) &&
                            (world.VTPAudioFileList.VTPAudioFileListXmlInBytes != null))
            {
                // Each call adds a row, so repeated saves build up history and Fill later picks
                // the newest by DateOfGeneration.
                Insert(universe.LastConfig.ConfigVersion.PrimaryKey, world.PrimaryKey,
                    world.VTPAudioFileList.VTPAudioFileListXml.DateOfGeneration, world.VTPAudioFileList.VTPAudioFileListXmlInBytes);
            }
        }

        /// <summary>
        /// Save the object to the data store. 
        /// </summary>
        public static int Insert(int configVersionId, int worldId, DateTime dateOfGeneration, Byte[] value)
        {
            int returnValue = 0;
            try
            {
                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "INSERT INTO [VTPAudioFileList] ([ConfigVersionId], [WorldId], [DateOfGeneration], [VTPAudioFileListXmlInBytes]) VALUES (@ConfigVersionId, @WorldId, @DateOfGeneration, @VTPAudioFileListXmlInBytes)";


                using (SqlCeCommand cmd = dbSQL.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    cmd.Parameters.AddWithValue("@WorldId", worldId);
                    // DateOfGeneration is what GetLatestForWorldAndConfigVersion selects on, so it
                    // decides which saved row Fill reloads.
                    cmd.Parameters.AddWithValue("@DateOfGeneration", dateOfGeneration);
                    cmd.Parameters.AddWithValue("@VTPAudioFileListXmlInBytes", value);
                    returnValue = dbSQL.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return returnValue;
        }
        public static void Fill(Universe universe, World world)
        {
            using (SqlCeDataReader dataReader = GetLatestForWorldAndConfigVersion(universe.LastConfig.ConfigVersion.PrimaryKey, world.PrimaryKey))
            {
                // With no stored row for this config version and world, the existing byte array is
                // left unchanged.
                if (dataReader.Read())
                {
                    int fieldId = dataReader.GetOrdinal("VTPAudioFileListXmlInBytes");
                    // Passing a null buffer makes GetBytes return the field's total length instead
                    // of copying, so the array can be sized exactly. A 5000-byte blob gives
                    // fileLength 5000, and the next call reads it in full.
                    long fileLength = dataReader.GetBytes(fieldId, 0, null, 0, Int32.MaxValue);
                    Byte[] buffer = new Byte[fileLength];
                    dataReader.GetBytes(fieldId, 0, buffer, 0, buffer.Length);
                    world.VTPAudioFileList.VTPAudioFileListXmlInBytes = buffer;
                }
            }
        }

        /// <summary>
        /// Gets the VTPAudioFileList entry with maximum DateOfGeneration, for a given World and ConfigVersion
        /// </summary>
        public static SqlCeDataReader GetLatestForWorldAndConfigVersion(int configVersionId, int worldId)
        {
            SqlCeDataReader returnValue = null;
            try
            {
                // get maximum DateOfGeneration
                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Teltetia.Database");
                // The outer filter tests ConfigVersionId, WorldId and the date, so only this
                // world's rows can match; Fill reads
                // only the first row.
                string query = "SELECT [VTPAudioFileListXmlInBytes] FROM [VTPAudioFileList] WHERE [ConfigVersionId] = @ConfigVersionId AND [WorldId] = @WorldId AND [DateOfGeneration] in " +
                    "(SELECT MAX([DateOfGeneration]) FROM [VTPAudioFileList] WHERE [ConfigVersionId] = @ConfigVersionId AND [WorldId] = @WorldId)";
                using (SqlCeCommand cmd = dbSQL.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    cmd.Parameters.AddWithValue("@WorldId", worldId);
                    // The caller owns the returned reader and must dispose it; Fill does so with
                    // using.
                    returnValue = dbSQL.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            return returnValue;
        }
    } // class VTPAudioFileListDA

}
