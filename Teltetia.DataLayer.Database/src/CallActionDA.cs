/*
 * Saves and reloads the call actions of each VoIP1 and POTS1 device in a world, one CallAction row
 * per action, keyed by device type, device key and line number. Save walks every line of a device,
 * inserts each action and writes the returned key back onto it. Fill queries each line by the same
 * three keys and rebuilds the actions, resolving the stored control input key against the device's
 * own control inputs. A control input key of zero is written as NULL, and NULL reads back as no
 * control input. Both Insert and List log a SqlCeException and then rethrow it.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// All members are static and share no state; each call gets its database through
    /// DatabaseFactory.
    /// </summary>
    internal static class CallActionDA
    {
        /// <summary>
        /// Save data to persistent location.
        /// </summary>
        /// <param name="world">
        /// The world data that you want to save.
        /// </param>
        public static void Save(World world)
        {
            // Only VoIP1 and POTS1 devices are saved; Fill reads back the same two collections.
            foreach (VoIP1 voip1 in world.VoIP1s)
            {
                Save(voip1);
            }

            foreach (POTS1 pots1 in world.POTS1s)
            {
                Save(pots1);
            }
        }

        /// <summary>
        /// Every call inserts new rows; nothing here updates or deletes rows already stored for the
        /// line.
        /// </summary>
        private static void Save(TelcoDevice device)
        {
            foreach (TelcoLine line in device.Lines)
            {
                foreach (CallAction callAction in line.CallActions)
                {
                    // A missing control input is passed as key 0, which Insert turns into NULL.
                    // The enum values are cast to byte to fit the table columns. The action's
                    // PrimaryKey is then overwritten with the newly generated key.
                    callAction.PrimaryKey = Insert(device.DeviceType, device.PrimaryKey, line.LineNumber, callAction.ControlInput == null ? 0 : callAction.ControlInput.PrimaryKey, callAction.ActionId, (byte)callAction.Action,
                        callAction.IsPageNowPromptEnabled, callAction.IsPageEndingPromptEnabled, callAction.IsPageRecordedPromptEnabled, callAction.IsTransmitPageAfterHangUp, (byte)callAction.RepeatingPageAction);
                }   
            }
        }

        /// <summary>
        /// Insert a new entry into the database based on the passed parameters
        /// </summary>
        /// <returns>
        /// The primary key of the data that has just been saved.
        /// </returns>
        public static int Insert(DeviceType deviceTypeId, int deviceKeyId, byte lineNumber, int deviceControlInputId, int actionId, byte action, 
            bool pageNowPrompt, bool pageEndingPrompt, bool pageRecordedPrompt, bool transmitWhenHangUp, byte repeatingPageAction)
        {
            int newPrimaryKey = 0;

            try
            {
                // Get a new instance of our database object
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Put together all the database command string
                const string sql = @"INSERT INTO [CallAction](" +
                                   @"[DeviceTypeId]," +
                                   @"[DeviceKeyId]," +
                                   @"[LineNumber]," +
                                   @"[DeviceControlInputId]," +
                                   @"[ActionId]," +
                                   @"[Action]," +
                                   @"[PageNowPrompt]," +
                                   @"[PageEndingPrompt]," +
                                   @"[PageRecordedPrompt]," +
                                   @"[TransmitWhenHangUp]," +
                                   @"[RepeatingPageAction])" +
                                   @"VALUES (" +
                                   @"@DeviceTypeId," +
                                   @"@DeviceKeyId," +
                                   @"@LineNumber," +
                                   @"@DeviceControlInputId," +
                                   @"@ActionId," +
                                   @"@Action," +
                                   @"@PageNowPrompt," +
                                   @"@PageEndingPrompt," +
                                   @"@PageRecordedPrompt," +
                                   @"@TransmitWhenHangUp," +
                                   @"@RepeatingPageAction)";

                using (SqlCeCommand cmd = databaseManager.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    cmd.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    cmd.Parameters.AddWithValue("@LineNumber", lineNumber);

                    // Zero is the "no control input" sentinel, so a control input whose own
                    // primary key is 0 would be stored as NULL.
                    if (deviceControlInputId == 0)
                    {
                        cmd.Parameters.AddWithValue("@DeviceControlInputId", System.DBNull.Value);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);
                    }
                    
                    cmd.Parameters.AddWithValue("@ActionId", actionId);
                    cmd.Parameters.AddWithValue("@Action", action);

                    cmd.Parameters.AddWithValue("@PageNowPrompt", pageNowPrompt);
                    cmd.Parameters.AddWithValue("@PageEndingPrompt", pageEndingPrompt);
                    cmd.Parameters.AddWithValue("@PageRecordedPrompt", pageRecordedPrompt);
                    cmd.Parameters.AddWithValue("@TransmitWhenHangUp", transmitWhenHangUp);
                    cmd.Parameters.AddWithValue("@RepeatingPageAction", repeatingPageAction);

                    // The value ExecuteInsert returns becomes this method's result.
                    newPrimaryKey = databaseManager.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException sqlex)
            {
                // Only SqlCeException is logged; the bare throw rethrows it with its original
                // stack trace, and other exception types pass through unlogged.
                ExceptionManager.LogException(sqlex);
                throw;
            }

            return newPrimaryKey;
        }

        /// <summary>
        /// Retrieve data from persistent location.
        /// </summary>
        /// <param name="world">
        /// The world data that you want to retrieve.
        /// </param>
        public static void Fill(World world)
        {
            foreach (VoIP1 voip1 in world.VoIP1s)
            {
                Fill(voip1);
            }
            
            foreach (POTS1 pots1 in world.POTS1s)
            {
                Fill(pots1);
            }
        }

        /// <summary>
        /// Retrieve all entries in the database based on the passed parameters
        /// </summary>
        /// <returns>
        /// An instance of <see cref="SqlCeDataReader"/> containing the data.
        /// </returns>
        public static SqlCeDataReader List(DeviceType deviceTypeId, int deviceKeyId, byte lineNumber)
        {
            // The reader is handed back open, so the caller owns it and must dispose it, as Fill
            // does with its using block.
            SqlCeDataReader reader = null;
            
            try
            {
                // Get a new instance of our database object
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Put together all the database command string
                const string sql = @"SELECT " +
                                   @"[PrimaryKey]," +
                                   @"[DeviceTypeId]," +
                                   @"[DeviceKeyId]," +
                                   @"[LineNumber]," +
                                   @"[DeviceControlInputId]," +
                                   @"[ActionId]," +
                                   @"[Action]," +
                                   @"[PageNowPrompt]," +
                                   @"[PageEndingPrompt]," +
                                   @"[PageRecordedPrompt]," +
                                   @"[TransmitWhenHangUp]," +
                                   @"[RepeatingPageAction]" +
                                   @"FROM [CallAction]" +
                                   @"WHERE [DeviceTypeId] = @DeviceTypeId AND [DeviceKeyId] = @DeviceKeyId AND [LineNumber] = @LineNumber";

                using (SqlCeCommand cmd = databaseManager.CreateCommand(sql))
                {
                    // These three filters match the keys under which Save inserts rows, so a line
                    // reads back only its own actions.
                    cmd.Parameters.AddWithValue("@DeviceTypeId", (int)deviceTypeId);
                    cmd.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    cmd.Parameters.AddWithValue("@LineNumber", lineNumber);

                    reader = databaseManager.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException sqlException)
            {
                ExceptionManager.LogException(sqlException);
                throw;
            }

            return reader;
        }

        private static void Fill(TelcoDevice device)
        {
            foreach (TelcoLine line in device.Lines)
            {
                // One query is run per line of the device.
                using (SqlCeDataReader reader = List(device.DeviceType, device.PrimaryKey, line.LineNumber))
                {
                    while (reader.Read())
                    {
                        CallAction callAction = new CallAction();

                        callAction.ActionId = reader.GetInt32(reader.GetOrdinal("ActionId"));
                        // The stored byte is cast straight to the enum without a range check, so
                        // an undefined value is kept as is.
                        callAction.Action = (ControlInputAction) reader.GetByte(reader.GetOrdinal("Action"));

                        callAction.IsPageNowPromptEnabled = reader.GetBoolean(reader.GetOrdinal("PageNowPrompt"));
                        callAction.IsPageEndingPromptEnabled = reader.GetBoolean(reader.GetOrdinal("PageEndingPrompt"));
                        callAction.IsPageRecordedPromptEnabled = reader.GetBoolean(reader.GetOrdinal("PageRecordedPrompt"));
                        callAction.IsTransmitPageAfterHangUp = reader.GetBoolean(reader.GetOrdinal("TransmitWhenHangUp"));
                        callAction.RepeatingPageAction = (RepeatingPageAction)reader.GetByte(reader.GetOrdinal("RepeatingPageAction"));

                        // The control input defaults to null. It stays null when the column is
                        // NULL, and also when no control input of this device has the stored key.
                        callAction.ControlInput = null;
                        if (!reader.IsDBNull(reader.GetOrdinal("DeviceControlInputId")))
                        {
                            int controlInputPrimaryKey = reader.GetInt32(reader.GetOrdinal("DeviceControlInputId"));
                            callAction.ControlInput = FindVirtualControlInputByPrimaryKey(device, controlInputPrimaryKey);
                        }

                        // Rows are appended to the line's existing actions; the list is not
                        // cleared first, so calling Fill twice on the same world adds each action
                        // twice.
                        line.CallActions.Add(callAction);
                    }
                }
            }
        }

        /// <summary>
        /// Linear search over the device's control inputs; returns the first one whose primary key
        /// matches, or null if none does.
        /// </summary>
        private static DeviceControlInput FindVirtualControlInputByPrimaryKey(TelcoDevice device, int controlInputPrimaryKey)
        {
            foreach (DeviceControlInput controlInput in device.ControlInputs)
            {
                if (controlInput.PrimaryKey == controlInputPrimaryKey)
                {
                    return controlInput;
                }
            }

            return null;
        }
    }
}
