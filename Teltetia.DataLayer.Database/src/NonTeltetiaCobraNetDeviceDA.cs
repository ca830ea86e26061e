/*
 * Stores and loads the CobraNet devices of a world that are not the program's own devices, along
 * with their transmitters and receivers. Save walks the world's devices and inserts each one, then
 * its transmitters and receivers with their channel assignments, passing each parent's new key
 * down to its children. Fill reads the device rows for a world, adds each device to the world and
 * then has the transmitter and receiver data access classes load its children. Insert, List and
 * Get wrap single SQL statements; List and Get return open readers that the caller must dispose.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Data access for CobraNet devices that are not Teltetia devices, stored per world with their
    /// transmitters and receivers in child tables.
    /// </summary>
    internal static class NonTeltetiaCobraNetDeviceDA
    {
        #region Save

        /// <summary>
        /// Always inserts new rows and writes the returned keys back onto the objects; it neither
        /// updates nor deletes existing rows.
        /// </summary>
        public static void Save(World world)
        {
            foreach (NonTeltetiaCobraNetDevice nonTeltetiaCobraNetDevice in world.NonTeltetiaDevices)
            {
                // Save the device
                nonTeltetiaCobraNetDevice.PrimaryKey = Insert(nonTeltetiaCobraNetDevice.Name, nonTeltetiaCobraNetDevice.Description, (byte)nonTeltetiaCobraNetDevice.Type, world.PrimaryKey);

                foreach (CobraNetTransmitter transmitter in nonTeltetiaCobraNetDevice.Transmitters)
                {
                    // Save the transmitter
                    transmitter.PrimaryKey = CobraNetTransmitterDA.Insert(transmitter.Id, transmitter.Enabled, (byte)transmitter.Type, nonTeltetiaCobraNetDevice.PrimaryKey);

                    // Save the transmitter channel assignments
                    CobraNetTransmitterAssignmentDA.Save(transmitter.PrimaryKey, transmitter.Assignment);
                }

                foreach (CobraNetReceiver receiver in nonTeltetiaCobraNetDevice.Receivers)
                {
                    // Save the receiver
                    receiver.PrimaryKey = CobraNetReceiverDA.Insert(receiver.Id, receiver.Enabled, (byte)receiver.Type, nonTeltetiaCobraNetDevice.PrimaryKey);

                    // Save the receiver channel assignments
                    CobraNetReceiverAssignmentDA.Save(receiver.PrimaryKey, receiver.Assignment);
                }
            }
        }

        #endregion

        #region Fill

        /// <summary>
        /// Appends to world.NonTeltetiaDevices without clearing it, so calling Fill twice on the
        /// same world adds the devices twice.
        /// </summary>
        public static void Fill(World world)
        {
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    // A null Description in the database becomes an empty string, matching Insert,
                    // which stores an empty or null description as NULL.
                    NonTeltetiaCobraNetDevice nonTeltetiaCobraNetDevice = new NonTeltetiaCobraNetDevice
                    {
                        World = world,
                        Name = reader.GetString(reader.GetOrdinal("Name")),
                        Description = reader.IsDBNull(reader.GetOrdinal("Description")) ? string.Empty : reader.GetString(reader.GetOrdinal("Description")),
                        Type = (NonTeltetiaCobraNetDeviceType)reader.GetByte(reader.GetOrdinal("Type")),
                        PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"))
                    };

                    world.NonTeltetiaDevices.Add(nonTeltetiaCobraNetDevice);

                    // The child fills run after PrimaryKey is set in the initializer, so they can
                    // look up transmitters and receivers for this device.
                    CobraNetTransmitterDA.Fill(nonTeltetiaCobraNetDevice);
                    CobraNetReceiverDA.Fill(nonTeltetiaCobraNetDevice);
                }
            }
        }

        #endregion

        #region Insert

        /// <summary>
        /// Returns the key that ExecuteInsert reports for the new row; a SqlCeException is logged
        /// and rethrown, so the method never returns the initial 0 after such a failure.
        /// </summary>
        public static int Insert(string name, string description, byte type, int worldId)
        {
            // ===[ Local Declarations ]==========
            int primaryKey = 0;
            try
            {
                DatabaseManager db;
                //Get the database
                db = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"INSERT INTO [NonTeltetiaCobraNetDevice]([Name],[Description],[Type],[WorldId])VALUES (@Name,@Description,@Type,@WorldId)";
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@Name", name);
                    // Both null and empty descriptions are stored as NULL, so the two cannot be
                    // told apart after a round trip.
                    if (string.IsNullOrEmpty(description))
                    {
                        command.Parameters.AddWithValue("@Description", System.DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Description", description);
                    }
                    command.Parameters.AddWithValue("@Type", type);
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    primaryKey = db.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return primaryKey;
        }

        #endregion

        #region List

        /// <summary>
        /// Returns every device row for the given world; the reader is opened here and handed to
        /// the caller, who owns and disposes it.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            // ===[ Local Declarations ]==========
            SqlCeDataReader reader = null;
            try
            {
                DatabaseManager db;
                //Get the database
                db = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"SELECT [PrimaryKey],[Name],[Description],[Type],[WorldId] FROM [NonTeltetiaCobraNetDevice] WHERE [WorldId] = @WorldId";
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    reader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }

        #endregion

        #region Get

        /// <summary>
        /// Looks up a single device row by its key and returns the open reader for the caller to
        /// read and dispose.
        /// </summary>
        public static SqlCeDataReader Get(int primaryKey)
        {
            // ===[ Local Declarations ]==========
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager db;
                //Get the database
                db = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"SELECT [PrimaryKey],[Name],[Description],[Type],[WorldId] FROM [NonTeltetiaCobraNetDevice] WHERE [PrimaryKey] = @primaryKey";
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@PrimaryKey", primaryKey);
                    reader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }

        #endregion
    }
}
