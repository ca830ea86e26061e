/*
 * Stores a World's VA4030 amplifiers in the VA4030 table of a SQL Server Compact database and
 * rebuilds them from it. Save walks world.VA4030s and inserts each amplifier's Secondary ahead of
 * the amplifier itself, so the secondary's generated key can be written into the amplifier's
 * FailoverPrimaryKey column. Each insert is followed by the amplifier's output and input channel
 * saves. Fill reads the world's rows through List and turns each one into a VA4030 with
 * ExtractVA4030DetailsFromDataReader. In Chassis failover mode it links the amplifier with the row
 * its FailoverPrimaryKey names, loading that row through Get when it is not yet in world.VA4030s.
 */
using System;
using System.Data.SqlServerCe;
using System.Data.Common;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Core.Xml;

namespace Teltetia.DataLayer.Database
{
	//#########################################################################################
	// Data Access Class: VA4030
	//#########################################################################################

	/// <summary>
	/// Data Access Layer class VA4030.
	/// </summary>
	internal static class VA4030DA
	{
        /// <summary>
        /// Saves the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        public static void Save(World world)
        {
            // Records which amplifiers this call has already inserted, so an amplifier that is
            // both another's Secondary and an entry of world.VA4030s is written once. For example,
            // if A has Secondary B and B comes later in the list, B is inserted while A is handled
            // and is skipped when the loop reaches it.
            System.Collections.Generic.List<NetworkedAmplifierProcessor> amps = new System.Collections.Generic.List<NetworkedAmplifierProcessor>();
            foreach (VA4030 amp in world.VA4030s)
            {
                if (amp.Secondary != null)
                {
                    if (!amps.Contains(amp.Secondary))
                    {
                        // The secondary is inserted with failover key 0, so its own
                        // FailoverPrimaryKey column is NULL. Its insert sets its PrimaryKey, which
                        // is read just below when the amplifier that points to it is inserted.
                        Save(world, (VA4030)amp.Secondary, 0);
                        amps.Add(amp.Secondary);
                    }
                }

                if (!amps.Contains(amp))
                {
                    // The secondary was inserted either just above or in an earlier iteration, so
                    // its PrimaryKey here is the key from this save. Zero means no failover
                    // partner and becomes NULL in Insert.
                    int failoverPrimaryKey = (amp.Secondary != null ? amp.Secondary.PrimaryKey : 0);
                    Save(world, amp, failoverPrimaryKey);
                    amps.Add(amp);
                }
            }
        }

        /// <summary>
        /// Saves the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="item">The item.</param>
        private static void Save(World world, VA4030 item, int failoverPrimaryKey)
        {
            // The key returned by Insert is assigned to item.PrimaryKey before any channel is
            // saved, so item already carries its new key when it is handed to the channel savers.
            item.PrimaryKey = VA4030DA.Insert(world.PrimaryKey, failoverPrimaryKey, item);

            // Output channels are written in two passes. The first pass saves each channel whose
            // FailoverChannel is null, and the second saves each channel that has one, so all
            // unlinked channels are stored before any linked channel.
            foreach (DeviceAudioOutputChannel channel in item.OutputChannels)
            {
                if (channel.FailoverChannel == null)
                {
                    DeviceAudioOutputChannelDA.Save(item, channel);
                }
            }

            foreach (DeviceAudioOutputChannel channel in item.OutputChannels)
            {
                if (channel.FailoverChannel != null)
                {
                    DeviceAudioOutputChannelDA.Save(item, channel);
                }
            }

            // Input channels are saved after all output channels, with no filtering.
            foreach (Teltetia.Core.DeviceAudioInputChannel channel in item.InputChannels)
            {
                DeviceAudioInputChannelDA.Save(item, channel);
            }
        }

        /// <summary>
        /// Fills the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        public static void Fill(World world)
        {
            // List hands back an open reader, and this using block disposes it when the loop ends
            // or an exception escapes.
            using (SqlCeDataReader reader = VA4030DA.List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    // A row is skipped when its key is already in world.VA4030s. This happens when
                    // an earlier row's failover link loaded this row through Get, and without the
                    // check the same amplifier would be added twice.
                    if (!VA4030HasAlreadyBeenExtracted(reader.GetInt32(reader.GetOrdinal("PrimaryKey")), world))
                    {
                        VA4030 amp = new VA4030();
                        ExtractVA4030DetailsFromDataReader(world, reader, amp);

                        // Linking happens only for Chassis failover mode with a non-NULL
                        // FailoverPrimaryKey. Any other row is added with no Secondary set by this
                        // method.
                        if ((amp.FailoverMode == Teltetia.Devices.AmplifierFailoverMode.Chassis) && !reader.IsDBNull(reader.GetOrdinal("FailoverPrimaryKey")))
                        {
                            int failoverPrimaryKey = reader.GetInt32(reader.GetOrdinal("FailoverPrimaryKey"));
                            VA4030 secondaryVa4030 = null;
                            // Get the Primary VA4030 object if it exists, otherwise get it from the database
                            if (!VA4030HasAlreadyBeenExtracted(failoverPrimaryKey, world))
                            {
                                // Get the VA4030 object we fail over to (primary)
                                // If no row matches the key, secondaryVa4030 stays null, and
                                // setting Primary on it below throws NullReferenceException.
                                using (SqlCeDataReader primaryReader = VA4030DA.Get(failoverPrimaryKey))
                                if (primaryReader.Read())
                                {
                                    // The loaded secondary is added to world.VA4030s at once, so
                                    // when List later reaches its row, the extracted check above
                                    // skips it.
                                    secondaryVa4030 = new VA4030();
                                    ExtractVA4030DetailsFromDataReader(world, primaryReader, secondaryVa4030);
                                    world.VA4030s.Add(secondaryVa4030);
                                }
                            }
                            else
                            {
                                // This branch runs only after the extracted check matched
                                // failoverPrimaryKey, so Find returns that amplifier here.
                                secondaryVa4030 = VA4030DA.Find(failoverPrimaryKey, world);
                            }

                            // Set the primary Network to the Backup Network
                            amp.Secondary = secondaryVa4030;
                            secondaryVa4030.Primary = amp;
                        }

                        // The amplifier is added only after its failover link is set. A secondary
                        // loaded above is already in the list ahead of it.
                        world.VA4030s.Add(amp);
                    }
                }
            }
        }

        #region Public Database Methods

		/// <summary>
		/// Inserts a new VA4030 into the database.
        /// </summary>
        /// <param name="item">The item.</param>
		public static int Insert(int worldId, int failoverPrimaryKey, VA4030 item )
		{
            // Any exception leaves the method, so when the method returns, result always holds the
            // value from ExecuteInsert.
            int result = 0;
			try 
			{
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
		 		
                // Each column is paired by position with the placeholder of the same name in
                // VALUES. A new column needs a placeholder, a parameter below and an entry in the
                // List and Get column lists before it can be read back.
                string sSql = "INSERT INTO [VA4030]("
                            + "[WorldId],"
                            + "[DeviceId],"
							+ "[Name],"
                            + "[Description],"
                            + "[FailoverPrimaryKey],"
                            + "[FailoverMode],"
                            + "[EldFaultTriggersFailover],"
                            + "[SecondaryNetworkFaultTriggersAlarm],"
                            + "[Aux1PowerFaultTriggersAlarm],"
                            + "[Aux2PowerFaultTriggersAlarm],"
                            + "[IsEmergencyDevice],"
                            + "[Ch1GroundFaultTriggersAlarm],"
                            + "[Ch2GroundFaultTriggersAlarm],"
                            + "[Ch3GroundFaultTriggersAlarm],"
                            + "[Ch4GroundFaultTriggersAlarm],"
                            + "[StopEmergencyMessageNoNetwork],"
                            + "[PsuFaultTriggersAlarm])"
                            + "VALUES " + "(" + "@WorldId,"
                                              + "@DeviceId,"
											  + "@Name,"
                                              + "@Description,"
                                              + "@FailoverPrimaryKey,"
                                              + "@FailoverMode,"
                                              + "@EldFaultTriggersFailover,"
                                              + "@SecondaryNetworkFaultTriggersAlarm,"
                                              + "@Aux1PowerFaultTriggersAlarm,"
                                              + "@Aux2PowerFaultTriggersAlarm,"
                                              + "@IsEmergencyDevice,"
                                              + "@Ch1GroundFaultTriggersAlarm,"
                                              + "@Ch2GroundFaultTriggersAlarm,"
                                              + "@Ch3GroundFaultTriggersAlarm,"
                                              + "@Ch4GroundFaultTriggersAlarm,"
                                              + "@StopEmergencyMessageNoNetwork,"
                                              + "@PsuFaultTriggersAlarm)";

                using (SqlCeCommand command = db.CreateCommand(sSql))
                {
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    command.Parameters.AddWithValue("@DeviceId", item.Id);
				    command.Parameters.AddWithValue("@Name", item.Name );
				    command.Parameters.AddWithValue("@Description", item.Description );

                    // Zero means the amplifier has no failover partner and is stored as NULL,
                    // which Fill's IsDBNull check treats as unlinked. Any other value, such as 7,
                    // is stored as is.
                    if (failoverPrimaryKey == 0)
                    {
                        command.Parameters.AddWithValue("@FailoverPrimaryKey", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@FailoverPrimaryKey", failoverPrimaryKey);
                    }
                    // The failover mode is stored as its byte value.
                    // ExtractVA4030DetailsFromDataReader reads it back with GetByte and casts it
                    // to AmplifierFailoverMode.
                    command.Parameters.AddWithValue("@FailoverMode", (byte)item.FailoverMode);
                    command.Parameters.AddWithValue("@EldFaultTriggersFailover", item.ELDFaultTriggersFailover);
                    command.Parameters.AddWithValue("@SecondaryNetworkFaultTriggersAlarm", item.SecondaryNetworkFaultTriggersAlarm);
                    command.Parameters.AddWithValue("@Aux1PowerFaultTriggersAlarm", item.Aux1PowerFaultTriggersAlarm);
                    command.Parameters.AddWithValue("@Aux2PowerFaultTriggersAlarm", item.Aux2PowerFaultTriggersAlarm);
                    // IsAnEVariant is kept in the IsEmergencyDevice column and is restored from it
                    // on extract.
                    command.Parameters.AddWithValue("@IsEmergencyDevice", item.IsAnEVariant);
                    // Each of channels 1 to 4 has its own ground-fault column. The column is
                    // filled from GetChannelGroundFaultTriggersAlarm with that channel number and
                    // restored by SetChannelGroundFaultTriggersAlarm with the same number.
                    command.Parameters.AddWithValue("@Ch1GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(1));
                    command.Parameters.AddWithValue("@Ch2GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(2));
                    command.Parameters.AddWithValue("@Ch3GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(3));
                    command.Parameters.AddWithValue("@Ch4GroundFaultTriggersAlarm", item.GetChannelGroundFaultTriggersAlarm(4));
                    command.Parameters.AddWithValue("@PsuFaultTriggersAlarm", item.PsuFaultTriggersAlarm);
                    command.Parameters.AddWithValue("@StopEmergencyMessageNoNetwork", item.StopEmergencyMessageNoNetwork);

                    // The value ExecuteInsert returns becomes the amplifier's PrimaryKey in the
                    // private Save. It is also the failover key written for any amplifier that has
                    // this one as Secondary.
                    result = db.ExecuteInsert(command);
                }

            }

			catch ( SqlCeException ex ) 
			{
				// Only SqlCeException is logged. The bare throw rethrows it with its original
				// stack trace, and any other exception passes up unlogged.
				ExceptionManager.LogException(ex);
				throw;
			}

            return result;
		}

		/// <summary>
		/// ListVA4030s VA4030s.
		/// </summary>
		public static SqlCeDataReader List(int worldId)
		{
			// Returns an open reader that the caller must read and dispose; Fill does both inside
			// a using block.
			SqlCeDataReader result = null;
			try 
			{
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

				// The column list must include every column ExtractVA4030DetailsFromDataReader
				// reads, plus FailoverPrimaryKey, which Fill reads directly.
				string sSql = "SELECT"
						 + " [PrimaryKey],"
						 + " [WorldId],"
						 + " [DeviceId],"
						 + " [Name],"
						 + " [Description],"
						 + " [FailoverPrimaryKey],"
						 + " [FailoverMode],"
						 + " [EldFaultTriggersFailover],"
						 + " [SecondaryNetworkFaultTriggersAlarm],"
						 + " [Aux1PowerFaultTriggersAlarm],"
						 + " [Aux2PowerFaultTriggersAlarm],"
                         + " [IsEmergencyDevice], "
						 + " [Ch1GroundFaultTriggersAlarm],"
						 + " [Ch2GroundFaultTriggersAlarm],"
						 + " [Ch3GroundFaultTriggersAlarm],"
						 + " [Ch4GroundFaultTriggersAlarm],"
						 + " [StopEmergencyMessageNoNetwork],"
						 + " [PsuFaultTriggersAlarm]"
						 + " FROM [VA4030]"
						 + " WHERE [WorldId] = @worldId";

                using (SqlCeCommand command = db.CreateCommand(sSql))
                {
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    result = db.ExecuteReader(command);
                }
			} 
			catch ( SqlCeException ex ) 
			{
				ExceptionManager.LogException(ex);
				throw;
			}
			return result;
		}

        /// <summary>
        /// Gets the VA4030s.
        /// </summary>
        public static SqlCeDataReader Get(int primaryKey)
        {
            // Returns an open reader for the caller to dispose. Fill calls Read once and uses only
            // the first row, if there is one.
            SqlCeDataReader result = null;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The columns are the same as List's, so ExtractVA4030DetailsFromDataReader can
                // read from either reader.
                string sSql = "SELECT"
                         + " [PrimaryKey],"
                         + " [WorldId],"
                         + " [DeviceId],"
                         + " [Name],"
                         + " [Description],"
                         + " [FailoverPrimaryKey],"
                         + " [FailoverMode],"
                         + " [EldFaultTriggersFailover],"
                         + " [SecondaryNetworkFaultTriggersAlarm],"
                         + " [Aux1PowerFaultTriggersAlarm],"
                         + " [Aux2PowerFaultTriggersAlarm],"
                         + " [IsEmergencyDevice],"
                         + " [Ch1GroundFaultTriggersAlarm],"
                         + " [Ch2GroundFaultTriggersAlarm],"
                         + " [Ch3GroundFaultTriggersAlarm],"
                         + " [Ch4GroundFaultTriggersAlarm],"
                         + " [StopEmergencyMessageNoNetwork],"
                         + " [PsuFaultTriggersAlarm]"
                         + " FROM [VA4030]"
                         + " WHERE [PrimaryKey] = @primaryKey";

                using (SqlCeCommand command = db.CreateCommand(sSql))
                {
                    command.Parameters.AddWithValue("@PrimaryKey", primaryKey);
                    result = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            return result;
        }
		#endregion
	
        #region Private Methods


        ////<summary>
        /// Determines whether VA4030 has already been extracted.
        /// </summary>
        /// <param name="primaryKey">The primary key.</param>
        /// <param name="world">The world.</param>
        /// <returns></returns>
        private static bool VA4030HasAlreadyBeenExtracted(int primaryKey, World world)
        {
            // Scans world.VA4030s comparing PrimaryKey. Fill calls it for each row, so loading n
            // amplifiers takes on the order of n squared comparisons.
            foreach (VA4030 amp in world.VA4030s)
            {
                if (amp.PrimaryKey == primaryKey)
                {
                    return true;
                }
            }

            return false;
        }

        //<summary> 
        /// Finds the specified key.
        /// </summary>
        /// <param name="primaryKey">The primary key.</param>
        /// <param name="world">The world.</param>
        /// <returns></returns>
        private static VA4030 Find(int primaryKey, World world)
        {
            // Uses the same scan as the extracted check but returns the first amplifier with the
            // key, or null when none matches.
            foreach (VA4030 amp in world.VA4030s)
            {
                if (amp.PrimaryKey == primaryKey)
                {
                    return amp;
                }
            }

            return null;
            
        }

        /// <summary>
        /// Extracts the VA4030 details from data reader.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        private static void ExtractVA4030DetailsFromDataReader(World world, SqlCeDataReader reader, VA4030 amp)
        {
            // World is set first, then every stored column except FailoverPrimaryKey is copied
            // onto amp, because Fill makes the failover links itself. Columns are found by name
            // through GetOrdinal, so their order in the SELECT does not matter.
            amp.World = world;
            amp.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));
            // DeviceId is read as a byte, so the column must hold a byte-sized value for GetByte
            // to succeed.
            amp.Id = reader.GetByte(reader.GetOrdinal("DeviceId"));
            // GetString throws on NULL, so Name and Description must hold values in every row read
            // here.
            amp.Name = reader.GetString(reader.GetOrdinal("Name"));
            amp.Description = reader.GetString(reader.GetOrdinal("Description"));
            amp.ELDFaultTriggersFailover = reader.GetBoolean(reader.GetOrdinal("ELDFaultTriggersFailover"));
            amp.SecondaryNetworkFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("SecondaryNetworkFaultTriggersAlarm"));
            amp.StopEmergencyMessageNoNetwork = reader.GetBoolean(reader.GetOrdinal("StopEmergencyMessageNoNetwork"));
            amp.Aux1PowerFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Aux1PowerFaultTriggersAlarm"));
            amp.Aux2PowerFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Aux2PowerFaultTriggersAlarm"));
            amp.FailoverMode = (Teltetia.Devices.AmplifierFailoverMode)reader.GetByte(reader.GetOrdinal("FailoverMode"));
            amp.IsAnEVariant = reader.GetBoolean(reader.GetOrdinal("IsEmergencyDevice"));
            amp.SetChannelGroundFaultTriggersAlarm(1, reader.GetBoolean(reader.GetOrdinal("Ch1GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(2, reader.GetBoolean(reader.GetOrdinal("Ch2GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(3, reader.GetBoolean(reader.GetOrdinal("Ch3GroundFaultTriggersAlarm")));
            amp.SetChannelGroundFaultTriggersAlarm(4, reader.GetBoolean(reader.GetOrdinal("Ch4GroundFaultTriggersAlarm")));
            amp.PsuFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("PsuFaultTriggersAlarm"));
        }

        #endregion

    }
}
