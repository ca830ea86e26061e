/*
 * Stores and reloads a hardware device's per-band impedance monitoring settings in the BandData
 * table. Rows are keyed by device key, device type and impedance monitoring record. Save writes
 * one row per band through Insert. Fill opens a reader through List and copies each row back onto
 * the band list. Rows and bands are paired only by position, so the order the reader yields
 * decides which band each row fills.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Linq;
using Teltetia.Core;
using Teltetia.DataLayer.Database;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class DeviceImpedanceBandDA
    {
        /// <summary>
        /// Adds every band as a new row; nothing here deletes or updates rows saved earlier for the
        /// same keys.
        /// </summary>
        public static void Save(HardwareDevice device, ImpedanceMonitoringData impedanceMonitoringData)
        {
            foreach (ImpedanceMonitoringBandData band in impedanceMonitoringData.Bands)
            {
                Insert(device.PrimaryKey, device.DeviceType, impedanceMonitoringData.PrimaryKey, band);
            }
        }

        public static void Fill(HardwareDevice hardwareDevice, ImpedanceMonitoringData impedanceMonitoringData)
        {
            // List returns the reader still open; the caller owns it, and this using block
            // disposes it.
            using (SqlCeDataReader dataReader = List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey, impedanceMonitoringData.PrimaryKey))
            {
                // Index of the band the current row fills: the n-th row read goes to Bands[n].
                int bandNum = 0;

                // When the reader yields fewer rows than there are bands, the extra bands keep
                // their current values. When it yields more, new bands are appended.
                while (dataReader.Read())
                {
                    //Add any missing data bands
                    if (impedanceMonitoringData.Bands.Count <= bandNum)
                        impedanceMonitoringData.Bands.Add(new ImpedanceMonitoringBandData());

                    impedanceMonitoringData.Bands[bandNum].Enabled = dataReader.GetBoolean(dataReader.GetOrdinal("Enable"));
                    // The column holds a signed int. The unchecked cast back to uint undoes the
                    // cast in Insert, so a frequency of 3000000000 stored as -1294967296 comes
                    // back unchanged.
                    impedanceMonitoringData.Bands[bandNum].CentreFrequency = (uint)dataReader.GetInt32(dataReader.GetOrdinal("CenterFrequency"));
                    impedanceMonitoringData.Bands[bandNum].BandWidth = (uint)dataReader.GetInt32(dataReader.GetOrdinal("BandWidth"));
                    // Doubles read from the level columns are narrowed to float to match the band
                    // properties.
                    impedanceMonitoringData.Bands[bandNum].NominalImpedance = (float)dataReader.GetDouble(dataReader.GetOrdinal("NominalLevel"));
                    // Tolerance is read with GetByte, so its stored type must map to a single
                    // byte.
                    impedanceMonitoringData.Bands[bandNum].Tolerance = dataReader.GetByte(dataReader.GetOrdinal("Tolerance"));
                    impedanceMonitoringData.Bands[bandNum].ToneGeneratorLevel = (float)dataReader.GetDouble(dataReader.GetOrdinal("ToneGeneratorLevel"));

                    bandNum++;
                }
            }
        }

        /// <summary>
        /// Writes one band row and returns the identity key that the database manager reports for
        /// it.
        /// </summary>
        public static int Insert(int deviceKeyId, DeviceType deviceTypeId, int impedanceMonitoringDataId, ImpedanceMonitoringBandData bandData)
        {
            int insertedPrimaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                const string sql = "INSERT INTO [BandData] " +
                    "([ImpedanceMonitoringId],[DeviceKeyId],[DeviceTypeId],[Enable],[CenterFrequency],[BandWidth],[NominalLevel],[Tolerance],[ToneGeneratorLevel]) " +
                    "VALUES (@ImpedanceMonitoringId,@DeviceKeyId,@DeviceTypeId,@Enable,@CenterFrequency,@BandWidth,@NominalLevel,@Tolerance,@ToneGeneratorLevel)";    // Note: identity assigned automatically

                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@ImpedanceMonitoringId", impedanceMonitoringDataId);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@Enable", bandData.Enabled);
                    // The uint values are cast to int for the signed columns. Values above
                    // int.MaxValue wrap to negative in an unchecked context, and the uint cast in
                    // Fill restores them.
                    command.Parameters.AddWithValue("@CenterFrequency", (int)bandData.CentreFrequency);
                    command.Parameters.AddWithValue("@BandWidth", (int)bandData.BandWidth);
                    command.Parameters.AddWithValue("@NominalLevel", bandData.NominalImpedance);
                    command.Parameters.AddWithValue("@Tolerance", bandData.Tolerance);
                    command.Parameters.AddWithValue("@ToneGeneratorLevel", bandData.ToneGeneratorLevel);

                    insertedPrimaryKey = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                // Only SQL CE errors are logged, then rethrown unchanged so callers still see the
                // original exception. Other exception types pass through unlogged.
                ExceptionManager.LogException(ex);
                throw;
            }

            return insertedPrimaryKey;
        }

        /// <summary>
        /// Builds a filtered SELECT and returns the open reader, which the caller must dispose.
        /// Columns are named explicitly because Fill looks them up with GetOrdinal.
        /// </summary>
        public static SqlCeDataReader List(DeviceType deviceTypeId, int deviceId, int impedanceMonitoringDataId)
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                const string sql =
                    "SELECT [ImpedanceMonitoringId],[DeviceKeyId],[DeviceTypeId],[Enable],[CenterFrequency],[BandWidth],[NominalLevel],[Tolerance],[ToneGeneratorLevel] " +
                    "FROM [BandData] " + 
                    "WHERE [DeviceTypeId] = @DeviceTypeId " +
                    "And [DeviceKeyId] = @DeviceKeyId " +
                    "And [ImpedanceMonitoringId] = @ImpedanceMonitoringId";

                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@ImpedanceMonitoringId", impedanceMonitoringDataId);
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceId);

                    dataReader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return dataReader;
        }
    }
}
