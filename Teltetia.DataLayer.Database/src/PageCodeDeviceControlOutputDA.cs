/*
 * Writes and reads rows that link a page code and a zone to a device control output. Insert stores
 * a zero page code or zone id as a database NULL, so either link may be absent, and returns the
 * identity from ExecuteInsert. GetByDeviceControlOutput returns an open reader over every link for
 * one output, and both methods log any SqlCeException and rethrow it.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Data access for links between page codes, zones and device control outputs. Every method
    /// goes through the shared "Teltetia.Database" connection, so it must have been set up by
    /// DatabaseFactory.InitializeDatabase first.
    /// </summary>
    static class PageCodeDeviceControlOutputDA
    {
        public static int Insert(int pageCodeId, int zoneId, int deviceControlOutputId)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                const string sqlCommand = 
                    "INSERT INTO [PageCodeDeviceControlOutput]" +
                        "([PageCodeId]," +
                        "[ZoneId]," +
                        "[DeviceControlOutputId])" +
                    "VALUES " +
                        "(@PageCodeId," +
                        "@ZoneId," +
                        "@DeviceControlOutputId)";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    // Zero stands for no page code, so an id of 0 is stored as NULL and never as
                    // 0.
                    if (pageCodeId == 0)
                        command.Parameters.AddWithValue("@PageCodeId", DBNull.Value);
                    else
                        command.Parameters.AddWithValue("@PageCodeId", pageCodeId);

                    // The zone follows the same rule: 0 becomes NULL.
                    if (zoneId == 0)
                        command.Parameters.AddWithValue("@ZoneId", DBNull.Value);
                    else
                        command.Parameters.AddWithValue("@ZoneId", zoneId);

                    // The output id is stored as given, even when it is 0.
                    command.Parameters.AddWithValue("@DeviceControlOutputId", deviceControlOutputId);

                    // This returns 0 when the insert did not affect exactly one row; ExecuteInsert
                    // also rewrites the command's text to fetch the identity.
                    primaryKey = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return primaryKey;
        }

        public static SqlCeDataReader GetByDeviceControlOutput(int deviceControlOutputId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                const string sqlCommand =
                    "SELECT " +
                        "[PrimaryKey]," +
                        "[PageCodeId]," +
                        "[ZoneId]," +
                        "[DeviceControlOutputId] " +
                    "FROM [PageCodeDeviceControlOutput] " +
                    "WHERE [DeviceControlOutputId] = @DeviceControlOutputId";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    command.Parameters.AddWithValue("@DeviceControlOutputId", deviceControlOutputId);

                    // The caller must read and dispose the reader; a PageCodeId or ZoneId that
                    // Insert received as 0 comes back as DBNull.
                    reader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return reader;
        }

    }
}
