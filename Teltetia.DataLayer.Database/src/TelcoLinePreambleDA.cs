/*
 * Stores a telephone line's preambles in the TelcoLinePreamble table, one row per preamble keyed
 * by device type, device key and line number, with an optional audio file and a priority range.
 * Save inserts each preamble and writes the new key back onto it. Fill reads the rows through
 * List, rebuilds each Preamble and resolves its audio file through the Universe. A missing audio
 * file travels as 0 into Insert, as NULL in the table and as a null AudioFile after Fill.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    static class TelcoLinePreambleDA
    {
        /// <summary>
        /// Save only inserts, so rows already stored for the line stay; each preamble's PrimaryKey
        /// is overwritten with the value Insert returns.
        /// </summary>
        public static void Save(TelcoLine line)
        {
            foreach (Preamble preamble in line.Preambles)
            {
                // A null AudioFile is sent as 0, which Insert stores as NULL; an audio file whose
                // PrimaryKey is 0 is stored the same way and loads back as a null AudioFile.
                preamble.PrimaryKey = TelcoLinePreambleDA.Insert(line.HardwareDevice.DeviceType, line.HardwareDevice.PrimaryKey, line.LineNumber, preamble.AudioFile != null ? preamble.AudioFile.PrimaryKey : 0, preamble.MinPriority, preamble.MaxPriority);
            }
        }

        /// <summary>
        /// This method inserts TelcoLinePreamble into the database.
        /// </summary>
        /// <returns>The primary key of the row inserted.</returns>
        public static int Insert(DeviceType deviceTypeId, int deviceKeyId, byte lineNumber, int audioFileId, byte minPriority, byte maxPriority)
        {
            int ret = 0;

            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sql = "INSERT INTO [TelcoLinePreamble]" +
                                    @"([DeviceTypeId]," +
                                    @"[DeviceKeyId]," +
                                    @"[LineNumber]," +
                                    @"[AudioFileId]," +
                                    @"[MinPriority]," +
                                    @"[MaxPriority])" +
                                "VALUES (@DeviceTypeId," +
                                    @"@DeviceKeyId," +
                                    @"@LineNumber," +
                                    @"@AudioFileId," +
                                    @"@MinPriority," +
                                    @"@MaxPriority)";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    command.Parameters.AddWithValue("@LineNumber", lineNumber);
                    
                    // 0 marks "no audio file"; DBNull.Value makes the column NULL, which Fill
                    // checks with IsDBNull.
                    if (audioFileId == 0)
                    {
                        command.Parameters.AddWithValue("@AudioFileId", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@AudioFileId", audioFileId);
                    }

                    // The priorities are written as given; nothing here checks that the minimum is
                    // not above the maximum.
                    command.Parameters.AddWithValue("@MinPriority", minPriority);
                    command.Parameters.AddWithValue("@MaxPriority", maxPriority);

                    // The returned value is what Save stores as the preamble's new PrimaryKey.
                    ret = db.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return ret;
        }

        /// <summary>
        /// This function fills the TelcoLine in the universe.
        /// The TelcoLine must have a valid primary key.
        /// </summary>
        /// <param name="line">The TelcoLine object to fill.</param>
        public static void Fill(Universe universe, TelcoLine line)
        {
            // Rows are found by device type, device key and line number, not by a key of the line
            // itself.
            using (SqlCeDataReader reader = TelcoLinePreambleDA.List(line.HardwareDevice.DeviceType, line.HardwareDevice.PrimaryKey, line.LineNumber))
            {
                while (reader.Read())
                {
                    // A fresh Preamble per row, since each is added to the line's list by
                    // reference.
                    Preamble preamble = new Preamble();

                    preamble.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));
                    preamble.MinPriority = reader.GetByte(reader.GetOrdinal("MinPriority"));
                    preamble.MaxPriority = reader.GetByte(reader.GetOrdinal("MaxPriority"));

                    // AudioFile starts null, so a row whose AudioFileId is NULL gives a preamble
                    // with no audio file.
                    preamble.AudioFile = null;

                    if (!reader.IsDBNull(reader.GetOrdinal("AudioFileId")))
                    {
                        // Otherwise the stored id is looked up in the Universe; for example, an
                        // AudioFileId of 12 becomes whatever FindAudioFileByPrimaryKey(12)
                        // returns.
                        preamble.AudioFile = universe.FindAudioFileByPrimaryKey(reader.GetInt32(reader.GetOrdinal("AudioFileId")));
                    }

                    // Preambles already on the line are kept, and each row adds one more.
                    line.Preambles.Add(preamble);
                }
            }
        }

        /// <summary>
        /// This function creates a data reader on the TelcoLinePreamble Table.
        /// </summary>
        public static SqlCeDataReader List(DeviceType deviceTypeId, int deviceKeyId, byte lineNumber)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Only the four columns that Fill reads are selected.
                string sql =
                    @"SELECT [PrimaryKey]," +
                            @"[AudioFileId]," +
                            @"[MinPriority]," +
                            @"[MaxPriority] " +
                      "FROM [TelcoLinePreamble] " +
                      "WHERE [DeviceTypeId] = @DeviceTypeId " +
                      "AND [DeviceKeyId] = @DeviceKeyId " +
                      "AND [LineNumber] = @LineNumber";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    command.Parameters.AddWithValue("@LineNumber", lineNumber);
                    // The reader outlives the command disposed at the end of this block, and the
                    // caller must dispose it, as Fill does.
                    reader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                // Logged and rethrown, so the caller still sees the failure.
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }
    }
}
