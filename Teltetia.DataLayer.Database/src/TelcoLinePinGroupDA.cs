/*
 * Records which pin groups belong to a telephone line, as one TelcoLinePinGroup row per group
 * keyed by device type, device key and line number. Save walks the line's PinGroups and calls
 * Insert for each one. Fill calls List with the same three values and turns each stored PinGroupId
 * back into a PinGroup through the Universe before adding it to the line.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Holds no state; each method fetches its own database manager.
    /// </summary>
    static class TelcoLinePinGroupDA
    {
        /// <summary>
        /// Save only inserts, removing nothing already stored, and discards the keys Insert
        /// returns; an empty PinGroups list writes no rows.
        /// </summary>
        public static void Save(TelcoLine line)
        {
            foreach (PinGroup pinGroup in line.PinGroups)
            {
                // The three key values come from the line and its device, so the device's
                // PrimaryKey must already be valid.
                TelcoLinePinGroupDA.Insert(line.HardwareDevice.DeviceType, line.HardwareDevice.PrimaryKey, line.LineNumber, pinGroup.PrimaryKey);
            }
        }

        /// <summary>
        /// This method inserts TelcoLinePinGroup into the database.
        /// </summary>
        /// <returns>The primary key of the row inserted.</returns>
        public static int Insert(DeviceType deviceTypeId, int deviceKeyId, byte lineNumber, int pinGroupId)
        {
            int ret = 0;

            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sql = "INSERT INTO [TelcoLinePinGroup]" +
                                    @"([DeviceTypeId]," +
                                    @"[DeviceKeyId]," +
                                    @"[LineNumber]," +
                                    @"[PinGroupId])" +
                                "VALUES (@DeviceTypeId," +
                                    @"@DeviceKeyId," +
                                    @"@LineNumber," +
                                    @"@PinGroupId)";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    // The DeviceType enum is passed as the value here and List filters with the
                    // same enum, so the written and queried values match.
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    command.Parameters.AddWithValue("@LineNumber", lineNumber);
                    command.Parameters.AddWithValue("@PinGroupId", pinGroupId);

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
            // The lookup uses device type, device key and line number, not a key of the line
            // itself.
            using (SqlCeDataReader reader = TelcoLinePinGroupDA.List(line.HardwareDevice.DeviceType, line.HardwareDevice.PrimaryKey, line.LineNumber))
            {
                while (reader.Read())
                {
                    // Only the pin group id is used; the other selected columns are not read here.
                    int pinGroupId = reader.GetInt32(reader.GetOrdinal("PinGroupID"));
                    PinGroup pinGroup = universe.GetPinGroupByPrimaryKey(pinGroupId);

                    // Whatever the Universe returns for the id is appended, and pin groups already
                    // on the line are kept, so repeating Fill repeats each group.
                    line.PinGroups.Add(pinGroup);
                }
            }
        }

        /// <summary>
        /// This function creates a data reader on the TelcoLinePinGroup Table.
        /// </summary>
        public static SqlCeDataReader List(DeviceType deviceTypeId, int deviceKeyId, byte lineNumber)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sql =
                    @"SELECT [PrimaryKey]," +
                            @"[DeviceTypeId]," +
                            @"[DeviceKeyId]," +
                            @"[LineNumber]," +
                            @"[PinGroupId] " +
                      "FROM [TelcoLinePinGroup] " +
                      "WHERE [DeviceTypeId] = @DeviceTypeId " +
                      "AND [DeviceKeyId] = @DeviceKeyId " +
                      "AND [LineNumber] = @LineNumber";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    command.Parameters.AddWithValue("@LineNumber", lineNumber);
                    // The command is disposed when this block ends while the returned reader stays
                    // open for the caller to dispose, as Fill does.
                    reader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }
    }
}
