/*
 * Writes a World's VI8 devices, their input channels and control inputs and outputs to the
 * database, and reloads the VI8 rows and input channels for a world. Saving runs in two passes:
 * every VI8 row and its input channels are inserted first, and only then are control outputs and
 * inputs written, so every VI8 already has its key. Loading builds one VI8 per List row, adds it
 * to world.VI8s, and after the reader is closed fills input channels and their biquad EQ settings.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class VI8DA
    {
        #region Public methods
        public static void Save(World world)
        {
            foreach (VI8 vi8 in world.VI8s)
            {
                // Insert returns the new row's key, which is stored on the VI8 before its input
                // channels are saved with it.
                vi8.PrimaryKey = Insert(vi8);

                foreach (DeviceAudioInputChannel channel in vi8.InputChannels)
                {
                    DeviceAudioInputChannelDA.Save(vi8, channel);
                }
            }

            foreach (VI8 vi8 in world.VI8s)
            {
                // Now save the control outputs after the VI8s are saved (need it to exist in database first as it links another VI8).
                foreach (DeviceControlOutput controlOutput in vi8.ControlOutputs)
                {
                    DeviceControlOutputDA.Save(vi8, controlOutput);
                }

                // Do the same for control inputs.
                foreach (DigitalControlInput controlInput in vi8.ControlInputs)
                {
                    // Each DigitalControlInput is copied into a new DeviceControlInput carrying
                    // its logic event, name, description and channel number, with this VI8 as its
                    // hardware device.
                    DeviceControlInput deviceControlInput = new DeviceControlInput(controlInput.LogicEventType, controlInput.LogicEvent);
                    deviceControlInput.Name = controlInput.Name;
                    deviceControlInput.Description = controlInput.Description;
                    deviceControlInput.ChannelNumber = controlInput.ChannelNumber;
                    deviceControlInput.HardwareDevice = vi8;

                    DeviceControlInputDA.Save(vi8, deviceControlInput);
                    // Runs after DeviceControlInputDA.Save and reads
                    // deviceControlInput.PrimaryKey, so the digital row is keyed by whatever key
                    // that save leaves on the object; LogicLevel goes in as int and ActiveState as
                    // byte.
                    DigitalControlInputDA.Insert(deviceControlInput.PrimaryKey, (int)controlInput.LogicLevel, (byte)controlInput.ActiveState);
                }
            }
        }

        public static void Fill(World world)
        {
            // Reads every VI8 row whose WorldId matches world.PrimaryKey; the reader is disposed
            // before ProcessVI8s runs.
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                while (reader.Read())
                {   
                    VI8 vi8 = new VI8();
                    vi8.Description = reader.GetString(reader.GetOrdinal("Description"));
                    vi8.Name = reader.GetString(reader.GetOrdinal("Name"));
                    vi8.Id = reader.GetByte(reader.GetOrdinal("DeviceId"));
                    vi8.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));
                    vi8.StatusMonitoringEnabled = reader.GetBoolean(reader.GetOrdinal("StatusMonitoringEnabled"));
                    vi8.SecondaryNetworkFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("SecondaryNetworkFaultTriggersAlarm"));
                    vi8.SecondaryPSUFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("SecondaryPSUFaultTriggersAlarm"));
                    vi8.World = world;
                    // Bundle is read as a 32-bit integer and narrowed to ushort.
                    vi8.Bundle = (ushort)reader.GetInt32(reader.GetOrdinal("Bundle"));
                    // SIConfig and SOConfig are read as bytes and cast to the daisy-chaining
                    // enums.
                    vi8.SIDaisyChainingConfiguration = (VI8SIDaisyChainingConfiguraton)reader.GetByte(reader.GetOrdinal("SIConfig"));
                    vi8.SODaisyChainingConfiguration = (VI8SODaisyChainingConfiguraton)reader.GetByte(reader.GetOrdinal("SOConfig"));

                    world.VI8s.Add(vi8);
                }
            }

            // Called after the using block, so the VI8 reader is closed before the channel readers
            // open; it covers every VI8 in world.VI8s, including any that were there before this
            // Fill.
            ProcessVI8s(world);
        }

        private static void ProcessVI8s(World world)
        {
            foreach (VI8 vi8 in world.VI8s)
            {
                // Input channels are loaded into vi8.InputChannels first, because the loop below
                // reads EQ settings for each channel found.
                DeviceAudioInputChannelDA.Fill(world, vi8, vi8.InputChannels);

                foreach (DeviceAudioInputChannel channel in vi8.InputChannels)
                {
                    DeviceBiquadEqDA.Fill(vi8, channel, ChannelType.Input);
                }
            }
        }
        #endregion

        #region Private methods
        public static int Insert(VI8 vi8)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = @"INSERT INTO [VI8] ([Description], [DeviceId], [Name], [StatusMonitoringEnabled], [SecondaryNetworkFaultTriggersAlarm], [SecondaryPSUFaultTriggersAlarm], [WorldId], [Bundle], [SIConfig], [SOConfig]) VALUES (@Description, @DeviceId, @Name, @StatusMonitoringEnabled, @SecondaryNetworkFaultTriggersAlarm, @SecondaryPSUFaultTriggersAlarm, @WorldId, @Bundle, @SIConfig, @SOConfig)";

                using (SqlCeCommand cmd = dbManager.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@Description", vi8.Description);
                    cmd.Parameters.AddWithValue("@DeviceId", vi8.Id);
                    cmd.Parameters.AddWithValue("@Name", vi8.Name);
                    cmd.Parameters.AddWithValue("@StatusMonitoringEnabled", vi8.StatusMonitoringEnabled);
                    cmd.Parameters.AddWithValue("@SecondaryNetworkFaultTriggersAlarm", vi8.SecondaryNetworkFaultTriggersAlarm);
                    cmd.Parameters.AddWithValue("@SecondaryPSUFaultTriggersAlarm", vi8.SecondaryPSUFaultTriggersAlarm);
                    // WorldId comes from vi8.World.PrimaryKey, so World must be set; a null World
                    // throws NullReferenceException here.
                    cmd.Parameters.AddWithValue("@WorldId", vi8.World.PrimaryKey);
                    cmd.Parameters.AddWithValue("@Bundle", vi8.Bundle);
                    // The daisy-chaining settings are passed as enum values; Fill reads these
                    // columns back with GetByte.
                    cmd.Parameters.AddWithValue("@SIConfig", vi8.SIDaisyChainingConfiguration);
                    cmd.Parameters.AddWithValue("@SOConfig", vi8.SODaisyChainingConfiguration);
                    // The returned key becomes vi8.PrimaryKey in Save.
                    primaryKey = dbManager.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException exception)
            {
                // Only SqlCeException is logged before being rethrown unchanged.
                ExceptionManager.LogException(exception);
                throw;
            }

            return primaryKey;
        }

        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Selects the columns Fill reads by name; the reader is returned open and the
                // caller disposes it.
                string query = @"SELECT [PrimaryKey],  [Description],  [DeviceId],  [Name],  [StatusMonitoringEnabled],  [SecondaryNetworkFaultTriggersAlarm],  [SecondaryPSUFaultTriggersAlarm],  [WorldId], [Bundle], [SIConfig], [SOConfig]FROM [VI8] WHERE [WorldId] = @WorldId ";

                using (SqlCeCommand cmd = dbManager.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@WorldId", worldId);
                    reader = dbManager.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return reader;
        }
        #endregion
    }
}
