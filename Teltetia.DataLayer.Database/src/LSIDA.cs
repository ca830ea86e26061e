/*
 * Saves and loads the LSI objects of a World using the WD16 table and its child tables. Save
 * inserts each LSI row first and stores the returned key on the LSI. It then writes the children
 * that are keyed on it: emergency zones, the option module with any IM16 inputs, connection names,
 * virtual inputs and indicator mappings. Fill reads the world's WD16 rows back and rebuilds each
 * LSI with its option module, connection names and indicator assignments, resolving stored keys
 * through lookups on the world. List and Insert are the SQL-level helpers, and List hands its open
 * reader to the caller to dispose.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Contains methods for saving/retrieving WD16 records
    /// </summary>
    static class LSIDA
    {
        /// <summary>
        /// Only inserts rows and never updates or deletes them, so each call writes a fresh set of
        /// records for every LSI in world; world.PrimaryKey must already hold the world's key,
        /// because each WD16 row is stored under it.
        /// </summary>
        public static void Save(World world)
        {
            foreach (var lsi in world.LSIs)
            {
                // The key from Insert has to be on the LSI before any child row is written, since
                // every later call in this loop keys its rows on lsi.PrimaryKey.
                lsi.PrimaryKey = LSIDA.Insert(lsi, world.PrimaryKey);
                // Save the device emergency zones assigned to the Zones input
                DeviceEmergencyZoneDA.Save(lsi);
                // Save option module
                if (lsi.OptionModule != null)
                {
                    // The option-module row stores just the LSI key and the module type; its
                    // returned key goes onto the module so the IM16 input rows below can point at
                    // it.
                    lsi.OptionModule.PrimaryKey = LSIOptionModuleDA.Insert(lsi.PrimaryKey, (int)lsi.OptionModule.OptionModuleType);
                    // Only an IM16 module gets further rows; any other module type saves just its
                    // type row, and Fill rebuilds only the IM16 case.
                    if (lsi.OptionModule is IM16)
                    {
                        var im16 = lsi.OptionModule as IM16;
                        foreach (var input in im16.Inputs)
                        {
                            // A missing zone or message is passed as key 0 rather than null.
                            input.PrimaryKey = IM16InputDA.Insert(im16.PrimaryKey, input.Channel, input.Name, input.Description, (int)input.Function, (int)input.Type, (int)input.LogicLevel, (Int16)input.ActiveState, (input.EmergencyZone != null ? input.EmergencyZone.PrimaryKey : 0), (input.EmergencyMessage != null ? input.EmergencyMessage.PrimaryKey : 0), input.AllSystemEmergencyZones);
                        }
                    }
                }
                // Insert a record for each connection name
                int i = 1;
                // Each connection name is given a 1-based position, so names "A" and "B" are
                // written with 1 and 2; Fill adds names in the order the reader returns them and
                // does not read this position back.
                foreach (var connectionName in lsi.ConnectionNames)
                {
                    LSIConnectionNamesDA.Insert(lsi.PrimaryKey, i++, connectionName);
                }
                // Save the LSI virtual inputs
                LSIVirtualInputDA.Save(lsi);

                // Save the LSI 16e indicator assignments
                foreach (var indicator in lsi.LSI16eIndicatorAssignments)
                {
                    // One mapping row is written per assigned device, each carrying its
                    // indicator's channel; an indicator with no assigned devices produces no rows,
                    // so Fill cannot recreate it.
                    foreach (var indicatedDevice in indicator.AssignedDevices)
                    {
                        // The device is stored as its type plus its own key, the pair Fill later
                        // passes to FindHardwareDeviceByPrimaryKey.
                        LSI16eIndicatorMappingDA.Insert(lsi.PrimaryKey, indicator.IndicatorChannel, indicatedDevice.Order, (int)indicatedDevice.Device.DeviceType, indicatedDevice.Device.PrimaryKey);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one LSI per WD16 row of world and appends it to world.LSIs; paging stations,
        /// emergency zones, messages and hardware devices are resolved through world's Find
        /// methods, so the results depend on what world already holds when this runs.
        /// </summary>
        public static void Fill(World world)
        {
            // The using block disposes the reader List returns; the nested readers below are
            // opened while this one still sits on the current row.
            using (SqlCeDataReader reader = LSIDA.List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    LSI lsi = new LSI();
                    // World is set before the child readers run.
                    lsi.World = world;
                    lsi.Description = reader.GetString(reader.GetOrdinal("Description"));
                    lsi.Name = reader.GetString(reader.GetOrdinal("Name"));
                    lsi.Id = reader.GetByte(reader.GetOrdinal("Id"));
                    // WD16Id is the row's identity and becomes the key every child query below
                    // uses.
                    lsi.PrimaryKey = reader.GetInt32(reader.GetOrdinal("WD16Id"));
                    // Insert stores the address fields as strings from ToString, and they are
                    // parsed back here.
                    lsi.SetIpAddressFromString(reader.GetString(reader.GetOrdinal("IPAddress")));
                    lsi.SetSubnetMaskFromString(reader.GetString(reader.GetOrdinal("Netmask")));
                    lsi.SetDefaultGatewayFromString(reader.GetString(reader.GetOrdinal("DefaultGateway")));
                    // A NULL column means no adjacent station; Insert writes NULL whenever the
                    // station is missing or its key is 0.
                    lsi.AdjacentEmergencyPagingStation = !reader.IsDBNull(reader.GetOrdinal("AdjacentEmergencyPagingStation")) ? world.FindPagingStationByPrimaryKey(reader.GetInt32(reader.GetOrdinal("AdjacentEmergencyPagingStation"))) : null;
                    lsi.UserName = reader.GetString(reader.GetOrdinal("UserName"));
                    lsi.Password = reader.GetString(reader.GetOrdinal("Password"));
                    lsi.RS232Enabled = reader.GetBoolean(reader.GetOrdinal("RS232Enabled"));
                    lsi.RS232IsLocal = reader.GetBoolean(reader.GetOrdinal("RS232IsLocal"));
                    lsi.TCPEnabled = reader.GetBoolean(reader.GetOrdinal("TCPEnabled"));
                    // Column and property names differ here: VTPSystemFaultReset holds
                    // EnableRemoteSystemFaultReset and IsEmergencyDevice holds IsAnEVariant,
                    // matching the parameters Insert binds.
                    lsi.EnableRemoteSystemFaultReset = reader.GetBoolean(reader.GetOrdinal("VTPSystemFaultReset"));
                    lsi.IsAnEVariant = reader.GetBoolean(reader.GetOrdinal("IsEmergencyDevice"));
                    lsi.EnablePoE1FaultAlarm = reader.GetBoolean(reader.GetOrdinal("PoE1FaultAlarm"));
                    lsi.EnablePoE2FaultAlarm = reader.GetBoolean(reader.GetOrdinal("PoE2FaultAlarm"));
                    lsi.IsMaster = reader.GetBoolean(reader.GetOrdinal("IsMaster"));
                    lsi.EnableSystemFaultReset = reader.GetBoolean(reader.GetOrdinal("EnableSystemFaultReset"));
                    // Fill the option module
                    using (SqlCeDataReader optionModuleReader = LSIOptionModuleDA.List(lsi.PrimaryKey))
                    {
                        // Only the first option-module row is read; any further rows for this LSI
                        // are ignored.
                        if (optionModuleReader.Read())
                        {
                            int optionModulePrimaryKey = optionModuleReader.GetInt32(optionModuleReader.GetOrdinal("OptionModuleId"));
                            var optionModuleType = (LSIOptionModuleType)optionModuleReader.GetInt32(optionModuleReader.GetOrdinal("OptionModuleType"));
                            // Only IM16 is rebuilt; for any other type the default branch leaves
                            // lsi.OptionModule as the new LSI had it.
                            switch (optionModuleType)
                            {
                                case LSIOptionModuleType.IM16:
                                    IM16 im16 = new IM16();
                                    im16.PrimaryKey = optionModulePrimaryKey;
                                    im16.OptionModuleType = optionModuleType;
                                    using (var inputReader = IM16InputDA.List(optionModulePrimaryKey))
                                    {
                                        // Rows are matched to Inputs by position, not by Channel:
                                        // the first row read fills Inputs[0], the second
                                        // Inputs[1], and so on, so the order the reader returns
                                        // decides which input receives which row.
                                        int i = 0;
                                        while (inputReader.Read())
                                        {
                                            // The inputs are already added to the collection in the IM16 object
                                            LSIInput input = im16.Inputs[i];
                                            input.OptionModule = im16;
                                            input.InputType = LSIInputType.IM16;
                                            input.PrimaryKey = inputReader.GetInt32(inputReader.GetOrdinal("IM16InputId"));
                                            input.Channel = inputReader.GetInt32(inputReader.GetOrdinal("Channel"));
                                            input.Name = !inputReader.IsDBNull(inputReader.GetOrdinal("Name")) ? inputReader.GetString(inputReader.GetOrdinal("Name")) : null;
                                            input.Description = !inputReader.IsDBNull(inputReader.GetOrdinal("Description")) ? inputReader.GetString(inputReader.GetOrdinal("Description")) : null;
                                            input.Function = (LSIInputFunctions)inputReader.GetInt32(inputReader.GetOrdinal("Function"));
                                            // The integer column is narrowed to byte before the
                                            // enum conversion, the same way as LogicLevel below.
                                            input.Type = (EmergencyFaultTypes)(byte)inputReader.GetInt32(inputReader.GetOrdinal("Type"));
                                            input.LogicLevel = (DigitalControlInputThresholdLevels)(byte)inputReader.GetInt32(inputReader.GetOrdinal("LogicLevel"));
                                            input.ActiveState = (LSIInputActiveLogicStates)inputReader.GetInt16(inputReader.GetOrdinal("ActiveState"));
                                            input.EmergencyZone = !inputReader.IsDBNull(inputReader.GetOrdinal("Zone")) ? world.FindEmergencyZoneByPrimaryKey(inputReader.GetInt32(inputReader.GetOrdinal("Zone"))) : null;
                                            input.AllSystemEmergencyZones = inputReader.GetBoolean(inputReader.GetOrdinal("UseAllSystemEmergencyZones"));
                                            // The mute message is the default and is replaced only
                                            // when Message is not NULL, so a NULL column reads
                                            // back as MuteMessage, never as null.
                                            input.EmergencyMessage = world.EmergencyMessages.MuteMessage;
                                            int ordinal = inputReader.GetOrdinal("Message");
                                            if (!inputReader.IsDBNull(ordinal))
                                            {
                                                input.EmergencyMessage = world.FindEmergencyMessageByPrimaryKey(inputReader.GetInt32(ordinal));
                                            }
                                            i++;
                                        }
                                    }
                                    // The module is attached to the LSI only after all of its
                                    // inputs are filled.
                                    lsi.OptionModule = im16;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    // Fill connection names
                    using (SqlCeDataReader connectionNameReader = LSIConnectionNamesDA.List(lsi.PrimaryKey))
                    {
                        while (connectionNameReader.Read())
                        {
                            // A NULL name is kept as a null entry, so the list has one entry per
                            // row.
                            lsi.ConnectionNames.Add(connectionNameReader.IsDBNull(connectionNameReader.GetOrdinal("Name")) ? null : connectionNameReader.GetString(connectionNameReader.GetOrdinal("Name")));
                        }
                    }

                    // Fill LSI 16e indicator assignments
                    using (SqlCeDataReader indicatorReader = LSI16eIndicatorMappingDA.List(lsi.PrimaryKey))
                    {
                        while (indicatorReader.Read())
                        {
                            byte indicatorChannel = indicatorReader.GetByte(indicatorReader.GetOrdinal("IndicatorChannel"));
                            byte order = indicatorReader.GetByte(indicatorReader.GetOrdinal("Order"));
                            DeviceType deviceType = (DeviceType)(byte)indicatorReader.GetInt32(indicatorReader.GetOrdinal("DeviceTypeId"));
                            int deviceKey = indicatorReader.GetInt32(indicatorReader.GetOrdinal("DeviceKeyId"));
                            HardwareDevice device = world.FindHardwareDeviceByPrimaryKey(deviceType, deviceKey);

                            // Rows are grouped by IndicatorChannel: each row finds or creates the
                            // assignment for its channel and adds one device to it. Rows (channel
                            // 2, order 1), (2, 2) and (5, 1) give two assignments: channel 2 with
                            // two devices and channel 5 with one.
                            LSI16eIndicatorAssignment assignment = null;
                            // First check if there is a matching assignment for the indicator channel
                            foreach (var indicator in lsi.LSI16eIndicatorAssignments)
                            {
                                if (indicator.IndicatorChannel == indicatorChannel)
                                {
                                    assignment = indicator;
                                    break;
                                }
                            }

                            // If there was no existing indicator, create a new one
                            if (assignment == null)
                            {
                                assignment = new LSI16eIndicatorAssignment(lsi, indicatorChannel);
                                lsi.LSI16eIndicatorAssignments.Add(assignment);
                            }
                            // Add the assigned device to the indicator
                            assignment.AssignedDevices.Add(new DeviceIndicatedByAnLSI16eIndicator(order, device as GPIO1));
                        }
                    }
                    // The LSI joins the world only after all of its children are filled.
                    world.LSIs.Add(lsi);
                }
            }
        }

        /// <summary>
        /// Inserts one WD16 row for lsi under worldId and returns the key from ExecuteInsert. A
        /// SqlCeException is logged and rethrown, so the caller sees the failure and gets no key;
        /// other exception types pass through without being logged here.
        /// </summary>
        public static int Insert(LSI lsi, int worldId)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = "INSERT INTO [WD16]([WorldId],[Id],[Name],[Description],[IPAddress],[Netmask],[DefaultGateway],[HasLocalUPS],[AdjacentEmergencyPagingStation],[UserName],[Password],[RS232Enabled],[RS232IsLocal],[TCPEnabled],[VTPSystemFaultReset],[IsEmergencyDevice],[PoE1FaultAlarm],[PoE2FaultAlarm],[IsMaster],[EnableSystemFaultReset])VALUES (@WorldId,@Id,@Name,@Description,@IPAddress,@Netmask,@DefaultGateway,@HasLocalUPS,@AdjacentEmergencyPagingStation,@UserName,@Password,@rs232Enabled,@rs232IsLocal,@tcpEnabled,@vtpSystemFaultReset,@emergencyDevice,@PoE1FaultAlarm,@PoE2FaultAlarm,@IsMaster,@EnableSystemFaultReset)";
                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    command.Parameters.AddWithValue("@Id", lsi.Id);
                    command.Parameters.AddWithValue("@Name", lsi.Name);
                    command.Parameters.AddWithValue("@Description", lsi.Description);
                    command.Parameters.AddWithValue("@IPAddress", lsi.IpAddress.ToString());
                    command.Parameters.AddWithValue("@Netmask", lsi.SubnetMask.ToString());
                    command.Parameters.AddWithValue("@DefaultGateway", lsi.DefaultGateway.ToString());
                    // HasLocalUPS is always written as false, and Fill does not read it back.
                    command.Parameters.AddWithValue("@HasLocalUPS", false);
                    // A missing station and a station with key 0 are both written as NULL, which
                    // Fill reads back as a null station.
                    int pagingStationPrimaryKey = lsi.AdjacentEmergencyPagingStation != null ? lsi.AdjacentEmergencyPagingStation.PrimaryKey : 0;
                    if (pagingStationPrimaryKey == 0)
                    {
                        command.Parameters.AddWithValue("@AdjacentEmergencyPagingStation", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@AdjacentEmergencyPagingStation", pagingStationPrimaryKey);
                    }
                    command.Parameters.AddWithValue("@UserName", lsi.UserName);
                    command.Parameters.AddWithValue("@Password", lsi.Password);
                    command.Parameters.AddWithValue("@rs232Enabled", lsi.RS232Enabled);
                    command.Parameters.AddWithValue("@rs232IsLocal", lsi.RS232IsLocal);
                    command.Parameters.AddWithValue("@tcpEnabled", lsi.TCPEnabled);
                    command.Parameters.AddWithValue("@vtpSystemFaultReset", lsi.EnableRemoteSystemFaultReset);
                    command.Parameters.AddWithValue("@emergencyDevice", lsi.IsAnEVariant);
                    command.Parameters.AddWithValue("@PoE1FaultAlarm", lsi.EnablePoE1FaultAlarm);
                    command.Parameters.AddWithValue("@PoE2FaultAlarm", lsi.EnablePoE2FaultAlarm);
                    command.Parameters.AddWithValue("@IsMaster", lsi.IsMaster);
                    command.Parameters.AddWithValue("@EnableSystemFaultReset", lsi.EnableSystemFaultReset);

                    primaryKey = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return primaryKey;
        }

        /// <summary>
        /// Returns an open reader over every WD16 row whose WorldId equals worldId. The command is
        /// disposed on leaving the using block, but the reader belongs to the caller, who must
        /// dispose it, as Fill does with using.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");
                // Fill looks up columns by name, so renaming or dropping one here makes GetOrdinal
                // throw in Fill.
                string sql = "SELECT [WD16Id],[WorldId],[Id],[Name],[Description],[IPAddress],[Netmask],[DefaultGateway],[HasLocalUPS],[AdjacentEmergencyPagingStation],[UserName],[Password],[RS232Enabled],[RS232IsLocal],[TCPEnabled],[VTPSystemFaultReset],[IsEmergencyDevice],[PoE1FaultAlarm],[PoE2FaultAlarm],[IsMaster],[EnableSystemFaultReset] FROM [WD16] WHERE WorldId=@WorldId";

                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@WorldId", worldId);

                    dataReader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return dataReader;
        }
    }
}
