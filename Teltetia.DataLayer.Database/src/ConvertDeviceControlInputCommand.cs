/*
 * Moves control-handle assignments from the ControlHandleId column of Device_ControlInput into the
 * device model held in Universe, then drops that column. Execute reads each row with a positive
 * handle key and resolves its world number, handle id and device number through further queries.
 * It passes these to AssignControlHandle, which finds the world, the control handle and the VI6 or
 * VO4 device, and attaches a control-handle logic event to the matching control input. The column
 * is dropped only after the loop, because the first query reads it.
 */
using System;
using Teltetia.Core;
using Teltetia.Devices;
using System.Collections.Generic;
using System.Data;

namespace Teltetia.DataLayer.Database
{
    internal class ConvertDeviceControlInputCommand : BaseCommand
    {
        public override void Execute()
        {
            bool updated = false;

            string script = "SELECT [ControlHandleId], [DeviceControlInputId], [DeviceTypeId], [Id], [DeviceKeyId] FROM [Device_ControlInput] WHERE ControlHandleId > 0";
            DataTable table = SchemaHelper.GetDataTableTeltetia(script);
            foreach (DataRow row in  table.Rows)
            {
                int controlHandleId  =  (int)row["ControlHandleId"];
                int deviceControlInputId = (int)row["DeviceControlInputId"];
                int deviceTypeId = (int)row["DeviceTypeId"];
                // Id goes through Convert.ToInt32 rather than a direct cast, so other integer
                // column types are accepted; it holds the 1-based channel number.
                int deviceChannelIndex = Convert.ToInt32(row["Id"]);
                int deviceKeyId = (int)row["DeviceKeyId"];

                DeviceType deviceType = (DeviceType) (byte) deviceTypeId;

                DataTable table1 = SchemaHelper.GetDataTableTeltetia($"SELECT [WorldId], [HandleId] FROM [ControlHandle] WHERE [ControlHandleId] = {controlHandleId}");

                // A row whose handle key has no ControlHandle record is skipped and changes
                // nothing.
                if (table1.Rows.Count > 0)
                {
                    int worldId = (int) table1.Rows[0]["WorldId"];
                    // WorldId is a database key; the World table's Id is the world number that
                    // AssignControlHandle compares with world.Id.
                    byte worldIndex = (byte)SchemaHelper.GetInt32ValueTeltetia($"SELECT [Id] FROM [World] WHERE [WorldId] = {worldId}");

                    int handleId = (int) table1.Rows[0]["HandleId"];

                    byte deviceId;
                    // VI6 devices are looked up in the WI6 table and every other type in WO4;
                    // AssignControlHandle then ignores any type other than VI6 and VO4.
                    if (deviceType == DeviceType.VI6)
                    {
                        deviceId = (byte)SchemaHelper.GetInt32ValueTeltetia($"SELECT [Id] FROM [WI6] WHERE [WI6Id] = {deviceKeyId}");
                    }
                    else
                    {
                        deviceId = (byte)SchemaHelper.GetInt32ValueTeltetia($"SELECT [Id] FROM [WO4] WHERE [WO4Id] = {deviceKeyId}");
                    }

                    // Channels are 1-based in the table and 0-based in ControlInputs, so an Id of
                    // 3 selects ControlInputs[2].
                    if (AssignControlHandle(worldIndex, deviceType, deviceId, (uint) handleId,  deviceChannelIndex - 1))
                    {
                        updated = true;
                    }
                }
                
            }
            
            if (updated)
            {
                Universe.ConfigChangeMade = true;
            }

            List<string> scriptLines = new List<string>();
            scriptLines.Add("ALTER TABLE Device_ControlInput DROP COLUMN [ControlHandleId]");
            SchemaHelper.RunScriptsTeltetia(scriptLines.ToArray());
        }

        /// <summary>
        /// Returns true only when the world, the control handle and a device of the given type and
        /// number are all found; the first matching device in that world gets the event.
        /// </summary>
        private bool AssignControlHandle(byte worldId, DeviceType deviceType, byte deviceId, uint controlHandleId, int channelIndex)
        {
            bool updated = false;
            foreach (World world in Universe.Worlds)
            {
                if (worldId == world.Id)
                {
                    ControlHandle controlHandle = world.FindControlHandleByHandleId(controlHandleId);

                    // An unknown handle id leaves every input untouched and the result false.
                    if (controlHandle != null)
                    {
                        switch (deviceType)
                        {
                            case DeviceType.VI6:
                                foreach (VI6 device in world.VI6s)
                                {
                                    if (device.Id == deviceId)
                                    {
                                        device.ControlInputs[channelIndex].AssignEvent(LogicInputEventType.ControlHandle, new ControlHandleLogicEvent(controlHandle));
                                        updated = true;
                                        break;
                                    }
                                }

                                // This break leaves the switch; the inner one only ends the device
                                // search.
                                break;
                            case DeviceType.VO4:
                                foreach (VO4 device in world.VO4s)
                                {
                                    if (device.Id == deviceId)
                                    {
                                        device.ControlInputs[channelIndex].AssignEvent(LogicInputEventType.ControlHandle, new ControlHandleLogicEvent(controlHandle));
                                        updated = true;
                                        break;
                                    }
                                }
                                break;
                        }
                        
                    }

                }
            }

            return updated;
        }

    }
}
