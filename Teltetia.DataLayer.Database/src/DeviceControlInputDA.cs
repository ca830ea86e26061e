/*
 * Persists a hardware device's control inputs in Device_ControlInput, together with child rows
 * that describe each input's logic event. Save first inserts the main row and stores its new id on
 * the control input. It then writes zero or more child rows through other DA classes, chosen by
 * LogicEventType and each linked back by that id. Fill pulls every row for a device through List
 * in ascending key order and builds each control input with ControlInputReader before adding it to
 * the caller's collection. Get returns a reader for the row with a given key.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Summary description for DeviceControlInputDA.
    /// </summary>
    internal static class DeviceControlInputDA
    {
        /// <summary>
        /// The insert below must run first, because every child row links to the
        /// controlInput.PrimaryKey it assigns; a logic event type not listed in the switch gets
        /// only the main row.
        /// </summary>
        public static void Save(HardwareDevice device, DeviceControlInput controlInput)
        {
            // ChannelNumber is stored in the Id column, LogicEventType as a byte and
            // InputActionType as an int.
            controlInput.PrimaryKey = Insert(device.PrimaryKey, device.DeviceType, controlInput.ChannelNumber, controlInput.Name, controlInput.Description,
                (byte)controlInput.LogicEventType, controlInput.StepSize,
                (int)controlInput.InputActionType, controlInput.RangeMin, controlInput.RangeMax, controlInput.ThresholdLow, controlInput.ThresholdHigh);

            switch (controlInput.LogicEventType)
            {
                case LogicInputEventType.ControlHandle:
                    // A handle link is written only when the event has a control handle; otherwise
                    // the control input has no child row.
                    ControlHandleLogicEvent controlHandleLogicEvent = controlInput.GetLogicEvent<ControlHandleLogicEvent>();
                    if (controlHandleLogicEvent.ControlHandle != null)
                    {
                        ControlHandleControlInputDA.Insert(controlHandleLogicEvent.ControlHandle.PrimaryKey, controlInput.PrimaryKey);
                    }
                    break;
                // Prerecorded page codes and user page codes both carry a PageCodeLogicEvent but
                // are written to different link tables.
                case LogicInputEventType.PreRecordedPageCode:
                    PageCodeLogicEvent pageCodeLogicEvent = controlInput.GetLogicEvent<PageCodeLogicEvent>();
                    if (pageCodeLogicEvent.PageCode != null)
                    {
                        PageCodeControlInputDA.Insert(pageCodeLogicEvent.PageCode.PrimaryKey, controlInput.PrimaryKey);
                    }
                    break;
                case LogicInputEventType.PageCode:
                    PageCodeLogicEvent pageCodeUserLogicEvent = controlInput.GetLogicEvent<PageCodeLogicEvent>();
                    if (pageCodeUserLogicEvent.PageCode != null)
                    {
                        // A page code with PageNo 0 is stored with key 0 instead of its own
                        // primary key; for example, a page code with key 12 and PageNo 0 is
                        // written as 0.
                        if (pageCodeUserLogicEvent.PageCode.PageNo == 0)
                        {
                            PageCodeUserControlInputDA.Insert(0, controlInput.PrimaryKey);
                        }
                        else
                        {
                            PageCodeUserControlInputDA.Insert(pageCodeUserLogicEvent.PageCode.PrimaryKey, controlInput.PrimaryKey);
                        }
                    }
                    break;
                case LogicInputEventType.UserInput:
                    UserInputLogicEvent userInputLogicEvent = controlInput.GetLogicEvent<UserInputLogicEvent>();
                    // Stays 0 when the event has no input channel, so the child row gets 0 rather
                    // than a channel key.
                    int deviceAudioInputChannelId = 0;
                    if (userInputLogicEvent.InputChannel != null)
                    {
                        deviceAudioInputChannelId = userInputLogicEvent.InputChannel.PrimaryKey;
                    }
                    // The returned id of the user-input row is the parent key for the zone rows
                    // that follow, so this insert has to come before them.
                    int userInputDeviceControlInputId = UserInputDeviceControlInputDA.Insert((int)userInputLogicEvent.BackGroundMode,
                            userInputLogicEvent.PagingPriority, deviceAudioInputChannelId, controlInput.PrimaryKey, userInputLogicEvent.SignageText, userInputLogicEvent.SignageEnabled);
                    // Writes one link row per zone; an empty Zones collection leaves the
                    // user-input row with no zones.
                    foreach (Zone userInputZone in userInputLogicEvent.Zones)
                    {
                        UserInputControlInputZonesDA.Insert(userInputZone.PrimaryKey, userInputDeviceControlInputId);
                    }
                    break;
                case LogicInputEventType.ZoneState:
                    ZoneStateLogicEvent zoneStateLogicEvent = controlInput.GetLogicEvent<ZoneStateLogicEvent>();
                    // Both stay 0 unless the background source is enabled and set, so a disabled
                    // source is saved as channel 0 and source type 0 even when a source object is
                    // present.
                    int deviceAudioInputChannelId2 = 0;
                    byte sourceType = 0;

                    if (zoneStateLogicEvent.BackgroundSourceEnabled)
                    {
                        if (zoneStateLogicEvent.BackgroundSource != null)
                        {
                            // The channel key is looked up through AudioInputChannelDA from the
                            // source object instead of being read from a property.
                            deviceAudioInputChannelId2 =
                                AudioInputChannelDA.GetPrimaryKey(zoneStateLogicEvent.BackgroundSource);
                            sourceType = (byte)zoneStateLogicEvent.BackgroundSource.SourceType;
                        }
                    }

                    // Each enabled flag is saved next to its value, and the returned row id
                    // becomes the parent key for the zone links below.
                    int zoneStateDeviceControlInputId =
                        ZoneStateControlInputDA.Insert(zoneStateLogicEvent.BackgroundSourceEnabled, zoneStateLogicEvent.VolumeLevelEnabled,
                            zoneStateLogicEvent.ZoneMuteEnabled, zoneStateLogicEvent.BgmMuteEnabled, zoneStateLogicEvent.PageInhibitEnabled, zoneStateLogicEvent.AllowPageInhibitEnabled,
                            deviceAudioInputChannelId2, zoneStateLogicEvent.VolumeLevel, zoneStateLogicEvent.ZoneMuted,
                            zoneStateLogicEvent.BgmMuted, zoneStateLogicEvent.PageInhibit,
                            zoneStateLogicEvent.AllowPageInhibit, controlInput.PrimaryKey, sourceType);

                    // Zones here are linked to the zone-state row, not directly to the control
                    // input.
                    foreach (Zone zone in zoneStateLogicEvent.Zones)
                    {
                        ZoneStateControlInputZonesDA.Insert(zone.PrimaryKey, zoneStateDeviceControlInputId);
                    }
                    break;
                case LogicInputEventType.EmergencyFault:
                    EmergencyFaultLogicEvent emergencyFaultLogicEvent = controlInput.LogicEvent as EmergencyFaultLogicEvent;
                    // The fault type is stored as its int value, with no null or value check
                    // before the insert.
                    EmergencyFaultControlInputDA.Insert((int)emergencyFaultLogicEvent.FaultType, controlInput.PrimaryKey);
                    break;
                case LogicInputEventType.EmergencyZoneAlarm:
                    EmergencyZoneAlarmLogicEvent emergencyZoneLogicEvent = controlInput.LogicEvent as EmergencyZoneAlarmLogicEvent;
                    // An alarm row needs both a zone and a message; if either is missing, no child
                    // row is written.
                    if (emergencyZoneLogicEvent.EmergencyMessage != null && emergencyZoneLogicEvent.EmergencyZone != null)
                    {
                        EmergencyZoneAlarmControlInputDA.Insert(emergencyZoneLogicEvent.EmergencyZone.PrimaryKey, emergencyZoneLogicEvent.EmergencyMessage.PrimaryKey, controlInput.PrimaryKey);
                    }
                    break;
                case LogicInputEventType.EmergencyZoneReset:
                    EmergencyZoneResetLogicEvent emergencyZoneResetLogicEvent = controlInput.LogicEvent as EmergencyZoneResetLogicEvent;
                    if (emergencyZoneResetLogicEvent.EmergencyZone != null)
                    {
                        EmergencyZoneResetControlInputDA.Insert(emergencyZoneResetLogicEvent.EmergencyZone.PrimaryKey, controlInput.PrimaryKey);
                    }
                    break;
                case LogicInputEventType.EmergencyPageCode:
                    EmergencyPageCodeLogicEvent emergencyPageCodeLogicEvent = controlInput.GetLogicEvent<EmergencyPageCodeLogicEvent>();
                    if (emergencyPageCodeLogicEvent.EmergencyPageCode != null)
                    {
                        // Same PageNo 0 rule as for user page codes: the stored key becomes 0.
                        if (emergencyPageCodeLogicEvent.EmergencyPageCode.PageNo == 0)
                        {
                            EmergencyPageCodeControlInputDA.Insert(0, controlInput.PrimaryKey);
                        }
                        else
                        {
                            EmergencyPageCodeControlInputDA.Insert(emergencyPageCodeLogicEvent.EmergencyPageCode.PrimaryKey,
                                                                controlInput.PrimaryKey);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Rows arrive from List in ascending DeviceControlInputId order and are appended to
        /// controlInputs in that order.
        /// </summary>
        public static void Fill(HardwareDevice hardwareDevice, BaseList<DeviceControlInput> controlInputs)
        {
            using (SqlCeDataReader dataReader = List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey))
            {
                while (dataReader.Read())
                {
                    // Only a SqlCeException raised while building a row is logged here before
                    // being rethrown, and controls read before the failing row stay in the
                    // collection.
                    try
                    {
                        // ControlInputReader builds the control input from the reader's current
                        // row and the owning device.
                        DeviceControlInput controlInput = ControlInputReader.ReadControlInput(dataReader, hardwareDevice);
                        controlInputs.Add(controlInput);
                    }
                    catch (SqlCeException ex)
                    {
                        // Log and throw the excetion
                        ExceptionManager.LogException(ex);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a Control Input record into the database.
        /// </summary>
        public static int Insert(int deviceKeyId, DeviceType deviceTypeId, ushort id, string name, string description,
            byte logicInputEventType,
            int stepSize, int inputActionType, byte rangeMin, byte rangeMax, byte thresholdLow, byte thresholdHigh)
        {
            int rowInsertId = 0;

            try
            {
                // Get the database connection for this call
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Create the SQL
                string sqlCmd = "INSERT INTO [Device_ControlInput] ([DeviceKeyId], [DeviceTypeId], [Id], [Name], [Description], [LogicInputEventType], [StepSize], [InputActionType], [MinRange], [MaxRange], [ThresholdLow], [ThresholdHigh] ) VALUES (@DeviceKeyId, @DeviceTypeId, @Id, @Name, @Description, @LogicInputEventType, @StepSize, @InputActionType, @MinRange, @MaxRange, @ThresholdLow, @ThresholdHigh )";

                // Create the command with Parameters
                using (SqlCeCommand sqlCommand = databaseManager.CreateCommand(sqlCmd))
                {
                    sqlCommand.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    sqlCommand.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    // id carries the control input's ushort channel number from Save.
                    sqlCommand.Parameters.AddWithValue("@Id", id);
                    sqlCommand.Parameters.AddWithValue("@Name", name);
                    sqlCommand.Parameters.AddWithValue("@Description", description);
                    // The event type arrives already cast to byte by Save, matching how it is
                    // stored.
                    sqlCommand.Parameters.AddWithValue("@LogicInputEventType", logicInputEventType);
                    sqlCommand.Parameters.AddWithValue("@StepSize", stepSize);
                    sqlCommand.Parameters.AddWithValue("@InputActionType", inputActionType);
                    sqlCommand.Parameters.AddWithValue("@MinRange", rangeMin);
                    sqlCommand.Parameters.AddWithValue("@MaxRange", rangeMax);
                    sqlCommand.Parameters.AddWithValue("@ThresholdLow", thresholdLow);
                    sqlCommand.Parameters.AddWithValue("@ThresholdHigh", thresholdHigh);

                    // Execute the insert command
                    rowInsertId = databaseManager.ExecuteInsert(sqlCommand);
                }
            }
            catch (SqlCeException ex)
            {
                // Log and throw the excetion
                ExceptionManager.LogException(ex);
                throw;
            }

            return rowInsertId;
        }

        /// <summary>
        /// Returns a list of Control Inputs from the database.
        /// </summary>
        /// <param name="deviceTypeId">The device type ( Eg. Pro-DSP2 )</param>
        /// <returns>SqlCeDataReader that has the data in it.</returns>
        public static SqlCeDataReader List(DeviceType deviceTypeId, int deviceKeyId)
        {
            SqlCeDataReader dataReader = null;

            try
            {
                // Get the database connection for this call
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Create the SQL
                string sqlCmd = "SELECT [DeviceControlInputId],  [DeviceKeyId], [DeviceTypeId], [Id], [Name], [Description], [LogicInputEventType], [StepSize], [InputActionType], [MinRange], [MaxRange], [ThresholdLow], [ThresholdHigh] FROM [Device_ControlInput] WHERE [DeviceTypeId] = @DeviceTypeId AND [DeviceKeyId] = @DeviceKeyId   ORDER BY [DeviceControlInputId] ";

                // Create the command with Parameters
                using (SqlCeCommand sqlCommand = databaseManager.CreateCommand(sqlCmd))
                {
                    // The device type is bound as an int here, while Insert binds the enum value
                    // itself.
                    sqlCommand.Parameters.AddWithValue("@DeviceTypeId", (int)deviceTypeId);
                    sqlCommand.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    // Execute the command and return the Data Reader
                    dataReader = databaseManager.ExecuteReader(sqlCommand);
                }
            }
            catch (Exception ex)
            {
                // Log and throw the excetion
                ExceptionManager.LogException(ex);
                // This catch takes every exception type, not only SqlCeException, so any failure
                // in building or running the query is logged before it is rethrown.
                throw;
            }

            // The reader is returned open and belongs to the caller, who must dispose it; Fill
            // does so with using.
            return dataReader;
        }

        /// <summary>
        /// Returns a reader over the rows whose DeviceControlInputId equals primaryKey, with the
        /// same columns as List. No row is read here, so the caller must call Read and dispose the
        /// reader.
        /// </summary>
        public static SqlCeDataReader Get(int primaryKey)
        {
            SqlCeDataReader dataReader = null;

            try
            {
                // Get the database connection for this call
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Create the SQL
                string sqlCmd = "SELECT [DeviceControlInputId],  [DeviceKeyId], [DeviceTypeId], [Id], [Name], [Description], [LogicInputEventType], [StepSize], [InputActionType], [MinRange], [MaxRange], [ThresholdLow], [ThresholdHigh] FROM [Device_ControlInput] WHERE [DeviceControlInputId] = @deviceControlInputId";

                // Create the command with Parameters
                using (SqlCeCommand sqlCommand = databaseManager.CreateCommand(sqlCmd))
                {
                    sqlCommand.Parameters.AddWithValue("@deviceControlInputId", primaryKey);
                    // Execute the command and return the Data Reader
                    dataReader = databaseManager.ExecuteReader(sqlCommand);
                }
            }
            catch (SqlCeException ex)
            {
                // Log and throw the excetion
                ExceptionManager.LogException(ex);
                throw;
            }

            return dataReader;
        }
    }
}
