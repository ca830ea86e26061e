/*
 * Writes and reads paging activity settings attached to a device control output: priority, zones,
 * source, audio channel, device type and id, and whether emergency message priority applies.
 * Insert stores each optional value as NULL when it holds its zero or empty marker and returns the
 * new row's identity. GetByDeviceControlOutput returns an open reader over all settings for one
 * output. Both methods log any SqlCeException through ExceptionManager and rethrow it.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    using DataLayer;

    static class PagingActivityDeviceControlOutputDA
    {
        public static int Insert(byte pagingPriorityId, int deviceControlOutputId, int zoneId, int emergencyZoneId, byte pagingActivitySource, byte deviceAudioChannelNumber, string deviceType, byte deviceId, bool useEmergencyMessagePriority)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                const string sqlCommand =
                    "INSERT INTO [PagingActivityDeviceControlOutput]" +
                        "([PagingPriorityId]," +
                        "[DeviceControlOutputId]," +
                        "[ZoneId],"+
                        "[EmergencyZoneId],"+
                        "[PagingActivitySource],"+
                        "[DeviceAudioChannelNumber],"+
                        "[DeviceType],"+
                        "[DeviceId]," +
                        "[UseEmergencyMessagePriority])" +
                    "VALUES " +
                        "(@PagingPriorityId," +
                        "@DeviceControlOutputId," +
                        "@ZoneId,"+
                        "@EmergencyZoneId,"+
                        "@PagingActivitySource,"+
                        "@DeviceAudioChannelNumber,"+
                        "@DeviceType,"+
                        "@DeviceId," +
                        "@UseEmergencyMessagePriority)";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    // Priority, output, emergency flag and source are always stored as given, so a
                    // priority or source of 0 is stored as 0 and not as NULL.
                    command.Parameters.AddWithValue("@PagingPriorityId", pagingPriorityId);
                    command.Parameters.AddWithValue("@DeviceControlOutputId", deviceControlOutputId);
                    command.Parameters.AddWithValue("@UseEmergencyMessagePriority", useEmergencyMessagePriority);

                    // A zone id of 0 means no zone and becomes NULL; the emergency zone just below
                    // follows the same rule.
                    if (zoneId == 0)
                        command.Parameters.AddWithValue("@ZoneId", DBNull.Value);
                    else
                        command.Parameters.AddWithValue("@ZoneId", zoneId);

                    if (emergencyZoneId == 0)
                        command.Parameters.AddWithValue("@EmergencyZoneId", DBNull.Value);
                    else
                        command.Parameters.AddWithValue("@EmergencyZoneId", emergencyZoneId);

                    command.Parameters.AddWithValue("@PagingActivitySource", pagingActivitySource);

                    // Channel 0 is treated as no channel, so a channel really numbered 0 cannot be
                    // stored and reads back as NULL.
                    if (deviceAudioChannelNumber == 0)
                        command.Parameters.AddWithValue("@DeviceAudioChannelNumber", DBNull.Value);
                    else
                        command.Parameters.AddWithValue("@DeviceAudioChannelNumber", deviceAudioChannelNumber);

                    // Both null and an empty device type become NULL, so either one reads back as
                    // DBNull and not as a string.
                    if (string.IsNullOrEmpty(deviceType))
                        command.Parameters.AddWithValue("@DeviceType", DBNull.Value);
                    else
                        command.Parameters.AddWithValue("@DeviceType", deviceType);

                    // A device id of 0 likewise becomes NULL, so ids stored here are 1 to 255.
                    if (deviceId == 0)
                        command.Parameters.AddWithValue("@DeviceId", DBNull.Value);
                    else
                        command.Parameters.AddWithValue("@DeviceId", deviceId);

                    // The result is 0 unless exactly one row was inserted, and the command's text
                    // is replaced by the identity query during this call.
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
                        "[PagingPriorityId]," +
                        "[DeviceControlOutputId]," +
                        "[ZoneId]," +
                        "[EmergencyZoneId]," +
                        "[PagingActivitySource]," +
                        "[DeviceAudioChannelNumber]," +
                        "[DeviceType]," +
                        "[DeviceId]," +
                        "[UseEmergencyMessagePriority] " +
                    "FROM [PagingActivityDeviceControlOutput] " +
                    "WHERE [DeviceControlOutputId] = @DeviceControlOutputId";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    command.Parameters.AddWithValue("@DeviceControlOutputId", deviceControlOutputId);

                    // The columns come back in the SELECT order; the NULL-mapped columns need an
                    // IsDBNull check before typed reads, and the zero or empty values Insert
                    // received can be restored from that.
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
