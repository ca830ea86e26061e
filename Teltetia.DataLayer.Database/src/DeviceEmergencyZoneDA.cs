/*
 * Moves emergency zone inputs of a device between the object model and the Device_EmergencyZone
 * table of a SQL Server Compact database. Save inserts one row for each input of an LSI and writes
 * the generated key back onto that input. Fill asks List for the rows of a hardware device and
 * turns each row into a DeviceEmergencyZoneInput, looking up the zone and message keys in the
 * device's World. List hands back an open reader that the caller must dispose, as Fill does with a
 * using block. Any SqlCeException is logged and then rethrown.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;
using System.Data;
using System;
namespace Teltetia.DataLayer.Database
{
    internal static class DeviceEmergencyZoneDA
    {
        #region Public Methods ----------------------------------------------

        /// <summary>
        /// Each call inserts a new row for every input and replaces that input's PrimaryKey with
        /// the new key. No existing row for the device is updated or removed here.
        /// </summary>
        public static void Save(LSI lsi)
        {
            foreach (DeviceEmergencyZoneInput ez in lsi.EmergencyZoneInputs)
            {
                // A missing zone or message is passed as key 0, and Insert stores 0 as NULL. For
                // example, an input with no EmergencyZone and message key 7 is stored with
                // EmergencyZoneId NULL and EmergencyMessageId 7.
                ez.PrimaryKey = Insert(lsi.PrimaryKey,
                                       lsi.DeviceType,
                                       ez.Name,
                                       ez.Description,
                                       (ez.EmergencyZone != null ? ez.EmergencyZone.PrimaryKey : 0),
                                       (ez.EmergencyMessage != null ? ez.EmergencyMessage.PrimaryKey : 0));


            }
        }

        /// <summary>
        /// Rows are appended to emergencyZones and the list is not cleared first, so entries
        /// already in it are kept. List has no ORDER BY, so the order of the rows is not fixed.
        /// </summary>
        public static void Fill(HardwareDevice hardwareDevice, BaseList<DeviceEmergencyZoneInput> emergencyZones)
        {

            // The using block disposes the reader that List returned, even when building a row
            // throws.
            using (SqlCeDataReader dr = List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey))
            {
                while (dr.Read())
                {
                    try
                    {
                        DeviceEmergencyZoneInput emergencyZoneInput = new DeviceEmergencyZoneInput();
                        emergencyZoneInput.PrimaryKey = dr.GetInt32(dr.GetOrdinal("DeviceEmergencyZoneId"));
                        // A NULL column becomes a null string. Because Insert stores an empty name
                        // or description as NULL, an empty string saved by Save is read back as
                        // null.
                        emergencyZoneInput.Name = (!dr.IsDBNull(dr.GetOrdinal("Name")) ? dr.GetString(dr.GetOrdinal("Name")) : null);
                        emergencyZoneInput.Description = (!dr.IsDBNull(dr.GetOrdinal("Description")) ? dr.GetString(dr.GetOrdinal("Description")) : null);
                        // When EmergencyZoneId is NULL, EmergencyZone is not assigned here. When
                        // it is not NULL, the key is resolved through World.
                        if (!dr.IsDBNull(dr.GetOrdinal("EmergencyZoneId")))
                            emergencyZoneInput.EmergencyZone = hardwareDevice.World.FindEmergencyZoneByPrimaryKey(dr.GetInt32(dr.GetOrdinal("EmergencyZoneId")));
                        // The mute message is assigned before the NULL check, so a row with no
                        // stored message comes back with the mute message rather than none. An
                        // input saved with a null message is stored as NULL and is reloaded as
                        // mute.
                        emergencyZoneInput.EmergencyMessage = hardwareDevice.World.EmergencyMessages.MuteMessage;  // Important to set MUTE as a default. 
                        int emergencyMessageOrdinal = dr.GetOrdinal("EmergencyMessageId");
                        if (!dr.IsDBNull(emergencyMessageOrdinal))
                            emergencyZoneInput.EmergencyMessage = hardwareDevice.World.FindEmergencyMessageByPrimaryKey(dr.GetInt32(emergencyMessageOrdinal));

                        emergencyZones.Add(emergencyZoneInput);
                    }
                    catch (SqlCeException ex)
                    {
                        // Only SqlCeException is caught. The bare throw keeps the original stack,
                        // and it stops the fill while the rows already added stay in
                        // emergencyZones.
                        ExceptionManager.LogException(ex);
                        throw;
                    }
                }
            }
        }

        #endregion Public Methods

        #region Private Methods ---------------------------------------------

        /// <summary>
        /// Maps empty or null strings and zero keys to DBNull, then returns the key that
        /// ExecuteInsert gives for the new row.
        /// </summary>
        public static int Insert(
            int devicePrimaryKey,
            DeviceType deviceType,
            string name,
            string description,
            int emergencyZonePrimaryKey,
            int emergencyMessagePrimaryKey
            )
        {


            int deviceEmergencyZoneId = 0;

            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sql = "INSERT INTO Device_EmergencyZone (DeviceKeyId, DeviceTypeId, [Name], [Description], EmergencyZoneId, EmergencyMessageId) VALUES (@DeviceKeyId, @DeviceTypeId, @name, @description, @EmergencyZoneId, @EmergencyMessageId)";
                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@DeviceKeyId", devicePrimaryKey);
                    cmd.Parameters.AddWithValue("@DeviceTypeId", deviceType);
                    if (String.IsNullOrEmpty(name))
                        cmd.Parameters.AddWithValue("@name", DBNull.Value);
                    else
                        cmd.Parameters.AddWithValue("@name", name);

                    if (String.IsNullOrEmpty(description))
                        cmd.Parameters.AddWithValue("@description", DBNull.Value);
                    else
                        cmd.Parameters.AddWithValue("@description", description);

                    // Key 0 means "no zone" and is written as NULL, so a zone whose real key is 0
                    // cannot be linked.
                    if (emergencyZonePrimaryKey == 0)
                        cmd.Parameters.AddWithValue("@EmergencyZoneId", DBNull.Value);
                    else
                        cmd.Parameters.AddWithValue("@EmergencyZoneId", emergencyZonePrimaryKey);

                    if (emergencyMessagePrimaryKey == 0)
                        cmd.Parameters.AddWithValue("@EmergencyMessageId", DBNull.Value);
                    else
                        cmd.Parameters.AddWithValue("@EmergencyMessageId", emergencyMessagePrimaryKey);
                    deviceEmergencyZoneId = db.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return deviceEmergencyZoneId;
        }

        /// <summary>
        /// Returns the reader still open, and the caller must dispose it. The rows are matched on
        /// both device type and device key.
        /// </summary>
        public static SqlCeDataReader List(DeviceType deviceType, int devicePrimaryKey)
        {
            SqlCeDataReader dr = null;

            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sql = "SELECT DeviceEmergencyZoneId, Name, Description, DeviceKeyId, DeviceTypeId, EmergencyZoneId, EmergencyMessageId FROM Device_EmergencyZone WHERE DeviceTypeId=@DeviceTypeId AND DeviceKeyId=@DeviceKeyId";
                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@DeviceTypeId", deviceType);
                    cmd.Parameters.AddWithValue("@DeviceKeyId", devicePrimaryKey);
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
