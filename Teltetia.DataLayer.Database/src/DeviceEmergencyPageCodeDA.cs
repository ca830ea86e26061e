/*
 * Stores and reads the links between a hardware device's input keys and emergency page codes in
 * the Device_EmergencyPageCode table of the Teltetia.Database store. Insert writes one link. List
 * returns an open reader over one device's links, sorted by input key. The two Fill overloads walk
 * that reader to build either link objects or just the resolved emergency page codes. Codes are
 * resolved by primary key through the device's own World, so that world must already hold its
 * emergency page codes before Fill runs. SqlCeExceptions caught by these methods are logged and
 * rethrown unchanged.
 */
using System;
using Teltetia.Core;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Resource;
using Teltetia.Devices;
using Teltetia.Framework;

namespace Teltetia.DataLayer.Database
{
    internal static class DeviceEmergencyPageCodeDA
    {

        /// <summary>
        /// Save the object to the data store. 
        /// </summary>
        public static int Insert(int deviceKeyId, DeviceType deviceTypeId, int emergencyPageCodeId, byte inputKeyId)
        {
            int returnValue = 0;
            try
            {
                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "INSERT INTO Device_EmergencyPageCode"
                    + " (DeviceKeyId, DeviceTypeId, EmergencyPageCodeId, InputKeyId)"
                    + " VALUES"
                    + " (@DeviceKeyId, @DeviceTypeId, @EmergencyPageCodeId, @InputKeyId)";

                using (SqlCeCommand cmd = dbSQL.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    cmd.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    // A non-positive id means no code and is stored as NULL: 0 or -1 both become
                    // NULL, while 7 is stored as 7. Fill maps that NULL back to a null
                    // EmergencyPageCode.
                    if (emergencyPageCodeId > 0)
                    {
                        cmd.Parameters.AddWithValue("@EmergencyPageCodeId", emergencyPageCodeId);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@EmergencyPageCodeId", DBNull.Value);
                    }
                    // The byte is widened to int so the column can be read back with GetInt32;
                    // Fill narrows it again with Convert.ToByte.
                    cmd.Parameters.AddWithValue("@InputKeyId", (int)inputKeyId);

                    returnValue = dbSQL.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
            return returnValue;
        }

        /// <summary>
        /// The caller owns the returned reader and must dispose it; both Fill overloads do so with
        /// using. Rows come back in InputKeyId order, so filled collections follow the input keys.
        /// </summary>
        public static SqlCeDataReader List(DeviceType deviceTypeId, int deviceKeyId)
        {
            SqlCeDataReader returnValue = null;
            try
            {
                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "SELECT DeviceEmergencyPageCodeId, DeviceKeyId, DeviceTypeId, EmergencyPageCodeId, InputKeyId"
                             + " FROM Device_EmergencyPageCode"
                             + " WHERE DeviceTypeId=@DeviceTypeId"
                             + " AND DeviceKeyId=@DeviceKeyId"
                             + " ORDER BY InputKeyId";

                using (SqlCeCommand cmd = dbSQL.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    cmd.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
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

        internal static void Fill(HardwareDevice hardwareDevice, BaseList<DeviceEmergencyPageCode> deviceEmergencyPageCodeCollection)
        {
            using (SqlCeDataReader dataReader = DeviceEmergencyPageCodeDA.List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey))
            {
                while (dataReader.Read())
                {
                    try
                    {
                        // Convert.ToByte throws OverflowException for values outside 0..255. That
                        // exception is not a SqlCeException, so it passes the catch below without
                        // being logged.
                        DeviceEmergencyPageCode deviceEmergencyPageCode = new DeviceEmergencyPageCode(Convert.ToByte(dataReader.GetInt32(dataReader.GetOrdinal("InputKeyId"))));
                        deviceEmergencyPageCode.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("DeviceEmergencyPageCodeId"));

                        // Every row yields a link object here, even one with no code, so the
                        // collection gets one entry per stored input key.
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("EmergencyPageCodeId")))
                        {
                            deviceEmergencyPageCode.EmergencyPageCode = hardwareDevice.World.FindEmergencyPageCodeByPrimaryKey(dataReader.GetInt32(dataReader.GetOrdinal("EmergencyPageCodeId")));
                        }
                        else
                        {
                            deviceEmergencyPageCode.EmergencyPageCode = null;
                        }

                        deviceEmergencyPageCodeCollection.Add(deviceEmergencyPageCode);
                    }
                    catch (SqlCeException ex)
                    {
                        ExceptionManager.LogException(ex);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the overload above, this one skips rows with a NULL code, so three rows of which
        /// one is NULL add only two codes. The same code is added more than once if several input
        /// keys share it.
        /// </summary>
        internal static void Fill(HardwareDevice hardwareDevice, BaseList<EmergencyPageCode> emergencyPageCodeCollection)
        {
            using (SqlCeDataReader dataReader = DeviceEmergencyPageCodeDA.List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey))
            {
                while (dataReader.Read())
                {
                    try
                    {
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("EmergencyPageCodeId")))
                        {
                            EmergencyPageCode emergencyPageCode = hardwareDevice.World.FindEmergencyPageCodeByPrimaryKey(dataReader.GetInt32(dataReader.GetOrdinal("EmergencyPageCodeId")));
                            // Adds whatever the World lookup returns, without checking it.
                            emergencyPageCodeCollection.Add(emergencyPageCode);
                        }
                    }
                    catch (SqlCeException ex)
                    {
                        ExceptionManager.LogException(ex);
                        throw;
                    }
                }
            }
        }
    }
}
