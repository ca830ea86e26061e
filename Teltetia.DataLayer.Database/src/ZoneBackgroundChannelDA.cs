/*
 * Stores each zone's background audio sources in ZoneBackgroundChannels and rebuilds them. Each
 * row holds the zone key, the source channel's key and the source type as a byte. Save walks every
 * zone of the World and writes back each new identity. Fill walks the same zones and, for each
 * one, turns the stored type into a concrete background-channel object and resolves its audio
 * input through the zone's World. Zones must already carry their primary keys and World links
 * before either method runs.
 */
using System.Data;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Zone Background Channel Data Layer
    /// </summary>
    internal static class ZoneBackgroundChannelDA
    {
        public static void Save(World world)
        {
            foreach (Zone zone in world.Zones)
            {
                foreach (ZoneBackgroundSourceEntity busEntity in zone.BackgroundChannels)
                {
                    // AudioInputChannel must be set here because its SourceType is read. The enum
                    // value is narrowed to a byte, which Fill casts back.
                    busEntity.PrimaryKey = Insert(
                        zone.PrimaryKey,
                        busEntity.AudioInputChannelPrimaryKey,
                        (byte) busEntity.AudioInputChannel.SourceType);
                }
            }
        }

        public static void Fill(World world)
        {
            foreach (Zone zone in world.Zones)
            {
                Fill(zone);
            }
        }

        /// <summary>
        /// Loads one zone's rows. The channel list stays in update mode for the whole read, and the
        /// finally block ends update mode even if a row throws.
        /// </summary>
        internal static void Fill(Zone zone)
        {
            using (SqlCeDataReader reader = List(zone.PrimaryKey))
            {
                zone.BackgroundChannels.BeginUpdate();
                try
                {
                    while (reader.Read())
                    {
                        // The byte read back must match an InputChannelSourceTypes value written
                        // by Save, because it picks both the object type and the lookup of the
                        // input channel.
                        InputChannelSourceTypes sourceType =
                            (InputChannelSourceTypes) reader.GetByte(reader.GetOrdinal("SourceType"));

                        ZoneBackgroundSourceEntity backgroundDestination = null;

                        // Only CobraNet and Teltetia are handled. Any other stored SourceType leaves
                        // backgroundDestination null, and the next line then throws.
                        switch (sourceType)
                        {
                            case InputChannelSourceTypes.CobraNet:
                                backgroundDestination = new ZoneBackgroundChannelFromCobraNet();
                                break;
                            case InputChannelSourceTypes.Analog:
                                // Analog sources map to the Teltetia background class.
                                backgroundDestination = new ZoneBackgroundChannelFromTeltetia();
                                break;
                        }
                        // The stored type and key together select the input channel from the
                        // zone's World, so zone.World must be set before Fill runs.
                        backgroundDestination.AudioInputChannel = zone.World.FindAudioInputChannelByPrimaryKey(
                            sourceType,
                            reader.GetInt32(reader.GetOrdinal("AudioInputChannelPrimaryKey")));

                        backgroundDestination.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));

                        zone.BackgroundChannels.Add(backgroundDestination);
                    }
                }
                finally
                {
                    zone.BackgroundChannels.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Returns the new row identity. Errors are logged and rethrown.
        /// </summary>
        public static int Insert(int zonePrimaryKey, int audioInputChannelPrimaryKey, byte sourceType)
        {
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                const string sql = "INSERT INTO ZoneBackgroundChannels (ZoneId, AudioInputChannelPrimaryKey, SourceType) " +
                    "VALUES (@ZoneId, @AudioInputChannelPrimaryKey, @SourceType)";
                int primaryKey;

                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@ZoneId", zonePrimaryKey);
                    sqlCmd.Parameters.AddWithValue("@AudioInputChannelPrimaryKey", audioInputChannelPrimaryKey);
                    sqlCmd.Parameters.AddWithValue("@SourceType", sourceType);
                    //add the record to the db and retrieve the new identity
                    primaryKey = dbManager.ExecuteInsert(sqlCmd);
                }
                return primaryKey;
            }
            catch (SqlCeException ex)
            {
                Framework.ExceptionManagement.ExceptionManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns an open reader for the zone's rows, which Fill(Zone) disposes through its using
        /// block.
        /// </summary>
        public static SqlCeDataReader List(int zonePrimaryKey)
        {
            SqlCeDataReader sqlReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql =
                    "SELECT PrimaryKey, AudioInputChannelPrimaryKey, SourceType FROM ZoneBackgroundChannels WHERE ZoneId = @ZoneId";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@ZoneId", zonePrimaryKey);
                    sqlReader = dbManager.ExecuteReader(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                Framework.ExceptionManagement.ExceptionManager.LogException(ex);
                throw;
            }

            return sqlReader;
        }
    }
}
