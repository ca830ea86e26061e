/*
 * Rebuilds DeviceControlOutput objects from the row a Device_ControlOutput reader is positioned
 * on. The public entry reads the LogicOutputEventType byte and picks a builder for that type. Each
 * builder creates the output with its logic event and fills the common columns through the shared
 * private ReadControlOutput. It then uses the PrimaryKey just read to open a detail reader from
 * the matching DA class, and resolves the stored ids into objects through hardwareDevice.World.
 * Detail readers are opened and disposed while the outer reader stays open on its row. Types with
 * no detail table get only the common columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.Core;
using System.Data.SqlServerCe;
using Teltetia.Network;
using Teltetia.Devices;
using Teltetia.Network.Emergency;

namespace Teltetia.DataLayer.Database
{
    internal static class ControlOutputReader
    {

        #region Public Methods


        /// <summary>
        /// Returns a new output for the current row without advancing the reader, so the caller
        /// drives Read(). hardwareDevice becomes the output's owner, and its World is where every
        /// stored id is resolved.
        /// </summary>
        public static DeviceControlOutput ReadControlOutput(SqlCeDataReader reader, HardwareDevice hardwareDevice)
        {
            // The column is read as a byte, matching the byte cast Save uses when inserting. A
            // value with no matching case below falls to default and throws.
            LogicOutputEventType logicOutputEventType = (LogicOutputEventType)reader.GetByte(reader.GetOrdinal("LogicOutputEventType"));

            switch (logicOutputEventType)
            {
                case LogicOutputEventType.ControlHandle:
                    // Each case returns straight away, so the builders never share a partly filled
                    // output.
                    return ReadControlHandle(reader, hardwareDevice);

                case LogicOutputEventType.EmergencyMessage:
                    return ReadEmergencyMessage(reader, hardwareDevice);

                case LogicOutputEventType.EmergencyIndicator:
                    return ReadEmergencyIndicator(reader, hardwareDevice);

                case LogicOutputEventType.PagingActivity:
                    return ReadPageActiveRelay(reader, hardwareDevice);

                case LogicOutputEventType.PageCode:
                    return ReadPageCode(reader, hardwareDevice);

                case LogicOutputEventType.ChannelActive:
                    return ReadChannelActive(reader, hardwareDevice);

                case LogicOutputEventType.None:
                    return ReadUnassignedOutput(reader, hardwareDevice);

                // These four types have no detail table, so like None and ChannelActive they get
                // only the common columns, but they are built inline here.
                case LogicOutputEventType.BarrierGatewayFault:
                case LogicOutputEventType.SystemTrouble:
                case LogicOutputEventType.AudioSystemFault:
                case LogicOutputEventType.SystemInAlarm:

                    DeviceControlOutput pageActiveRelay = new DeviceControlOutput(logicOutputEventType);
                    ReadControlOutput(reader, hardwareDevice, pageActiveRelay);
                    return pageActiveRelay;

                // Reached by any byte outside the cases above, including values the enum does not
                // define.
                default:
                    throw new InvalidOperationException("output event type is unsupported");
            }
        }
        #endregion

        #region Private



        /// <summary>
        /// Copies the columns shared by every type onto an output already built with its event
        /// type. Builders must call it before touching detail tables, because the PrimaryKey set
        /// here is the key those tables are queried by. The column names must match the SELECT in
        /// DeviceControlOutputDA.List, since GetOrdinal throws for a missing column.
        /// </summary>
        private static void ReadControlOutput(SqlCeDataReader reader, HardwareDevice hardwareDevice, DeviceControlOutput deviceControlOutput)
        {
            deviceControlOutput.PrimaryKey = reader.GetInt32(reader.GetOrdinal("DeviceControlOutputId"));
            deviceControlOutput.Description = reader.GetString(reader.GetOrdinal("Description"));
            // The Id column holds the channel number; Save writes ChannelNumber into this same
            // column.
            deviceControlOutput.ChannelNumber = reader.GetByte(reader.GetOrdinal("Id"));
            deviceControlOutput.Name = reader.GetString(reader.GetOrdinal("Name"));
            deviceControlOutput.OutputType = (ControlOutputType)reader.GetInt32(reader.GetOrdinal("OutputType"));
            deviceControlOutput.OutputActionType = (ControlOutputActionType)reader.GetInt32(reader.GetOrdinal("OutputActionType"));
            // PulseTime is stored as an int and is narrowed to short here.
            deviceControlOutput.PulseTime = (short)reader.GetInt32(reader.GetOrdinal("PulseTime"));
            deviceControlOutput.HardwareDevice = hardwareDevice;

        }
        /// <summary>
        /// No logic event is attached; only the common columns are filled.
        /// </summary>
        private static DeviceControlOutput ReadUnassignedOutput(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            DeviceControlOutput page = new DeviceControlOutput(LogicOutputEventType.None);

            ReadControlOutput(deviceReader, hardwareDevice, page);
            return page;
        }

        /// <summary>
        /// Like the unassigned case, this carries no detail table and no logic event.
        /// </summary>
        private static DeviceControlOutput ReadChannelActive(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            DeviceControlOutput page = new DeviceControlOutput(LogicOutputEventType.ChannelActive);

            ReadControlOutput(deviceReader, hardwareDevice, page);
            return page;
        }
        /// <summary>
        /// Builds a control handle output around an empty event, then looks up its linked row. Only
        /// the first detail row is used. When there is none, ForeignKey stays unset and
        /// ControlHandle stays null, which matches Save skipping the detail insert for a null
        /// handle.
        /// </summary>
        private static DeviceControlOutput ReadControlHandle(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            ControlHandleLogicEvent controlHandleLogicEvent = new ControlHandleLogicEvent(null);
            DeviceControlOutput controlHandleControlOutput = new DeviceControlOutput(LogicOutputEventType.ControlHandle, controlHandleLogicEvent);
            ReadControlOutput(deviceReader, hardwareDevice, controlHandleControlOutput);

            // Queried by the key just read, so ReadControlOutput must run before this line.
            using (SqlCeDataReader controlHandleControlOutputReader = ControlHandleControlOutputDA.GetByDeviceControlOutput(controlHandleControlOutput.PrimaryKey))
            {
                if (controlHandleControlOutputReader.Read())
                {
                    int controlHandleId = controlHandleControlOutputReader.GetInt32(controlHandleControlOutputReader.GetOrdinal("ControlHandleId"));
                    int primaryKey = controlHandleControlOutputReader.GetInt32(controlHandleControlOutputReader.GetOrdinal("PrimaryKey"));
                    // ForeignKey records the detail row's own key, not the control handle's key.
                    controlHandleControlOutput.ForeignKey = primaryKey;
                    // Stays null if no control handle in World has this id.
                    controlHandleLogicEvent.ControlHandle = hardwareDevice.World.FindControlHandleByPrimaryKey(controlHandleId);
                }
            }

            return controlHandleControlOutput;
        }

        /// <summary>
        /// Reads the single parent detail row, resolves its zone, then collects each linked message
        /// row into a list. If there is no parent row, EmergencyZone and EmergencyMessages are not
        /// assigned. This matches Save, which writes nothing when the zone is null.
        /// </summary>
        private static DeviceControlOutput ReadEmergencyMessage(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            EmergencyMessageLogicEvent emergencyMessageLogicEvent = new EmergencyMessageLogicEvent(null);
            DeviceControlOutput emergencyMessageControlOutput = new DeviceControlOutput(LogicOutputEventType.EmergencyMessage, emergencyMessageLogicEvent);
            ReadControlOutput(deviceReader, hardwareDevice, emergencyMessageControlOutput);
            using (SqlCeDataReader emergencyMessageControlOutputReader = EmergencyMessageControlOutputDA.GetByDeviceControlOutput(emergencyMessageControlOutput.PrimaryKey))
            {
                if (emergencyMessageControlOutputReader.Read())
                {
                    int emergencyZoneId = emergencyMessageControlOutputReader.GetInt32(emergencyMessageControlOutputReader.GetOrdinal("EmergencyZoneId"));
                    int primaryKey = emergencyMessageControlOutputReader.GetInt32(emergencyMessageControlOutputReader.GetOrdinal("PrimaryKey"));
                    emergencyMessageControlOutput.ForeignKey = primaryKey;
                    emergencyMessageLogicEvent.EmergencyZone = hardwareDevice.World.FindEmergencyZoneByPrimaryKey(emergencyZoneId);
                    // The messages table is keyed by the parent detail row's PrimaryKey, not by
                    // the output's key. This mirrors Save, which passes the id returned by
                    // EmergencyMessageControlOutputDA.Insert.
                    using (SqlCeDataReader emergencyMessageControlOutputMessagesReader = EmergencyMessageControlOutputMessagesDA.GetByEmergencyMessageControlOutput(primaryKey))
                    {
                        while (emergencyMessageControlOutputMessagesReader.Read())
                        {
                            int emergencyMessageId = emergencyMessageControlOutputMessagesReader.GetInt32(emergencyMessageControlOutputMessagesReader.GetOrdinal("EmergencyMessageId"));
                            //
                            // Check for the special case of "mute message"
                            //
                            EmergencyMessage emergencyMessage;

                            // -1 skips the key lookup and takes the shared mute message held by
                            // World.
                            if (emergencyMessageId == -1)
                                emergencyMessage = hardwareDevice.World.EmergencyMessages.MuteMessage;
                            else
                                emergencyMessage = hardwareDevice.World.FindEmergencyMessageByPrimaryKey(emergencyMessageId);

                            // Ids that resolve to nothing are dropped, so the list can be shorter
                            // than the row count. The list is created on the first resolved
                            // message and stays null when none resolves.
                            if (emergencyMessage != null)
                            {
                                if (emergencyMessageLogicEvent.EmergencyMessages == null)
                                    emergencyMessageLogicEvent.EmergencyMessages = new List<EmergencyMessage>();

                                emergencyMessageLogicEvent.EmergencyMessages.Add(emergencyMessage);
                            }
                        }
                    }
                }
            }

            return emergencyMessageControlOutput;
        }

        /// <summary>
        /// Builds an indicator event that starts with EmergencyStatus.None and the master LSI. It
        /// then reads detail rows until one names an LSI that World can find.
        /// </summary>
        private static DeviceControlOutput ReadEmergencyIndicator(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            // The loop has no break, so with several masters the last one in World.LSIs wins;
            // master stays null when none is flagged.
            LSI master = null;
            foreach (LSI lsi in hardwareDevice.World.LSIs)
                if (lsi.IsMaster)
                    master = lsi;
            EmergencyIndicatorLogicEvent emergencyIndicatorLogicEvent = new EmergencyIndicatorLogicEvent(EmergencyStatus.None, master);
            DeviceControlOutput emergencyIndicatorControlOutput = new DeviceControlOutput(LogicOutputEventType.EmergencyIndicator, emergencyIndicatorLogicEvent);
            ReadControlOutput(deviceReader, hardwareDevice, emergencyIndicatorControlOutput);

            using (SqlCeDataReader emergencyIndicatorControlOutputReader = EmergencyIndicatorControlOutputDA.GetByDeviceControlOutput(emergencyIndicatorControlOutput.PrimaryKey))
            {
                // Each row overwrites ForeignKey and Status before its LSI is checked. If no row's
                // LSI resolves, the last row's key and status remain and the LSI given to the
                // constructor is kept. Example: rows naming LSI 3 (not found) then LSI 5 (found)
                // stop at the second row, with its status and key.
                while (emergencyIndicatorControlOutputReader.Read())
                {
                    int primaryKey = emergencyIndicatorControlOutputReader.GetInt32(emergencyIndicatorControlOutputReader.GetOrdinal("PrimaryKey"));
                    emergencyIndicatorControlOutput.ForeignKey = primaryKey;
                    int emergencyStatus = emergencyIndicatorControlOutputReader.GetInt32(emergencyIndicatorControlOutputReader.GetOrdinal("EmergencyStatus"));
                    emergencyIndicatorLogicEvent.Status = (EmergencyStatus)emergencyStatus;
                    int lsiId = emergencyIndicatorControlOutputReader.GetInt32(emergencyIndicatorControlOutputReader.GetOrdinal("LSIId"));
                    // The stored int is cast to byte for the lookup.
                    LSI lsi = hardwareDevice.World.FindLSIById((byte)lsiId);

                    if (lsi != null)
                    {
                        emergencyIndicatorLogicEvent.LSI = lsi;
                        break;
                    }
                }
            }

            return emergencyIndicatorControlOutput;
        }

        /// <summary>
        /// Builds a paging activity event with priority 0 and fills it from the detail rows. Every
        /// row overwrites the non-null fields, so with several rows the last one wins. Nullable
        /// columns only overwrite when they hold a value.
        /// </summary>
        private static DeviceControlOutput ReadPageActiveRelay(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            PagingActivityLogicEvent PagingActivityLogicEvent = new PagingActivityLogicEvent(0);
            DeviceControlOutput PagingActivityControlOutput = new DeviceControlOutput(LogicOutputEventType.PagingActivity, PagingActivityLogicEvent);
            ReadControlOutput(deviceReader, hardwareDevice, PagingActivityControlOutput);

            using (SqlCeDataReader PagingActivityControlOutputReader = PagingActivityDeviceControlOutputDA.GetByDeviceControlOutput(PagingActivityControlOutput.PrimaryKey))
            {
                while (PagingActivityControlOutputReader.Read())
                {
                    // The PagingPriorityId column supplies the event's Priority.
                    byte pagingSourceId = PagingActivityControlOutputReader.GetByte(PagingActivityControlOutputReader.GetOrdinal("PagingPriorityId"));

                    int primaryKey = PagingActivityControlOutputReader.GetInt32(PagingActivityControlOutputReader.GetOrdinal("PrimaryKey"));
                    PagingActivityControlOutput.ForeignKey = primaryKey;
                    PagingActivityLogicEvent.Priority = pagingSourceId;
                    PagingActivityLogicEvent.UseEmergencyMessagePriority = PagingActivityControlOutputReader.GetBoolean(PagingActivityControlOutputReader.GetOrdinal("UseEmergencyMessagePriority"));

                    // Zone and emergency zone are optional; a DB null leaves that property
                    // unassigned.
                    if (!PagingActivityControlOutputReader.IsDBNull(PagingActivityControlOutputReader.GetOrdinal("ZoneId")))
                    {
                        byte zoneId = PagingActivityControlOutputReader.GetByte(PagingActivityControlOutputReader.GetOrdinal("ZoneId"));
                        PagingActivityLogicEvent.Zone = hardwareDevice.World.FindZoneByPrimaryKey(zoneId);
                    }
                    if (!PagingActivityControlOutputReader.IsDBNull(PagingActivityControlOutputReader.GetOrdinal("EmergencyZoneId")))
                    {
                        byte emergencyZoneId = PagingActivityControlOutputReader.GetByte(PagingActivityControlOutputReader.GetOrdinal("EmergencyZoneId"));
                        PagingActivityLogicEvent.EmergencyZone = hardwareDevice.World.FindEmergencyZoneByPrimaryKey(emergencyZoneId);
                    }
                    // The source is stored as a byte and cast back to the enum without a range
                    // check.
                    byte pagingActivitySource = PagingActivityControlOutputReader.GetByte(PagingActivityControlOutputReader.GetOrdinal("PagingActivitySource"));
                    PagingActivityLogicEvent.PagingActivitySource = (PagingActivitySource)pagingActivitySource;
                    // Setting the device reference needs all of these: DeviceId, DeviceType, a
                    // device found in World and a non-null audio channel. If any is missing,
                    // AudioChannelNumber and DeviceTypeId are left unassigned.
                    if (!PagingActivityControlOutputReader.IsDBNull(PagingActivityControlOutputReader.GetOrdinal("DeviceId")))
                    {

                        byte deviceId = PagingActivityControlOutputReader.GetByte(PagingActivityControlOutputReader.GetOrdinal("DeviceId"));
                        if (!PagingActivityControlOutputReader.IsDBNull(PagingActivityControlOutputReader.GetOrdinal("DeviceType")))
                        {
                            string deviceType = PagingActivityControlOutputReader.GetString(PagingActivityControlOutputReader.GetOrdinal("DeviceType"));

                            // DeviceType is stored as the enum name in text, the same form Save
                            // writes with ToString(). Enum.Parse throws ArgumentException for a
                            // name the enum does not define.
                            DeviceType actualDeviceType = (DeviceType)Enum.Parse(typeof(DeviceType), deviceType);
                            DeviceTypeId deviceTypeId = new DeviceTypeId(actualDeviceType, deviceId);
                            HardwareDevice device = hardwareDevice.World.FindHardwareDeviceFromDeviceTypeId(deviceTypeId);
                            if (device != null)
                                if (!PagingActivityControlOutputReader.IsDBNull(PagingActivityControlOutputReader.GetOrdinal("DeviceAudioChannelNumber")))
                                {
                                    byte audioChannelNumber = PagingActivityControlOutputReader.GetByte(PagingActivityControlOutputReader.GetOrdinal("DeviceAudioChannelNumber"));
                                    PagingActivityLogicEvent.AudioChannelNumber = audioChannelNumber;
                                    // DeviceTypeId is taken from the device that was found, not
                                    // rebuilt from the stored pair.
                                    PagingActivityLogicEvent.DeviceTypeId = device.GetDeviceTypeId();
                                }
                        }
                    }
                }
            }

            return PagingActivityControlOutput;
        }

        /// <summary>
        /// Builds a page code event with no zone or code, then resolves each from the detail rows
        /// when its column is not null. With several rows, later rows overwrite earlier ones.
        /// </summary>
        private static DeviceControlOutput ReadPageCode(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            PageCodeZoneLogicEvent pageCodeActiveLogicEvent = new PageCodeZoneLogicEvent(null, null);
            DeviceControlOutput pageCodeControlOutput = new DeviceControlOutput(LogicOutputEventType.PageCode, pageCodeActiveLogicEvent);
            ReadControlOutput(deviceReader, hardwareDevice, pageCodeControlOutput);

            using (SqlCeDataReader pageCodeControlOutputReader = PageCodeDeviceControlOutputDA.GetByDeviceControlOutput(pageCodeControlOutput.PrimaryKey))
            {
                while (pageCodeControlOutputReader.Read())
                {
                    int primaryKey = pageCodeControlOutputReader.GetInt32(pageCodeControlOutputReader.GetOrdinal("PrimaryKey"));
                    // Overwritten on each row, so the last detail row's key is the one kept.
                    pageCodeControlOutput.ForeignKey = primaryKey;

                    if (!pageCodeControlOutputReader.IsDBNull(pageCodeControlOutputReader.GetOrdinal("ZoneId")))
                    {
                        int zoneId = pageCodeControlOutputReader.GetInt32(pageCodeControlOutputReader.GetOrdinal("ZoneId"));
                        pageCodeActiveLogicEvent.Zone = hardwareDevice.World.FindZoneByPrimaryKey(zoneId);
                    }
                    if (!pageCodeControlOutputReader.IsDBNull(pageCodeControlOutputReader.GetOrdinal("PageCodeId")))
                    {
                        int pageCodeId = pageCodeControlOutputReader.GetInt32(pageCodeControlOutputReader.GetOrdinal("PageCodeId"));
                        pageCodeActiveLogicEvent.PageCode = hardwareDevice.World.FindPageCodeByPrimaryKey(pageCodeId);
                    }

                }
            }

            return pageCodeControlOutput;
        }
        #endregion
    }
}
