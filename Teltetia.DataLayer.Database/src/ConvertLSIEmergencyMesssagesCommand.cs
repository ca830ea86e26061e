/*
 * Copies alert-state emergency messages from the Device_EmergencyZone table onto the emergency
 * zone inputs of LSI devices. Execute walks the rows in device order and tracks each row's channel
 * position. For zones whose default state is 2, it resolves the world number, the device number
 * from the WD16 table and the message name. It hands these to
 * UpdateEmergencyZoneMessageAssignment, which sets the message on the matching LSI input. Any
 * successful assignment flags the configuration as changed.
 */
using Teltetia.Core;
using System.Data;

namespace Teltetia.DataLayer.Database
{
    internal class ConvertLSIEmergencyMesssagesCommand : BaseCommand
    {
        public override void Execute()
        {
            bool updated = false;

            string script = "SELECT DeviceTypeId, DeviceKeyId, DeviceEmergencyZoneId, EmergencyZoneId FROM Device_EmergencyZone WHERE DeviceKeyId > 0 ORDER BY DeviceTypeId, DeviceKeyId, DeviceEmergencyZoneId";
            DataTable table = SchemaHelper.GetDataTableTeltetia(script);

            // Rows are ordered by device and then by zone row, in channel order; the index starts
            // at 0 for each device and cycles 0, 1, 2, 3, 0, and so on.
            int deviceChannelIndex = 0;
            string previousDeviceKey = null;

            foreach (DataRow row in table.Rows)
            {
                // The key joins type and key id, so equal key ids of different device types count
                // as different devices.
                string currentDeviceKey = row["DeviceTypeId"] + ":" + row["DeviceKeyId"];
                if (deviceChannelIndex == 4 || currentDeviceKey != previousDeviceKey)
                {
                    deviceChannelIndex = 0;
                    previousDeviceKey = currentDeviceKey;
                }
                
                // A row with no zone still advances the channel index below, so it keeps its
                // channel position without assigning anything.
                if (!row.IsNull("EmergencyZoneId"))
                {
                    int deviceEmergencyZoneId = (int) row["DeviceEmergencyZoneId"];
                    int emergencyZoneId = (int) row["EmergencyZoneId"];
                    int deviceKeyId = (int) row["DeviceKeyId"];

                    string script2 =
                        $"SELECT [WorldId], AlertStateEmergencyMessageId FROM EmergencyZone WHERE DefaultEmergencyState=2 AND EmergencyZoneId={emergencyZoneId}";
                    DataTable table2 = SchemaHelper.GetDataTableTeltetia(script2);
                    // Zones that fail the state filter return no row and are skipped.
                    if (table2.Rows.Count > 0)
                    {
                        int emergencyMessageId = (int) table2.Rows[0]["AlertStateEmergencyMessageId"];
                        int emergencyZoneWorldId = (int) table2.Rows[0]["WorldId"];

                        byte worldIndex =
                            (byte) SchemaHelper.GetInt32ValueTeltetia(
                                $"SELECT [Id] FROM [World] WHERE [WorldId] = {emergencyZoneWorldId}");

                        int deviceId = SchemaHelper.GetInt32ValueTeltetia($"SELECT [Id] FROM WD16 WHERE WD16Id = {deviceKeyId}");

                        // A message key of 0 or less means no alert message, so nothing is
                        // assigned.
                        if (emergencyMessageId > 0)
                        {
                            string emergencyMessageName =
                                (string) SchemaHelper.ExecuteScalar(
                                    $"SELECT [Name] FROM [EmergencyMessage] WHERE [EmergencyMessageId] = {emergencyMessageId}");

                            if (UpdateEmergencyZoneMessageAssignment(worldIndex, (byte) deviceId, deviceChannelIndex,
                                emergencyMessageName))
                            {
                                updated = true;
                            }
                        }
                    }
                }
                deviceChannelIndex++;

            }

            if (updated)
            {
                Universe.ConfigChangeMade = true;
            }
        }

        /// <summary>
        /// Does not stop at the first match, so every LSI with that Id in the world receives the
        /// message; returns true once any device matches, whatever FindEmergencyMessageByName
        /// returns.
        /// </summary>
        private bool UpdateEmergencyZoneMessageAssignment(byte worldId, byte deviceId, int channelIndex, string emergencyMessageName)
        {
            bool updated = false;
            foreach (World world in Universe.Worlds)
            {
                if (worldId == world.Id)
                {
                    foreach (LSI device in world.LSIs)
                    {
                        if (device.Id == deviceId)
                        {
                            device.EmergencyZoneInputs[channelIndex].EmergencyMessage = world.FindEmergencyMessageByName(emergencyMessageName);

                            updated = true;
                        }
                    }



                }
            }

            return updated;
        }
    }
}
