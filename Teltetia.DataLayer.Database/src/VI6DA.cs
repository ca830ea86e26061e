/*
 * Moves the VI6 devices of a World between the object model and the [WI6] table of the SQL Server
 * CE database. Save inserts each VI6 row, keeps the returned value as the device's PrimaryKey, and
 * then writes its input channels and preambles; control outputs and inputs are written in a later
 * pass. Fill reads one world's rows back into world.VI6s and then loads each device's channels and
 * biquad EQ. FillPageCodes is a separate step that links input channels already in memory to page
 * codes. Each query method logs a SqlCeException and then rethrows it.
 */
#region Using Directives

using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

#endregion

namespace Teltetia.DataLayer.Database
{
    internal static class VI6DA
    {
        /// <summary>
        /// world.PrimaryKey must already be set before this runs, because every inserted row
        /// carries it as WorldId.
        /// </summary>
        public static void Save(World world)
        {
            #region WI6

            foreach (var vi6 in world.VI6s)
            {
                // PrimaryKey has to be assigned here, before the preamble loop, because
                // DevicePreambleDA.Insert takes vi6.PrimaryKey as the owning device key. The four
                // RMP modes are passed for channels 1 to 4 in order, and the PreambleMode enum is
                // narrowed to a byte for its column.
                vi6.PrimaryKey = VI6DA.Insert(vi6.Description, vi6.Id, vi6.Name, vi6.CH1RMPMode, vi6.CH2RMPMode, vi6.CH3RMPMode, vi6.CH4RMPMode, vi6.World.PrimaryKey, (byte)vi6.PreambleMode);

                #region Channels

                foreach (var outChannel in vi6.InputChannels)
                {
                    DeviceAudioInputChannelDA.Save(vi6, outChannel);
                }

                #endregion

                #region DevicePreambles

                foreach (var preamble in vi6.Preambles)
                {
                    // A preamble with no AudioFile is still saved, with 0 passed as its audio file
                    // key; MinPriority and MaxPriority are passed through unchanged.
                    DevicePreambleDA.Insert(vi6.PrimaryKey, vi6.DeviceType, preamble.AudioFile != null ? preamble.AudioFile.PrimaryKey : 0, preamble.MinPriority, preamble.MaxPriority);
                }

                #endregion

            }

            #endregion WI6

            #region WI6 ControlOutputs

            // Control outputs and inputs are written in a second pass over world.VI6s, so they run
            // only after every VI6 in the world has been inserted and holds its PrimaryKey.
            foreach (var vi6 in world.VI6s)
            {
                foreach (var controlOutput in vi6.ControlOutputs)
                    DeviceControlOutputDA.Save(vi6, controlOutput);
                foreach (var controlOutput in vi6.ControlInputs)
                    DeviceControlInputDA.Save(vi6, controlOutput);
            }

            #endregion WI6 ControlOutputs
        }

        public static void Fill(World world)
        {
            // The using block disposes this reader before ProcessVI6s runs, so the per-device
            // channel and EQ queries never run while the WI6 reader is still open.
            using (var wi6Reader = VI6DA.List(world.PrimaryKey))
            {
                #region WI6

                while (wi6Reader.Read())
                {
                    var wi6 = new VI6();
                    wi6.Description = wi6Reader.GetString(wi6Reader.GetOrdinal("Description"));
                    wi6.Name = wi6Reader.GetString(wi6Reader.GetOrdinal("Name"));
                    wi6.Id = wi6Reader.GetByte(wi6Reader.GetOrdinal("Id"));
                    // The table's own key column WI6Id becomes PrimaryKey, while Id is the
                    // separate byte device number read just above.
                    wi6.PrimaryKey = wi6Reader.GetInt32(wi6Reader.GetOrdinal("WI6Id"));
                    wi6.CH1RMPMode = wi6Reader.GetBoolean(wi6Reader.GetOrdinal("CH1RMPMode"));
                    wi6.CH2RMPMode = wi6Reader.GetBoolean(wi6Reader.GetOrdinal("CH2RMPMode"));
                    wi6.CH3RMPMode = wi6Reader.GetBoolean(wi6Reader.GetOrdinal("CH3RMPMode"));
                    wi6.CH4RMPMode = wi6Reader.GetBoolean(wi6Reader.GetOrdinal("CH4RMPMode"));
                    wi6.World = world;
                    // The stored byte is widened to int before the enum cast; a byte with no named
                    // PreambleMode member still casts without error.
                    wi6.PreambleMode = (PreambleMode)(int)wi6Reader.GetByte(wi6Reader.GetOrdinal("PreambleMode"));

                    world.VI6s.Add(wi6);
                }

                #endregion WI6
            }

            // This runs only after all rows have been read. It walks the whole world.VI6s list,
            // including any VI6s that were in it before this call.
            VI6DA.ProcessVI6s(world);
        }

        /// <summary>
        /// Expects vi6.InputChannels to be filled already, as ProcessVI6s does, and the world's
        /// page codes to be loaded. It rereads the channel rows only to attach a page code to each
        /// matching channel object.
        /// </summary>
        public static void FillPageCodes(VI6 vi6)
        {
            using (var channelsReader = DeviceAudioInputChannelDA.List(vi6.DeviceType, vi6.PrimaryKey))
            {
                #region Channels

                while (channelsReader.Read())
                {
                    try
                    {
                        // Id in the channel rows is the channel number, found by a linear search
                        // against ChannelNumber; a row with no matching channel is skipped without
                        // error.
                        var channelNumber = channelsReader.GetByte(channelsReader.GetOrdinal("Id"));

                        DeviceAudioInputChannel channel = null;
                        foreach (var ch in vi6.InputChannels)
                        {
                            if (ch.ChannelNumber == channelNumber)
                            {
                                channel = ch;
                                break;
                            }
                        }

                        if ((channel) != null)
                        {
                            // A NULL PageCodeId clears the channel's PageCode, so a repeated call
                            // reflects the current rows rather than keeping an older link.
                            if (!channelsReader.IsDBNull(channelsReader.GetOrdinal("PageCodeId")))
                            {
                                channel.PageCode = vi6.World.FindPageCodeByPrimaryKey(channelsReader.GetInt32(channelsReader.GetOrdinal("PageCodeId")));
                            }
                            else
                            {
                                channel.PageCode = null;
                            }

                        }
                    }
                    catch (SqlCeException ex)
                    {
                        ExceptionManager.LogException(ex);
                        // A bare throw keeps the original stack trace after the exception has been
                        // logged.
                        throw;
                    }
                }

                #endregion Channels
            }
        }

        /// <summary>
        /// Channels must be filled before the EQ loop, because that loop walks vi6.InputChannels;
        /// each channel's EQ is loaded as ChannelType.Input.
        /// </summary>
        private static void ProcessVI6s(World world)
        {
            foreach (var vi6 in world.VI6s)
            {
                DeviceAudioInputChannelDA.Fill(world, vi6, vi6.InputChannels);

                #region DeviceBiquadEq

                foreach (var inputChannel in vi6.InputChannels)
                {
                    DeviceBiquadEqDA.Fill(vi6, inputChannel, ChannelType.Input);
                }

                #endregion DeviceBiquadEq
            }
        }

        /// <summary>
        /// Returns the value from db.ExecuteInsert, which Save stores as the VI6's PrimaryKey. A
        /// SqlCeException is rethrown after logging, not swallowed, so the initial 0 is never
        /// returned because of a failure.
        /// </summary>
        public static int Insert(string description, byte id, string name, bool channel1RmpMode, bool channel2RmpMode, bool channel3RmpMode, bool channel4RmpMode, int worldId, byte preambleMode)
        {
            var ret = 0;

            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");
                var sql = @"INSERT INTO [WI6] ([Description], [Id], [Name], [CH1RMPMode], [CH2RMPMode], [CH3RMPMode], [CH4RMPMode], [WorldId], [PreambleMode] ) VALUES (@Description, @Id, @Name, @CH1RMPMode, @CH2RMPMode, @CH3RMPMode, @CH4RMPMode, @WorldId, @PreambleMode)";

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@Description", description);
                    cmd.Parameters.AddWithValue("@Id", id);
                    cmd.Parameters.AddWithValue("@Name", name);
                    cmd.Parameters.AddWithValue("@CH1RMPMode", channel1RmpMode);
                    cmd.Parameters.AddWithValue("@CH2RMPMode", channel2RmpMode);
                    cmd.Parameters.AddWithValue("@CH3RMPMode", channel3RmpMode);
                    cmd.Parameters.AddWithValue("@CH4RMPMode", channel4RmpMode);
                    cmd.Parameters.AddWithValue("@WorldId", worldId);
                    cmd.Parameters.AddWithValue("@PreambleMode", preambleMode);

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
        /// Returns an open reader that the caller must dispose; the command is disposed here but
        /// the reader is not. The query has no ORDER BY, so rows arrive in whatever order the
        /// database returns them.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader dr = null;
            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");
                var sql = @"SELECT [WI6Id],  [Description],  [Id],  [Name],  [CH1RMPMode], [CH2RMPMode], [CH3RMPMode], [CH4RMPMode], [WorldId], [PreambleMode] FROM [WI6] WHERE [WorldId] = @WorldId ";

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
