/*
 * Stores and loads the non-Teltetia bundles of a World in the NonTeltetiaBundle table. Save
 * inserts every bundle in World.NonTeltetiaBundles and writes the value returned by Insert back
 * into the bundle's PrimaryKey. The receiver and transmitter assignment saves store that key as
 * NonTeltetiaBundleId, so bundles have to be saved before those assignments. Fill appends one
 * bundle per row to the same list, and the assignment Fill methods search that list, so it must
 * run before them.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Network;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class NonTeltetiaBundleDA
    {
        public static void Save(World world)
        {
            // One insert per list entry, in list order, and an empty list writes nothing. If an
            // insert throws, the loop stops and the bundles after that point keep their previous
            // PrimaryKey.
            world.NonTeltetiaBundles.ForEach(bundle => bundle.PrimaryKey = Insert((byte)bundle.Type, bundle.BundleNumber, bundle.ChannelCount, world.PrimaryKey, bundle.Name, bundle.Description));
        }

        public static void Fill(World world)
        {
            // Filters on world.PrimaryKey, which must be set. Rows are appended to
            // World.NonTeltetiaBundles without clearing the list first.
            using (SqlCeDataReader cobraNetBundleReader = List(world.PrimaryKey))
            {
                while (cobraNetBundleReader.Read())
                {
                    NonTeltetiaBundle nonTeltetiaBundle = new NonTeltetiaBundle();
                    nonTeltetiaBundle.World = world;
                    nonTeltetiaBundle.Type = (CobraNetBundleTypes)cobraNetBundleReader.GetByte(cobraNetBundleReader.GetOrdinal("Type"));
                    nonTeltetiaBundle.ChannelCount = cobraNetBundleReader.GetByte(cobraNetBundleReader.GetOrdinal("ChannelCount"));
                    // The Bundle column is read as an Int32 and narrowed with Convert.ToUInt16,
                    // which throws OverflowException for values outside 0 to 65535. For example,
                    // 300 passes through, while 70000 throws.
                    nonTeltetiaBundle.BundleNumber = Convert.ToUInt16(cobraNetBundleReader.GetInt32(cobraNetBundleReader.GetOrdinal("Bundle")));
                    nonTeltetiaBundle.PrimaryKey = cobraNetBundleReader.GetInt32(cobraNetBundleReader.GetOrdinal("PrimaryKey"));
                    // GetString needs a non-NULL Name and Description in each row.
                    nonTeltetiaBundle.Name = cobraNetBundleReader.GetString(cobraNetBundleReader.GetOrdinal("Name"));
                    nonTeltetiaBundle.Description = cobraNetBundleReader.GetString(cobraNetBundleReader.GetOrdinal("Description"));
                    world.NonTeltetiaBundles.Add(nonTeltetiaBundle);
                }
            }
        }

        #region Insert

        /// <summary>
        /// Returns what ExecuteInsert returns, and Save stores that value as the bundle's key. The
        /// bundle number is bound as an int, and Fill narrows it back to UInt16.
        /// </summary>
        public static int Insert(byte type, int bundle, byte channelCount, int worldId, string name, string description)
        {
            int rowsAffected = 0;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"INSERT INTO [NonTeltetiaBundle]([Type],[Bundle],[ChannelCount],[WorldId],[Name],[Description])" +
                    @"VALUES (@Type,@Bundle,@ChannelCount,@WorldId,@Name,@Description)";
                using (SqlCeCommand command = manager.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@Type", type);
                    command.Parameters.AddWithValue("@Bundle", bundle);
                    command.Parameters.AddWithValue("@ChannelCount", channelCount);
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    command.Parameters.AddWithValue("@Name", name);
                    command.Parameters.AddWithValue("@Description", description);
                    rowsAffected = manager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                // Only SqlCeException is logged before the bare throw rethrows it with its stack
                // trace.
                ExceptionManager.LogException(sqlCeException);
                throw;
            }
            return rowsAffected;
        }

        #endregion

        #region List

        /// <summary>
        /// Returns an open reader over the bundles of one world; the caller must dispose it, as
        /// Fill does with a using block.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader sqlCeDataReader = null;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sql = @"SELECT [PrimaryKey],[Type],[Bundle],[ChannelCount],[WorldId],[Name],[Description] FROM [NonTeltetiaBundle] WHERE WorldId = @WorldId";
                using (SqlCeCommand command = manager.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    sqlCeDataReader = manager.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                ExceptionManager.LogException(sqlCeException);
                throw;
            }
            return sqlCeDataReader;
        }
        #endregion

        #region Get

        /// <summary>
        /// Fetches one bundle row by its PrimaryKey; the caller owns and disposes the reader.
        /// </summary>
        public static SqlCeDataReader Get(int primaryKey)
        {
            SqlCeDataReader sqlCeDataReader = null;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sql = @"SELECT [PrimaryKey],[Type],[Bundle],[ChannelCount],[WorldId],[Name],[Description] FROM [NonTeltetiaBundle] WHERE [PrimaryKey] = @primaryKey";
                using (SqlCeCommand command = manager.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@PrimaryKey", primaryKey);
                    sqlCeDataReader = manager.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                ExceptionManager.LogException(sqlCeException);
                throw;
            }
            return sqlCeDataReader;
        }

        #endregion
    }
}
