/*
 * Saves and loads the VO4 devices of a World through the [WO4] table. Save inserts each VO4, keeps
 * the returned value as its PrimaryKey, and then writes its output channels, control outputs and
 * control inputs. Fill reads one world's rows into world.VO4s. Errors from the SQL calls are
 * logged and rethrown.
 */
#region Using Directives

using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

#endregion

namespace Teltetia.DataLayer.Database
{
    internal static class VO4DA
    {
        public static void Save(World world)
        {
            #region VO4

            foreach (var vo4 in world.VO4s)
            {
                // PrimaryKey is set before any child is saved, so the channel and control saves
                // that receive the vo4 object see the new key.
                vo4.PrimaryKey = VO4DA.Insert(vo4.Description, vo4.Id, vo4.Name, world.PrimaryKey, vo4.CobraNetOutputEnabled);

                // Output channels are saved in two passes: first those with no FailoverChannel,
                // then those with one. For channels A and B, where B fails over to A, A is saved
                // first whatever their order in OutputChannels.
                foreach (var outChannel in vo4.OutputChannels)
                    if (outChannel.FailoverChannel == null)
                        DeviceAudioOutputChannelDA.Save(vo4, outChannel);
                foreach (var outChannel in vo4.OutputChannels)
                    if (outChannel.FailoverChannel != null)
                        DeviceAudioOutputChannelDA.Save(vo4, outChannel);

                foreach (var controlOutput in vo4.ControlOutputs)
                    DeviceControlOutputDA.Save(vo4, controlOutput);
                foreach (var controlOutput in vo4.ControlInputs)
                    DeviceControlInputDA.Save(vo4, controlOutput);
            }

            #endregion VO4
        }

        public static void Fill(World world)
        {
            // Only the device rows are read here, and the reader is disposed at the end of the
            // using block.
            using (var wo4Reader = VO4DA.List(world.PrimaryKey))
            {
                #region wo4

                while (wo4Reader.Read())
                {
                    var wo4 = new VO4();

                    wo4.Description = wo4Reader.GetString(wo4Reader.GetOrdinal("Description"));
                    wo4.Name = wo4Reader.GetString(wo4Reader.GetOrdinal("Name"));
                    wo4.Id = wo4Reader.GetByte(wo4Reader.GetOrdinal("Id"));
                    // WO4Id, the table key, becomes PrimaryKey; Id is the separate byte device
                    // number.
                    wo4.PrimaryKey = wo4Reader.GetInt32(wo4Reader.GetOrdinal("WO4Id"));
                    wo4.CobraNetOutputEnabled = wo4Reader.GetBoolean(wo4Reader.GetOrdinal("CobraNetOutputEnabled"));
                    wo4.World = world;

                    world.VO4s.Add(wo4);
                }

                #endregion wo4
            }
        }

        /// <summary>
        /// Save assigns the returned value to the VO4's PrimaryKey before it saves any children.
        /// </summary>
        public static int Insert(string description, byte id, string name, int worldId, bool cobraNetOutputEnabled)
        {
            var ret = 0;

            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");
                var sql = @"INSERT INTO [WO4] ([Description], [Id], [Name], [WorldId], [CobraNetOutputEnabled]) VALUES (@Description, @Id, @Name, @WorldId, @CobraNetOutputEnabled)";

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@Description", description);
                    cmd.Parameters.AddWithValue("@Id", id);
                    cmd.Parameters.AddWithValue("@Name", name);
                    cmd.Parameters.AddWithValue("@WorldId", worldId);
                    cmd.Parameters.AddWithValue("@CobraNetOutputEnabled", cobraNetOutputEnabled);

                    ret = db.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return ret;
        }

        /// <summary>
        /// The caller owns the returned reader and must dispose it, as Fill does with its using
        /// block.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader dr = null;
            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");
                var sql = @"SELECT [WO4Id],  [Description],  [Id],  [Name],  [WorldId], [CobraNetOutputEnabled] FROM [WO4] WHERE worldId = @WorldId ";

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@WorldId", worldId);

                    dr = db.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return dr;
        }
    }
}
