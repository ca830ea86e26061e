/*
 * Stores a World's VA8600 processors as rows of the NAP table in a SQL Server Compact database and
 * rebuilds them from it. Save inserts each processor's Secondary ahead of the processor, so the
 * secondary's generated key can go into the processor's BackupNAPId column. After each insert it
 * writes the output channels with their impedance monitoring settings and impedance bands. Fill
 * reads the world's rows through List, builds each VA8600 with ExtractVA8600DetailsFromDataReader
 * and, in Chassis failover mode, links it with the row named by BackupNAPId. It loads that row
 * through Get when it is not already in world.VA8600s.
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
	// Data Access Class: VA8600
	//#########################################################################################

	/// <summary>
	/// Data Access Layer class VA8600.
	/// </summary>
	internal static class VA8600DA
	{
        /// <summary>
        /// Saves the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        public static void Save(World world)
        {
            // Holds the processors already inserted by this call, so a processor reached both as
            // another's Secondary and as a list entry is written once. For example, if P has
            // Secondary Q, Q is inserted while P is handled and skipped when the loop reaches Q
            // itself.
            System.Collections.Generic.List<NetworkedAmplifierProcessor> naps = new System.Collections.Generic.List<NetworkedAmplifierProcessor>();
            foreach (VA8600 nap in world.VA8600s)
            {
                if (nap.Secondary != null)
                {
                    if (!naps.Contains(nap.Secondary))
                    {
                        // The secondary gets failover key 0, so its BackupNAPId is NULL, and its
                        // insert fills its PrimaryKey for the processor that refers to it.
                        Save(world, (VA8600)nap.Secondary, 0);
                        naps.Add(nap.Secondary);
                    }
                }

                if (!naps.Contains(nap))
                {
                    // The secondary has already been inserted in this call, either just above or
                    // in an earlier iteration, so its PrimaryKey is its new NAPId. Zero means no
                    // partner and is stored as NULL.
                    int failoverPrimaryKey = (nap.Secondary != null ? nap.Secondary.PrimaryKey : 0);
                    Save(world, nap, failoverPrimaryKey);
                    naps.Add(nap);
                }
            }
        }

        /// <summary>
        /// Saves the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="item">The item.</param>
        private static void Save(World world, VA8600 item, int failoverPrimaryKey)
        {
            // The NAPId returned by Insert is assigned before any channel data is saved, so item
            // already carries its new key when it is passed to the savers below.
            item.PrimaryKey = VA8600DA.Insert(world.PrimaryKey, failoverPrimaryKey, item);

            // Channels with no FailoverChannel are handled in this first pass and channels with
            // one in the second, so every unlinked channel's rows are stored before any linked
            // channel's rows.
            foreach (DeviceAudioOutputChannel channel in item.OutputChannels)
            {
                if (channel.FailoverChannel == null)
                {
                    DeviceAudioOutputChannelDA.Save(item, channel);
                    // Within each pass, the impedance monitoring row is saved right after its
                    // channel, followed by the bands taken from channel.ImpedanceMonitoringData,
                    // in that order.
                    DeviceImpedanceMonitoringDA.Save(item, channel);
                    DeviceImpedanceBandDA.Save(item, channel.ImpedanceMonitoringData);
                }
            }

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

        /// <summary>
        /// Fills the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        public static void Fill(World world)
        {
            // The reader from List is disposed by this using block when the loop ends or an
            // exception escapes.
            using (SqlCeDataReader reader = VA8600DA.List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    // NAPId is the table's key and becomes PrimaryKey. Rows already loaded as
                    // another processor's backup are skipped so no processor is added twice.
                    if (!VA8600HasAlreadyBeenExtracted(reader.GetInt32(reader.GetOrdinal("NAPId")), world))
                    {
                        VA8600 nap = new VA8600();
                        ExtractVA8600DetailsFromDataReader(world, reader, nap);

                        // Only Chassis mode with a non-NULL BackupNAPId creates a link; all other
                        // rows are added without one.
                        if ((nap.FailoverMode == Teltetia.Devices.AmplifierFailoverMode.Chassis) && !reader.IsDBNull(reader.GetOrdinal("BackupNAPId")))
                        {
                            int failoverPrimaryKey = reader.GetInt32(reader.GetOrdinal("BackupNAPId"));
                            VA8600 secondaryVa8600 = null;
                            // Get the Primary VA8600 object if it exists, otherwise get it from the database
                            if (!VA8600HasAlreadyBeenExtracted(failoverPrimaryKey, world))
                            {
                                // Get the VA8600 object we fail over to (primary)
                                // If no row matches, secondaryVa8600 stays null, and the Primary
                                // assignment below throws.
                                using (SqlCeDataReader primaryReader = VA8600DA.Get(failoverPrimaryKey))
                                if (primaryReader.Read())
                                {
                                    // A row fetched by Get is built and added to world.VA8600s
                                    // straight away, so the extracted check skips it when List
                                    // reaches that row.
                                    secondaryVa8600 = new VA8600();
                                    ExtractVA8600DetailsFromDataReader(world, primaryReader, secondaryVa8600);
                                    world.VA8600s.Add(secondaryVa8600);
                                }
                            }
                            else
                            {
                                // This branch runs only after the extracted check found the key,
                                // so Find returns that processor here.
                                secondaryVa8600 = VA8600DA.Find(failoverPrimaryKey, world);
                            }

                            // Set the primary Network to the Backup Network
                            nap.Secondary = secondaryVa8600;
                            secondaryVa8600.Primary = nap;
                        }

                        // The processor is added after its link is set, following any backup
                        // loaded for it above.
                        world.VA8600s.Add(nap);
                    }
                }
            }
        }


        #region Public Database Methods

        /// <summary>
        /// Gets the VA8600s.
        /// </summary>
        public static SqlCeDataReader Get(int napId)
        {
            // Returns an open reader for the caller to dispose. Fill reads only its first row, if
            // there is one.
            SqlCeDataReader result = null;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The columns match List's, so ExtractVA8600DetailsFromDataReader can read from
                // either reader.
                string sSql = "SELECT"
                         + " [NAPId],"
                         + " [Description],"
                         + " [Id],"
                         + " [Name],"
                         + " [BackupNAPId],"
                         + " [BackupMode],"
                         + " [WorldId],"
                         + " [ELDFaultTriggersFailover],"
                         + " [SecondaryNetworkFaultTriggersAlarm],"
                         + " [StopEmergencyMessageNoNetwork],"
                         + " [ImpedanceMonitoringFaultTriggersFailover],"
                         + " [SoftOverloadDetection]"
						 + " FROM [Nap]"
                         + " WHERE [NAPId] = @NAPId ";

                using (SqlCeCommand command = db.CreateCommand(sSql))
                {
                    command.Parameters.AddWithValue("@NAPId", napId);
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

		/// <summary>
		/// Inserts a new VA8600 into the database.
        /// </summary>
        /// <param name="item">The item.</param>
		public static int Insert(int worldId, int failoverPrimaryKey, VA8600 item )
		{
            // Every exception leaves the method, so a normal return always carries the value from
            // ExecuteInsert.
            int result = 0;
			try 
			{
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
		 		
				// The BackupNAPId column takes the @failoverPrimaryKey placeholder and BackupMode
				// takes the failover mode. Columns and VALUES placeholders pair by position, so a
				// new column needs both plus a parameter below.
				string sSql = "INSERT INTO [NAP]("
							+ "[WorldId],"
                            + "[Id],"
							+ "[Name],"
                            + "[Description],"
							+ "[BackupNAPId],"
							+ "[BackupMode],"
                            + "[ELDFaultTriggersFailover],"
                            + "[SecondaryNetworkFaultTriggersAlarm],"
                            + "[StopEmergencyMessageNoNetwork],"
							+ "[ImpedanceMonitoringFaultTriggersFailover],"
							+ "[SoftOverloadDetection])"
							+ "VALUES (@WorldId,"
                                    + "@Id,"
									+ "@Name,"
                                    + "@Description,"
									+ "@failoverPrimaryKey,"
									+ "@BackupMode,"
                                    + "@ELDFaultTriggersFailover,"
                                    + "@SecondaryNetworkFaultTriggersAlarm,"
                                    + "@StopEmergencyMessageNoNetwork,"
									+ "@ImpedanceMonitoringFaultTriggersFailover,"
									+ "@SoftOverloadDetection"
									+ ")";

                using (SqlCeCommand command = db.CreateCommand(sSql))
                {
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    command.Parameters.AddWithValue("@Id", item.Id);
                    command.Parameters.AddWithValue("@Name", item.Name);
				    command.Parameters.AddWithValue("@Description", item.Description );

                    // Zero stands for no backup and is stored as NULL, which Fill's IsDBNull check
                    // treats as unlinked. Any other value, such as 12, is stored as given.
                    if (failoverPrimaryKey == 0)
                    {
                        command.Parameters.AddWithValue("@failoverPrimaryKey", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@failoverPrimaryKey", failoverPrimaryKey);
                    }
                    
                    // The failover mode is written as a byte, which
                    // ExtractVA8600DetailsFromDataReader reads back with GetByte and casts to
                    // AmplifierFailoverMode.
                    command.Parameters.AddWithValue("@BackupMode", (byte)item.FailoverMode);
                    command.Parameters.AddWithValue("@ELDFaultTriggersFailover", item.ELDFaultTriggersFailover);
                    command.Parameters.AddWithValue("@SecondaryNetworkFaultTriggersAlarm", item.SecondaryNetworkFaultTriggersAlarm);
                    command.Parameters.AddWithValue("@StopEmergencyMessageNoNetwork", item.StopEmergencyMessageNoNetwork);
                    command.Parameters.AddWithValue("@ImpedanceMonitoringFaultTriggersFailover", item.ImpedanceMonitoringFaultTriggersFailover);
                    // EnableSoftOverloadDetection is kept in the SoftOverloadDetection column and
                    // is restored from it on extract.
                    command.Parameters.AddWithValue("@SoftOverloadDetection", item.EnableSoftOverloadDetection);

                    // The returned value becomes the processor's PrimaryKey in the private Save
                    // and the BackupNAPId of any processor that has it as Secondary.
                    result = db.ExecuteInsert(command);
                }
			}
			catch ( SqlCeException ex ) 
			{
				// Only SqlCeException is logged. The bare throw keeps its stack trace, and other
				// exceptions pass up unlogged.
				ExceptionManager.LogException(ex);
				throw;
			}

            return result;
		}

		/// <summary>
		/// ListVA8600s VA8600s.
		/// </summary>
		public static SqlCeDataReader List(int worldId)
		{
			// Returns an open reader that the caller must read and dispose; Fill wraps it in a
			// using block.
			SqlCeDataReader result = null;
			try 
			{
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

				// Every column ExtractVA8600DetailsFromDataReader reads must appear here, plus
				// BackupNAPId, which Fill reads itself.
				string sSql = "SELECT"
						 + " [NAPId],"
						 + " [Description],"
						 + " [Id],"
						 + " [Name],"
						 + " [BackupNAPId],"
						 + " [BackupMode],"
						 + " [WorldId],"
						 + " [ELDFaultTriggersFailover],"
						 + " [SecondaryNetworkFaultTriggersAlarm],"
						 + " [StopEmergencyMessageNoNetwork],"
						 + " [ImpedanceMonitoringFaultTriggersFailover],"
						 + " [SoftOverloadDetection]"
						 + " FROM [Nap]"
						 + " WHERE [WorldId] = @worldId ";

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
		#endregion
	
        #region Private Methods


        ////<summary>
        /// Determines whether VA8600 has already been extracted.
        /// </summary>
        /// <param name="primaryKey">The primary key.</param>
        /// <param name="world">The world.</param>
        /// <returns></returns>
        private static bool VA8600HasAlreadyBeenExtracted(int primaryKey, World world)
        {
            // Scans world.VA8600s comparing PrimaryKey, once for each row Fill reads, so the cost
            // grows with the square of the processor count.
            foreach (VA8600 amp in world.VA8600s)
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
        private static VA8600 Find(int primaryKey, World world)
        {
            // Uses the same scan as the extracted check, returning the first processor with the
            // key, or null when none matches.
            foreach (VA8600 amp in world.VA8600s)
            {
                if (amp.PrimaryKey == primaryKey)
                {
                    return amp;
                }
            }

            return null;
            
        }

        /// <summary>
        /// Extracts the VA8600 details from data reader.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        private static void ExtractVA8600DetailsFromDataReader(World world, SqlCeDataReader reader, VA8600 nap)
        {
            // World is set first, then every stored column except BackupNAPId is copied onto nap;
            // Fill sets the failover links. Each column is found by name, so its position in the
            // SELECT is irrelevant.
            nap.World = world;
            nap.PrimaryKey = reader.GetInt32(reader.GetOrdinal("NapId"));
            // Id is read as a byte, so the column must hold a byte-sized value for GetByte to
            // succeed.
            nap.Id = reader.GetByte(reader.GetOrdinal("Id"));
            // GetString throws on NULL, so Name and Description must be filled in every row read
            // here.
            nap.Name = reader.GetString(reader.GetOrdinal("Name"));
            nap.Description = reader.GetString(reader.GetOrdinal("Description"));
            nap.ELDFaultTriggersFailover = reader.GetBoolean(reader.GetOrdinal("ELDFaultTriggersFailover"));
            nap.SecondaryNetworkFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("SecondaryNetworkFaultTriggersAlarm"));
            nap.StopEmergencyMessageNoNetwork = reader.GetBoolean(reader.GetOrdinal("StopEmergencyMessageNoNetwork"));
            // BackupMode holds the byte written from FailoverMode by Insert and is cast back to
            // AmplifierFailoverMode.
            nap.FailoverMode = (Teltetia.Devices.AmplifierFailoverMode)reader.GetByte(reader.GetOrdinal("BackupMode"));
            nap.ImpedanceMonitoringFaultTriggersFailover = reader.GetBoolean(reader.GetOrdinal("ImpedanceMonitoringFaultTriggersFailover"));
            nap.EnableSoftOverloadDetection = reader.GetBoolean(reader.GetOrdinal("SoftOverloadDetection"));
        }

        #endregion

    }
}
