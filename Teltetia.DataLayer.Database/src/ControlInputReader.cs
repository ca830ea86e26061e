/*
 * Turns the current row of a device control input query into a DeviceControlInput and fills in the
 * logic event that matches its stored event type. The public ReadControlInput switches on that
 * type and hands the row to one per-type reader. Each per-type reader builds the input, calls the
 * private ReadControlInput overload to copy the shared columns, and then uses the resulting
 * PrimaryKey to open a detail reader and fill the event. Zones, sources, page codes, control
 * handles and emergency items are resolved through hardwareDevice.World. The caller keeps
 * ownership and position of the outer reader, and each detail reader is opened and disposed inside
 * its own using block.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Builds DeviceControlInput objects from rows of the device control input query and links each
    /// one to zones, sources, page codes and emergency items found through the hardware device's
    /// World.
    /// </summary>
    internal static class ControlInputReader
    {
        #region Methods

        /// <summary>
        /// Reads the current row of the reader and does not advance it. The LogicInputEventType
        /// column must be stored as a byte, because GetByte does not convert other types.
        /// </summary>
        public static DeviceControlInput ReadControlInput(SqlCeDataReader reader, HardwareDevice hardwareDevice)
        {
            // Every branch first fills in the shared columns and then reads its own detail table.
            // Any unlisted event type throws, so a new enum value needs its own case here.
            switch ((LogicInputEventType) reader.GetByte(reader.GetOrdinal("LogicInputEventType")))
            {
                // The cases follow no particular numeric order, and the order has no effect
                // because each stored value matches at most one case.
                case LogicInputEventType.ControlHandle:
                    return ReadControlHandle(reader, hardwareDevice);
                // PreRecordedPageCode and PageCode both produce a PageCodeLogicEvent, but they
                // read different detail tables, and only the PageCode path accepts a null page
                // code id.
                case LogicInputEventType.PreRecordedPageCode:
                    return ReadPreRecordedPageCode(reader, hardwareDevice);
                case LogicInputEventType.PageCode:
                    return ReadPageCode(reader, hardwareDevice);
                case LogicInputEventType.UserInput:
                    return ReadUserInput(reader, hardwareDevice);
                // SystemMute, EmergencyPageCodeAllZones, CancelRepeatingPage and SignalPresent
                // have no detail table, so their readers copy only the shared columns under the
                // given event type.
                case LogicInputEventType.SystemMute:
                    return ReadSystemMuteInput(reader, hardwareDevice);
                case LogicInputEventType.EmergencyPageCodeAllZones:
                    return ReadEmergencyPageCodeAllZonesInput(reader, hardwareDevice);
                // None is the only type that builds the input with the parameterless constructor
                // instead of tagging it with an event type.
                case LogicInputEventType.None:
                    return ReadUnassignedInput(reader, hardwareDevice);
                case LogicInputEventType.ZoneState:
                    return ReadZoneStateInput(reader, hardwareDevice);
                case LogicInputEventType.EmergencyFault:
                    return ReadEmergencyFault(reader, hardwareDevice);
                case LogicInputEventType.EmergencyZoneAlarm:
                    return ReadEmergencyZoneAlarm(reader, hardwareDevice);
                case LogicInputEventType.EmergencyZoneReset:
                    return ReadEmergencyZoneReset(reader, hardwareDevice);
                case LogicInputEventType.EmergencyPageCode:
                    return ReadEmergencyPageCode(reader, hardwareDevice);
                case LogicInputEventType.CancelRepeatingPage:
                    return ReadCancelRepeatingPageInput(reader, hardwareDevice);
                case LogicInputEventType.SignalPresent:
                    return ReadSignalPresentInput(reader, hardwareDevice);
                // This is reached for any stored byte that matches no listed member. Casting a
                // byte to the enum never fails on its own, so undefined values arrive here instead
                // of failing earlier.
                default:
                    throw new InvalidOperationException("input event type is unsupported");
            }
        }

        /// <summary>
        /// Copies the columns that every input kind shares. The detail lookups that follow depend
        /// on PrimaryKey being set here first.
        /// </summary>
        private static void ReadControlInput(SqlCeDataReader reader, HardwareDevice hardwareDevice, DeviceControlInput deviceControlInput)
        {
            // Each column is located by name through GetOrdinal, so a renamed or missing column
            // throws. The typed getters throw on DBNull rather than returning a default, so every
            // shared column read here must be non-null.
            deviceControlInput.PrimaryKey = reader.GetInt32(reader.GetOrdinal("DeviceControlInputId"));
            deviceControlInput.Description = reader.GetString(reader.GetOrdinal("Description"));
            // The Id column is a signed 16-bit value and is reinterpreted as ushort, so a stored
            // -1 becomes channel 65535.
            deviceControlInput.ChannelNumber = (ushort)reader.GetInt16(reader.GetOrdinal("Id"));
            deviceControlInput.Name = reader.GetString(reader.GetOrdinal("Name"));
            // StepSize, the range bounds and the thresholds use GetByte, so their columns must be
            // byte-typed as well; wider integer columns are not narrowed for you.
            deviceControlInput.StepSize = reader.GetByte(reader.GetOrdinal("StepSize"));
            // InputActionType is an int column cast straight to ControlInputModes. An unknown
            // number is kept as a numeric enum value with no check.
            deviceControlInput.InputActionType = (ControlInputModes) reader.GetInt32(reader.GetOrdinal("InputActionType"));
            // The range bounds and thresholds are copied as stored. Nothing here checks that the
            // minimum lies below the maximum or that the thresholds lie inside the range.
            deviceControlInput.RangeMin = reader.GetByte(reader.GetOrdinal("MinRange"));
            deviceControlInput.RangeMax = reader.GetByte(reader.GetOrdinal("MaxRange"));
            deviceControlInput.ThresholdLow = reader.GetByte(reader.GetOrdinal("ThresholdLow"));
            deviceControlInput.ThresholdHigh = reader.GetByte(reader.GetOrdinal("ThresholdHigh"));
            // Storing the device on the input lets ReadUserInput reach World through
            // deviceControlInput.HardwareDevice later on. A null argument is stored as null.
            deviceControlInput.HardwareDevice = hardwareDevice;
        }

        /// <summary>
        /// The loop walks every matching zone-state row, but each pass overwrites the same event.
        /// The last row wins both the settings and ForeignKey.
        /// </summary>
        private static DeviceControlInput ReadZoneStateInput(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            // The event is created empty and filled from the detail rows. With no zone-state row
            // it is returned as constructed, and ForeignKey keeps its default.
            var zoneStateLogicEvent = new ZoneStateLogicEvent(null);
            var deviceControlInput = new DeviceControlInput(LogicInputEventType.ZoneState, zoneStateLogicEvent);
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);

            // The lookup key is DeviceControlInputId, which is only known after ReadControlInput
            // has run.
            using (var zoneStateControlInputDataReader = ZoneStateControlInputDA.GetByDeviceControlInput(deviceControlInput.PrimaryKey))
            {
                // With zero rows this loop never runs. For example, rows with PrimaryKey 5 and
                // then 9 leave ForeignKey at 9, with the settings and zones taken from row 9.
                while (zoneStateControlInputDataReader.Read())
                {
                    // primaryKey is held in a local because it is needed twice: as ForeignKey and
                    // as the key for the zone lookup at the end of this pass.
                    int primaryKey = zoneStateControlInputDataReader.GetInt32(zoneStateControlInputDataReader.GetOrdinal("PrimaryKey"));
                    deviceControlInput.ForeignKey = primaryKey;

                    // The page inhibit, background music, volume and mute settings each come with
                    // an Enabled flag. All of them are read with GetBoolean, so a DBNull in any of
                    // these columns throws.
                    zoneStateLogicEvent.AllowPageInhibit = zoneStateControlInputDataReader.GetBoolean(zoneStateControlInputDataReader.GetOrdinal("AllowPageInhibit"));
                    zoneStateLogicEvent.AllowPageInhibitEnabled = zoneStateControlInputDataReader.GetBoolean(zoneStateControlInputDataReader.GetOrdinal("AllowPageInhibitEnabled"));
                    zoneStateLogicEvent.BackgroundSourceEnabled = zoneStateControlInputDataReader.GetBoolean(zoneStateControlInputDataReader.GetOrdinal("BackgroundSourceEnabled"));

                    // When BackgroundSourceId is null, BackgroundSourceType is not read and the
                    // event gets no background source.
                    if (!zoneStateControlInputDataReader.IsDBNull(zoneStateControlInputDataReader.GetOrdinal("BackgroundSourceId")))
                    {
                        int backgroundSourceId = zoneStateControlInputDataReader.GetInt32(zoneStateControlInputDataReader.GetOrdinal("BackgroundSourceId"));
                        // BackgroundSourceType is read only when a source id exists, and it must
                        // be a byte column for GetByte.
                        byte bgSourcType = zoneStateControlInputDataReader.GetByte(zoneStateControlInputDataReader.GetOrdinal("BackgroundSourceType"));
                        InputChannelSourceTypes inputChannelSourceType = (InputChannelSourceTypes) bgSourcType;

                        // special case for local input
                        if (backgroundSourceId < 0 && inputChannelSourceType == InputChannelSourceTypes.Analog)
                        {
                            zoneStateLogicEvent.BackgroundSource = new LocalAudioInputChannel(Resources.IdZoneSpecificLocalInput);
                        }
                        else
                        {
                            // This method allows a null hardwareDevice. Source and zone links then
                            // stay empty, but the row settings are still read.
                            if (hardwareDevice != null)
                            {
                                // Both the source type and the id are passed to the lookup.
                                // Whatever World returns is stored as is, with no null check.
                                var bgSource = hardwareDevice.World.FindAudioInputChannelByPrimaryKey(inputChannelSourceType, backgroundSourceId);
                                zoneStateLogicEvent.BackgroundSource = bgSource;
                            }
                            else
                            {
                                zoneStateLogicEvent.BackgroundSource = null;
                            }
                        }
                    }
                    else
                    {
                        // The source is cleared on purpose because every pass reuses one event.
                        // Without this line, a source set by an earlier row would carry over to a
                        // row whose BackgroundSourceId is null.
                        zoneStateLogicEvent.BackgroundSource = null;
                    }

                    zoneStateLogicEvent.BgmMuted = zoneStateControlInputDataReader.GetBoolean(zoneStateControlInputDataReader.GetOrdinal("BGMMuted"));
                    zoneStateLogicEvent.BgmMuteEnabled = zoneStateControlInputDataReader.GetBoolean(zoneStateControlInputDataReader.GetOrdinal("BGMMuteEnabled"));
                    zoneStateLogicEvent.PageInhibit = zoneStateControlInputDataReader.GetBoolean(zoneStateControlInputDataReader.GetOrdinal("PageInhibit"));
                    zoneStateLogicEvent.PageInhibitEnabled = zoneStateControlInputDataReader.GetBoolean(zoneStateControlInputDataReader.GetOrdinal("PageInhibitEnabled"));

                    // A null VolumeLevel is loaded as 0. The stored int is cast to byte without a
                    // check, so 300 becomes 44.
                    if (!zoneStateControlInputDataReader.IsDBNull(zoneStateControlInputDataReader.GetOrdinal("VolumeLevel")))
                    {
                        zoneStateLogicEvent.VolumeLevel = (byte) zoneStateControlInputDataReader.GetInt32(zoneStateControlInputDataReader.GetOrdinal("VolumeLevel"));
                    }
                    else
                    {
                        zoneStateLogicEvent.VolumeLevel = 0;
                    }

                    zoneStateLogicEvent.VolumeLevelEnabled = zoneStateControlInputDataReader.GetBoolean(
                        zoneStateControlInputDataReader.GetOrdinal("VolumeLevelEnabled"));
                    zoneStateLogicEvent.ZoneMuted = zoneStateControlInputDataReader.GetBoolean(zoneStateControlInputDataReader.GetOrdinal("ZoneMuted"));
                    zoneStateLogicEvent.ZoneMuteEnabled = zoneStateControlInputDataReader.GetBoolean(
                        zoneStateControlInputDataReader.GetOrdinal("ZoneMuteEnabled"));
                    // Zones are keyed by the zone-state row's PrimaryKey, not by the device
                    // control input.
                    using (var zonReader = ZoneStateControlInputZonesDA.GetByZoneStateControlInput(primaryKey))
                    {
                        // A new list is created on every outer pass, so only the zones of the last
                        // row survive.
                        zoneStateLogicEvent.Zones = new SortedZoneList();
                        // When hardwareDevice is null, zone ids are still read but dropped. The
                        // result is an empty Zones list, which is never null.
                        while (zonReader.Read())
                        {
                            int zoneID = zonReader.GetInt32(zonReader.GetOrdinal("ZoneId"));
                            if (hardwareDevice != null)
                            {
                                Zone zon = hardwareDevice.World.FindZoneByPrimaryKey(zoneID);
                                // Zone ids that World cannot resolve are skipped, so the list
                                // holds only known zones.
                                if (zon != null)
                                {
                                    zoneStateLogicEvent.Zones.Add(zon);
                                }
                            }
                        }
                    }
                }
            }
            // This method only reads the current row of deviceReader and never advances it. Both
            // detail readers are already disposed when this line runs.
            return deviceControlInput;
        }

        /// <summary>
        /// An unassigned input carries only the shared columns and has no logic event.
        /// </summary>
        private static DeviceControlInput ReadUnassignedInput(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            // No detail table is queried, so ForeignKey keeps its default.
            var deviceControlInput = new DeviceControlInput();
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);
            return deviceControlInput;
        }

        private static DeviceControlInput ReadSignalPresentInput(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            // The event type is passed to the constructor with no logic event object. No detail
            // table is queried, so ForeignKey stays at its default.
            var deviceControlInput = new DeviceControlInput(LogicInputEventType.SignalPresent);
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);
            return deviceControlInput;
        }

        private static DeviceControlInput ReadSystemMuteInput(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            // This follows the same pattern as SignalPresent and differs only in the event type
            // passed to the constructor.
            var deviceControlInput = new DeviceControlInput(LogicInputEventType.SystemMute);
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);
            return deviceControlInput;
        }

        private static DeviceControlInput ReadEmergencyPageCodeAllZonesInput(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            var deviceControlInput = new DeviceControlInput(LogicInputEventType.EmergencyPageCodeAllZones);
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);
            return deviceControlInput;
        }

        /// <summary>
        /// Only the first ControlHandleControlInput row is used. If there is none, ForeignKey and
        /// ControlHandle keep their defaults.
        /// </summary>
        private static DeviceControlInput ReadControlHandle(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            // The handle starts as null and stays null when no ControlHandleControlInput row
            // exists.
            var controlHandleLogicEvent = new ControlHandleLogicEvent(null);
            var deviceControlInput = new DeviceControlInput(LogicInputEventType.ControlHandle, controlHandleLogicEvent);
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);
            using (var controlHandleControlInputDataReader = ControlHandleControlInputDA.GetByDeviceControlInput(deviceControlInput.PrimaryKey))
            {
                if (controlHandleControlInputDataReader.Read())
                {
                    // These are two different keys. PrimaryKey belongs to the detail row and
                    // becomes ForeignKey, while ControlHandleId names the handle that is resolved
                    // through World.
                    int controlHandleId = controlHandleControlInputDataReader.GetInt32(controlHandleControlInputDataReader.GetOrdinal("ControlHandleId"));
                    int primaryKey = controlHandleControlInputDataReader.GetInt32(controlHandleControlInputDataReader.GetOrdinal("PrimaryKey"));
                    deviceControlInput.ForeignKey = primaryKey;
                    // Unlike the zone-state reader, this requires a non-null hardwareDevice.
                    controlHandleLogicEvent.ControlHandle = hardwareDevice.World.FindControlHandleByPrimaryKey(controlHandleId);
                }
            }
            return deviceControlInput;
        }

        /// <summary>
        /// A prerecorded input takes its page code from the PageCodeControlInput table, not the
        /// user page code table.
        /// </summary>
        private static DeviceControlInput ReadPreRecordedPageCode(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            // The page code starts as null and stays null when PageCodeControlInput has no row for
            // this input.
            var pageCodeLogicEvent = new PageCodeLogicEvent(null);
            var deviceControlInput = new DeviceControlInput(LogicInputEventType.PreRecordedPageCode, pageCodeLogicEvent);
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);
            using (var pagCodeControlInputDataReader = PageCodeControlInputDA.GetByDeviceControlInput(deviceControlInput.PrimaryKey))
            {
                // PageCodeId is read with GetInt32 and no null check, so in this table it must be
                // non-null. The user table read by ReadPageCode allows null.
                if (pagCodeControlInputDataReader.Read())
                {
                    int pagId = pagCodeControlInputDataReader.GetInt32(pagCodeControlInputDataReader.GetOrdinal("PageCodeId"));
                    int primaryKey = pagCodeControlInputDataReader.GetInt32(pagCodeControlInputDataReader.GetOrdinal("PrimaryKey"));
                    deviceControlInput.ForeignKey = primaryKey;
                    // Once a row exists, World is dereferenced here, so hardwareDevice must be
                    // non-null on this path.
                    pageCodeLogicEvent.PageCode = hardwareDevice.World.FindPageCodeByPrimaryKey(pagId);
                }
            }
            return deviceControlInput;
        }

        /// <summary>
        /// A null PageCodeId stands for a user-chosen page. It gets a placeholder page code with
        /// PageNo 0 rather than a lookup.
        /// </summary>
        private static DeviceControlInput ReadPageCode(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            var pageCodeLogicEvent = new PageCodeLogicEvent(null);
            var deviceControlInput = new DeviceControlInput(LogicInputEventType.PageCode, pageCodeLogicEvent);
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);
            // Rows come from PageCodeUserControlInputDA, while ReadPreRecordedPageCode fills the
            // same event class from PageCodeControlInputDA.
            using (var pagCodeControlInputDataReader = PageCodeUserControlInputDA.GetByDeviceControlInput(deviceControlInput.PrimaryKey))
            {
                if (pagCodeControlInputDataReader.Read())
                {
                    // ForeignKey is set before the null check, so it holds the detail row's key in
                    // the placeholder case too.
                    int primaryKey = pagCodeControlInputDataReader.GetInt32(pagCodeControlInputDataReader.GetOrdinal("PrimaryKey"));
                    deviceControlInput.ForeignKey = primaryKey;
                    if (!pagCodeControlInputDataReader.IsDBNull(pagCodeControlInputDataReader.GetOrdinal("PageCodeId")))
                    {
                        int pagId = pagCodeControlInputDataReader.GetInt32(pagCodeControlInputDataReader.GetOrdinal("PageCodeId"));
                        pageCodeLogicEvent.PageCode = hardwareDevice.World.FindPageCodeByPrimaryKey(pagId);
                    }
                    else
                    {
                        // A new placeholder is created on every call, so two user page inputs
                        // never share one PageCode object. This branch makes no World call and
                        // therefore works even when hardwareDevice is null.
                        pageCodeLogicEvent.PageCode = new PageCode {PageNo = 0, Name = Resources.IdUser };
                    }
                }
            }
            return deviceControlInput;
        }

        /// <summary>
        /// A null EmergencyCodeId gets a placeholder emergency page code with PageNo 0 named as the
        /// user entry.
        /// </summary>
        private static DeviceControlInput ReadEmergencyPageCode(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            var emergencyPageCodeLogicEvent = new EmergencyPageCodeLogicEvent(null);
            var deviceControlInput = new DeviceControlInput(LogicInputEventType.EmergencyPageCode, emergencyPageCodeLogicEvent);
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);
            // The key is the input's PrimaryKey, just as for the page code readers, but the id
            // column here is EmergencyCodeId.
            using (var pagCodeControlInputDataReader = EmergencyPageCodeControlInputDA.GetByDeviceControlInput(deviceControlInput.PrimaryKey))
            {
                if (pagCodeControlInputDataReader.Read())
                {
                    int primaryKey = pagCodeControlInputDataReader.GetInt32(pagCodeControlInputDataReader.GetOrdinal("PrimaryKey"));
                    deviceControlInput.ForeignKey = primaryKey;
                    // The null rule matches ReadPageCode, but the id is resolved with
                    // FindEmergencyPageCodeByPrimaryKey into an EmergencyPageCode.
                    if (!pagCodeControlInputDataReader.IsDBNull(pagCodeControlInputDataReader.GetOrdinal("EmergencyCodeId")))
                    {
                        int pagId = pagCodeControlInputDataReader.GetInt32(pagCodeControlInputDataReader.GetOrdinal("EmergencyCodeId"));
                        emergencyPageCodeLogicEvent.EmergencyPageCode = hardwareDevice.World.FindEmergencyPageCodeByPrimaryKey(pagId);
                    }
                    else
                    {
                        // This is built like the user page code placeholder, so both kinds of user
                        // page show PageNo 0 and the same resource name.
                        emergencyPageCodeLogicEvent.EmergencyPageCode = new EmergencyPageCode {PageNo = 0, Name = Resources.IdUser };
                    }
                }
            }
            return deviceControlInput;
        }

        private static DeviceControlInput ReadCancelRepeatingPageInput(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            // There is no detail table for this kind, so the event type given to the constructor
            // is the only thing that sets it apart.
            var deviceControlInput = new DeviceControlInput(LogicInputEventType.CancelRepeatingPage);
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);
            return deviceControlInput;
        }

        /// <summary>
        /// The audio channel is always looked up as Analog, and the result is cast to
        /// DeviceAudioInputChannel. A lookup that returns another channel type throws
        /// InvalidCastException.
        /// </summary>
        private static DeviceControlInput ReadUserInput(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            // Every event setting below is assigned only when a UserInputDeviceControlInput row
            // exists; otherwise the event is returned as constructed.
            var userInputLogicEvent = new UserInputLogicEvent(null);
            var deviceControlInput = new DeviceControlInput(LogicInputEventType.UserInput, userInputLogicEvent);
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);
            using (var userInputDeviceControlInputDataReader = UserInputDeviceControlInputDA.GetByDeviceControlInput(deviceControlInput.PrimaryKey))
            {
                if (userInputDeviceControlInputDataReader.Read())
                {
                    int primaryKey = userInputDeviceControlInputDataReader.GetInt32(userInputDeviceControlInputDataReader.GetOrdinal("PrimaryKey"));
                    deviceControlInput.ForeignKey = primaryKey;
                    // AudioInputChannelId is read as a non-null int and then passed to World with
                    // the fixed Analog type.
                    int audioInputChannelId = userInputDeviceControlInputDataReader.GetInt32(userInputDeviceControlInputDataReader.GetOrdinal("AudioInputChannelId"));
                    // Convert.ToByte throws OverflowException for a PriorityId outside 0 to 255.
                    userInputLogicEvent.PagingPriority = Convert.ToByte(userInputDeviceControlInputDataReader.GetInt32(userInputDeviceControlInputDataReader.GetOrdinal("PriorityId")));
                    // BGMMode is cast to BackGroundMode without a range check, so an undefined
                    // number is kept as it is.
                    userInputLogicEvent.BackGroundMode = (BackGroundMode) userInputDeviceControlInputDataReader.GetInt32(userInputDeviceControlInputDataReader.GetOrdinal("BGMMode"));
                    userInputLogicEvent.InputChannel = (DeviceAudioInputChannel) hardwareDevice.World.FindAudioInputChannelByPrimaryKey(InputChannelSourceTypes.Analog, audioInputChannelId);
                    // A null SignageText is stored as null, not as an empty string. SignageEnabled
                    // is read on its own, so text can be present while signage is disabled.
                    if (!userInputDeviceControlInputDataReader.IsDBNull(userInputDeviceControlInputDataReader.GetOrdinal("SignageText")))
                    {
                        userInputLogicEvent.SignageText = userInputDeviceControlInputDataReader.GetString(userInputDeviceControlInputDataReader.GetOrdinal("SignageText"));
                    }
                    else
                    {
                        userInputLogicEvent.SignageText = null;
                    }
                    userInputLogicEvent.SignageEnabled = userInputDeviceControlInputDataReader.GetBoolean(userInputDeviceControlInputDataReader.GetOrdinal("SignageEnabled"));

                    // Zones are keyed by the ForeignKey that was just set from this row's
                    // PrimaryKey, so that assignment must come first.
                    using (var userReader = UserInputControlInputZonesDA.GetByUserInputControlInput(deviceControlInput.ForeignKey))
                    {
                        // The list is created before any zone rows are read, so a found detail row
                        // always leaves Zones non-null, even when it has no zones.
                        userInputLogicEvent.Zones = new SortedZoneList();
                        while (userReader.Read())
                        {
                            int zoneID = userReader.GetInt32(userReader.GetOrdinal("ZoneId"));
                            // This goes through deviceControlInput.HardwareDevice, which
                            // ReadControlInput set to the same hardwareDevice argument.
                            Zone zon = deviceControlInput.HardwareDevice.World.FindZoneByPrimaryKey(zoneID);
                            // Zone ids that World cannot resolve are dropped without notice, as in
                            // the zone-state reader.
                            if (zon != null)
                            {
                                userInputLogicEvent.Zones.Add(zon);
                            }
                        }
                    }
                }
            }
            return deviceControlInput;
        }

        private static DeviceControlInput ReadEmergencyZoneReset(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            var emergencyZoneResetLogicEvent = new EmergencyZoneResetLogicEvent(null);
            var deviceControlInput = new DeviceControlInput(LogicInputEventType.EmergencyZoneReset, emergencyZoneResetLogicEvent);
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);
            // Only the first detail row is used. It supplies ForeignKey and the emergency zone id.
            using (var emergencyZoneResetControlInputDataReader = EmergencyZoneResetControlInputDA.GetByDeviceControlInput(deviceControlInput.PrimaryKey))
            {
                if (emergencyZoneResetControlInputDataReader.Read())
                {
                    int primaryKey = emergencyZoneResetControlInputDataReader.GetInt32(emergencyZoneResetControlInputDataReader.GetOrdinal("PrimaryKey"));
                    deviceControlInput.ForeignKey = primaryKey;
                    int emergencyZoneId = emergencyZoneResetControlInputDataReader.GetInt32(emergencyZoneResetControlInputDataReader.GetOrdinal("EmergencyZoneId"));
                    // The zone is stored as World returns it, with no null check.
                    emergencyZoneResetLogicEvent.EmergencyZone = hardwareDevice.World.FindEmergencyZoneByPrimaryKey(emergencyZoneId);
                }
            }
            return deviceControlInput;
        }

        private static DeviceControlInput ReadEmergencyZoneAlarm(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            // The zone and the message are passed as null and are assigned only when a detail row
            // exists.
            var emergencyZoneAlarmLogicEvent = new EmergencyZoneAlarmLogicEvent(null, null);
            var deviceControlInput = new DeviceControlInput(LogicInputEventType.EmergencyZoneAlarm, emergencyZoneAlarmLogicEvent);
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);
            using (var emergencyZoneAlarmControlInputDataReader = EmergencyZoneAlarmControlInputDA.GetByDeviceControlInput(deviceControlInput.PrimaryKey))
            {
                if (emergencyZoneAlarmControlInputDataReader.Read())
                {
                    int primaryKey = emergencyZoneAlarmControlInputDataReader.GetInt32(emergencyZoneAlarmControlInputDataReader.GetOrdinal("PrimaryKey"));
                    deviceControlInput.ForeignKey = primaryKey;
                    int emergencyZoneId = emergencyZoneAlarmControlInputDataReader.GetInt32(emergencyZoneAlarmControlInputDataReader.GetOrdinal("EmergencyZoneId"));
                    // Once a row exists, World is dereferenced, so hardwareDevice must be non-null
                    // on this path.
                    emergencyZoneAlarmLogicEvent.EmergencyZone = hardwareDevice.World.FindEmergencyZoneByPrimaryKey(emergencyZoneId);

                    // A null EmergencyMessageId falls back to World's mute message, so the alarm
                    // always gets a message object.
                    if (!emergencyZoneAlarmControlInputDataReader.IsDBNull(emergencyZoneAlarmControlInputDataReader.GetOrdinal("EmergencyMessageId")))
                    {
                        int emergencyMessageId = emergencyZoneAlarmControlInputDataReader.GetInt32(emergencyZoneAlarmControlInputDataReader.GetOrdinal("EmergencyMessageId"));
                        // A message id that is present is resolved through World and stored as
                        // returned, with no fallback when the lookup finds nothing.
                        emergencyZoneAlarmLogicEvent.EmergencyMessage = hardwareDevice.World.FindEmergencyMessageByPrimaryKey(emergencyMessageId);
                    }
                    else
                    {
                        emergencyZoneAlarmLogicEvent.EmergencyMessage = hardwareDevice.World.EmergencyMessages.MuteMessage;
                    }
                }
            }
            return deviceControlInput;
        }

        /// <summary>
        /// The event starts as EmergencyFaultTypes.None and stays so when no
        /// EmergencyFaultControlInput row exists.
        /// </summary>
        private static DeviceControlInput ReadEmergencyFault(SqlCeDataReader deviceReader, HardwareDevice hardwareDevice)
        {
            var emergencyFaultLogicEvent = new EmergencyFaultLogicEvent(EmergencyFaultTypes.None);
            var deviceControlInput = new DeviceControlInput(LogicInputEventType.EmergencyFault, emergencyFaultLogicEvent);
            ReadControlInput(deviceReader, hardwareDevice, deviceControlInput);
            // Only one detail row is read. This reader makes no World lookup, so a null
            // hardwareDevice is accepted here.
            using (var emergencyFaultControlInputDataReader = EmergencyFaultControlInputDA.GetByDeviceControlInput(deviceControlInput.PrimaryKey))
            {
                if (emergencyFaultControlInputDataReader.Read())
                {
                    int primaryKey = emergencyFaultControlInputDataReader.GetInt32(emergencyFaultControlInputDataReader.GetOrdinal("PrimaryKey"));
                    deviceControlInput.ForeignKey = primaryKey;
                    // The stored int is cast straight to the enum, so values outside it are kept
                    // without a check.
                    emergencyFaultLogicEvent.FaultType = (EmergencyFaultTypes) emergencyFaultControlInputDataReader.GetInt32(emergencyFaultControlInputDataReader.GetOrdinal("EmergencyFault"));
                }
            }
            return deviceControlInput;
        }
        #endregion
    }
}
