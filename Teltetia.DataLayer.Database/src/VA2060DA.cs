/*
 * Persists VA2060 amplifiers of a world to the VA2060 table and rebuilds them from it, including
 * the link between a primary amplifier and its failover secondary. Save writes each secondary
 * before the amplifier that points at it, so the primary row can store the secondary's new key in
 * FailoverPrimaryKey. Fill walks the world's rows and uses that column to load the secondary on
 * demand, linking both sides through Secondary and Primary. The world's VA2060s collection is the
 * shared state: Save reads it, and Fill both fills it and checks it to avoid loading an amplifier
 * twice. List and Get hand an open reader to the caller, who must dispose it.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class VA2060DA
    {
        public static void Save(World world)
        {
            // Tracks amplifiers already inserted, because a secondary is reached once through its
            // primary and again as its own entry in the loop; without it the row would be written
            // twice.
            var savedAmps = new System.Collections.Generic.List<NetworkedAmplifierProcessor>();
            foreach (VA2060 amp in world.VA2060s)
            {
                // The secondary goes first with failover key 0, which Insert stores as NULL, so it
                // has a PrimaryKey before its primary is written. Example: A has secondary B; B is
                // inserted and gets key 7, then A is inserted with FailoverPrimaryKey 7.
                if (amp.Secondary != null)
                {
                    if (!savedAmps.Contains(amp.Secondary))
                    {
                        Save(world, ((VA2060)(amp.Secondary)), 0);
                        savedAmps.Add(amp.Secondary);
                    }
                }

                if (!savedAmps.Contains(amp))
                {
                    // The secondary was saved earlier in this call or in an earlier pass, so its
                    // PrimaryKey is already set by then.
                    var secondaryPk = amp.Secondary != null ? amp.Secondary.PrimaryKey : 0;
                    Save(world, amp, secondaryPk);
                    savedAmps.Add(amp);
                }
            }
        }

        private static void Save(World world, VA2060 item, int secondaryPrimaryKey)
        {
            // Insert's key is stored on the item before any channel is saved, since the channel
            // saves receive the item.
            item.PrimaryKey = Insert(world.PrimaryKey, secondaryPrimaryKey, item);
            // Channels without a failover channel are all saved before any channel that has one;
            // keep this two-pass order when changing the loop.
            foreach (var audioOutputChannel in item.OutputChannels)
            {
                if (audioOutputChannel.FailoverChannel == null)
                    DeviceAudioOutputChannelDA.Save(item, audioOutputChannel);
            }
            foreach (var audioOutputChannel in item.OutputChannels)
            {
                if (audioOutputChannel.FailoverChannel != null)
                    DeviceAudioOutputChannelDA.Save(item, audioOutputChannel);
            }
            foreach (DeviceAudioInputChannel inputChannel in item.InputChannels)
            {
                DeviceAudioInputChannelDA.Save(item, inputChannel);
            }
        }

        public static void Fill(World world)
        {
            // Loads every row for this world's key; the using disposes the reader once the loop
            // ends.
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    // A row is skipped when its amplifier is already in the world, for example a
                    // secondary loaded earlier through Get on behalf of its primary.
                    if (VA2060HasAlreadyBeenExtracted(reader.GetInt32(reader.GetOrdinal("PrimaryKey")), world)) continue;

                    var amp = new VA2060();
                    ExtractVA2060DetailsFromDataReader(world, reader, amp);
                    // Only chassis failover mode with a non-null FailoverPrimaryKey links a
                    // secondary. Example: row A holds FailoverPrimaryKey 7; B (key 7) is fetched
                    // with Get and added, A and B are linked, then A is added; when the loop
                    // reaches B's row it is skipped.
                    if (amp.FailoverMode == AmplifierFailoverMode.Chassis && !reader.IsDBNull(reader.GetOrdinal("FailoverPrimaryKey")))
                    {
                        int failoverPrimaryKey = reader.GetInt32(reader.GetOrdinal("FailoverPrimaryKey"));
                        VA2060 failoverAmp = null;
                        if (!VA2060HasAlreadyBeenExtracted(failoverPrimaryKey, world))
                        {
                            using (var failoverReader = Get(failoverPrimaryKey))
                            if (failoverReader.Read())
                            {
                                failoverAmp = new VA2060();
                                ExtractVA2060DetailsFromDataReader(world, failoverReader, failoverAmp);
                                world.VA2060s.Add(failoverAmp);
                            }
                        }
                        else
                            failoverAmp = Find(failoverPrimaryKey, world);
                        // The link is set in both directions: the primary sees its secondary and
                        // the secondary sees its primary.
                        amp.Secondary = failoverAmp;
                        failoverAmp.Primary = amp;
                    }
                    // The primary is added after its secondary, so a secondary loaded here is
                    // placed ahead of it in the world's collection.
                    world.VA2060s.Add(amp);
                }
            }
        }

        /// <summary>
        /// Writes one VA2060 row and returns the key that ExecuteInsert reports. A
        /// failoverPrimaryKey of 0 means no secondary and becomes NULL. A SqlCeException is logged
        /// and rethrown, so callers never receive 0 in place of an error.
        /// </summary>
        public static int Insert(int worldPrimaryKey, int failoverPrimaryKey, VA2060 item)
        {
            int pk = 0;
            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sql = "INSERT INTO [VA2060]([WorldId],[DeviceId],[Name],[Description],[FailoverPrimaryKey],[FailoverMode],[EldFaultTriggersFailover],[SecondaryNetworkFaultTriggersAlarm],[Aux1PowerFaultTriggersAlarm],[Aux2PowerFaultTriggersAlarm],[IsEmergencyDevice],[Ch1GroundFaultTriggersAlarm],[Ch2GroundFaultTriggersAlarm],[StopEmergencyMessageNoNetwork],[PsuFaultTriggersAlarm])VALUES (@WorldPrimaryKey,@DeviceId,@Name,@Description,@FailoverPrimaryKey,@FailoverMode,@EldFaultTriggersFailover,@SecondaryNetworkFaultTriggersAlarm,@Aux1PowerFaultTriggersAlarm,@Aux2PowerFaultTriggersAlarm,@IsEmergencyDevice,@Ch1GroundFaultTriggersAlarm,@Ch2GroundFaultTriggersAlarm,@StopEmergencyMessageNoNetwork,@PsuFaultTriggersAlarm)";
                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@WorldPrimaryKey", worldPrimaryKey);
                    command.Parameters.AddWithValue("@DeviceId", item.Id);
                    command.Parameters.AddWithValue("@Name", item.Name);
                    command.Parameters.AddWithValue("@Description", item.Description);
                    if (failoverPrimaryKey == 0)
                        command.Parameters.AddWithValue("@FailoverPrimaryKey", DBNull.Value);
                    else
                        command.Parameters.AddWithValue("@FailoverPrimaryKey", failoverPrimaryKey);
                    // The enum is stored as a byte, and ExtractVA2060DetailsFromDataReader casts
                    // it back with GetByte.
                    command.Parameters.AddWithValue("@FailoverMode", (byte) item.FailoverMode);
                    command.Parameters.AddWithValue("@EldFaultTriggersFailover", item.ELDFaultTriggersFailover);
                    command.Parameters.AddWithValue("@SecondaryNetworkFaultTriggersAlarm", item.SecondaryNetworkFaultTriggersAlarm);
                    command.Parameters.AddWithValue("@Aux1PowerFaultTriggersAlarm", item.Aux1PowerFaultTriggersAlarm);
                    command.Parameters.AddWithValue("@Aux2PowerFaultTriggersAlarm", item.Aux2PowerFaultTriggersAlarm);
                    command.Parameters.AddWithValue("@IsEmergencyDevice", item.IsAnEVariant);
                    command.Parameters.AddWithValue("@Ch1GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(1));
                    command.Parameters.AddWithValue("@Ch2GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(2));
                    command.Parameters.AddWithValue("@PsuFaultTriggersAlarm", item.PsuFaultTriggersAlarm);
                    command.Parameters.AddWithValue("@StopEmergencyMessageNoNetwork", item.StopEmergencyMessageNoNetwork);
                    pk = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            return pk;
        }

        /// <summary>
        /// Returns an open reader over every row whose WorldId matches; the caller owns it and must
        /// dispose it, as Fill does. Failures are logged and rethrown.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader reader = null;
            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sql = "SELECT [PrimaryKey],[WorldId],[DeviceId],[Name],[Description],[FailoverPrimaryKey],[FailoverMode],[EldFaultTriggersFailover],[SecondaryNetworkFaultTriggersAlarm],[Aux1PowerFaultTriggersAlarm],[Aux2PowerFaultTriggersAlarm],[IsEmergencyDevice],[Ch1GroundFaultTriggersAlarm],[Ch2GroundFaultTriggersAlarm],[StopEmergencyMessageNoNetwork],[PsuFaultTriggersAlarm] FROM [VA2060] WHERE [WorldId] = @worldId";
                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@WorldId", worldId);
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

        /// <summary>
        /// Returns an open reader for at most one row selected by primary key; the caller must call
        /// Read and dispose it. Fill uses it to load a secondary before its own row comes up in the
        /// world listing.
        /// </summary>
        public static SqlCeDataReader Get(int primaryKey)
        {
            SqlCeDataReader reader = null;
            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sql = "SELECT [PrimaryKey],[WorldId],[DeviceId],[Name],[Description],[FailoverPrimaryKey],[FailoverMode],[EldFaultTriggersFailover],[SecondaryNetworkFaultTriggersAlarm],[Aux1PowerFaultTriggersAlarm],[Aux2PowerFaultTriggersAlarm],[IsEmergencyDevice],[Ch1GroundFaultTriggersAlarm],[Ch2GroundFaultTriggersAlarm],[StopEmergencyMessageNoNetwork],[PsuFaultTriggersAlarm] FROM [VA2060] WHERE [PrimaryKey] = @primaryKey";
                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@PrimaryKey", primaryKey);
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

        /// <summary>
        /// A linear scan over the world's amplifiers comparing PrimaryKey, so it costs one pass for
        /// each row Fill reads.
        /// </summary>
        private static bool VA2060HasAlreadyBeenExtracted(int primaryKey, World world)
        {
            foreach (VA2060 amp in world.VA2060s)
            {
                if (amp.PrimaryKey == primaryKey) return true;
            }
            return false;
        }
        /// <summary>
        /// Uses the same scan but returns the amplifier itself, or null when no amplifier has that
        /// key.
        /// </summary>
        private static VA2060 Find(int primaryKey, World world)
        {
            foreach (VA2060 amp in world.VA2060s)
            {
                if (amp.PrimaryKey == primaryKey) return amp;
            }
            return null;
        }

        /// <summary>
        /// Copies the columns of the reader's current row onto amp and sets its World; the caller
        /// must already have called Read. Secondary and Primary are not set here, because Fill
        /// links them after both amplifiers exist.
        /// </summary>
        private static void ExtractVA2060DetailsFromDataReader(World world, SqlCeDataReader reader, VA2060 amp)
        {
            amp.World = world;
            amp.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));
            amp.Id = reader.GetByte(reader.GetOrdinal("DeviceId"));
            amp.Name = reader.GetString(reader.GetOrdinal("Name"));
            amp.Description = reader.GetString(reader.GetOrdinal("Description"));
            amp.ELDFaultTriggersFailover = reader.GetBoolean(reader.GetOrdinal("ELDFaultTriggersFailover"));
            amp.SecondaryNetworkFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("SecondaryNetworkFaultTriggersAlarm"));
            amp.StopEmergencyMessageNoNetwork = reader.GetBoolean(reader.GetOrdinal("StopEmergencyMessageNoNetwork"));
            amp.Aux1PowerFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Aux1PowerFaultTriggersAlarm"));
            amp.Aux2PowerFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Aux2PowerFaultTriggersAlarm"));
            // The byte is cast straight to the enum, so a stored value keeps the number that
            // Insert wrote.
            amp.FailoverMode = (AmplifierFailoverMode)reader.GetByte(reader.GetOrdinal("FailoverMode"));
            amp.IsAnEVariant = reader.GetBoolean(reader.GetOrdinal("IsEmergencyDevice"));
            // Ground-fault flags are stored per channel, so channels 1 and 2 are set one at a
            // time, matching the two Get calls in Insert.
            amp.SetChannelGroundFaultTriggersAlarm(1, reader.GetBoolean(reader.GetOrdinal("Ch1GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(2, reader.GetBoolean(reader.GetOrdinal("Ch2GroundFaultTriggersAlarm")));
            amp.PsuFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("PsuFaultTriggersAlarm"));
        }
    }
}
