/*
 * Keeps the mapping from a hardware device's input keys to ordinary page codes in the
 * Device_PageCode table of the Teltetia.Database store. Insert adds one mapping. List opens a
 * reader over one device's mappings, ordered by InputKeyId. The Fill overloads consume that reader
 * to build either DevicePageCode entries or the bare PageCode objects. Page codes are looked up by
 * primary key in the Universe passed in, not in the device's world, so the universe's page codes
 * must be loaded before Fill is called. SqlCeExceptions caught by these methods are logged and
 * rethrown.
 */
using System;
using Teltetia.Core;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.DataLayer.Database
{
    internal static class DevicePageCodeDA
    {

        /// <summary>
        /// Save the object to the data store. 
        /// </summary>
        public static int Insert(int deviceKeyId, DeviceType deviceTypeId, int pageCodeId, byte inputKeyId)
        {

            int returnValue = 0;
            try
            {

                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "INSERT INTO [Device_PageCode] ("
                    + "[DeviceKeyId], "
                    + "[DeviceTypeId], "
                    + "[PageCodeId], "
                    + "[InputKeyId] "
                    + ") "
                    + "VALUES "
                    + "(@DeviceKeyId, "
                    + "@DeviceTypeId, "
                    + "@PageCodeId, "
                    + "@InputKeyId "
                    + ")";

                using (SqlCeCommand cmd = dbSQL.CreateCommand(query))
                {

                    cmd.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    cmd.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    // Any id of 0 or below is written as NULL, which Fill later turns into a
                    // DevicePageCode with a null PageCode. For example, -1 becomes NULL and 12
                    // stays 12.
                    if (pageCodeId > 0)
                    {
                        cmd.Parameters.AddWithValue("@PageCodeId", pageCodeId);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@PageCodeId", DBNull.Value);
                    }
                    // Stored as int so the reader can use GetInt32; Fill converts it back to a
                    // byte.
                    cmd.Parameters.AddWithValue("@InputKeyId", (int)inputKeyId);

                    returnValue = dbSQL.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            finally
            {
            }
            return returnValue;
        }

        /// <summary>
        /// The returned reader stays open and belongs to the caller, who must dispose it; the Fill
        /// overloads wrap it in using. Filtering on both type and key selects one device's rows.
        /// </summary>
        public static SqlCeDataReader List(DeviceType deviceTypeId, int deviceKeyId)
        {
            SqlCeDataReader returnValue = null;
            try
            {
                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "SELECT [devicePageCodeId], "
                             + " [DeviceKeyId], [DeviceTypeId], [PageCodeId], [InputKeyId]"
                             + " FROM [Device_PageCode]"
                             + " WHERE [DeviceTypeId] = @DeviceTypeId"
                             + " AND [DeviceKeyId] = @DeviceKeyId "
                             + "  ORDER BY InputKeyId ";
           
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


        public static void Fill(Universe universe, HardwareDevice hardwareDevice, BaseList<DevicePageCode> pageCodes)
        {
            using (SqlCeDataReader dataReader = List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey))
            {
                while (dataReader.Read())
                {
                    try
                    {
                        // Convert.ToByte throws OverflowException for a value above 255 or below
                        // 0, and that exception is not caught here.
                        DevicePageCode pageCode = new DevicePageCode(Convert.ToByte(dataReader.GetInt32(dataReader.GetOrdinal("InputKeyId"))));
                        pageCode.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("DevicePageCodeId"));
                        // A NULL PageCodeId still produces an entry, so the list holds one
                        // DevicePageCode per stored input key, in input-key order.
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("PageCodeId")))
                        {
                            pageCode.PageCode = universe.FindPageCodeByPrimaryKey(dataReader.GetInt32(dataReader.GetOrdinal("PageCodeId")));
                        }
                        else
                        {
                            pageCode.PageCode = null;
                        }

                        pageCodes.Add(pageCode);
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
        /// Returns only the resolved page codes. NULL rows are skipped, so four rows with one NULL
        /// yield three entries, and a code mapped to two keys appears twice.
        /// </summary>
        public static void Fill(Universe universe, HardwareDevice hardwareDevice, BaseList<PageCode> pageCodes)
        {
            using (SqlCeDataReader dataReader = List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey))
            {
                while (dataReader.Read())
                {
                    try
                    {
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("PageCodeId")))
                        {
                            PageCode pageCode = universe.FindPageCodeByPrimaryKey(dataReader.GetInt32(dataReader.GetOrdinal("PageCodeId")));
                            // The lookup result is added as returned, with no check.
                            pageCodes.Add(pageCode);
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
