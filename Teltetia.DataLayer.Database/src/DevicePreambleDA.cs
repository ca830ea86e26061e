/*
 * Loads and stores the preambles of a device in the Device_Preamble table. Fill reads the rows
 * from List, which are ordered by PriorityId, builds a Preamble from each one, and resolves its
 * audio file key through the Universe. Insert writes one preamble and returns the generated key.
 * The minimum priority is stored as an int in the PriorityId column and is narrowed back to a byte
 * on load, while MaxPriority is stored and read as a byte.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class DevicePreambleDA
    {
        #region Public Methods ----------------------------------------------

        /// <summary>
        /// New preambles are appended to preambles, arriving in ascending PriorityId order, and the
        /// list is not cleared first. The reader is disposed by the using block.
        /// </summary>
        public static void Fill(Universe universe, HardwareDevice hardwareDevice, SortedPreambleList preambles)
        {
            using (SqlCeDataReader dr = List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey))
            {
                while (dr.Read())
                {
                    try
                    {
                        Teltetia.Core.Preamble preamble = new Preamble();

                        preamble.PrimaryKey = dr.GetInt32(dr.GetOrdinal("Device_PreambleId"));

                        // PriorityId is read as an int and then narrowed with Convert.ToByte. A
                        // stored value outside 0 to 255, such as 300, raises OverflowException.
                        // That exception is not a SqlCeException, so it passes the catch without
                        // being logged.
                        preamble.MinPriority = Convert.ToByte(dr.GetInt32(dr.GetOrdinal("PriorityId")));
                        // MaxPriority is read directly as a byte, matching Insert, which passes
                        // the byte parameter as it is.
                        preamble.MaxPriority = dr.GetByte(dr.GetOrdinal("MaxPriority"));

                        // A NULL AudioFileId yields a preamble with no audio file. Insert writes
                        // NULL for any key of 0 or below, so such a preamble reloads with
                        // AudioFile null.
                        if (!dr.IsDBNull(dr.GetOrdinal("AudioFileId")))
                            preamble.AudioFile = universe.FindAudioFileByPrimaryKey(dr.GetInt32(dr.GetOrdinal("AudioFileId")));
                        else
                            preamble.AudioFile = null;

                        // Once the audio file is set, the preamble is added to the
                        // SortedPreambleList.
                        preambles.Add(preamble);
                    }
                    catch (SqlCeException ex)
                    {
                        ExceptionManager.LogException(ex);
                        throw;
                    }
                }
            }
        }

        #endregion Public Methods

        #region Private Methods ---------------------------------------------

        /// <summary>
        /// Creates a Device_Preamble record in the DataStore.
        /// </summary>
        /// <param name="deviceKeyId"></param>
        /// <param name="deviceTypeId"></param>
        /// <param name="audioFileId"></param>
        /// <param name="minPriority"></param>
        /// <param name="maxPriority"></param>
        /// <returns>An integer representing the PriamaryKey of the record</returns>
        public static int Insert(int deviceKeyId, DeviceType deviceTypeId, int audioFileId, byte minPriority, byte maxPriority)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sql = "INSERT INTO [Device_Preamble]" +
                               "([AudioFileId]," +
                               "[DeviceKeyId]," +
                               "[DeviceTypeId]," +
                               "[PriorityId]," +
                               "[MaxPriority])" +
                             "VALUES " +
                               "(@AudioFileId," +
                               "@DeviceKeyId," +
                               "@DeviceTypeId," +
                               "@PriorityId," +
                               "@MaxPriority)";

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    cmd.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    // Only a positive audio file key is stored. A key of 0 or a negative key is
                    // written as NULL.
                    if (audioFileId > 0)
                        cmd.Parameters.AddWithValue("@AudioFileId", audioFileId);
                    else
                        cmd.Parameters.AddWithValue("@AudioFileId", DBNull.Value);
                    // The byte is widened to int so that it fits the PriorityId column, and Fill
                    // narrows it back with Convert.ToByte.
                    cmd.Parameters.AddWithValue("@PriorityId", (int)minPriority);
                    cmd.Parameters.AddWithValue("@MaxPriority", maxPriority);

                    primaryKey = db.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return primaryKey;
        }

        /// <summary>
        /// It lists the device preambles.
        /// </summary>
        /// <param name="deviceTypeId">The device type id.</param>
        /// <param name="deviceKeyId">The device key id.</param>
        /// <returns><see cref="SqlCeDataReader"/></returns>
        public static SqlCeDataReader List(DeviceType deviceTypeId, int deviceKeyId)
        {
            SqlCeDataReader dr = null;

            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Sorting by PriorityId means Fill sees the preambles from the lowest minimum
                // priority to the highest.
                string sql = "SELECT [Device_PreambleId],  [DeviceKeyId], [DeviceTypeId], [AudioFileId], [PriorityId], [MaxPriority] " +
                             "FROM [Device_Preamble] " +
                             "WHERE [DeviceTypeId] = @DeviceTypeId AND [DeviceKeyId] = @DeviceKeyId " +
                            "  ORDER BY [PriorityId] ";

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    // The device type enum is cast to int before it is bound as the parameter.
                    cmd.Parameters.AddWithValue("@DeviceTypeId", (int)deviceTypeId);
                    cmd.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    // The reader is returned still open, and the caller must dispose it.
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

        #endregion Private Methods
    }
}
