using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Data.SqlServerCe;
using Teltetia.Devices;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Stores VO4e amplifiers per world. A failover pair is kept in the FailoverPrimaryKey column
    /// of the primary amp's row, which points at its secondary's row.
    /// </summary>
    internal static class VO4eDA
    {
        /// <summary>
        /// Saves the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        public static void Save(World world)
        {
            // We create a secondary store to keep track of what VO4e we've stored so far so that we can fail over amps without storing duplicates in the DB.
            List<NetworkedAmplifierProcessor> vo4eStore = new List<NetworkedAmplifierProcessor>();

            // Loop through each vo4e.
            foreach (VO4e vo4e in world.VO4es)
            {
                // First check if this amp is a failover for the one I'm storing and if so store it.
                if (vo4e.Secondary != null)
                {
                    // The secondary is saved before its primary because Insert gives it its
                    // PrimaryKey, and the primary row needs that key as FailoverPrimaryKey.
                    if (!vo4eStore.Contains(vo4e.Secondary))
                    {
                        // Passing 0 stores a NULL FailoverPrimaryKey for the secondary, so the
                        // pair link is kept only on the primary's row.
                        Save(world, (VO4e)vo4e.Secondary, 0);
                        // The secondary also appears in world.VO4es, so recording it here stops
                        // the loop from inserting a second row when the loop reaches it.
                        vo4eStore.Add(vo4e.Secondary);
                    }
                }

                // Now check if this amp needs to be stored.
                if (!vo4eStore.Contains(vo4e))
                {
                    // Any secondary has been saved by now, in this iteration or an earlier one, so
                    // its PrimaryKey is the newly inserted key. The value 0 means no pair, and
                    // Insert writes it as NULL.
                    int secondaryPrimaryKey = vo4e.Secondary != null ? vo4e.Secondary.PrimaryKey : 0;

                    Save(world, vo4e, secondaryPrimaryKey);
                    vo4eStore.Add(vo4e);
                }
            }
        }

        /// <summary>
        /// Saves the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="item">The item.</param>
        /// <param name="failoverPrimaryKey">The failover primary key.</param>
        private static void Save(World world, VO4e item, int failoverPrimaryKey)
        {
            // We store the VO4e detail and the failover primary key if there is one.
            item.PrimaryKey = Insert(world.PrimaryKey, failoverPrimaryKey, item);

            // Save all normal level output channels.
            foreach (DeviceAudioOutputChannel oc in item.OutputChannels)
            {
                // Keep this two-pass order: every channel without a FailoverChannel is saved
                // before any channel that has one.
                if (oc.FailoverChannel == null)
                {
                    DeviceAudioOutputChannelDA.Save(item, oc);
                }
            }

            // Save all failover level output channels.
            foreach (DeviceAudioOutputChannel oc in item.OutputChannels)
            {
                if (oc.FailoverChannel != null)
                {
                    DeviceAudioOutputChannelDA.Save(item, oc);
                }
            }

            // Save the DCs
            foreach (DeviceControlOutput dc in item.ControlOutputs)
            {
                // Control outputs and inputs are saved only after Insert has set item.PrimaryKey,
                // since each of these calls receives the item.
                DeviceControlOutputDA.Save(item, dc);
            }

            // Save the DGs
            foreach (DeviceControlInput dg in item.ControlInputs)
            {
                DeviceControlInputDA.Save(item, dg);
            }
        }

        /// <summary>
        /// Fills the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        public static void Fill(World world)
        {
            // The reader is closed by the using block. Rows come in no set order, so a secondary
            // may already have been loaded through Get while handling its primary, and that row
            // must be skipped here.
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    // We haveNOT Figured out this VO4e, so let's add it.
                    if (!VO4eHasAlreadyBeenExtracted(reader.GetInt32(reader.GetOrdinal("PrimaryKey")), world))
                    {
                        // Create the new VO4e
                        var vo4e = new VO4e();

                        // Extract the details
                        ExtractVO4eDetailsFromDataReader(world, reader, vo4e);

                        // Check if vo4e is an failover and add it to the config object.
                        if ((vo4e.FailoverMode == AmplifierFailoverMode.Chassis) 
                            && (!reader.IsDBNull(reader.GetOrdinal("FailoverPrimaryKey"))))
                        {                                
                            // Get the details for the failover
                            int failoverPrimaryKey = reader.GetInt32(reader.GetOrdinal("FailoverPrimaryKey"));

                            VO4e failoverVO4e = null;

                            // If the secondary's row has not been read yet, it is fetched by key
                            // and added to the world now. When the main loop reaches that row
                            // later, the extracted check skips it.
                            if (!VO4eHasAlreadyBeenExtracted(failoverPrimaryKey, world))
                            {
                                // Get the failover VO4E from the DB
                                // If no row exists for the key, failoverVO4e stays null.
                                using (SqlCeDataReader vo4eReader = VO4eDA.Get(failoverPrimaryKey))
                                if (vo4eReader.Read())
                                {
                                    // Set the World Object
                                    failoverVO4e = new VO4e();

                                    // Extract the VO4e details from the failover VO4e.
                                    ExtractVO4eDetailsFromDataReader(world, vo4eReader, failoverVO4e);

                                    // Add the failover VO4e to the Configuration Object World object.
                                    world.VO4es.Add(failoverVO4e);                                   
                                }
                            }
                            else
                            {
                                // When the secondary is already loaded, the existing object is
                                // reused so both amps share one instance instead of a copy.
                                failoverVO4e = Find(failoverPrimaryKey, world);
                            }

                            // Associate the primary vo4e with the failover vo4e.
                            vo4e.Secondary = failoverVO4e;

                            // Associate the failover vo4e with the primary vo4e.
                            failoverVO4e.Primary = vo4e;
                        }

                        // Add the original VO4e to the Configuration Object World object.
                        world.VO4es.Add(vo4e);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the specified worldId.
        /// </summary>
        /// <param name="worldId">The world Id.</param>
        /// <param name="failoverPrimaryKey">The failover primary key.</param>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static int Insert(int worldId, int failoverPrimaryKey, VO4e item)
        {
            // This holds the key returned by ExecuteInsert. It is returned only on success,
            // because a SqlCeException is rethrown.
            int returnValue = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The column list and the VALUES list must stay in the same order, and the
                // numbered trailing comments pair each column with its parameter.
                string sqlCommand = "INSERT INTO [VO4e]" +
                        "([WorldId]" +        // 1        @WorldId
                        ",[DeviceId]" +       // 2        @DeviceId
                        ",[Name]" +           // 3        @Name
                        ",[Description]" +    // 4        @Description
                        ",[FailoverPrimaryKey]" +           // 5        @FailoverPrimaryKey
                        ",[FailoverMode]" +           // 6        @FailoverMode
                        ",[EldFaultTriggersFailover]" +           // 7        @EldFaultTriggersFailover
                        ",[SecondaryNetworkFaultTriggersAlarm]" +           // 8        @SecondaryNetworkFaultTriggersAlarm
                        ",[StopEmergencyMessageNoNetwork]" +           // 9        @StopEmergencyMessageNoNetwork
                        ",[Poe1FaultTriggersAlarm]" +           // 10        @Poe1FaultTriggersAlarm
                        ",[Poe2FaultTriggersAlarm]" +           // 11        @Poe2FaultTriggersAlarm
                        ",[Aux1FaultTriggersAlarm]" +           // 12        @Aux1FaultTriggersAlarm
                        ",[Aux2FaultTriggersAlarm]" +           // 13        @Aux2FaultTriggersAlarm
                        ",[CobraNetOutputEnabled]" +           // 14        @CobraNetOutputEnabled
                        ")" +
                     "VALUES " +
                        "(@WorldId" +        // 1        @WorldId
                        ",@DeviceId" +       // 2        @DeviceId
                        ",@Name" +           // 3        @Name
                        ",@Description" +    // 4        @Description
                        ",@FailoverPrimaryKey" +           // 5        @FailoverPrimaryKey
                        ",@FailoverMode" +           // 6        @FailoverMode
                        ",@EldFaultTriggersFailover" +           // 7        @EldFaultTriggersFailover
                        ",@SecondaryNetworkFaultTriggersAlarm" +           // 8        @SecondaryNetworkFaultTriggersAlarm
                        ",@StopEmergencyMessageNoNetwork" +           // 9        @StopEmergencyMessageNoNetwork
                        ",@Poe1FaultTriggersAlarm" +           // 10        @Poe1FaultTriggersAlarm
                        ",@Poe2FaultTriggersAlarm" +           // 11        @Poe2FaultTriggersAlarm
                        ",@Aux1FaultTriggersAlarm" +           // 12        @Aux1FaultTriggersAlarm
                        ",@Aux2FaultTriggersAlarm" +           // 13        @Aux2FaultTriggersAlarm
                        ",@CobraNetOutputEnabled" +           // 14        @CobraNetOutputEnabled
                        ")";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    // Parameters:
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    command.Parameters.AddWithValue("@DeviceId", item.Id);
                    command.Parameters.AddWithValue("@Name", item.Name);
                    command.Parameters.AddWithValue("@Description", item.Description);

                    // Check if we have a failover amplifier associated.  If we don't, then we should insert null - cause this attribute can be null in the DB.
                    if (failoverPrimaryKey == 0)
                    {
                        // 0 is the "no failover" sentinel and is stored as NULL. Fill uses
                        // IsDBNull on this column to tell a paired amp from a single one.
                        command.Parameters.AddWithValue("@FailoverPrimaryKey", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@FailoverPrimaryKey", failoverPrimaryKey);
                    }   
             
                    // The enum is stored as a byte and read back with GetByte, so every
                    // AmplifierFailoverMode value must fit in 0–255.
                    command.Parameters.AddWithValue("@FailoverMode", (byte) item.FailoverMode);
                    command.Parameters.AddWithValue("@EldFaultTriggersFailover", item.ELDFaultTriggersFailover);
                    command.Parameters.AddWithValue("@SecondaryNetworkFaultTriggersAlarm", item.SecondaryNetworkFaultTriggersAlarm);
                    command.Parameters.AddWithValue("@StopEmergencyMessageNoNetwork", item.StopEmergencyMessageNoNetwork);
                    command.Parameters.AddWithValue("@Poe1FaultTriggersAlarm", item.PoE1FaultTriggersAlarm);
                    command.Parameters.AddWithValue("@Poe2FaultTriggersAlarm", item.PoE2FaultTriggersAlarm);
                    command.Parameters.AddWithValue("@Aux1FaultTriggersAlarm", item.Aux1FaultTriggersAlarm);
                    command.Parameters.AddWithValue("@Aux2FaultTriggersAlarm", item.Aux2FaultTriggersAlarm);
                    command.Parameters.AddWithValue("@CobraNetOutputEnabled", item.CobraNetOutputEnabled);

                    returnValue = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException sqlException)
            {
                // The exception is logged, then rethrown with `throw;` so the original stack trace
                // is kept.
                ExceptionManager.LogException(sqlException);
                throw;
            }           

            return returnValue;
        }

        /// <summary>
        /// Returns a list of items from this table based on the specified WorldId.
        /// </summary>
        /// <param name="worldId">The world Id.</param>
        /// <returns></returns>
        public static SqlCeDataReader List(int worldId)
        {
            // Returns an open reader that the caller must dispose. Fill does so with a using
            // block.
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCommand = "SELECT [PrimaryKey]" +
                    ",[WorldId]" +
                    ",[DeviceId]" +
                    ",[Name]" +
                    ",[Description]" +
                    ",[FailoverPrimaryKey]" +
                    ",[FailoverMode]" +
                    ",[EldFaultTriggersFailover]" +
                    ",[SecondaryNetworkFaultTriggersAlarm]" +
                    ",[StopEmergencyMessageNoNetwork]" +
                    ",[Poe1FaultTriggersAlarm]" +
                    ",[Poe2FaultTriggersAlarm]" +
                    ",[Aux1FaultTriggersAlarm]" +
                    ",[Aux2FaultTriggersAlarm]" +
                    ",[CobraNetOutputEnabled]" +
                    " FROM [VO4e]" +
                    " WHERE [WorldId] = @worldId";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    command.Parameters.AddWithValue("@WorldId", worldId);

                    reader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlException)
            {
                ExceptionManager.LogException(sqlException);
                throw;
            }

            return reader;
        }

        /// <summary>
        /// Returns the values from the database for the specified primary key.
        /// </summary>
        /// <param name="primaryKey">The primary key.</param>
        /// <returns></returns>
        public static SqlCeDataReader Get(int primaryKey)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Unlike List, this query also selects ImpedanceMonitoring.
                // ExtractVO4eDetailsFromDataReader reads only the columns both queries share, so
                // it works on either reader.
                string sqlCommand = "SELECT [PrimaryKey]" +
                    ",[WorldId]" +
                    ",[DeviceId]" +
                    ",[Name]" +
                    ",[Description]" +
                    ",[FailoverPrimaryKey]" +
                    ",[FailoverMode]" +
                    ",[EldFaultTriggersFailover]" +
                    ",[SecondaryNetworkFaultTriggersAlarm]" +
                    ",[StopEmergencyMessageNoNetwork]" +
                    ",[Poe1FaultTriggersAlarm]" +
                    ",[Poe2FaultTriggersAlarm]" +
                    ",[Aux1FaultTriggersAlarm]" +
                    ",[Aux2FaultTriggersAlarm]" +
                    ",[CobraNetOutputEnabled]" +
                    ",[ImpedanceMonitoring]" +
                    " FROM [VO4e]" +
                    " WHERE [PrimaryKey] = @primaryKey";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    command.Parameters.AddWithValue("@PrimaryKey", primaryKey);

                    reader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlException)
            {
                ExceptionManager.LogException(sqlException);
                throw;
            }

            return reader;
        }

        /// <summary>
        /// Determines whether [has already been extracted] [the specified item].
        /// </summary>
        /// <param name="primaryKey">The primary key.</param>
        /// <param name="world">The world.</param>
        /// <returns>
        ///   <c>true</c> if [has already been extracted] [the specified item]; otherwise, <c>false</c>.
        /// </returns>
        private static bool VO4eHasAlreadyBeenExtracted(int primaryKey, World world)
        {
            // This is a linear scan of world.VO4es. Fill calls it for every row, so loading n amps
            // costs about n² comparisons.
            foreach (VO4e vo4e in world.VO4es)
            {
                if (vo4e.PrimaryKey == primaryKey)
                {
                   return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the specified primary key.
        /// </summary>
        /// <param name="primaryKey">The primary key.</param>
        /// <param name="world">The world.</param>
        /// <returns></returns>
        private static VO4e Find(int primaryKey, World world)
        {
            foreach (VO4e vo4e in world.VO4es)
            {
                if (vo4e.PrimaryKey == primaryKey)
                {
                    return vo4e;
                }
            }

            // Returns null when no loaded amp has the key.
            return null;
        }

        /// <summary>
        /// Extracts the VO4e details from data reader.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="reader">The reader.</param>
        /// <param name="amp">The vo4e.</param>
        private static void ExtractVO4eDetailsFromDataReader(World world, SqlCeDataReader reader, VO4e amp)
        {
            amp.World = world;
            amp.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));
            // DeviceId is read as a byte, so device ids must fit in 0–255 to round-trip.
            amp.Id = reader.GetByte(reader.GetOrdinal("DeviceId"));
            amp.Name = reader.GetString(reader.GetOrdinal("Name"));
            amp.Description = reader.GetString(reader.GetOrdinal("Description"));

            // The byte is cast without a range check. A stored value that matches no enum member
            // gives an undefined AmplifierFailoverMode.
            amp.FailoverMode = (AmplifierFailoverMode)reader.GetByte(reader.GetOrdinal("FailoverMode"));
            amp.ELDFaultTriggersFailover = reader.GetBoolean(reader.GetOrdinal("ELDFaultTriggersFailover"));
            amp.SecondaryNetworkFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("SecondaryNetworkFaultTriggersAlarm"));
            amp.StopEmergencyMessageNoNetwork = reader.GetBoolean(reader.GetOrdinal("StopEmergencyMessageNoNetwork"));
            amp.Aux1FaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Aux1FaultTriggersAlarm"));
            amp.Aux2FaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Aux2FaultTriggersAlarm"));
            amp.PoE1FaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("PoE1FaultTriggersAlarm"));
            amp.PoE2FaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("PoE2FaultTriggersAlarm"));
            amp.CobraNetOutputEnabled = reader.GetBoolean(reader.GetOrdinal("CobraNetOutputEnabled"));
        }
    }
}
