/*
 * Writes a device's control outputs to the database and reads them back. Save first inserts the
 * common Device_ControlOutput row and stores the returned key on the output. It then writes the
 * detail rows for the event type, which reference that key. Fill lists one device's rows in key
 * order and hands each to ControlOutputReader, which queries the same detail tables. Insert, List
 * and Fill log any SqlCeException through ExceptionManager and rethrow it.
 */
using System.Data.SqlServerCe;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class DeviceControlOutputDA
    {

        #region Public Methods
        /// <summary>
        /// The base insert must come first, because its key is written back to
        /// controlOutput.PrimaryKey and used as the parent key of every detail row. None,
        /// ChannelActive and the four fault or alarm types have no case, so only the base row is
        /// written for them.
        /// </summary>
        public static void Save(HardwareDevice device, DeviceControlOutput controlOutput)
        {
            controlOutput.PrimaryKey = Insert(device.PrimaryKey, device.DeviceType, controlOutput.ChannelNumber, controlOutput.Name, controlOutput.Description, controlOutput.OutputType, (byte)controlOutput.LogicEventType, controlOutput.OutputActionType, controlOutput.PulseTime);

            switch (controlOutput.LogicEventType)
            {
                case LogicOutputEventType.PagingActivity:
                    PagingActivityLogicEvent pagingActivityLogicEvent = controlOutput.GetLogicEvent<PagingActivityLogicEvent>();
                    // A missing zone or emergency zone is written as 0 rather than left out.
                    int zoneId = pagingActivityLogicEvent.Zone == null ? 0 : pagingActivityLogicEvent.Zone.PrimaryKey;
                    int emergencyZoneId = pagingActivityLogicEvent.EmergencyZone == null ? 0 : pagingActivityLogicEvent.EmergencyZone.PrimaryKey;
                    // The device type is stored by its enum name, which the reader turns back into
                    // the enum with Enum.Parse.
                    PagingActivityDeviceControlOutputDA.Insert(pagingActivityLogicEvent.Priority, controlOutput.PrimaryKey,
                        zoneId, emergencyZoneId, (byte)pagingActivityLogicEvent.PagingActivitySource, pagingActivityLogicEvent.AudioChannelNumber,
                        pagingActivityLogicEvent.DeviceTypeId.DeviceType.ToString(), pagingActivityLogicEvent.DeviceTypeId.DeviceId,
                        pagingActivityLogicEvent.UseEmergencyMessagePriority);
                    break;

                case LogicOutputEventType.ControlHandle:
                    ControlHandleLogicEvent controlHandleLogicEvent = controlOutput.GetLogicEvent<ControlHandleLogicEvent>();
                    // With no handle, no detail row is written, so on reload the handle stays
                    // null.
                    if (controlHandleLogicEvent.ControlHandle != null)
                    {
                        ControlHandleControlOutputDA.Insert(controlHandleLogicEvent.ControlHandle.PrimaryKey, controlOutput.PrimaryKey);
                    }
                    break;

                case LogicOutputEventType.EmergencyMessage:
                    EmergencyMessageLogicEvent emergencyMessageLogicEvent = controlOutput.GetLogicEvent<EmergencyMessageLogicEvent>();
                    // The zone decides the whole case: without it, neither the parent row nor any
                    // message rows are written, even when messages exist.
                    if (emergencyMessageLogicEvent.EmergencyZone != null)
                    {
                        // The returned id, not controlOutput.PrimaryKey, is the parent key for the
                        // message rows.
                        int emergencyMessageControlOutputId = EmergencyMessageControlOutputDA.Insert(controlOutput.PrimaryKey, emergencyMessageLogicEvent.EmergencyZone.PrimaryKey);

                        if (emergencyMessageLogicEvent.EmergencyMessages != null)
                        {
                            foreach (EmergencyMessage emergencyMessage in emergencyMessageLogicEvent.EmergencyMessages)
                            {
                                EmergencyMessageControlOutputMessagesDA.Insert(emergencyMessageControlOutputId, emergencyMessage.PrimaryKey);
                            }
                        }
                    }
                    break;

                case LogicOutputEventType.EmergencyIndicator:
                    EmergencyIndicatorLogicEvent emergencyIndicatorLogicEvent = controlOutput.GetLogicEvent<EmergencyIndicatorLogicEvent>();

                    // Status is stored as its int value and the LSI by its Id.
                    EmergencyIndicatorControlOutputDA.Insert(
                        controlOutput.PrimaryKey,
                        (int)emergencyIndicatorLogicEvent.Status, emergencyIndicatorLogicEvent.LSI.Id);
                    break;

                case LogicOutputEventType.PageCode:
                    PageCodeZoneLogicEvent pageCodeActiveLogicEvent = controlOutput.GetLogicEvent<PageCodeZoneLogicEvent>();
                    // zoneId reuses the variable declared in the PagingActivity case. A missing
                    // zone or page code is written as 0.
                    zoneId = pageCodeActiveLogicEvent.Zone == null ? 0 : pageCodeActiveLogicEvent.Zone.PrimaryKey;
                    int pageCodeId = pageCodeActiveLogicEvent.PageCode == null ? 0 : pageCodeActiveLogicEvent.PageCode.PrimaryKey;
                    PageCodeDeviceControlOutputDA.Insert(pageCodeId, zoneId,
                        controlOutput.PrimaryKey);
                    break;
            }
        }

        /// <summary>
        /// Appends to controlOutputs and does not clear it, so calling it twice on the same list
        /// adds the outputs again.
        /// </summary>
        public static void Fill(HardwareDevice hardwareDevice, BaseList<DeviceControlOutput> controlOutputs)
        {
            // The reader is disposed when the loop ends. Each row is handed to ControlOutputReader
            // while the reader is still on it.
            using (SqlCeDataReader deviceReader = List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey))
            {
                while (deviceReader.Read())
                {
                    // Only SqlCeException is logged here. Other exceptions, such as the
                    // InvalidOperationException for an unsupported event type, pass up without
                    // being logged.
                    try
                    {
                        //
                        // Read the device control output
                        //
                        DeviceControlOutput deviceControlOutput = ControlOutputReader.ReadControlOutput(deviceReader, hardwareDevice);
                        controlOutputs.Add(deviceControlOutput);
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
        /// Returns the id that database.ExecuteInsert gives for the new row. duration goes into
        /// PulseTime, and id goes into the Id column that holds the channel number.
        /// </summary>
        public static int Insert(int deviceKeyId, DeviceType deviceTypeId, int id, string name, string description, ControlOutputType outputType, byte outputEventType, ControlOutputActionType outputActionType, int duration)
        {
            int currentId = 0;
            DatabaseManager database = null;
            try
            {
                database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = @"INSERT INTO [Device_ControlOutput] ([DeviceKeyId], [DeviceTypeId], [Id], [Name], [Description], [OutputType], [LogicOutputEventType], [PulseTime], [OutputActionType] ) VALUES (@DeviceKeyId, @DeviceTypeId, @Id, @Name, @Description, @OutputType, @LogicOutputEventType, @PulseTime, @OutputActionType )";

                using (SqlCeCommand command = database.CreateCommand(query))
                {
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@Id", id);
                    command.Parameters.AddWithValue("@Name", name);
                    command.Parameters.AddWithValue("@Description", description);
                    command.Parameters.AddWithValue("@OutputType", (int)outputType);
                    command.Parameters.AddWithValue("@LogicOutputEventType", outputEventType);
                    command.Parameters.AddWithValue("@PulseTime", duration);
                    command.Parameters.AddWithValue("@OutputActionType", (int)outputActionType);

                    currentId = database.ExecuteInsert(command);

                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            // Returns only after a successful insert, because a SqlCeException is rethrown before
            // this point.
            return currentId;
        }

        /// <summary>
        /// Returns an open reader over the device's outputs, ordered by DeviceControlOutputId. The
        /// command is disposed here but the reader is not, so the caller must dispose it.
        /// </summary>
        public static SqlCeDataReader List(DeviceType deviceTypeId, int deviceKeyId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = @"SELECT [DeviceControlOutputId],  [DeviceKeyId], [DeviceTypeId], [Id], [Name], [Description], [OutputType], [LogicOutputEventType], [PulseTime], [OutputActionType] FROM [Device_ControlOutput] WHERE [DeviceTypeId] = @DeviceTypeId AND [DeviceKeyId] = @DeviceKeyId   ORDER BY [DeviceControlOutputId] ";

                using (SqlCeCommand command = database.CreateCommand(query))
                {
                    command.Parameters.AddWithValue("@DeviceTypeId", (int)deviceTypeId);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);

                    reader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }
        #endregion
    }
}
