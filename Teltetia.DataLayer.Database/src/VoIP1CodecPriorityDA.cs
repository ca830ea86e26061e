/*
 * Saves and restores a VoIP line's codec list in the VoIP1CodecPriority table, using each codec's
 * position in the list as its stored priority. Save numbers the codecs from zero and passes each
 * one to Insert, which writes one row and returns its key. Fill reads the rows back ordered by
 * priority and rebuilds the list in the same positions. Both methods reach the list through
 * line.LiveControl, which has to be a VoIP1LineLiveControl.
 */
using System.Collections.Generic;

using System.Data.SqlServerCe;

using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class VoIP1CodecPriorityDA
    {
        #region Public Methods

        public static void Save(VoIP1Line line)
        {
            // The as cast yields null for any other LiveControl type, and reading Codecs from null
            // then throws a NullReferenceException.
            BaseList<VoIP1CodecInfo> codecs = (line.LiveControl as VoIP1LineLiveControl).Codecs;

            for (int i = 0; i < codecs.Count; i++)
            {
                VoIP1CodecInfo codecInfo = codecs[i];
                // The loop index is the priority, so three codecs are stored with priorities 0, 1
                // and 2. line.PrimaryKey must already be the line's saved key.
                codecInfo.PrimaryKey = Insert(line.PrimaryKey, codecInfo, i);
            }
        }

        /// <summary>
        /// Writes one codec row and returns the key from ExecuteInsert. The priority comes from the
        /// caller's argument.
        /// </summary>
        public static int Insert(int lineId, VoIP1CodecInfo codecInfo, int priority)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "INSERT INTO [VoIP1CodecPriority]" +
                  "([LineId],[Codec],[Enable],[Priority],[MinJitterBuffer],[MaxJitterBuffer])" +
                  "VALUES (@LineId,@Codec,@Enable,@Priority,@MinJitterBuffer,@MaxJitterBuffer)";

                using (SqlCeCommand command = dbManager.CreateCommand(query))
                {
                    command.Parameters.AddWithValue("@LineId", lineId);
                    command.Parameters.AddWithValue("@Codec", codecInfo.Codec);
                    command.Parameters.AddWithValue("@Enable", codecInfo.Enable);
                    command.Parameters.AddWithValue("@Priority", priority);
                    command.Parameters.AddWithValue("@MinJitterBuffer", codecInfo.MinJitterBuffer);
                    command.Parameters.AddWithValue("@MaxJitterBuffer", codecInfo.MaxJitterBuffer);

                    primaryKey = dbManager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                ExceptionManager.LogException(sqlCeException);
                throw;
            }

            return primaryKey;
        }

        /// <summary>
        /// Codecs are inserted into the existing list, so the positions match the saved priorities
        /// only when the list is empty on entry and the stored priorities run 0, 1, 2 without gaps,
        /// as Save writes them.
        /// </summary>
        public static void Fill(VoIP1Line line)
        {
            BaseList<VoIP1CodecInfo> codecs = (line.LiveControl as VoIP1LineLiveControl).Codecs;

            // The query orders rows by Priority, so they come back in ascending priority order.
            using (SqlCeDataReader dataReader = List(line.PrimaryKey))
            {
                while (dataReader.Read())
                {
                    VoIP1CodecInfo codecInfo = new VoIP1CodecInfo();

                    int priority = dataReader.GetInt32(dataReader.GetOrdinal("Priority"));

                    codecInfo.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("PrimaryKey"));
                    // Codec is read with GetByte and cast to Devices.VoIP1Codec, the reverse of
                    // Insert passing the enum value.
                    codecInfo.Codec = (Devices.VoIP1Codec)dataReader.GetByte(dataReader.GetOrdinal("Codec"));
                    codecInfo.Enable = dataReader.GetBoolean(dataReader.GetOrdinal("Enable"));
                    codecInfo.MinJitterBuffer = (uint)dataReader.GetInt32(dataReader.GetOrdinal("MinJitterBuffer"));
                    codecInfo.MaxJitterBuffer = (uint)dataReader.GetInt32(dataReader.GetOrdinal("MaxJitterBuffer"));

                    // Rows arrive in priority order, so each priority equals the current count
                    // and the codec is appended.
                    codecs.Insert(priority, codecInfo);
                }
            }
        }

        /// <summary>
        /// Returns an open reader over the line's codec rows in ascending priority. The caller owns
        /// the reader and must dispose it, as Fill does.
        /// </summary>
        public static SqlCeDataReader List(int lineId)
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "SELECT [PrimaryKey],[Codec],[Enable],[Priority],[MinJitterBuffer],[MaxJitterBuffer] " +
                  "FROM [VoIP1CodecPriority] WHERE [LineId] = @LineId ORDER BY [Priority]";

                using (SqlCeCommand command = dbManager.CreateCommand(query))
                {
                    command.Parameters.AddWithValue("@LineId", lineId);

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
