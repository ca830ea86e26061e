/*
 * Reads each control output row that has a ControlHandleId. It turns the handle's database key and
 * the device's key into the identifiers the in-memory objects use: the world's Id, the handle's
 * HandleId and the device's Id. AssignControlHandle then finds the matching world, handle and
 * device and sets a control-handle event on the output channel. Universe.ConfigChangeMade is
 * raised only when at least one assignment succeeded, and the column is dropped at the end.
 */
using System;
using Teltetia.Core;
using Teltetia.Devices;
using System.Collections.Generic;
using System.Data;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Same conversion as for control inputs, applied to control outputs and Activate output
    /// events; the ControlHandleId column is dropped afterwards.
    /// </summary>
    internal class ConvertDeviceControlOutputCommand : BaseCommand
    {
        public override void Execute()
        {
            bool configChanged = false;

            // Rows with no handle, a ControlHandleId of 0 or less, are never read.
            string script = "SELECT [ControlHandleId], [DeviceControlOutputId], [DeviceTypeId], [Id], [DeviceKeyId] FROM [Device_ControlOutput] WHERE ControlHandleId > 0";
            DataTable table = SchemaHelper.GetDataTableTeltetia(script);
            foreach (DataRow row in  table.Rows)
            {
                int controlHandleId  =  (int)row["ControlHandleId"];
                int deviceControlOutputId = (int)row["DeviceControlOutputId"];
                int deviceTypeId = (int)row["DeviceTypeId"];
                // The Id column is unboxed directly as a byte, so it must be stored as a tinyint.
                byte deviceChannelIndex = (byte)row["Id"];
                int deviceKeyId = (int)row["DeviceKeyId"];

                // The stored type id is narrowed to a byte before it becomes a DeviceType. Values
                // above 255 wrap.
                DeviceType deviceType = (DeviceType) (byte) deviceTypeId;

                // One query per row fetches the handle's world key and HandleId, with the key
                // written into the SQL text.
                DataTable table1 = SchemaHelper.GetDataTableTeltetia($"SELECT [WorldId], [HandleId] FROM [ControlHandle] WHERE [ControlHandleId] = {controlHandleId}");

                // A row whose handle no longer exists is skipped without any change.
                if (table1.Rows.Count > 0)
                {
                    int worldId = (int) table1.Rows[0]["WorldId"];
                    // The world's database key becomes its Id, which AssignControlHandle compares
                    // with World.Id.
                    byte worldIndex = (byte)SchemaHelper.GetInt32ValueTeltetia($"SELECT [Id] FROM [World] WHERE [WorldId] = {worldId}");

                    int handleId = (int) table1.Rows[0]["HandleId"];

                    byte deviceId;
                    // For VI6 the device Id comes from the WI6 table. Every other type uses the
                    // WO4 table's key.
                    if (deviceType == DeviceType.VI6)
                    {
                        deviceId = (byte)SchemaHelper.GetInt32ValueTeltetia($"SELECT [Id] FROM [WI6] WHERE [WI6Id] = {deviceKeyId}");
                    }
                    else
                    {
                        deviceId = (byte)SchemaHelper.GetInt32ValueTeltetia($"SELECT [Id] FROM [WO4] WHERE [WO4Id] = {deviceKeyId}");
                    }

                    // Convert.ToByte throws OverflowException for a stored Id of 0, because 0 - 1
                    // is -1, instead of wrapping.
                    if (AssignControlHandle(worldIndex, deviceType, deviceId, (uint) handleId, Convert.ToByte(deviceChannelIndex - 1)))
                    {
                        // One successful row is enough to mark the configuration changed. For
                        // example, a row with Id 3 that reached a device assigns ControlOutputs[2]
                        // and sets this.
                        configChanged= true;
                    }
                }
                
            }

            if (configChanged)
            {
                // The flag is set only if at least one row was assigned.
                Universe.ConfigChangeMade = true;
            }

            // The drop runs after every row is read, even when no rows matched or none were
            // assigned.
            List<string> scriptLines = new List<string>();
            scriptLines.Add("ALTER TABLE Device_ControlOutput DROP COLUMN [ControlHandleId]");
            SchemaHelper.RunScriptsTeltetia(scriptLines.ToArray());
        }

        /// <summary>
        /// Returns true only when the world, the handle and a device with the matching Id are all
        /// found. Types other than VI6 and VO4 are ignored.
        /// </summary>
        private bool AssignControlHandle(byte worldId, DeviceType deviceType, byte deviceId, uint controlHandleId, byte channelIndex)
        {
            // Returns true only if an event was actually assigned on some device.
            bool updated = false;
            // Every world is checked without stopping early, so each world whose Id equals worldId
            // is handled.
            foreach (World world in Universe.Worlds)
            {
                if (worldId == world.Id)
                {
                    // The handle is matched by HandleId within that world, not by its database
                    // key.
                    ControlHandle controlHandle = world.FindControlHandleByHandleId(controlHandleId);

                    if (controlHandle != null)
                    {
                        // Device types other than VI6 and VO4 fall through the switch and leave
                        // updated false.
                        switch (deviceType)
                        {
                            case DeviceType.VI6:
                                foreach (VI6 device in world.VI6s)
                                {
                                    if (device.Id == deviceId)
                                    {
                                        // Only the first VI6 with the matching Id is assigned,
                                        // because the break ends the search.
                                        device.ControlOutputs[channelIndex].AssignEvent(LogicOutputEventType.ControlHandle, new ControlHandleLogicEvent(controlHandle));
                                        updated = true;
                                        break;
                                    }
                                }

                                break;
                            case DeviceType.VO4:
                                foreach (VO4 device in world.VO4s)
                                {
                                    if (device.Id == deviceId)
                                    {
                                        // Only the first VO4 with the matching Id is assigned. The
                                        // channel index comes in already reduced by one from the
                                        // stored Id.
                                        device.ControlOutputs[channelIndex].AssignEvent(LogicOutputEventType.ControlHandle, new ControlHandleLogicEvent(controlHandle));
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
