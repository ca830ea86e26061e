/*
 * Persists and restores which hardware devices belong to each LSI in a world's emergency system
 * configuration, using one EmergencySystem row per LSI and device pair. Save writes rows only when
 * the world has more than one LSI. Fill walks every LSI and registers it with the configuration in
 * that same multi-LSI case. It then attaches each stored device that it can still find in the
 * world. Rows refer to devices by type and numeric id, which are resolved back through the world.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.DataLayer.Database;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    static class EmergencySystemConfigurationDA
    {
        public static void Save(World world)
        {
            // With zero or one LSI, nothing is written.
            if (world.LSIs.Count > 1)
            {
                Insert(world.EmergencySystemConfiguration);
            }
        }

        public static void Fill(World world)
        {
            foreach (LSI lsi in world.LSIs)
            {
                if (world.LSIs.Count > 1)
                {
                    // The LSI itself is registered only when there are several. The device rows
                    // below are still read and attached for any LSI count.
                    world.EmergencySystemConfiguration.AddDevice(lsi);
                }
                
                using (SqlCeDataReader dataReader = List(world.Id, lsi.Id))
                {
                    while (dataReader.Read())
                    {
                        // Both columns are read as Int32 and narrowed to byte. The device type
                        // passes through byte before becoming a DeviceType.
                        DeviceType deviceType = (DeviceType)(byte)dataReader.GetInt32(dataReader.GetOrdinal("DeviceType"));
                        byte deviceId = (byte)dataReader.GetInt32(dataReader.GetOrdinal("DeviceId"));

                        HardwareDevice hardwareDevice = world.FindHardwareDeviceFromDeviceTypeId(deviceType, deviceId);
                        
                        // Rows whose device is not found in the world are skipped without raising
                        // an error.
                        if (hardwareDevice != null)
                        {
                            world.EmergencySystemConfiguration.AddDevice(lsi,hardwareDevice);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Issues one INSERT per LSI and device pair, with a fresh command for each. The returned
        /// key is that of the last row inserted, or 0 when the configuration holds no devices. An
        /// exception part-way leaves the rows already inserted in place.
        /// </summary>
        public static int Insert(EmergencySystemConfiguration emergencySystemConfig)
        {
            int insertedPrimaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                const string sql = "INSERT INTO [EmergencySystem] " +
                                   "([WorldId], [LSIId], [DeviceType], [DeviceId])" +
                                   "VALUES (@WorldId, @LSIId, @DeviceType, @DeviceId)";

                foreach (LSI lsi in emergencySystemConfig.LSIs)
                {
                    foreach (HardwareDevice device in emergencySystemConfig.GetDevices(lsi))
                    {
                        using (SqlCeCommand command = database.CreateCommand(sql))
                        {
                            // The world id is taken from each device rather than from a parameter,
                            // so every device's World must be set.
                            command.Parameters.AddWithValue("@WorldId", device.World.Id);
                            command.Parameters.AddWithValue("@LSIId", lsi.Id);
                            command.Parameters.AddWithValue("@DeviceType", device.DeviceType);
                            command.Parameters.AddWithValue("@DeviceId", device.Id);

                            insertedPrimaryKey = database.ExecuteInsert(command);
                        }
                    }
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return insertedPrimaryKey;
        }

        public static SqlCeDataReader List(int worldId, int lsiId)
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Fill reads DeviceType and DeviceId by name from this SELECT *, so those column
                // names must exist. The caller disposes the returned reader.
                const string sql = "SELECT * FROM [EmergencySystem] WHERE WorldId = @WorldId AND LSIId = @LSIId";

                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    command.Parameters.AddWithValue("@LSIId", lsiId);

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
