/*
 * Reads and writes output-channel rows of the Device_AudioOutputChannel table in a SQL Server
 * Compact database and maps them to and from DeviceAudioOutputChannel objects. Save inserts the
 * channel row first and then hands the new key to the savers of its room EQs, speaker EQs,
 * crossovers, ELDs and PLDs. Fill opens a reader from List for one device and turns each row into
 * a channel through ExtractDeviceAudioOutputChannelFromDataReader. It loads each referenced backup
 * channel through Get and links it as FailoverChannel. Get and List return open readers that the
 * caller must dispose, and Get, Insert and List each log a SqlCeException before rethrowing it.
 */
namespace Teltetia.DataLayer.Database
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlServerCe;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Framework.ExceptionManagement;

    /// <summary>
    /// Handles the database operations on the Device_AudioOutputChannel table.
    /// </summary>
    internal static class DeviceAudioOutputChannelDA
    {
        /// <summary>
        /// Stores one channel and everything attached to it. Insert must run first because it
        /// assigns outputChannel.PrimaryKey, which SpeakerEqDA.Save receives as a value and the
        /// other savers reach through the channel object. The BackupChannelId column is filled from
        /// FailoverChannel.PrimaryKey as it stands at this moment, so the stored link holds
        /// whatever key the failover channel has when its primary is saved.
        /// </summary>
        public static void Save(
            HardwareDevice device, DeviceAudioOutputChannel outputChannel)
        {
            // Insert the output channel and store primary key
            outputChannel.PrimaryKey =
                DeviceAudioOutputChannelDA.Insert(device.PrimaryKey, device.DeviceType, outputChannel);

            // Save the eqs, crossovers, ELDs and PLDs of the output channel.
            foreach (DeviceBiquadEq eq in outputChannel.RoomEqs)
            {
                // Each room EQ is saved with both the device and the channel, after the channel's
                // key was set above; an empty RoomEqs saves nothing.
                DeviceBiquadEqDA.Save(device, outputChannel, eq);
            }

            foreach (DeviceBiquadEq eq in outputChannel.SpeakerEqs)
            {
                // Speaker EQs get the new channel key as an explicit argument rather than through
                // the channel object.
                SpeakerEqDA.Save(device, eq, outputChannel.PrimaryKey);
            }

            // The low and high crossovers go through the same method, one call each, low first.
            DeviceCrossoverDA.Save(outputChannel, outputChannel.CrossOverLow);
            DeviceCrossoverDA.Save(outputChannel, outputChannel.CrossOverHigh);

            // ELDs and then PLDs are saved from the channel alone, without the device, once the
            // channel row and its key exist.
            EldDA.Save(outputChannel);

            PLDDA.Save(outputChannel);
        }

        /// <summary>
        /// Fill collection with all output channels for this device and its backup channels.
        /// </summary>
        public static void Fill(HardwareDevice hardwareDevice, SortedDeviceAudioOutputChannelList outputChannels)
        {
            // This reader stays open for the whole loop, so while a backup channel is being loaded
            // through Get, two readers are open at the same time.
            using (SqlCeDataReader reader = DeviceAudioOutputChannelDA.List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey))
            {
                while (reader.Read())
                {
                    // A row is skipped when a channel with its key is already in the list,
                    // including channels that were in it before the call. Example: rows 10 and 11
                    // where row 10 has BackupChannelId 11; row 10 loads channel 11 through Get and
                    // adds both, so when row 11 comes up it is skipped here.
                    if (!ChannelHasAlreadyBeenExtracted(reader.GetInt32(reader.GetOrdinal("DeviceAudioOutputChannelId")), outputChannels))
                    {
                        DeviceAudioOutputChannel thisChannel = new DeviceAudioOutputChannel();
                        ExtractDeviceAudioOutputChannelFromDataReader(hardwareDevice, reader, thisChannel);

                        // Get the associated backup/failover channel for this channel (if exists).
                        if (!reader.IsDBNull(reader.GetOrdinal("BackupChannelId")) && reader.GetInt32(reader.GetOrdinal("BackupChannelId")) > 0)
                        {
                            // Only reached when the column is non-NULL and positive; NULL, 0 and
                            // negative values mean no failover, matching the 0 that Insert writes
                            // when FailoverChannel is null.
                            int backupChannelId = reader.GetInt32(reader.GetOrdinal("BackupChannelId"));
                            // Get filters by key alone, with no device or type condition, and the
                            // loaded backup is still bound to this hardwareDevice by the extract
                            // method.
                            if (!ChannelHasAlreadyBeenExtracted(backupChannelId, outputChannels))
                            {
                                // The backup reader is disposed when the if statement ends; if Get
                                // finds no row, nothing is added and FailoverChannel stays unset.
                                using (SqlCeDataReader readBackup = DeviceAudioOutputChannelDA.Get(backupChannelId))
                                if (readBackup.Read())
                                {
                                    DeviceAudioOutputChannel thisBackupChannel = new DeviceAudioOutputChannel();
                                    ExtractDeviceAudioOutputChannelFromDataReader(hardwareDevice, readBackup, thisBackupChannel);
                                    // The backup is linked and added before its primary. Only one
                                    // level is followed: the backup's own BackupChannelId is not
                                    // resolved here, and if its row comes later in this reader it
                                    // is skipped at the check above.
                                    thisChannel.FailoverChannel = thisBackupChannel;
                                    outputChannels.Add(thisBackupChannel);
                                }
                            }
                            else
                            {
                                // The backup is already in the list, so FindChannel returns that
                                // same instance instead of null. Example: channels 10 and 12 that
                                // both name 11 as backup share one channel 11 object.
                                thisChannel.FailoverChannel = FindChannel(backupChannelId, outputChannels);
                            }
                        }

                        // Added only after its backup is resolved, so the duplicate check sees
                        // this channel when a later row names it as a backup.
                        outputChannels.Add(thisChannel);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the of DeviceAudioOutputChannel with the specified primary key.
        /// </summary>
        /// <returns>SqlCeDataReader object containing the DeviceAudioOutputChannel, which has no rows if the
        /// DeviceAudioOutputChannel is not found</returns>
        public static SqlCeDataReader Get(int deviceAudioOutputChannelId)
        {
            // The null start is never handed back: a successful call returns the reader from
            // ExecuteReader, and the one catch below rethrows.
            SqlCeDataReader reader = null;
            try
            {
                // Create a Database object.
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The column list matches the one in List. The extract method finds columns by
                // name, so their order is free, but every column it reads must appear here.
                string cmdText = "SELECT "
                     + "[DeviceAudioOutputChannelId], "
                     + " [DeviceKeyId], "
                     + " [DeviceTypeId], "
                     + " [Id], "
                     + " [Name], "
                     + " [Description], "
                     + " [CompLimiter_Attack], "
                     + " [CompLimiter_Ratio], "
                     + " [CompLimiter_Release], "
                     + " [CompLimiter_Enabled], "
                     + " [CompLimiter_Threshold], "
                     + " [PreDelay], "
                     + " [OutputType], "
                     + " [FinalLevelTrim], "
                     + " [ZoneId], "
                     + "[PostDynamicsLevelTrim], "
                     + "[CompLimiter_SoftKnee], "
                     + "[PreDelay_Enabled], "
                     + "[Ducker_Attack], "
                     + "[Ducker_Release], "
                     + "[Ducker_Threshold], "
                     + "[Ducker_Depth], "
                     + "[Ducker_HoldTime], "
                     + "[Ducker_Enabled], "
                     + "[OutputLimiter_Enabled], "
                     + "[TieCrossOverPair], "
                     + "[PostDelay], "
                     + "[PostDelay_Enabled], "
                     + "[EmergencyZoneId], "
                     + "[Power], "
                     + "[Impedance], "
                     + "[BackupChannelId], "
                     + "[ReactivateWhenFaultInputClears], "
                     + "[MuteWhileFaultActive], "
                     + "[FaultInputActiveHigh], "
                     + "[OutputSensitivity], "
                     + "[PostDelayUnit], "
                     + "[ANC_Enabled], "
                     + "[EldCount], "
                     + "[Gain], "
                     + "[OutputChannelType], "
                     + "[ClusterElement], "
                     + "[PARMPriority], "
                     + "[CobranetInputEnabled], "
                     + "[ELDType] "
                     + "FROM [Device_AudioOutputChannel] "
                     + "WHERE [DeviceAudioOutputChannelId] = @DeviceAudioOutputChannelId "
                     + " ";

                // The reader outlives this using block; it is returned open and the caller owns
                // its disposal, as Fill does with using.
                using (SqlCeCommand command = db.CreateCommand(cmdText))
                {
                    // The lookup uses only the channel key, so any channel in the table can be
                    // returned, whatever its device.
                    command.Parameters.AddWithValue("@DeviceAudioOutputChannelId", deviceAudioOutputChannelId);
                    reader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                // Only SqlCeException is logged here; throw keeps its original stack trace, and
                // any other exception type passes through without being logged.
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }

        /// <summary>
        /// Adds new output channel to database and returns the id.
        /// </summary>
        public static int Insert(int deviceKeyId, DeviceType deviceTypeId, DeviceAudioOutputChannel outputChannel)
        {
            // Holds the result of ExecuteInsert; because failures rethrow, the initial 0 is never
            // returned.
            Int32 id = 0;
            try
            {
                // Create a Database object.
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                // DeviceAudioOutputChannelId is not among the inserted columns; the key comes back
                // from ExecuteInsert instead. Columns and placeholders pair up by name, so each @
                // placeholder needs exactly one AddWithValue call below, in any order.
                string cmdText = "INSERT INTO [Device_AudioOutputChannel] "
                + "([DeviceKeyId], [DeviceTypeId], [Id], [Name], [Description], [CompLimiter_Attack], [CompLimiter_Ratio], "
                + "[CompLimiter_Release], [CompLimiter_Enabled], [CompLimiter_Threshold], [PreDelay], [OutputType], [FinalLevelTrim], [ZoneId], [PostDynamicsLevelTrim], "
                + "[CompLimiter_SoftKnee], [PreDelay_Enabled], [Ducker_Attack], [Ducker_Release], [Ducker_Threshold], [Ducker_Depth], [Ducker_HoldTime], [Ducker_Enabled], "
                + "[OutputLimiter_Enabled], [TieCrossOverPair], [PostDelay], [PostDelay_Enabled], [EmergencyZoneId], [Power], "
                + "[BackupChannelId], "
                + "[ReactivateWhenFaultInputClears], "
                + "[MuteWhileFaultActive], "
                + "[FaultInputActiveHigh], "
                + "[OutputSensitivity], "
                + "[PostDelayUnit], "
                + "[EldCount], "
                + "[ANC_Enabled], "
                + "[Impedance], "
                + "[Gain], "
                + "[OutputChannelType], "
                + "[ClusterElement], "
                + "[PARMPriority], "
                + "[CobranetInputEnabled], "
                + "[ELDType] "
                + ") VALUES (@DeviceKeyId, @DeviceTypeId, @Id, @Name, @Description, @CompLimiter_Attack, @CompLimiter_Ratio, "
                + "@CompLimiter_Release, @CompLimiter_Enabled, @CompLimiter_Threshold, @PreDelay, @OutputType, @FinalLevelTrim, @ZoneId, @PostDynamicsLevelTrim, "
                + "@CompLimiter_SoftKnee, @PreDelay_Enabled, @Ducker_Attack, @Ducker_Release, @Ducker_Threshold, @Ducker_Depth, @Ducker_HoldTime, @Ducker_Enabled, "
                + "@OutputLimiter_Enabled, @TieCrossOverPair, @PostDelay, @PostDelay_Enabled, @EmergencyZoneId, @Power, "
                + "@BackupChannelId, "
                + "@ReactivateWhenFaultInputClears, "
                + "@MuteWhileFaultActive, "
                + "@FaultInputActiveHigh, "
                + "@OutputSensitivity, "
                + "@PostDelayUnit, "
                + "@EldCount, "
                + "@ANC_Enabled, "
                + "@Impedance, "
                + "@Gain, "
                + "@OutputChannelType, "
                + "@ClusterElement, "
                + "@PARMPriority, "
                + "@CobranetInputEnabled, "
                + "@ELDType "
                + ")";
                using (SqlCeCommand command = db.CreateCommand(cmdText))
                {
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    // The DeviceType enum is passed as is, the same way List filters on it, so the
                    // stored and queried values agree.
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    // ChannelNumber goes to the Id column, not to the primary key, and is read
                    // back with GetByte.
                    command.Parameters.AddWithValue("@Id", outputChannel.ChannelNumber);
                    command.Parameters.AddWithValue("@Name", outputChannel.Name);
                    command.Parameters.AddWithValue("@Description", outputChannel.Description);
                    command.Parameters.AddWithValue("@CompLimiter_Attack", outputChannel.CompLimiterAttack);
                    command.Parameters.AddWithValue("@CompLimiter_Ratio", outputChannel.CompLimiterRatio);
                    command.Parameters.AddWithValue("@CompLimiter_Release", outputChannel.CompLimiterRelease);
                    command.Parameters.AddWithValue("@CompLimiter_Enabled", outputChannel.CompLimiterEnabled);
                    command.Parameters.AddWithValue("@CompLimiter_Threshold", outputChannel.CompLimiterThreshold);
                    command.Parameters.AddWithValue("@PreDelay", outputChannel.PreDelay);
                    command.Parameters.AddWithValue("@OutputType", outputChannel.OutputType);
                    command.Parameters.AddWithValue("@FinalLevelTrim", outputChannel.FinalLevelTrim);

                    // A missing zone and a zone whose PrimaryKey is 0 are both stored as NULL,
                    // which the extract method maps back to a null Zone.
                    int zoneId = (outputChannel.Zone == null) ? 0 : outputChannel.Zone.PrimaryKey;
                    if (zoneId != 0)
                    {
                        command.Parameters.AddWithValue("@ZoneId", zoneId);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@ZoneId", DBNull.Value);
                    }

                    command.Parameters.AddWithValue("@PostDynamicsLevelTrim", outputChannel.PostDynamicsLevelTrim);
                    command.Parameters.AddWithValue("@CompLimiter_SoftKnee", outputChannel.CompLimiterSoftKnee);
                    command.Parameters.AddWithValue("@PreDelay_Enabled", outputChannel.PreDelayEnabled);
                    command.Parameters.AddWithValue("@Ducker_Attack", outputChannel.DuckerAttack);
                    command.Parameters.AddWithValue("@Ducker_Release", outputChannel.DuckerRelease);
                    command.Parameters.AddWithValue("@Ducker_Threshold", outputChannel.DuckerThreshold);
                    command.Parameters.AddWithValue("@Ducker_Depth", outputChannel.DuckerDepth);
                    command.Parameters.AddWithValue("@Ducker_HoldTime", outputChannel.DuckerHoldTime);
                    command.Parameters.AddWithValue("@Ducker_Enabled", outputChannel.DuckerEnabled);
                    command.Parameters.AddWithValue("@OutputLimiter_Enabled", outputChannel.OutputLimiterEnabled);
                    command.Parameters.AddWithValue("@TieCrossOverPair", outputChannel.TieCrossOverPair);
                    command.Parameters.AddWithValue("@PostDelay", outputChannel.PostDelay);
                    command.Parameters.AddWithValue("@PostDelay_Enabled", outputChannel.PostDelayEnabled);

                    // Same rule as ZoneId: a null EmergencyZone or one whose key is 0 is stored as
                    // NULL.
                    int emergencyZoneId = (outputChannel.EmergencyZone == null) ? 0 : outputChannel.EmergencyZone.PrimaryKey;
                    if (emergencyZoneId != 0)
                    {
                        command.Parameters.AddWithValue("@EmergencyZoneId", emergencyZoneId);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@EmergencyZoneId", DBNull.Value);
                    }

                    command.Parameters.AddWithValue("@ReactivateWhenFaultInputClears", outputChannel.ReactivateWhenFaultInputClears);
                    command.Parameters.AddWithValue("@MuteWhileFaultActive", outputChannel.MuteWhileFaultActive);
                    command.Parameters.AddWithValue("@FaultInputActiveHigh", outputChannel.FaultInputActiveHigh);
                    // Enum values are cast to the integer width their column is read back with:
                    // OutputSensitivity and Power as Int32, PostDelayUnit and Impedance as a byte.
                    command.Parameters.AddWithValue("@OutputSensitivity", (int)outputChannel.OutputSensitivity);

                    command.Parameters.AddWithValue("@PostDelayUnit", (byte)outputChannel.PostDelayUnit);

                    command.Parameters.AddWithValue("@Power", (int)outputChannel.PowerLevel);
                    command.Parameters.AddWithValue("@Impedance", (byte)outputChannel.Impedance);

                    if (outputChannel.FailoverChannel != null)
                    {
                        command.Parameters.AddWithValue("@BackupChannelId", outputChannel.FailoverChannel.PrimaryKey);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@BackupChannelId", 0);
                    }

                    command.Parameters.AddWithValue("@EldCount", outputChannel.EldCount);
                    command.Parameters.AddWithValue("@ANC_Enabled", outputChannel.PerformANC);
                    // Gain is read back through an sbyte cast, so this byte cast keeps its bit
                    // pattern: a gain of -3 is stored as 253 and comes back as -3.
                    command.Parameters.AddWithValue("@Gain", (byte)outputChannel.Gain);
                    command.Parameters.AddWithValue("@OutputChannelType", (int)outputChannel.OutputChannelType);
                    command.Parameters.AddWithValue("@ClusterElement", (int)outputChannel.ClusterElement);

                    // PageActiveRelayPriority is stored in the PARMPriority column and read back
                    // with GetByte.
                    command.Parameters.AddWithValue("@PARMPriority", outputChannel.PageActiveRelayPriority);

                    command.Parameters.AddWithValue("@CobranetInputEnabled", outputChannel.LocalCobraNetInputEnabled);
                    // ELDType is passed as the enum itself, with no cast, and read back with
                    // GetByte before the cast to ELDType.
                    command.Parameters.AddWithValue("@ELDType", outputChannel.ELDType);

                    // The returned value is what Save assigns as the channel's PrimaryKey, which
                    // the child savers then use.
                    id = db.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return id;
        }

        /// <summary>
        /// Returns list of DeviceAudioOutputChannel with the specified deviceTypeId and deviceId.
        /// </summary>
        /// <returns>SqlCeDataReader object containing list of DeviceAudioOutputChannel, which has no rows if no
        /// DeviceAudioOutputChannels are found</returns>
        public static SqlCeDataReader List(DeviceType deviceTypeId, int deviceId)
        {
            SqlCeDataReader reader = null;
            try
            {
                // Create a Database object.
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                string cmdText = "SELECT "
                     + "[DeviceAudioOutputChannelId], "
                     + " [DeviceKeyId], "
                     + " [DeviceTypeId], "
                     + " [Id], "
                     + " [Name], "
                     + " [Description], "
                     + " [CompLimiter_Attack], "
                     + " [CompLimiter_Ratio], "
                     + " [CompLimiter_Release], "
                     + " [CompLimiter_Enabled], "
                     + " [CompLimiter_Threshold], "
                     + " [PreDelay], "
                     + " [OutputType], "
                     + " [FinalLevelTrim], "
                     + " [ZoneId], "
                     + "[PostDynamicsLevelTrim], "
                     + "[CompLimiter_SoftKnee], "
                     + "[PreDelay_Enabled], "
                     + "[Ducker_Attack], "
                     + "[Ducker_Release], "
                     + "[Ducker_Threshold], "
                     + "[Ducker_Depth], "
                     + "[Ducker_HoldTime], "
                     + "[Ducker_Enabled], "
                     + "[OutputLimiter_Enabled], "
                     + "[TieCrossOverPair], "
                     + "[PostDelay], "
                     + "[PostDelay_Enabled], "
                     + "[EmergencyZoneId], "
                     + "[Power], "
                     + "[Impedance], "
                     + "[BackupChannelId], "
                     + "[ReactivateWhenFaultInputClears], "
                     + "[MuteWhileFaultActive], " 
                     + "[FaultInputActiveHigh], "
                     + "[OutputSensitivity], "
                     + "[PostDelayUnit], "
                     + "[ANC_Enabled], "
                     + "[EldCount], "
                     + "[Gain], "
                     + "[OutputChannelType], "
                     + "[ClusterElement], "
                     + "[PARMPriority], "
                     + "[CobranetInputEnabled], "
                     + "[ELDType] "
                     + "FROM [Device_AudioOutputChannel] "
                     + "WHERE [DeviceTypeId] = @DeviceTypeId And [DeviceKeyId] = @DeviceKeyId "
                     + " ";

                using (SqlCeCommand command = db.CreateCommand(cmdText))
                {
                    // Both filters must match, so a device key that belongs to a device of another
                    // type returns no rows.
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceId);

                    // The reader is returned open; Fill iterates it and disposes it through using.
                    reader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }

        /// <summary>
        /// Linear scan by PrimaryKey, run once per row and once per backup in Fill, so the work
        /// grows with the square of the channel count; an empty list gives false.
        /// </summary>
        private static bool ChannelHasAlreadyBeenExtracted(int primaryKey, SortedDeviceAudioOutputChannelList outputChannels)
        {
            foreach (DeviceAudioOutputChannel channel in outputChannels)
            {
                if (channel.PrimaryKey == primaryKey)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same scan as ChannelHasAlreadyBeenExtracted but returns the matching instance, or null
        /// when none matches; Fill calls it only after that check succeeded.
        /// </summary>
        private static DeviceAudioOutputChannel FindChannel(int primaryKey, SortedDeviceAudioOutputChannelList outputChannels)
        {
            foreach (DeviceAudioOutputChannel channel in outputChannels)
            {
                if (channel.PrimaryKey == primaryKey)
                    return channel;
            }
            return null;
        }

        /// <summary>
        /// Copies one reader row into the given channel. Every column is located by name through
        /// GetOrdinal, so it works with the readers of both Get and List. Each typed getter needs a
        /// non-NULL value of the matching stored type; only ZoneId and EmergencyZoneId are checked
        /// for DBNull, so Name, Description and the other columns must hold values.
        /// </summary>
        private static void ExtractDeviceAudioOutputChannelFromDataReader(HardwareDevice hardwareDevice, SqlCeDataReader reader, DeviceAudioOutputChannel outputChannel)
        {
            // The channel is bound to the device the caller passed, including a backup channel
            // loaded through Get.
            outputChannel.HardwareDevice = hardwareDevice;
            outputChannel.PrimaryKey = reader.GetInt32(reader.GetOrdinal("DeviceAudioOutputChannelId"));
            // The channel number comes from the Id column, separate from the
            // DeviceAudioOutputChannelId key read above.
            outputChannel.ChannelNumber = reader.GetByte(reader.GetOrdinal("Id"));
            outputChannel.Name = reader.GetString(reader.GetOrdinal("Name"));
            outputChannel.Description = reader.GetString(reader.GetOrdinal("Description"));

            // The column is read as Int32 and narrowed to a byte without a range check, so a
            // stored 300 would come back as 44.
            outputChannel.EldCount = (Byte)reader.GetInt32(reader.GetOrdinal("EldCount"));

            outputChannel.CompLimiterAttack = reader.GetDouble(reader.GetOrdinal("CompLimiter_Attack"));
            outputChannel.CompLimiterRatio = reader.GetDouble(reader.GetOrdinal("CompLimiter_Ratio"));
            outputChannel.CompLimiterRelease = reader.GetDouble(reader.GetOrdinal("CompLimiter_Release"));
            outputChannel.CompLimiterEnabled = reader.GetBoolean(reader.GetOrdinal("CompLimiter_Enabled"));
            outputChannel.CompLimiterThreshold = reader.GetDouble(reader.GetOrdinal("CompLimiter_Threshold"));

            outputChannel.PreDelay = reader.GetDouble(reader.GetOrdinal("PreDelay"));
            // Integer columns are cast straight to their enum types; C# enum casts do not check
            // membership, so a stored number with no named member keeps its numeric value.
            outputChannel.OutputType = (OutputChannelTypeValue)reader.GetInt32(reader.GetOrdinal("OutputType"));
            outputChannel.FinalLevelTrim = reader.GetDouble(reader.GetOrdinal("FinalLevelTrim"));

            outputChannel.PostDynamicsLevelTrim = reader.GetDouble(reader.GetOrdinal("PostDynamicsLevelTrim"));
            outputChannel.CompLimiterSoftKnee = reader.GetBoolean(reader.GetOrdinal("CompLimiter_SoftKnee"));
            outputChannel.PreDelayEnabled = reader.GetBoolean(reader.GetOrdinal("PreDelay_Enabled"));
            outputChannel.DuckerAttack = reader.GetDouble(reader.GetOrdinal("Ducker_Attack"));
            outputChannel.DuckerRelease = reader.GetDouble(reader.GetOrdinal("Ducker_Release"));
            outputChannel.DuckerThreshold = reader.GetDouble(reader.GetOrdinal("Ducker_Threshold"));
            outputChannel.DuckerDepth = reader.GetDouble(reader.GetOrdinal("Ducker_Depth"));
            outputChannel.DuckerHoldTime = reader.GetDouble(reader.GetOrdinal("Ducker_HoldTime"));
            outputChannel.DuckerEnabled = reader.GetBoolean(reader.GetOrdinal("Ducker_Enabled"));
            outputChannel.OutputLimiterEnabled = reader.GetBoolean(reader.GetOrdinal("OutputLimiter_Enabled"));
            outputChannel.TieCrossOverPair = reader.GetBoolean(reader.GetOrdinal("TieCrossOverPair"));
            outputChannel.PostDelay = reader.GetDouble(reader.GetOrdinal("PostDelay"));
            outputChannel.PostDelayEnabled = reader.GetBoolean(reader.GetOrdinal("PostDelay_Enabled"));

            // The zone is resolved through the device's World, so the lookup only sees zones that
            // World holds when Fill runs.
            if (!reader.IsDBNull(reader.GetOrdinal("ZoneId")))
            {
                outputChannel.Zone = hardwareDevice.World.FindZoneByPrimaryKey(reader.GetInt32(reader.GetOrdinal("ZoneId")));
            }
            else
            {
                // Set explicitly so a NULL column clears any zone the channel object already had.
                outputChannel.Zone = null;
            }

            if (!reader.IsDBNull(reader.GetOrdinal("EmergencyZoneId")))
            {
                // Emergency zones go through their own World lookup, separate from ordinary zones,
                // with the same NULL rule.
                outputChannel.EmergencyZone = hardwareDevice.World.FindEmergencyZoneByPrimaryKey(reader.GetInt32(reader.GetOrdinal("EmergencyZoneId")));
            }
            else
            {
                outputChannel.EmergencyZone = null;
            }
            outputChannel.ReactivateWhenFaultInputClears = reader.GetBoolean(reader.GetOrdinal("ReactivateWhenFaultInputClears"));
            outputChannel.MuteWhileFaultActive = reader.GetBoolean(reader.GetOrdinal("MuteWhileFaultActive"));
            outputChannel.FaultInputActiveHigh = reader.GetBoolean(reader.GetOrdinal("FaultInputActiveHigh"));
            // PostDelayUnit is stored as a byte and read back with GetByte, matching the byte cast
            // in Insert.
            outputChannel.PostDelayUnit = (DelayTableUnit)reader.GetByte(reader.GetOrdinal("PostDelayUnit"));

            outputChannel.PowerLevel = (AmplifierPowerLevels)reader.GetInt32(reader.GetOrdinal("Power"));
            // Impedance is read as a byte and PowerLevel as Int32, the same widths Insert casts
            // them to.
            outputChannel.Impedance = (AmplifierImpedances)reader.GetByte(reader.GetOrdinal("Impedance"));
            outputChannel.PerformANC = reader.GetBoolean(reader.GetOrdinal("ANC_Enabled"));
            // The sbyte cast reverses Insert's byte cast: a stored 253 becomes -3.
            outputChannel.Gain = (sbyte)reader.GetByte(reader.GetOrdinal("Gain"));
            outputChannel.OutputChannelType = (AudioOutputChannelTypes)reader.GetInt32(reader.GetOrdinal("OutputChannelType"));
            outputChannel.ClusterElement = (ClusterElements)reader.GetInt32(reader.GetOrdinal("ClusterElement"));

            // PARMPriority fills PageActiveRelayPriority and is read as a byte.
            outputChannel.PageActiveRelayPriority = reader.GetByte(reader.GetOrdinal("PARMPriority"));

            // OutputSensitivity was written as an int, so it is read with GetInt32 before the enum
            // cast.
            outputChannel.OutputSensitivity = (OutputSensitivityType)reader.GetInt32(reader.GetOrdinal("OutputSensitivity"));

            outputChannel.LocalCobraNetInputEnabled = reader.GetBoolean(reader.GetOrdinal("CobranetInputEnabled"));

            // ELDType is read as a byte, so the column must hold a byte-sized value for GetByte to
            // succeed.
            outputChannel.ELDType = (ELDType)reader.GetByte(reader.GetOrdinal("ELDType"));
        }
    }
}
