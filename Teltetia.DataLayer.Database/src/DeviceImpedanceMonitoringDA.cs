/*
 * Saves and loads the impedance monitoring settings of one audio output channel in the
 * ImpedanceMonitoring table, going through the shared DatabaseManager. Save calls Insert, which
 * binds each setting as a named parameter, packs the seven ScheduleDays flags into one bitmask and
 * gets the new key from ExecuteInsert, which reads it with SELECT @@IDENTITY. Fill calls List,
 * which returns an open reader filtered by device type, device key and channel key, then copies
 * each row onto the channel and unpacks the bitmask. Insert and Fill must agree on storage types:
 * enums as bytes, the start and finish times as int, and the pink noise level as a floating-point
 * value. Insert and List log any SqlCeException and then rethrow it.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Stores the impedance monitoring settings for one audio output channel. ScheduleDays is held
    /// as a bitmask with Monday = 1 up to Sunday = 64.
    /// </summary>
    static class DeviceImpedanceMonitoringDA
    {
        /// <summary>
        /// Inserts a new row every time and stores the new key. It never updates an existing row.
        /// </summary>
        public static void Save(HardwareDevice device, DeviceAudioOutputChannel outputChannel)
        {
            // If Insert throws, PrimaryKey keeps its old value. If ExecuteInsert reports no
            // single-row insert or no identity, PrimaryKey becomes 0.
            outputChannel.ImpedanceMonitoringData.PrimaryKey = Insert(device.PrimaryKey, device.DeviceType, outputChannel);
        }

        /// <summary>
        /// If the channel has no settings object and no row matches, ImpedanceMonitoringData stays
        /// null. Exceptions from List reach the caller.
        /// </summary>
        public static void Fill(HardwareDevice hardwareDevice, DeviceAudioOutputChannel outputChannel)
        {
            // The filter is device type, device key and output channel key. The using block
            // disposes the reader that List returns.
            using (SqlCeDataReader reader = List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey, outputChannel))
            {
                // These bit values must stay identical to the constants in Insert. Otherwise a
                // saved day reads back as a different day: bit i of the byte maps to
                // ScheduleDays[i].
                const byte ScheduleDaysMonday = 1;
                const byte ScheduleDaysTuesday = 2;
                const byte ScheduleDaysWednesday = 4;
                const byte ScheduleDaysThursday = 8;
                const byte ScheduleDaysFriday = 16;
                const byte ScheduleDaysSaturday = 32;
                const byte ScheduleDaysSunday = 64;

                // Each row overwrites every field. Save adds a new row on each call, so several
                // rows can match, and the values of the last row read win. The query has no ORDER
                // BY, so it does not set which row that is.
                while (reader.Read())
                {
                    // The settings object is created only if the channel has none, so if no row
                    // matches, an existing object keeps its values.
                    if (outputChannel.ImpedanceMonitoringData == null)
                        outputChannel.ImpedanceMonitoringData = new ImpedanceMonitoringData();

                    // Taking the key from the row lets the object identify the row it came from.
                    outputChannel.ImpedanceMonitoringData.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));
                    outputChannel.ImpedanceMonitoringData.AdvancedSettings = reader.GetBoolean(reader.GetOrdinal("AdvancedSettings"));
                    outputChannel.ImpedanceMonitoringData.EnableMonitoring = reader.GetBoolean(reader.GetOrdinal("EnableMonitoring"));
                    outputChannel.ImpedanceMonitoringData.EnableAlarms = reader.GetBoolean(reader.GetOrdinal("EnableAlarms"));
                    // Enum values are stored as tinyint, so every enum here must fit in 0–255.
                    outputChannel.ImpedanceMonitoringData.AveragingLengthInSamples = (ImpedanceMonitoringAveragingLength)((int)reader.GetByte(reader.GetOrdinal("AveragingLengthInSamples")));
                    outputChannel.ImpedanceMonitoringData.ScheduleEnable = reader.GetBoolean(reader.GetOrdinal("ScheduleEnable"));
                    outputChannel.ImpedanceMonitoringData.StimulusSource = (ImpedanceMonitoringStimulusSource)((int)reader.GetByte(reader.GetOrdinal("StimulusSource")));
                    outputChannel.ImpedanceMonitoringData.BackgroundEffect = (ImpedanceMonitoringBackgroundEffect)((int)reader.GetByte(reader.GetOrdinal("BackgroundEffect")));
                    // GetDouble requires a double-precision column. Insert writes a float, so
                    // narrowing back to float returns the value that was saved.
                    outputChannel.ImpedanceMonitoringData.SchedulePinkNoiseLevel = (float)(reader.GetDouble(reader.GetOrdinal("SchedulePinkNoiseLevel")));
                    // Example: a stored value of 0x1F (31) sets Monday to Friday true and Saturday
                    // and Sunday false.
                    byte scheduleDays = reader.GetByte(reader.GetOrdinal("ScheduleDays"));
                    // Each flag is a single AND test. With 69 (1 + 4 + 64), indexes 0, 2 and 6
                    // become true and all others false.
                    outputChannel.ImpedanceMonitoringData.ScheduleDays[0] = (scheduleDays & ScheduleDaysMonday) > 0 ? true : false;
                    outputChannel.ImpedanceMonitoringData.ScheduleDays[1] = (scheduleDays & ScheduleDaysTuesday) > 0 ? true : false;
                    outputChannel.ImpedanceMonitoringData.ScheduleDays[2] = (scheduleDays & ScheduleDaysWednesday) > 0 ? true : false;
                    outputChannel.ImpedanceMonitoringData.ScheduleDays[3] = (scheduleDays & ScheduleDaysThursday) > 0 ? true : false;
                    outputChannel.ImpedanceMonitoringData.ScheduleDays[4] = (scheduleDays & ScheduleDaysFriday) > 0 ? true : false;
                    outputChannel.ImpedanceMonitoringData.ScheduleDays[5] = (scheduleDays & ScheduleDaysSaturday) > 0 ? true : false;
                    outputChannel.ImpedanceMonitoringData.ScheduleDays[6] = (scheduleDays & ScheduleDaysSunday) > 0 ? true : false;
                    // Like the other enums, ScheduleOccurrence travels as a byte, matching the
                    // cast in Insert.
                    outputChannel.ImpedanceMonitoringData.ScheduleOccurrence = (ImpedanceMonitoringOccurence)((int)reader.GetByte(reader.GetOrdinal("ScheduleOccurrence")));
                    // Stored as int and cast back to uint. Values above int.MaxValue round-trip
                    // only through wrap-around.
                    outputChannel.ImpedanceMonitoringData.ScheduleStartTime = (uint)reader.GetInt32(reader.GetOrdinal("ScheduleStartTime"));
                    outputChannel.ImpedanceMonitoringData.ScheduleFinishTime = (uint)reader.GetInt32(reader.GetOrdinal("ScheduleFinishTime"));
                    // Insert passes these two without a cast, so the column must still be readable
                    // with GetByte for the values to load.
                    outputChannel.ImpedanceMonitoringData.ScheduleRepeatHours = reader.GetByte(reader.GetOrdinal("ScheduleRepeatHours"));
                    outputChannel.ImpedanceMonitoringData.ScheduleRepeatMinutes = reader.GetByte(reader.GetOrdinal("ScheduleRepeatMinutes"));
                    outputChannel.ImpedanceMonitoringData.AssistedCommissioning = reader.GetBoolean(reader.GetOrdinal("AssistedCommissioning"));
                    outputChannel.ImpedanceMonitoringData.SuspendForHighPriorityAudio = reader.GetBoolean(reader.GetOrdinal("SuspendForHighPriorityAudio"));
                    outputChannel.ImpedanceMonitoringData.ProgramAudioFirst = reader.GetBoolean(reader.GetOrdinal("ProgramAudioFirst"));
                    outputChannel.ImpedanceMonitoringData.SpeakerType = (ImpedanceMonitoringSpeakerTypes)((int)reader.GetByte(reader.GetOrdinal("SpeakerType")));
                    outputChannel.ImpedanceMonitoringData.CommissioningEnable = reader.GetBoolean(reader.GetOrdinal("CommissioningEnable"));
                }
            }
        }

        #region Insert
        /// <summary>
        /// Assumes outputChannel.ImpedanceMonitoringData is non-null. ScheduleDays must have at
        /// least 7 entries, with index 0 for Monday.
        /// </summary>
        public static int Insert(int deviceKeyId, DeviceType deviceTypeId, DeviceAudioOutputChannel outputChannel)
        {
            // Stays 0 unless ExecuteInsert returns an identity.
            int primaryKey = 0;

            // Same bit layout as in Fill. Any change here must be made there too.
            const byte ScheduleDaysMonday = 1;
            const byte ScheduleDaysTuesday = 2;
            const byte ScheduleDaysWednesday = 4;
            const byte ScheduleDaysThursday = 8;
            const byte ScheduleDaysFriday = 16;
            const byte ScheduleDaysSaturday = 32;
            const byte ScheduleDaysSunday = 64;

            // Only SqlCeException is caught and logged. A null ImpedanceMonitoringData or a
            // ScheduleDays shorter than seven entries throws other exceptions, which pass through
            // unlogged.
            try
            {
                // List uses the same connection name, so saved rows and listed rows come from one
                // database.
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Lists 22 columns with 22 matching placeholders. PrimaryKey is left out, so the
                // database generates it and ExecuteInsert reads it back.
                const string sqlCommand =
                    "INSERT INTO [ImpedanceMonitoring] " +
                        "([OutputChannelId]," +
                        "[DeviceKeyId],"+
                        "[DeviceTypeId]," +
                        "[AdvancedSettings]," +
                        "[EnableMonitoring]," +
                        "[EnableAlarms]," +
                        "[AveragingLengthInSamples]," +
                        "[ScheduleEnable]," +
                        "[StimulusSource]," +
                        "[BackgroundEffect]," +
                        "[SchedulePinkNoiseLevel]," +
                        "[ScheduleDays]," +
                        "[ScheduleOccurrence]," +
                        "[ScheduleStartTime]," +
                        "[ScheduleFinishTime]," +
                        "[ScheduleRepeatHours]," +
                        "[ScheduleRepeatMinutes]," +
                        "[SpeakerType]," +
                        "[AssistedCommissioning]," +
                        "[SuspendForHighPriorityAudio]," +
                        "[ProgramAudioFirst]," +
                        "[CommissioningEnable]) " +
                    "VALUES " +
                        "(@OutputChannelId," +
                        "@DeviceKeyId," +
                        "@DeviceTypeId," +
                        "@AdvancedSettings," +
                        "@EnableMonitoring," +
                        "@EnableAlarms," +
                        "@AveragingLengthInSamples," +
                        "@ScheduleEnable," +
                        "@StimulusSource," +
                        "@BackgroundEffect," +
                        "@SchedulePinkNoiseLevel," +
                        "@ScheduleDays," +
                        "@ScheduleOccurrence," +
                        "@ScheduleStartTime," +
                        "@ScheduleFinishTime," +
                        "@ScheduleRepeatHours," +
                        "@ScheduleRepeatMinutes," +
                        "@SpeakerType," +
                        "@AssistedCommissioning," +
                        "@SuspendForHighPriorityAudio," +
                        "@ProgramAudioFirst," +
                        "@CommissioningEnable)";

                // Disposing the command happens only after ExecuteInsert has run both the INSERT
                // and the identity query on it.
                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    // The row is keyed by the channel's own PrimaryKey. List filters on the same
                    // value, so the channel key must be the same when Fill runs, or the row will
                    // not be found.
                    command.Parameters.AddWithValue("@OutputChannelId", outputChannel.PrimaryKey);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    // The enum is passed directly, and AddWithValue infers the parameter type from
                    // the enum's underlying type.
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@AdvancedSettings", outputChannel.ImpedanceMonitoringData.AdvancedSettings);
                    command.Parameters.AddWithValue("@EnableMonitoring", outputChannel.ImpedanceMonitoringData.EnableMonitoring);
                    command.Parameters.AddWithValue("@EnableAlarms", outputChannel.ImpedanceMonitoringData.EnableAlarms);
                    // Casting to byte keeps the stored value the size that Fill reads with
                    // GetByte. The cast is unchecked, so an enum value above 255 would wrap.
                    command.Parameters.AddWithValue("@AveragingLengthInSamples", (byte)outputChannel.ImpedanceMonitoringData.AveragingLengthInSamples);
                    command.Parameters.AddWithValue("@ScheduleEnable", outputChannel.ImpedanceMonitoringData.ScheduleEnable);
                    command.Parameters.AddWithValue("@StimulusSource", (byte)outputChannel.ImpedanceMonitoringData.StimulusSource);
                    command.Parameters.AddWithValue("@BackgroundEffect", (byte)outputChannel.ImpedanceMonitoringData.BackgroundEffect);
                    // Passed as float. Fill reads it back with GetDouble and narrows it again.
                    command.Parameters.AddWithValue("@SchedulePinkNoiseLevel", outputChannel.ImpedanceMonitoringData.SchedulePinkNoiseLevel);
                    command.Parameters.AddWithValue("@SpeakerType", (byte)outputChannel.ImpedanceMonitoringData.SpeakerType);
                    command.Parameters.AddWithValue("@AssistedCommissioning", outputChannel.ImpedanceMonitoringData.AssistedCommissioning);
                    command.Parameters.AddWithValue("@SuspendForHighPriorityAudio", outputChannel.ImpedanceMonitoringData.SuspendForHighPriorityAudio);
                    command.Parameters.AddWithValue("@ProgramAudioFirst", outputChannel.ImpedanceMonitoringData.ProgramAudioFirst);
                    command.Parameters.AddWithValue("@CommissioningEnable", outputChannel.ImpedanceMonitoringData.CommissioningEnable);

                    // Built as an int from the bits. Monday, Wednesday and Sunday gives 1 + 4 + 64
                    // = 69. The highest possible value is 127.
                    int scheduleDays = 0;

                    // Only indexes 0 to 6 are read. Any further entries are ignored.
                    if (outputChannel.ImpedanceMonitoringData.ScheduleDays[0])
                        scheduleDays |= ScheduleDaysMonday;
                    if (outputChannel.ImpedanceMonitoringData.ScheduleDays[1])
                        scheduleDays |= ScheduleDaysTuesday;
                    if (outputChannel.ImpedanceMonitoringData.ScheduleDays[2])
                        scheduleDays |= ScheduleDaysWednesday;
                    if (outputChannel.ImpedanceMonitoringData.ScheduleDays[3])
                        scheduleDays |= ScheduleDaysThursday;
                    if (outputChannel.ImpedanceMonitoringData.ScheduleDays[4])
                        scheduleDays |= ScheduleDaysFriday;
                    if (outputChannel.ImpedanceMonitoringData.ScheduleDays[5])
                        scheduleDays |= ScheduleDaysSaturday;
                    if (outputChannel.ImpedanceMonitoringData.ScheduleDays[6])
                        scheduleDays |= ScheduleDaysSunday;

                    // Passed as an int rather than a byte. The value is at most 127, so it still
                    // fits the byte that Fill reads.
                    command.Parameters.AddWithValue("@ScheduleDays", scheduleDays);

                    command.Parameters.AddWithValue("@ScheduleOccurrence", (byte)outputChannel.ImpedanceMonitoringData.ScheduleOccurrence);
                    // Casting uint to int does not check for overflow. Fill reverses this with a
                    // cast back to uint.
                    command.Parameters.AddWithValue("@ScheduleStartTime", (int)outputChannel.ImpedanceMonitoringData.ScheduleStartTime);
                    command.Parameters.AddWithValue("@ScheduleFinishTime", (int)outputChannel.ImpedanceMonitoringData.ScheduleFinishTime);
                    // Passed uncast, so AddWithValue infers the parameter type from the
                    // properties' own type.
                    command.Parameters.AddWithValue("@ScheduleRepeatHours", outputChannel.ImpedanceMonitoringData.ScheduleRepeatHours);
                    command.Parameters.AddWithValue("@ScheduleRepeatMinutes", outputChannel.ImpedanceMonitoringData.ScheduleRepeatMinutes);
                    // Returns the new identity only when exactly one row was affected and
                    // @@IDENTITY was not DBNull. Otherwise it returns 0.
                    primaryKey = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException exception)
            {
                // The bare throw keeps the original stack trace after logging. No key is returned
                // and the channel is not updated.
                ExceptionManager.LogException(exception);
                throw;
            }

            return primaryKey;
        }

        #endregion

        #region List

        /// <summary>
        /// Returns an open reader that the caller must dispose. The result can hold zero rows or
        /// several.
        /// </summary>
        public static SqlCeDataReader List(DeviceType deviceTypeId, int deviceId, DeviceAudioOutputChannel outputChannel)
        {
            // Stays null only if an exception is thrown, and in that case it is never returned.
            SqlCeDataReader reader = null;
            try
            {
                // Same connection name as in Insert.
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Filters on all three keys together. A row saved under another device type or
                // device key is not returned, even if the channel key matches.
                const string sqlCommand =
                    "SELECT "+
                        "[PrimaryKey],"+
                        "[OutputChannelId],"+
                        "[DeviceKeyId],"+
                        "[DeviceTypeId],"+
                        "[AdvancedSettings],"+
                        "[EnableMonitoring],"+
                        "[EnableAlarms],"+
                        "[AveragingLengthInSamples],"+
                        "[ScheduleEnable],"+
                        "[StimulusSource],"+
                        "[BackgroundEffect],"+
                        "[SchedulePinkNoiseLevel],"+
                        "[ScheduleDays],"+
                        "[ScheduleOccurrence],"+
                        "[ScheduleStartTime],"+
                        "[ScheduleFinishTime],"+
                        "[ScheduleRepeatHours],"+
                        "[ScheduleRepeatMinutes],"+
                        "[SpeakerType]," +
                        "[AssistedCommissioning]," +
                        "[SuspendForHighPriorityAudio]," +
                        "[ProgramAudioFirst]," +
                        "[CommissioningEnable] " +
                    "FROM [ImpedanceMonitoring] "+
                    "WHERE [DeviceTypeId] = @DeviceTypeId And [DeviceKeyId] = @DeviceKeyId And [OutputChannelId] = @OutputChannelId";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    // Binds the same values Insert stored: the channel key, the device type enum
                    // and the device key.
                    command.Parameters.AddWithValue("@OutputChannelId", outputChannel.PrimaryKey);
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceId);
                    // The reader is returned still open. Its rows are read later in Fill.
                    reader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException exception)
            {
                // Logged, then rethrown unchanged, as in Insert.
                ExceptionManager.LogException(exception);
                throw;
            }

            // The caller must dispose the reader. Fill does this with a using block.
            return reader;
        }
        #endregion
    }
}
