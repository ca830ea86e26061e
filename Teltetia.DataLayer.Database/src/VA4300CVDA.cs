/*
 * Persists the VA4300CV amplifiers of a World to a SQL CE table and rebuilds them from it,
 * including the pairing between a primary amplifier and its failover backup. Save walks
 * world.VA4300CVs and inserts each backup before the amplifier that points to it, so the backup's
 * new key can be written into the primary's FailoverPrimaryKey column. It then hands each output
 * channel to the channel and impedance data-access classes. Fill reads the world's rows through
 * List, loads any referenced backup through Get, and links each pair through Secondary and
 * Primary. Get, List and Insert share one column set, and ExtractVA4300CVDetailsFromDataReader
 * maps a row back to an object by column name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Framework.ExceptionManagement;
using System.Data.SqlServerCe;
using Teltetia.Core;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// VA4300CV SQL CE data access class
    /// </summary>
    internal static class VA4300CVDA
    {
        /// <summary>
        /// Saves each amplifier in the world once. procList records what has already been written,
        /// so a backup that is also listed on its own is not inserted twice. Example: for the list
        /// [A with Secondary B, B], visiting A saves B with no failover key and then A with B's new
        /// key; visiting B finds it in procList and skips it.
        /// </summary>
        public static void Save(World world)
        {
            List<NetworkedAmplifierProcessor> procList = new List<NetworkedAmplifierProcessor>();
            foreach (VA4300CV item in world.VA4300CVs)
            {
                if (item.Secondary != null)
                {
                    if (!procList.Contains(item.Secondary))
                    {
                        // The backup goes in first with failover key 0, which Insert stores as
                        // NULL, because the primary row needs the key Insert assigns to the
                        // backup. The cast throws InvalidCastException if Secondary is not a
                        // VA4300CV.
                        Save(world, (VA4300CV)item.Secondary, 0);
                        procList.Add(item.Secondary);
                    }
                }
                if (!procList.Contains(item))
                {
                    // Secondary was saved above or on an earlier pass, so its PrimaryKey already
                    // holds the inserted key here. A value of 0 means there is no backup.
                    int failoverPK = (item.Secondary != null ? item.Secondary.PrimaryKey : 0);
                    Save(world, item, failoverPK);
                    procList.Add(item);
                }
            }
        }

        /// <summary>
        /// Saves the VA4300CV to the database.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="item">The VA4300CV.</param>
        /// <param name="failoverPrimaryKey">The primary key of the failover amplifier</param>
        private static void Save(World world, VA4300CV item, int failoverPrimaryKey)
        {
            // Insert runs before the channel loops so that item.PrimaryKey holds the new row key
            // by the time item is passed to the channel data-access classes.
            item.PrimaryKey = Insert(world.PrimaryKey, failoverPrimaryKey, item);
            // Note that the primary channels have to be saved before the failover channels!
            foreach (DeviceAudioOutputChannel channel in item.OutputChannels)
            {
                if (channel.FailoverChannel == null)
                {
                    // Save output channel
                    DeviceAudioOutputChannelDA.Save(item, channel);
                    // Save impedance monitoring
                    DeviceImpedanceMonitoringDA.Save(item, channel);
                    DeviceImpedanceBandDA.Save(item, channel.ImpedanceMonitoringData);
                }
            }
            // This second pass over the same channels takes only those with a FailoverChannel, so
            // each of them is written after every channel that has none.
            foreach (DeviceAudioOutputChannel channel in item.OutputChannels)
            {
                if (channel.FailoverChannel != null)
                {
                    DeviceAudioOutputChannelDA.Save(item, channel);
                    // Save impedance monitoring
                    DeviceImpedanceMonitoringDA.Save(item, channel);
                    DeviceImpedanceBandDA.Save(item, channel.ImpedanceMonitoringData);
                }
            }
        }

        /// <summary>
        /// Fills the specified world with VA4300CV data by accessing the database.
        /// </summary>
        /// <param name="world">The world.</param>
        public static void Fill(World world)
        {
            // Reads every VA4300CV row of the world; the reader is disposed when the loop ends.
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    // A row is skipped when an amplifier with that key is already in the list,
                    // which happens when it was loaded earlier as another amplifier's backup.
                    if (!VA4300CVHasAlreadyBeenExtracted(reader.GetInt32(reader.GetOrdinal("PrimaryKey")), world))
                    {
                        VA4300CV amp = new VA4300CV();
                        ExtractVA4300CVDetailsFromDataReader(world, reader, amp);
                        // Pairing is restored only in Chassis failover mode with a non-NULL
                        // FailoverPrimaryKey. Rows in any other mode load without a Secondary even
                        // if the column is set.
                        if (amp.FailoverMode == Devices.AmplifierFailoverMode.Chassis && !reader.IsDBNull(reader.GetOrdinal("FailoverPrimaryKey")))
                        {
                            int failoverPrimaryKey = reader.GetInt32(reader.GetOrdinal("FailoverPrimaryKey"));
                            VA4300CV amp2 = null;
                            // Example: rows A (key 5, FailoverPrimaryKey 7) and B (key 7). If A is
                            // read first, Get(7) loads B and adds it to the world here, and B's
                            // own row is later skipped by the check above. If B is read first, it
                            // is already in the list and Find returns that instance.
                            if (!VA4300CVHasAlreadyBeenExtracted(failoverPrimaryKey, world))
                            {
                                // Get queries by [PrimaryKey], which is the value Save stores
                                // as FailoverPrimaryKey.
                                using (SqlCeDataReader reader2 = Get(failoverPrimaryKey))
                                if (reader2.Read())
                                {
                                    amp2 = new VA4300CV();
                                    ExtractVA4300CVDetailsFromDataReader(world, reader2, amp2);
                                    // The backup is added to the world before its primary, so the
                                    // list holds the backup ahead of the primary.
                                    world.VA4300CVs.Add(amp2);
                                }
                            }
                            else
                            {
                                // Find cannot return null here, because the check just made found
                                // an amplifier with this key.
                                amp2 = Find(failoverPrimaryKey, world);
                            }
                            
                            // If the backup's row was not found, amp2 is still null here and no
                            // pairing is made.
                            if (amp2 != null)
                            {
                                // Links both directions, so Save can later follow Secondary from
                                // the primary to its backup.
                                amp.Secondary = amp2;
                                amp2.Primary = amp;
                            }
                        }
                        world.VA4300CVs.Add(amp);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the VA4300CV with the specified primary key.
        /// </summary>
        /// <returns></returns>
        public static SqlCeDataReader Get(int primaryKey)
        {
            // Returns a reader over the single row with this key, or over no rows if none exists.
            // The caller owns and disposes the reader, as Fill does with using.
            SqlCeDataReader reader = null;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                // The column list must include every column that
                // ExtractVA4300CVDetailsFromDataReader reads by name; List uses the same list.
                string sqlCommand = "SELECT [PrimaryKey],[WorldId],[DeviceId],[Name],[Description],[FailoverPrimaryKey],[FailoverMode],[ELDFaultTriggersFailover],[SecondaryNetworkFaultTriggersAlarm],[StopEmergencyMessageNoNetwork],[ImpedanceMonitoringFaultTriggersFailover],[Channel1GroundFaultTriggersAlarm],[Channel2GroundFaultTriggersAlarm],[Channel3GroundFaultTriggersAlarm],[Channel4GroundFaultTriggersAlarm],[Aux1PowerFaultTriggersAlarm],[Aux2PowerFaultTriggersAlarm],[MainsPowerSupplyFaultTriggersAlarm],[SoftOverloadDetection] FROM [VA4300CV] WHERE [PrimaryKey] = @PrimaryKey ";
                using (SqlCeCommand cmd = db.CreateCommand(sqlCommand))
                {
                    cmd.Parameters.AddWithValue("@PrimaryKey", primaryKey);
                    reader = db.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                // SqlCe errors are logged and rethrown unchanged, so callers still see the
                // exception; Insert and List follow the same pattern.
                ExceptionManager.LogException(ex);
                throw;
            }
            return reader;
        }

        /// <summary>
        /// Inserts a new VA4300CV into the database and returns the primary key for the inserted VA4300CV.
        /// </summary>
        /// <returns></returns>
        public static int Insert(int worldId, int failoverPrimaryKey, VA4300CV item)
        {
            int pkId = 0;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sqlCommand = "INSERT INTO [VA4300CV]([WorldId],[DeviceId],[Name],[Description],[FailoverPrimaryKey],[FailoverMode],[ELDFaultTriggersFailover],[SecondaryNetworkFaultTriggersAlarm],[StopEmergencyMessageNoNetwork],[ImpedanceMonitoringFaultTriggersFailover],[Channel1GroundFaultTriggersAlarm],[Channel2GroundFaultTriggersAlarm],[Channel3GroundFaultTriggersAlarm],[Channel4GroundFaultTriggersAlarm],[Aux1PowerFaultTriggersAlarm],[Aux2PowerFaultTriggersAlarm],[MainsPowerSupplyFaultTriggersAlarm],[SoftOverloadDetection])" +
"VALUES (@WorldId,@DeviceId,@Name,@Description,@FailoverPrimaryKey,@FailoverMode,@ELDFaultTriggersFailover,@SecondaryNetworkFaultTriggersAlarm,@StopEmergencyMessageNoNetwork,@ImpedanceMonitoringFaultTriggersFailover,@Channel1GroundFaultTriggersAlarm,@Channel2GroundFaultTriggersAlarm,@Channel3GroundFaultTriggersAlarm,@Channel4GroundFaultTriggersAlarm,@Aux1PowerFaultTriggersAlarm,@Aux2PowerFaultTriggersAlarm,@MainsPowerSupplyFaultTriggersAlarm,@SoftOverloadDetection)";

                using (SqlCeCommand cmd = db.CreateCommand(sqlCommand))
                {
                    cmd.Parameters.AddWithValue("@WorldId", worldId);
                    cmd.Parameters.AddWithValue("@DeviceId", item.Id);
                    cmd.Parameters.AddWithValue("@Name", item.Name);
                    cmd.Parameters.AddWithValue("@Description", item.Description);
                    // A failover key of 0 means no backup and is stored as NULL, which is what
                    // Fill tests with IsDBNull before it pairs amplifiers.
                    if (failoverPrimaryKey == 0)
                    {
                        cmd.Parameters.AddWithValue("@FailoverPrimaryKey", DBNull.Value);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@FailoverPrimaryKey", failoverPrimaryKey);
                    }
                    // Stored as a byte; ExtractVA4300CVDetailsFromDataReader reads it back with
                    // GetByte and casts it to the enum.
                    cmd.Parameters.AddWithValue("@FailoverMode", (byte)item.FailoverMode);
                    cmd.Parameters.AddWithValue("@ELDFaultTriggersFailover", item.ELDFaultTriggersFailover);
                    cmd.Parameters.AddWithValue("@SecondaryNetworkFaultTriggersAlarm", item.SecondaryNetworkFaultTriggersAlarm);
                    cmd.Parameters.AddWithValue("@StopEmergencyMessageNoNetwork", item.StopEmergencyMessageNoNetwork);
                    cmd.Parameters.AddWithValue("@ImpedanceMonitoringFaultTriggersFailover", item.ImpedanceMonitoringFaultTriggersFailover);
                    // The four ground-fault flags are fetched per channel number, 1 to 4, and
                    // restored through SetChannelGroundFaultTriggersAlarm on load.
                    cmd.Parameters.AddWithValue("@Channel1GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(1));
                    cmd.Parameters.AddWithValue("@Channel2GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(2));
                    cmd.Parameters.AddWithValue("@Channel3GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(3));
                    cmd.Parameters.AddWithValue("@Channel4GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(4));
                    cmd.Parameters.AddWithValue("@Aux1PowerFaultTriggersAlarm", item.Aux1PowerFaultTriggersAlarm);
                    cmd.Parameters.AddWithValue("@Aux2PowerFaultTriggersAlarm", item.Aux2PowerFaultTriggersAlarm);
                    // Property and column names differ here: PsuFaultTriggersAlarm goes to
                    // MainsPowerSupplyFaultTriggersAlarm, and on the next line
                    // EnableSoftOverloadDetection goes to SoftOverloadDetection.
                    cmd.Parameters.AddWithValue("@MainsPowerSupplyFaultTriggersAlarm", item.PsuFaultTriggersAlarm);
                    cmd.Parameters.AddWithValue("@SoftOverloadDetection", item.EnableSoftOverloadDetection);
                    // The returned key is what Save assigns to item.PrimaryKey and later writes
                    // into a primary's FailoverPrimaryKey.
                    pkId = db.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                // Rethrow the exception.
                throw;
            }
            return pkId;
        }

        /// <summary>
        /// Lists the VA4300CVs by the world id.
        /// </summary>
        /// <param name="worldId">The world id.</param>
        /// <returns></returns>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader reader = null;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                // Same columns as Get, filtered by world instead of by key. The caller disposes
                // the returned reader.
                string sqlCommand = "SELECT [PrimaryKey],[WorldId],[DeviceId],[Name],[Description],[FailoverPrimaryKey],[FailoverMode],[ELDFaultTriggersFailover],[SecondaryNetworkFaultTriggersAlarm],[StopEmergencyMessageNoNetwork],[ImpedanceMonitoringFaultTriggersFailover],[Channel1GroundFaultTriggersAlarm],[Channel2GroundFaultTriggersAlarm],[Channel3GroundFaultTriggersAlarm],[Channel4GroundFaultTriggersAlarm],[Aux1PowerFaultTriggersAlarm],[Aux2PowerFaultTriggersAlarm],[MainsPowerSupplyFaultTriggersAlarm],[SoftOverloadDetection] FROM [VA4300CV] WHERE [WorldId] = @WorldId ";
                using (SqlCeCommand cmd = db.CreateCommand(sqlCommand))
                {
                    cmd.Parameters.AddWithValue("@WorldId", worldId);
                    reader = db.ExecuteReader(cmd);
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
        /// A linear scan of the world's list by PrimaryKey. Fill calls it once per row and again
        /// for each backup key.
        /// </summary>
        private static bool VA4300CVHasAlreadyBeenExtracted(int primaryKey, World world)
        {
            foreach (VA4300CV amp in world.VA4300CVs)
            {
                if (amp.PrimaryKey == primaryKey)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same scan as VA4300CVHasAlreadyBeenExtracted, but returns the matching instance, or null
        /// when none matches.
        /// </summary>
        private static VA4300CV Find(int primaryKey, World world)
        {
            foreach (VA4300CV amp in world.VA4300CVs)
            {
                if (amp.PrimaryKey == primaryKey)
                {
                    return amp;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies one row into amp and sets amp.World. WorldId and FailoverPrimaryKey are not read
        /// here because Fill handles pairing itself. Name and Description are read with GetString,
        /// which throws on a NULL column.
        /// </summary>
        private static void ExtractVA4300CVDetailsFromDataReader(World world, SqlCeDataReader reader, VA4300CV amp)
        {
            amp.World = world;
            amp.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));
            // DeviceId is read with GetByte, which throws if the column does not hold a byte
            // value.
            amp.Id = reader.GetByte(reader.GetOrdinal("DeviceId"));
            amp.Name = reader.GetString(reader.GetOrdinal("Name"));
            amp.Description = reader.GetString(reader.GetOrdinal("Description"));
            amp.FailoverMode = (Devices.AmplifierFailoverMode)reader.GetByte(reader.GetOrdinal("FailoverMode"));
            amp.ELDFaultTriggersFailover = reader.GetBoolean(reader.GetOrdinal("ELDFaultTriggersFailover"));
            amp.SecondaryNetworkFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("SecondaryNetworkFaultTriggersAlarm"));
            amp.StopEmergencyMessageNoNetwork = reader.GetBoolean(reader.GetOrdinal("StopEmergencyMessageNoNetwork"));
            amp.ImpedanceMonitoringFaultTriggersFailover = reader.GetBoolean(reader.GetOrdinal("ImpedanceMonitoringFaultTriggersFailover"));
            amp.SetChannelGroundFaultTriggersAlarm(1, reader.GetBoolean(reader.GetOrdinal("Channel1GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(2, reader.GetBoolean(reader.GetOrdinal("Channel2GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(3, reader.GetBoolean(reader.GetOrdinal("Channel3GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(4, reader.GetBoolean(reader.GetOrdinal("Channel4GroundFaultTriggersAlarm")));
            amp.Aux1PowerFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Aux1PowerFaultTriggersAlarm"));
            amp.Aux2PowerFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Aux2PowerFaultTriggersAlarm"));
            amp.PsuFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("MainsPowerSupplyFaultTriggersAlarm"));
            amp.EnableSoftOverloadDetection = reader.GetBoolean(reader.GetOrdinal("SoftOverloadDetection"));
        }
    }
}
