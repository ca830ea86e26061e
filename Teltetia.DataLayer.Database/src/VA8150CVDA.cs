/*
 * Writes the VA8150CV amplifiers of a World to the VA8150CV table and reads them back, keeping the
 * link between an amplifier and its chassis-failover secondary. On save, a secondary row is
 * inserted before the amplifier that refers to it, so the new key can go into the referring row's
 * FailoverPrimaryKey column. Each amplifier's output channels are then handed to the channel,
 * impedance monitoring and impedance band savers. On load, the rows listed for the world become
 * objects, a referenced secondary is fetched by key or reused, and Primary and Secondary are
 * linked both ways. world.VA8150CVs is the shared state: saving walks it, and loading both appends
 * to it and searches it so that no row is built twice.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class VA8150CVDA
    {
        #region Public methods
        public static void Save(World world)
        {
            // Holds the amplifiers inserted during this call, so an amplifier reached both as
            // another's Secondary and as its own list entry is inserted once; Contains uses the
            // list's default equality.
            List<NetworkedAmplifierProcessor> savedAmplifiers = new List<NetworkedAmplifierProcessor>();

            foreach (VA8150CV amp in world.VA8150CVs)
            {
                // Save the primary amplifier first so we have a primary key to set as the failover primary key on the secondary.
                if (amp.Secondary != null)
                {
                    // For example, with list [A, B] where A.Secondary is B: on A's pass B is
                    // inserted first (say it gets key 7), then A is inserted with
                    // FailoverPrimaryKey 7; on B's pass B is already in the list and is skipped.
                    if (!savedAmplifiers.Contains(amp.Secondary))
                    {
                        // The cast needs the secondary to be a VA8150CV, otherwise it throws
                        // InvalidCastException; passing 0 stores the secondary's own
                        // FailoverPrimaryKey as NULL.
                        Save(world, (VA8150CV)amp.Secondary, 0);
                        savedAmplifiers.Add(amp.Secondary);
                    }
                }

                if (!savedAmplifiers.Contains(amp))
                {
                    // Any Secondary reaching this line was inserted during this call, either just
                    // above or on an earlier pass, so its PrimaryKey is the new row's key; 0 means
                    // no secondary and becomes NULL in Insert.
                    int failoverPrimaryKey = amp.Secondary != null ? amp.Secondary.PrimaryKey : 0;
                    Save(world, amp, failoverPrimaryKey);
                    savedAmplifiers.Add(amp);
                }
            }
        }

        /// <summary>
        /// Save the VA8150CV amplifier.
        /// </summary>
        /// <param name="world"></param>
        /// <param name="item"></param>
        private static void Save(World world, VA8150CV item, int failoverPrimaryKey)
        {
            // Insert runs before any channel is saved, so item.PrimaryKey already holds the new
            // row's key when item is passed to the channel savers.
            item.PrimaryKey = Insert(world.PrimaryKey, failoverPrimaryKey, item);
            foreach (DeviceAudioOutputChannel channel in item.OutputChannels)
            {
                // Save the primary amplifier channel first so we have a primary key to set as the failover primary key on the failover channel.
                if (channel.FailoverChannel == null)
                {
                    // In both passes a channel's row is written first, then its impedance
                    // monitoring, then its impedance band data.
                    DeviceAudioOutputChannelDA.Save(item, channel);
                    DeviceImpedanceMonitoringDA.Save(item, channel);
                    DeviceImpedanceBandDA.Save(item, channel.ImpedanceMonitoringData);
                }
            }

            // Channels that have a FailoverChannel are written only here, after the loop above has
            // written every channel without one; moving them into the first loop would change that
            // order.
            foreach (DeviceAudioOutputChannel channel in item.OutputChannels)
            {
                if (channel.FailoverChannel != null)
                {
                    DeviceAudioOutputChannelDA.Save(item, channel);
                    DeviceImpedanceMonitoringDA.Save(item, channel);
                    DeviceImpedanceBandDA.Save(item, channel.ImpedanceMonitoringData);
                }
            }
        }

        public static void Fill(World world)
        {
            // The List reader stays open for the whole loop, and rows arrive in whatever order the
            // query returns, which is why both each row and its secondary are checked against
            // world.VA8150CVs.
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    // Skips a row that was already added earlier in this loop as another
                    // amplifier's secondary; e.g. if row A names B as failover, B is loaded
                    // through Get and added, and B's own row is not built again when the reader
                    // reaches it.
                    if (!VA8150CVHasAlreadyBeenExtracted(reader.GetInt32(reader.GetOrdinal("PrimaryKey")), world))
                    {
                        VA8150CV primaryAmp = new VA8150CV();
                        // Every stored setting except FailoverPrimaryKey is read here; a stored
                        // FailoverPrimaryKey is only followed when FailoverMode is Chassis, so
                        // with any other mode it is ignored.
                        ExtractVA8150CVDetailsFromDataReader(world, reader, primaryAmp);

                        // Now see if this VA8150CV has a failover VA8150CV.
                        if (primaryAmp.FailoverMode == AmplifierFailoverMode.Chassis && !reader.IsDBNull(reader.GetOrdinal("FailoverPrimaryKey")))
                        {
                            // FailoverPrimaryKey holds the PrimaryKey of the secondary row, and it
                            // is passed to Get, whose query filters on PrimaryKey.
                            int failoverPrimaryKey = reader.GetInt32(reader.GetOrdinal("FailoverPrimaryKey"));

                            // Stays null if Get returns no row, which leaves primaryAmp.Secondary
                            // null.
                            VA8150CV secondaryAmp = null;
                            if (!VA8150CVHasAlreadyBeenExtracted(failoverPrimaryKey, world))
                            {
                                // This second reader is opened while the outer List reader is
                                // still open, and is disposed once the row is read.
                                using (SqlCeDataReader failoverVA8150CVReader = Get(failoverPrimaryKey))
                                if (failoverVA8150CVReader.Read())
                                {
                                    secondaryAmp = new VA8150CV();
                                    ExtractVA8150CVDetailsFromDataReader(world, failoverVA8150CVReader, secondaryAmp);

                                    // The secondary is added to world.VA8150CVs ahead of
                                    // primaryAmp, so the check on its own row later finds it.
                                    world.VA8150CVs.Add(secondaryAmp);
                                }
                            }
                            else
                            {
                                // Reuses the object already held in world.VA8150CVs, so the link
                                // points at the same instance the list holds.
                                secondaryAmp = Find(failoverPrimaryKey, world);
                            }

                            // Now that the failover amplifier has been found (or created if it hasn't been extracted), set it as the failover for the VA8150CV.
                            primaryAmp.Secondary = secondaryAmp;

                            // Also, make sure the secondary VA8150CV has the same primary VA8150CV as the one we just extracted.
                            if (secondaryAmp != null)
                            {
                                // Overwrites any Primary an earlier row may have set on this
                                // secondary.
                                secondaryAmp.Primary = primaryAmp;
                            }
                        }

                        // Added whether or not a secondary was found, and always after that
                        // secondary.
                        world.VA8150CVs.Add(primaryAmp);
                    }
                }
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Get the specified VA8150CV.
        /// </summary>
        /// <param name="primaryKey"></param>
        /// <returns></returns>
        public static SqlCeDataReader Get(int primaryKey)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Same column list as List, so ExtractVA8150CVDetailsFromDataReader can read a row
                // from either reader.
                string query = @"SELECT [PrimaryKey],[WorldId],[DeviceId],[Name],[Description],[FailoverPrimaryKey],[FailoverMode],[ELDFaultTriggersFailover],[SecondaryNetworkFaultTriggersAlarm],[StopEmergencyMessageNoNetwork],[ImpedanceMonitoringFaultTriggersFailover],[Channel1GroundFaultTriggersAlarm],[Channel2GroundFaultTriggersAlarm],[Channel3GroundFaultTriggersAlarm],[Channel4GroundFaultTriggersAlarm],[Channel5GroundFaultTriggersAlarm],[Channel6GroundFaultTriggersAlarm],[Channel7GroundFaultTriggersAlarm],[Channel8GroundFaultTriggersAlarm],[Aux1PowerFaultTriggersAlarm],[Aux2PowerFaultTriggersAlarm],[MainsPowerSupplyFaultTriggersAlarm],[SoftOverloadDetection] FROM [VA8150CV] WHERE [PrimaryKey] = @PrimaryKey ";

                using (SqlCeCommand cmd = dbManager.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@PrimaryKey", primaryKey);
                    // The reader is returned open to the caller, which must dispose it, as Fill
                    // does with a using block.
                    reader = dbManager.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException exception)
            {
                // Only SqlCeException is logged; the bare throw rethrows it with its stack intact,
                // and any other exception passes through unlogged.
                ExceptionManager.LogException(exception);
                throw;
            }

            return reader;
        }
        public static int Insert(int worldId, int failoverPrimaryKey, VA8150CV item)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = @"INSERT INTO [VA8150CV]([WorldId],[DeviceId],[Name],[Description],[FailoverPrimaryKey],[FailoverMode],[ELDFaultTriggersFailover],[SecondaryNetworkFaultTriggersAlarm],[StopEmergencyMessageNoNetwork],[ImpedanceMonitoringFaultTriggersFailover],[Channel1GroundFaultTriggersAlarm],[Channel2GroundFaultTriggersAlarm],[Channel3GroundFaultTriggersAlarm],[Channel4GroundFaultTriggersAlarm],[Channel5GroundFaultTriggersAlarm],[Channel6GroundFaultTriggersAlarm],[Channel7GroundFaultTriggersAlarm],[Channel8GroundFaultTriggersAlarm],[Aux1PowerFaultTriggersAlarm],[Aux2PowerFaultTriggersAlarm],[MainsPowerSupplyFaultTriggersAlarm],[SoftOverloadDetection])VALUES (@WorldId,@DeviceId,@Name,@Description,@FailoverPrimaryKey,@FailoverMode,@ELDFaultTriggersFailover,@SecondaryNetworkFaultTriggersAlarm,@StopEmergencyMessageNoNetwork,@ImpedanceMonitoringFaultTriggersFailover,@Channel1GroundFaultTriggersAlarm,@Channel2GroundFaultTriggersAlarm,@Channel3GroundFaultTriggersAlarm,@Channel4GroundFaultTriggersAlarm,@Channel5GroundFaultTriggersAlarm,@Channel6GroundFaultTriggersAlarm,@Channel7GroundFaultTriggersAlarm,@Channel8GroundFaultTriggersAlarm,@Aux1PowerFaultTriggersAlarm,@Aux2PowerFaultTriggersAlarm,@MainsPowerSupplyFaultTriggersAlarm,@SoftOverloadDetection)";

                using (SqlCeCommand cmd = dbManager.CreateCommand(query))
                {
                    // worldId is the owning World's PrimaryKey, which List filters on when the
                    // world is loaded again.
                    cmd.Parameters.AddWithValue("@WorldId", worldId);
                    cmd.Parameters.AddWithValue("@DeviceId", item.Id);
                    cmd.Parameters.AddWithValue("@Name", item.Name);
                    cmd.Parameters.AddWithValue("@Description", item.Description);

                    // 0 is the no-failover value and is stored as NULL, which Fill detects with
                    // IsDBNull; any other value is stored as given.
                    if (failoverPrimaryKey == 0)
                    {
                        cmd.Parameters.AddWithValue("@FailoverPrimaryKey", DBNull.Value);    
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@FailoverPrimaryKey", failoverPrimaryKey);
                    }

                    // Stored as a byte, matching the GetByte read that casts it back to
                    // AmplifierFailoverMode.
                    cmd.Parameters.AddWithValue("@FailoverMode", (byte)item.FailoverMode);
                    cmd.Parameters.AddWithValue("@ELDFaultTriggersFailover", item.ELDFaultTriggersFailover);
                    cmd.Parameters.AddWithValue("@SecondaryNetworkFaultTriggersAlarm", item.SecondaryNetworkFaultTriggersAlarm);
                    cmd.Parameters.AddWithValue("@StopEmergencyMessageNoNetwork", item.StopEmergencyMessageNoNetwork);
                    cmd.Parameters.AddWithValue("@ImpedanceMonitoringFaultTriggersFailover", item.ImpedanceMonitoringFaultTriggersFailover);

                    // Ground fault enable states.
                    cmd.Parameters.AddWithValue("@Channel1GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(1));
                    // Channels 1 to 8 each have their own column and are read back with
                    // SetChannelGroundFaultTriggersAlarm using the same numbering.
                    cmd.Parameters.AddWithValue("@Channel2GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(2));
                    cmd.Parameters.AddWithValue("@Channel3GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(3));
                    cmd.Parameters.AddWithValue("@Channel4GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(4));
                    cmd.Parameters.AddWithValue("@Channel5GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(5));
                    cmd.Parameters.AddWithValue("@Channel6GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(6));
                    cmd.Parameters.AddWithValue("@Channel7GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(7));
                    cmd.Parameters.AddWithValue("@Channel8GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(8));

                    // Aux power and main PSU faults.
                    cmd.Parameters.AddWithValue("@Aux1PowerFaultTriggersAlarm", item.Aux1PowerFaultTriggersAlarm);
                    cmd.Parameters.AddWithValue("@Aux2PowerFaultTriggersAlarm", item.Aux2PowerFaultTriggersAlarm);
                    // Property and column names differ here: PsuFaultTriggersAlarm goes to
                    // MainsPowerSupplyFaultTriggersAlarm, and below EnableSoftOverloadDetection
                    // goes to SoftOverloadDetection; the extract method maps them back the same
                    // way.
                    cmd.Parameters.AddWithValue("@MainsPowerSupplyFaultTriggersAlarm", item.PsuFaultTriggersAlarm);

                    cmd.Parameters.AddWithValue("@SoftOverloadDetection", item.EnableSoftOverloadDetection);

                    // The key returned by ExecuteInsert is what Save assigns to item.PrimaryKey
                    // and later stores as another row's FailoverPrimaryKey.
                    primaryKey = dbManager.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return primaryKey;
        }
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Selects every VA8150CV row for the world, primaries and secondaries alike, with
                // no ORDER BY, so Fill must not rely on row order.
                string query = @"SELECT [PrimaryKey],[WorldId],[DeviceId],[Name],[Description],[FailoverPrimaryKey],[FailoverMode],[ELDFaultTriggersFailover],[SecondaryNetworkFaultTriggersAlarm],[StopEmergencyMessageNoNetwork],[ImpedanceMonitoringFaultTriggersFailover],[Channel1GroundFaultTriggersAlarm],[Channel2GroundFaultTriggersAlarm],[Channel3GroundFaultTriggersAlarm],[Channel4GroundFaultTriggersAlarm],[Channel5GroundFaultTriggersAlarm],[Channel6GroundFaultTriggersAlarm],[Channel7GroundFaultTriggersAlarm],[Channel8GroundFaultTriggersAlarm],[Aux1PowerFaultTriggersAlarm],[Aux2PowerFaultTriggersAlarm],[MainsPowerSupplyFaultTriggersAlarm],[SoftOverloadDetection] FROM [VA8150CV] WHERE [WorldId] = @WorldId ";

                using (SqlCeCommand cmd = dbManager.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@WorldId", worldId);
                    // Returned open, like the reader from Get; the caller disposes it.
                    reader = dbManager.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return reader;
        }

        /// <summary>
        /// Checks the list of extracted VA8150CVs to see if the one specified has been extrated.
        /// </summary>
        /// <param name="primaryKey"></param>
        /// <param name="world"></param>
        /// <returns></returns>
        private static bool VA8150CVHasAlreadyBeenExtracted(int primaryKey, World world)
        {
            // Linear scan by PrimaryKey over everything in world.VA8150CVs, including amplifiers
            // that were there before Fill ran.
            foreach (VA8150CV va8150CV in world.VA8150CVs)
            {
                if (va8150CV.PrimaryKey == primaryKey)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the already extracted VA8150CV specified.
        /// </summary>
        /// <param name="primaryKey"></param>
        /// <param name="world"></param>
        /// <returns></returns>
        private static VA8150CV Find(int primaryKey, World world)
        {
            // Same scan as VA8150CVHasAlreadyBeenExtracted but returns the match; Fill calls it
            // only after that check returned true, so there it finds one, and null is returned
            // otherwise.
            foreach (VA8150CV va8150CV in world.VA8150CVs)
            {
                if (va8150CV.PrimaryKey == primaryKey)
                {
                    return va8150CV;
                }
            }

            return null;
        }

        private static void ExtractVA8150CVDetailsFromDataReader(World world, SqlCeDataReader reader, VA8150CV amp)
        {
            // Columns are looked up by name with GetOrdinal, so the reader must carry the columns
            // Get and List select; FailoverPrimaryKey is not read here but in Fill.
            amp.World = world;
            amp.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));
            // DeviceId and FailoverMode are read as single bytes, the width Insert writes
            // FailoverMode with.
            amp.Id = reader.GetByte(reader.GetOrdinal("DeviceId"));
            amp.Name = reader.GetString(reader.GetOrdinal("Name"));
            amp.Description = reader.GetString(reader.GetOrdinal("Description"));
            amp.FailoverMode = (AmplifierFailoverMode)reader.GetByte(reader.GetOrdinal("FailoverMode"));
            amp.ELDFaultTriggersFailover = reader.GetBoolean(reader.GetOrdinal("ELDFaultTriggersFailover"));
            amp.SecondaryNetworkFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("SecondaryNetworkFaultTriggersAlarm"));
            amp.StopEmergencyMessageNoNetwork = reader.GetBoolean(reader.GetOrdinal("StopEmergencyMessageNoNetwork"));
            amp.ImpedanceMonitoringFaultTriggersFailover = reader.GetBoolean(reader.GetOrdinal("ImpedanceMonitoringFaultTriggersFailover"));
            amp.SetChannelGroundFaultTriggersAlarm(1, reader.GetBoolean(reader.GetOrdinal("Channel1GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(2, reader.GetBoolean(reader.GetOrdinal("Channel2GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(3, reader.GetBoolean(reader.GetOrdinal("Channel3GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(4, reader.GetBoolean(reader.GetOrdinal("Channel4GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(5, reader.GetBoolean(reader.GetOrdinal("Channel5GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(6, reader.GetBoolean(reader.GetOrdinal("Channel6GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(7, reader.GetBoolean(reader.GetOrdinal("Channel7GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(8, reader.GetBoolean(reader.GetOrdinal("Channel8GroundFaultTriggersAlarm")));
            amp.Aux1PowerFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Aux1PowerFaultTriggersAlarm"));
            amp.Aux2PowerFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Aux2PowerFaultTriggersAlarm"));
            amp.PsuFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("MainsPowerSupplyFaultTriggersAlarm"));
            amp.EnableSoftOverloadDetection = reader.GetBoolean(reader.GetOrdinal("SoftOverloadDetection"));
        }

        #endregion
    }
}
