/*
 * Stores and reloads a hardware device's audio input channels in the Device_AudioInputChannel
 * table of a SQL Server Compact database. Save turns a channel and its owning device into the long
 * parameter list of Insert, stores the returned key on the channel, and only then saves each
 * biquad EQ through DeviceBiquadEqDA. Insert first writes the Vox and AGC dynamics rows through
 * their own DA classes, then writes the channel row that refers to them by id. Fill runs List for
 * one device's type and key and builds one channel per returned row, looking up page codes through
 * World and loading Vox and AGC dynamics through their DA classes. In Insert, List and Fill, a
 * SqlCeException is logged through ExceptionManager and rethrown.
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
    /// Responsible for JuiceMore Audio Input Channel data related functions
    /// </summary>
    internal static class DeviceAudioInputChannelDA
    {
        /// <summary>
        /// Writes one channel as a new row, taking the device key and type from the device, so the
        /// device must already have its own primary key before its channels are saved.
        /// </summary>
        public static void Save(HardwareDevice device, DeviceAudioInputChannel inputChannel)
        {
            // A missing page code or emergency page code is passed as 0, which Insert turns into a
            // database NULL; for example, a channel with no PageCode is stored with PageCodeId
            // NULL, and Fill later sets PageCode back to null.
            inputChannel.PrimaryKey = Insert(
                inputChannel.CompLimiterAttack,
                inputChannel.CompLimiterRatio,
                inputChannel.CompLimiterRelease,
                inputChannel.CompLimiterEnabled,
                inputChannel.CompLimiterThreshold,
                inputChannel.CompLimiterSoftKnee,
                inputChannel.Description,
                device.PrimaryKey,
                device.DeviceType,
                inputChannel.ChannelNumber,
                inputChannel.InputChannelType,
                inputChannel.InputGainTrim,
                inputChannel.InputLevelType,
                inputChannel.Name,
                inputChannel.FinalLevelTrim,
                inputChannel.Bundle,
                inputChannel.BundleIndex,
                inputChannel.BundleChannel,
                inputChannel.PhantomPower,
                inputChannel.PageCode == null ? 0 : inputChannel.PageCode.PrimaryKey,
                inputChannel.PreambleGainTrim,
                inputChannel.SignalPresent,
                inputChannel.SourceType,
                inputChannel.EmergencyPageCode == null ? 0 : inputChannel.EmergencyPageCode.PrimaryKey,
                inputChannel.Vox,
                inputChannel.AGCDynamicsEnabled,
                inputChannel.AGCDynamics);

            // The EQs are saved after the channel's PrimaryKey has been set from Insert, so
            // DeviceBiquadEqDA.Save receives the channel with its new key already in place.
            foreach (var eq in inputChannel.BiquadEqs)
            {
                DeviceBiquadEqDA.Save(device, inputChannel, eq);
            }
        }

        /// <summary>
        /// Populates a List of JuiceMore Audio Input Channels
        /// </summary>
        /// <param name="world"></param>
        /// <param name="hardwareDevice"></param>
        /// <param name="inputChannels"></param>
        public static void Fill(World world, HardwareDevice hardwareDevice, BaseList<DeviceAudioInputChannel> inputChannels)
        {
            // List returns an open reader; the using block disposes it when the loop ends or an
            // exception leaves it, and this is the only place that reader is released.
            using (SqlCeDataReader reader = List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey))
            {
                // Each row makes one new channel that is appended to inputChannels; if no rows
                // match, the list is left as it was, and nothing is cleared beforehand.
                while (reader.Read())
                {
                    // Only SqlCeException is caught, logged and rethrown, so a failing row stops
                    // the fill while channels added from earlier rows stay in the list.
                    try
                    {
                        var inputChannel = new DeviceAudioInputChannel();

                        // Every value is located by column name with GetOrdinal, so these names
                        // must match the column list selected in List; a name missing from that
                        // SELECT makes GetOrdinal throw.
                        inputChannel.PrimaryKey = reader.GetInt32(reader.GetOrdinal("DeviceAudioInputChannelId"));
                        inputChannel.CompLimiterAttack = reader.GetDouble(reader.GetOrdinal("CompLimiter_Attack"));
                        inputChannel.CompLimiterRatio = reader.GetDouble(reader.GetOrdinal("CompLimiter_Ratio"));
                        inputChannel.CompLimiterRelease = reader.GetDouble(reader.GetOrdinal("CompLimiter_Release"));
                        inputChannel.CompLimiterEnabled = reader.GetBoolean(reader.GetOrdinal("CompLimiter_Enabled"));
                        inputChannel.CompLimiterThreshold = reader.GetDouble(reader.GetOrdinal("CompLimiter_Threshold"));
                        inputChannel.CompLimiterSoftKnee = reader.GetBoolean(reader.GetOrdinal("CompLimiter_SoftKnee"));
                        inputChannel.Description = reader.GetString(reader.GetOrdinal("Description"));
                        // ChannelNumber is read from the Id column as a byte, the same column and
                        // type that Insert writes from the channel number.
                        inputChannel.ChannelNumber = reader.GetByte(reader.GetOrdinal("Id"));
                        // The stored integer is cast straight to the enum without a range check,
                        // so a value with no named member still produces an enum value.
                        inputChannel.InputChannelType =
                            (InputChannelType)reader.GetInt32(reader.GetOrdinal("InputChannelTypeId"));
                        inputChannel.InputGainTrim = reader.GetDouble(reader.GetOrdinal("InputGainTrim"));
                        inputChannel.InputLevelType =
                            (InputLevelType)reader.GetInt32(reader.GetOrdinal("InputTypeId"));
                        inputChannel.Name = reader.GetString(reader.GetOrdinal("Name"));
                        // The column is read as an Int32 and narrowed with Convert.ToUInt16, which
                        // throws OverflowException for values outside 0 to 65535, for example
                        // 70000; that exception is not a SqlCeException, so the catch below does
                        // not log it.
                        inputChannel.Bundle = Convert.ToUInt16(reader.GetInt32(reader.GetOrdinal("Bundle")));
                        inputChannel.BundleIndex = reader.GetByte(reader.GetOrdinal("BundleIndex"));
                        inputChannel.BundleChannel = reader.GetByte(reader.GetOrdinal("Channel"));
                        inputChannel.FinalLevelTrim = reader.GetDouble(reader.GetOrdinal("FinalLevelTrim"));
                        inputChannel.PhantomPower = reader.GetBoolean(reader.GetOrdinal("PhantomPower"));
                        // A NULL PageCodeId leaves the channel without a page code; otherwise
                        // whatever World.FindPageCodeByPrimaryKey returns for that key is assigned
                        // as is.
                        if (!reader.IsDBNull(reader.GetOrdinal("PageCodeId")))
                        {
                            inputChannel.PageCode = world.FindPageCodeByPrimaryKey(reader.GetInt32(reader.GetOrdinal("PageCodeId")));
                        }
                        else
                        {
                            inputChannel.PageCode = null;
                        }
                        inputChannel.PreambleGainTrim = reader.GetDouble(reader.GetOrdinal("PreambleGainTrim"));
                        // SignalPresent and SourceType are read as bytes and cast to their enums,
                        // so the columns must hold byte-sized values for GetByte to succeed.
                        inputChannel.SignalPresent = (SignalPresentMode)reader.GetByte(reader.GetOrdinal("SignalPresent"));
                        inputChannel.SourceType = (InputChannelSourceTypes)reader.GetByte(reader.GetOrdinal("SourceType"));
                        // Emergency page codes follow the same rule as page codes but are looked
                        // up with World.FindEmergencyPageCodeByPrimaryKey.
                        if (!reader.IsDBNull(reader.GetOrdinal("EmergencyPageCodeId")))
                        {
                            inputChannel.EmergencyPageCode = world.FindEmergencyPageCodeByPrimaryKey(reader.GetInt32(reader.GetOrdinal("EmergencyPageCodeId")));
                        }
                        else
                        {
                            inputChannel.EmergencyPageCode = null;
                        }

                        // When AGCDynamics_Enabled is NULL, AGCDynamicsEnabled keeps whatever
                        // value a new DeviceAudioInputChannel starts with.
                        if (!reader.IsDBNull(reader.GetOrdinal("AGCDynamics_Enabled")))
                        {
                            inputChannel.AGCDynamicsEnabled = reader.GetBoolean(reader.GetOrdinal("AGCDynamics_Enabled"));
                        }

                        // The VoxId column only decides whether a Vox is loaded; VoxDA.Fill is
                        // given the channel's own primary key, not the VoxId value. When VoxId is
                        // NULL, Vox keeps its value from the constructor.
                        if (!reader.IsDBNull(reader.GetOrdinal("VoxId")))
                        {
                            inputChannel.Vox = new Core.Vox();
                            VoxDA.Fill(inputChannel.Vox, inputChannel.PrimaryKey);
                        }

                        // Same pattern as Vox: a non-NULL AGCDynamicsId creates a new AGCDynamics
                        // object, and AGCDynamicsDA.Fill receives the channel's primary key to
                        // load it.
                        if (!reader.IsDBNull(reader.GetOrdinal("AGCDynamicsId")))
                        {
                            inputChannel.AGCDynamics = new Core.AGCDynamics();
                            AGCDynamicsDA.Fill(inputChannel.AGCDynamics, inputChannel.PrimaryKey);
                        }

                        // The channel is linked back to the device it was loaded for before it is
                        // added to the list.
                        inputChannel.HardwareDevice = hardwareDevice;
                        inputChannels.Add(inputChannel);
                    }
                    catch (SqlCeException exception)
                    {
                        ExceptionManager.LogException(exception);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a new JuiceMore Audio Input Channel into the Device_AudioInputChannel table in the database
        /// </summary>
        /// <param name="compLimiterAttack"></param>
        /// <param name="compLimiterRatio"></param>
        /// <param name="compLimiterRelease"></param>
        /// <param name="compLimiterEnabled"></param>
        /// <param name="compLimiterThreshold"></param>
        /// <param name="compLimiterSoftKnee"></param>
        /// <param name="description"></param>
        /// <param name="deviceKeyId"></param>
        /// <param name="deviceTypeId"></param>
        /// <param name="id"></param>
        /// <param name="inputChannelTypeId"></param>
        /// <param name="inputGainTrim"></param>
        /// <param name="inputTypeId"></param>
        /// <param name="name"></param>
        /// <param name="finalLevelTrim"></param>
        /// <param name="bundle"></param>
        /// <param name="bundleIndex"></param>
        /// <param name="channel"></param>
        /// <param name="phantomPower"></param>
        /// <param name="pageCodeId"></param>
        /// <param name="preambleGainTrim"></param>
        /// <param name="signalPresent"></param>
        /// <param name="sourceType"></param>
        /// <param name="emergencyPageCodeId"></param>
        /// <param name="vox"></param>
        /// <param name="agcDynamicsEnabled"></param>
        /// <param name="agcDynamics"></param>
        /// <returns></returns>
        public static int Insert(
            double compLimiterAttack,
            double compLimiterRatio,
            double compLimiterRelease,
            bool compLimiterEnabled,
            double compLimiterThreshold,
            bool compLimiterSoftKnee,
            string description,
            int deviceKeyId,
            DeviceType deviceTypeId,
            byte id,
            InputChannelType inputChannelTypeId,
            double inputGainTrim,
            InputLevelType inputTypeId,
            string name,
            double finalLevelTrim,
            ushort bundle,
            byte bundleIndex,
            byte channel,
            bool phantomPower,
            int pageCodeId,
            double preambleGainTrim,
            SignalPresentMode signalPresent,
            InputChannelSourceTypes sourceType,
            int emergencyPageCodeId,
            Core.Vox vox,
            bool agcDynamicsEnabled,
            Core.AGCDynamics agcDynamics)
        {
            // pk is only returned after ExecuteInsert has assigned it, because every
            // SqlCeException is rethrown; the starting 0 just gives the variable a value.
            int pk = 0;

            try
            {
                // Each call fetches the database registered under this name from DatabaseFactory;
                // List uses the same name, so both work against the same data.
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");
                // Every @name in the VALUES list must have a parameter of the same name added
                // below; the column list and the VALUES list pair up by position, so both lists
                // must change together.
                const string SQL = @"INSERT INTO [Device_AudioInputChannel] (" +
                                               "[CompLimiter_Attack], " +
                                               "[CompLimiter_Ratio], " +
                                               "[CompLimiter_Release], " +
                                               "[CompLimiter_Enabled], " +
                                               "[CompLimiter_Threshold], " +
                                               "[CompLimiter_SoftKnee], " +
                                               "[Description], " +
                                               "[DeviceKeyId], " +
                                               "[DeviceTypeId], " +
                                               "[Id], " +
                                               "[InputChannelTypeId], " +
                                               "[InputGainTrim], " +
                                               "[InputTypeId], " +
                                               "[Name], " +
                                               "[FinalLevelTrim], " +
                                               "[Bundle]," +
                                               "[BundleIndex]," +
                                               "[Channel], " +
                                               "[PhantomPower], " +
                                               "[PageCodeId], " +
                                               "[EmergencyPageCodeId], " +
                                               "[PreambleGainTrim], " +
                                               "[SignalPresent], " +
                                               "[SourceType], " +
                                               "[VoxId], " +
                                               "[AGCDynamics_Enabled], " + 
                                               "[AGCDynamicsId] " + 
                                               ") VALUES (" +
                                               "@CompLimiter_Attack, " +
                                               "@CompLimiter_Ratio, " +
                                               "@CompLimiter_Release, " +
                                               "@CompLimiter_Enabled, " +
                                               "@CompLimiter_Threshold, " +
                                               "@CompLimiter_SoftKnee, " +
                                               "@Description, " +
                                               "@DeviceKeyId, " +
                                               "@DeviceTypeId, " +
                                               "@Id, " +
                                               "@InputChannelTypeId, " +
                                               "@InputGainTrim, " +
                                               "@InputTypeId, " +
                                               "@Name, " +
                                               "@FinalLevelTrim, " +
                                               "@Bundle, " +
                                               "@BundleIndex,"+
                                               "@Channel, " +
                                               "@PhantomPower, " +
                                               "@PageCodeId, " +
                                               "@EmergencyPageCodeId, " +
                                               "@PreambleGainTrim, " +
                                               "@SignalPresent, " +
                                               "@SourceType, " +
                                               "@VoxId, " +
                                               "@AGCDynamics_Enabled, " +
                                               "@AGCDynamicsId" +
                                               ")";

                // The command is disposed at the end of this block; Vox and AGC dynamics are also
                // inserted inside this block, before the channel row itself.
                using (SqlCeCommand command = database.CreateCommand(SQL))
                {
                    command.Parameters.AddWithValue("@CompLimiter_Attack", compLimiterAttack);
                    command.Parameters.AddWithValue("@CompLimiter_Ratio", compLimiterRatio);
                    command.Parameters.AddWithValue("@CompLimiter_Release", compLimiterRelease);
                    command.Parameters.AddWithValue("@CompLimiter_Enabled", compLimiterEnabled);
                    command.Parameters.AddWithValue("@CompLimiter_Threshold", compLimiterThreshold);
                    command.Parameters.AddWithValue("@CompLimiter_SoftKnee", compLimiterSoftKnee);
                    command.Parameters.AddWithValue("@Description", description);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    // Enum arguments are passed through AddWithValue without a cast; Fill reads
                    // these columns back as Int32 or Byte and casts them to the enum types.
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@Id", id);
                    command.Parameters.AddWithValue("@InputChannelTypeId", inputChannelTypeId);
                    command.Parameters.AddWithValue("@InputGainTrim", inputGainTrim);
                    command.Parameters.AddWithValue("@InputTypeId", inputTypeId);
                    command.Parameters.AddWithValue("@Name", name);
                    command.Parameters.AddWithValue("@FinalLevelTrim", finalLevelTrim);
                    // bundle is a ushort here and is read back in Fill as an Int32 and narrowed,
                    // so the column has to hold the full 0 to 65535 range.
                    command.Parameters.AddWithValue("@Bundle", bundle);
                    command.Parameters.AddWithValue("@BundleIndex", bundleIndex);
                    command.Parameters.AddWithValue("@Channel", channel);
                    command.Parameters.AddWithValue("@PhantomPower", phantomPower);
                    // A pageCodeId of 0 means no page code, because Save maps a null PageCode to
                    // 0, and it is stored as DBNull; for example, pageCodeId 7 is written as 7 and
                    // 0 is written as NULL.
                    if (pageCodeId != 0)
                    {
                        command.Parameters.AddWithValue("@PageCodeId", pageCodeId);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@PageCodeId", DBNull.Value);
                    }
                    command.Parameters.AddWithValue("@PreambleGainTrim", preambleGainTrim);
                    command.Parameters.AddWithValue("@SignalPresent", signalPresent);
                    command.Parameters.AddWithValue("@SourceType", sourceType);
                    // Same rule as PageCodeId: 0 is written as NULL so that Fill sets
                    // EmergencyPageCode to null.
                    if (emergencyPageCodeId != 0)
                    {
                        command.Parameters.AddWithValue("@EmergencyPageCodeId", emergencyPageCodeId);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@EmergencyPageCodeId", DBNull.Value);
                    }

                    command.Parameters.AddWithValue("@AGCDynamics_Enabled", agcDynamicsEnabled);

                    // The Vox row is written first so that its new id can be stored in the
                    // channel's VoxId column; the value passed here is the channel's Vox, which
                    // may be the one created in Fill or set elsewhere.
                    int voxId = VoxDA.Insert(vox);
                    command.Parameters.AddWithValue("@VoxId", voxId);

                    // The AGC dynamics row is written before the channel row for the same reason,
                    // so that AGCDynamicsId can hold its id.
                    int agcId = AGCDynamicsDA.Insert(agcDynamics);
                    command.Parameters.AddWithValue("@AGCDynamicsId", agcId);

                    // The value that ExecuteInsert returns becomes the method's result, and Save
                    // stores it as the channel's PrimaryKey.
                    pk = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException exception)
            {
                // The exception is logged, then rethrown with throw so that callers still see the
                // original exception and stack.
                ExceptionManager.LogException(exception);
                throw;
            }

            return pk;
        }

        /// <summary>
        /// Selects a list of JuiceMore Audio Input Channels
        /// </summary>
        /// <returns></returns>
        public static SqlCeDataReader List(DeviceType deviceType, int deviceKeyId)
        {
            // The reader starts as null and is only assigned by ExecuteReader; because every
            // SqlCeException is rethrown, the null is never returned through the catch path.
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");
                // This column list defines every name Fill can read with GetOrdinal, including
                // DeviceAudioInputChannelId, which Insert never writes because the database
                // generates it.
                const string SQL = @"SELECT " +
                                               "[DeviceAudioInputChannelId], " +
                                               " [CompLimiter_Attack], " +
                                               " [CompLimiter_Ratio], " +
                                               " [CompLimiter_Release], " +
                                               " [CompLimiter_Enabled], " +
                                               " [CompLimiter_Threshold], " +
                                               " [CompLimiter_SoftKnee], " +
                                               " [Description], " +
                                               " [DeviceKeyId], " +
                                               " [DeviceTypeId], " +
                                               " [Id], " +
                                               " [InputChannelTypeId], " +
                                               " [InputGainTrim], " +
                                               " [InputTypeId], " +
                                               " [Name], " +
                                               " [FinalLevelTrim], " +
                                               "[Bundle]," +
                                               "[BundleIndex]," +
                                               "[Channel], " +
                                               "[PhantomPower], " +
                                               "[PageCodeId], " +
                                               "[EmergencyPageCodeId], " +
                                               "[PreambleGainTrim], " +
                                               "[SignalPresent], " +
                                               "[SourceType], " +
                                               "[VoxId], " +
                                               "[AGCDynamics_Enabled], " +
                                               "[AGCDynamicsId] " +
                                               "FROM [Device_AudioInputChannel] WHERE " +
                                               " [DeviceTypeId] = @deviceType AND [DeviceKeyId] = @deviceKeyId " +
                                               " ";

                // Only the command is disposed here; the returned reader stays open after this
                // block, and the caller must dispose it, as Fill does with its using block.
                using (SqlCeCommand command = database.CreateCommand(SQL))
                {
                    // Rows are filtered on both device type and device key, so two devices with
                    // the same key but different types each get only their own channels.
                    command.Parameters.AddWithValue("@deviceType", deviceType);
                    command.Parameters.AddWithValue("@deviceKeyId", deviceKeyId);
                    reader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException exception)
            {
                // As in Insert, the failure is logged and rethrown, so a caller never receives a
                // null reader from a failed query.
                ExceptionManager.LogException(exception);
                throw;
            }

            return reader;
        }
    }
}
