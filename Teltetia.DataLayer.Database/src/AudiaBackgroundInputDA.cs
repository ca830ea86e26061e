/*
 * Writes and reads a world's CobraNet background inputs and their bundle channels, kept in two
 * tables linked by the input's key. Save inserts each input, then its channels under the key just
 * generated for that input. Fill reads the inputs in key order and opens a second reader on each
 * input's channels, ordered by BundleChannel. It links each channel back to its input before
 * adding the input to the world. List and ListChannels return open readers that Fill disposes.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Data layer for a world's CobraNet background inputs (once named Audia background inputs) and their
    /// bundle channels. Their keys are what CobraNet transmitter assignments and zone background channels
    /// refer to, so they are saved before and loaded before the devices.
    /// </summary>
    internal static class AudiaBackgroundInputDA
    {
        public static void Save(World world)
        {
            foreach (CobraNetBackgroundInput input in world.CobraNetBackgroundInputs)
            {
                // The input has to be inserted before its channels, because InsertChannel needs
                // the input.PrimaryKey set on this line.
                input.PrimaryKey = Insert(world.PrimaryKey, input.Name, input.Description, input.Bundle);

                foreach (CobraNetAudioInputBundleChannel channel in input.InputChannels)
                {
                    // Each channel's generated key is written back onto the channel object.
                    channel.PrimaryKey = InsertChannel(input.PrimaryKey, channel.BundleChannel, channel.Name, channel.Active);
                }
            }
        }

        /// <summary>
        /// Fill only appends to world.CobraNetBackgroundInputs and does not clear it first.
        /// </summary>
        public static void Fill(World world)
        {
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    CobraNetBackgroundInput input = new CobraNetBackgroundInput();
                    input.PrimaryKey = reader.GetInt32(reader.GetOrdinal("AudiaBackgroundInputId"));
                    input.Name = reader.GetString(reader.GetOrdinal("Name"));
                    input.Description = reader.GetString(reader.GetOrdinal("Description"));
                    // Bundle is stored as an int and narrowed back to ushort. Insert widens the
                    // ushort, so any value it wrote comes back unchanged.
                    input.Bundle = (ushort)reader.GetInt32(reader.GetOrdinal("Bundle"));
                    input.World = world;

                    // This reader opens while the outer reader is still on the input row, so two
                    // readers are open at once. The inner one is disposed before the outer moves
                    // on.
                    using (SqlCeDataReader channelReader = ListChannels(input.PrimaryKey))
                    {
                        while (channelReader.Read())
                        {
                            CobraNetAudioInputBundleChannel channel = new CobraNetAudioInputBundleChannel();
                            channel.PrimaryKey = channelReader.GetInt32(channelReader.GetOrdinal("AudiaBackgroundInputChannelId"));
                            channel.Name = channelReader.GetString(channelReader.GetOrdinal("Name"));
                            // BundleChannel is read as a byte, the same type InsertChannel writes.
                            channel.BundleChannel = channelReader.GetByte(channelReader.GetOrdinal("BundleChannel"));
                            channel.Active = channelReader.GetBoolean(channelReader.GetOrdinal("Active"));
                            // The channel keeps a reference to its owning input.
                            channel.CobraNetBackgroundInput = input;
                            input.InputChannels.Add(channel);
                        }
                    }

                    // The input joins the world only after all its channels are attached. If a
                    // channel read fails, the input is not added.
                    world.CobraNetBackgroundInputs.Add(input);
                }
            }
        }

        /// <summary>
        /// Returns the key generated for the new input row. A SqlCeException is logged and
        /// rethrown.
        /// </summary>
        public static int Insert(int worldId, string name, string description, ushort bundle)
        {
            int primaryKey = 0;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql = "INSERT INTO [AudiaBackgroundInput] ([WorldId], [Name], [Description], [Bundle]) VALUES (@WorldId, @Name, @Description, @Bundle)";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@WorldId", worldId);
                    sqlCmd.Parameters.AddWithValue("@Name", name);
                    sqlCmd.Parameters.AddWithValue("@Description", description);
                    // The ushort is widened to int for storage, matching the GetInt32 read in
                    // Fill.
                    sqlCmd.Parameters.AddWithValue("@Bundle", (int)bundle);
                    primaryKey = dbManager.ExecuteInsert(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            return primaryKey;
        }

        /// <summary>
        /// audiaBackgroundInputId is the key Insert returned for the owning input. The new
        /// channel's generated key is returned.
        /// </summary>
        public static int InsertChannel(int audiaBackgroundInputId, byte bundleChannel, string name, bool active)
        {
            int primaryKey = 0;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql = "INSERT INTO [AudiaBackgroundInputChannel] ([AudiaBackgroundInputId], [BundleChannel], [Name], [Active]) " +
                    "VALUES (@AudiaBackgroundInputId, @BundleChannel, @Name, @Active)";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@AudiaBackgroundInputId", audiaBackgroundInputId);
                    sqlCmd.Parameters.AddWithValue("@BundleChannel", bundleChannel);
                    sqlCmd.Parameters.AddWithValue("@Name", name);
                    sqlCmd.Parameters.AddWithValue("@Active", active);
                    primaryKey = dbManager.ExecuteInsert(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            return primaryKey;
        }

        /// <summary>
        /// Returns an open reader that the caller must dispose.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader sqlReader = null;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                // Inputs come back in key order.
                string sql = "SELECT [AudiaBackgroundInputId], [Name], [Description], [Bundle] FROM [AudiaBackgroundInput] " +
                    "WHERE [WorldId] = @WorldId ORDER BY [AudiaBackgroundInputId]";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@WorldId", worldId);
                    sqlReader = dbManager.ExecuteReader(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            return sqlReader;
        }

        /// <summary>
        /// Returns an open reader that the caller must dispose.
        /// </summary>
        public static SqlCeDataReader ListChannels(int audiaBackgroundInputId)
        {
            SqlCeDataReader sqlReader = null;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                // Channels are ordered by bundle channel number, not by insertion, so after Fill
                // an input's InputChannels can be in a different order than before Save.
                string sql = "SELECT [AudiaBackgroundInputChannelId], [BundleChannel], [Name], [Active] FROM [AudiaBackgroundInputChannel] " +
                    "WHERE [AudiaBackgroundInputId] = @AudiaBackgroundInputId ORDER BY [BundleChannel]";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@AudiaBackgroundInputId", audiaBackgroundInputId);
                    // The reader is returned open, and the caller must dispose it.
                    sqlReader = dbManager.ExecuteReader(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            return sqlReader;
        }
    }
}
