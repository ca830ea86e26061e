/*
 * Stores and restores the virtual inputs of an LSI in the LSIVirtualInput table. Save walks
 * lsi.VirtualInputs and calls Insert for each, writing the LSI's key and storing each returned key
 * back on its input. Fill runs List for the LSI's key and turns each row into a new virtual
 * LSIInput. A missing name, description or zone is written as NULL and read back as null, while a
 * NULL message reads back as the world's mute message.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;


namespace Teltetia.DataLayer.Database
{
    static class LSIVirtualInputDA
    {
        /// <summary>
        /// Appends to lsi.VirtualInputs without clearing it, one new LSIInput per row;
        /// lsi.PrimaryKey and lsi.World must already be set, since the query uses the key and the
        /// zone and message lookups go through World.
        /// </summary>
        public static void Fill(LSI lsi)
        {
            using (SqlCeDataReader reader = LSIVirtualInputDA.List(lsi.PrimaryKey))
            {
                while (reader.Read())
                {
                    LSIInput input = new LSIInput();
                    // InputType is not a column; it is set here because every row in this table is
                    // a virtual input.
                    input.InputType = LSIInputType.Virtual;
                    input.PrimaryKey = reader.GetInt32(reader.GetOrdinal("LSIVirtualInputId"));
                    input.Channel = reader.GetInt32(reader.GetOrdinal("Channel"));
                    input.Name = !reader.IsDBNull(reader.GetOrdinal("Name")) ? reader.GetString(reader.GetOrdinal("Name")) : null;
                    input.Description = !reader.IsDBNull(reader.GetOrdinal("Description")) ? reader.GetString(reader.GetOrdinal("Description")) : null;
                    input.Function = (LSIInputFunctions)reader.GetInt32(reader.GetOrdinal("Function"));
                    input.Type = (EmergencyFaultTypes)(byte)reader.GetInt32(reader.GetOrdinal("Type"));
                    input.LogicLevel = (DigitalControlInputThresholdLevels)(byte)reader.GetInt32(reader.GetOrdinal("LogicLevel"));
                    input.ActiveState = (LSIInputActiveLogicStates)reader.GetInt16(reader.GetOrdinal("ActiveState"));
                    input.EmergencyZone = !reader.IsDBNull(reader.GetOrdinal("Zone")) ? lsi.World.FindEmergencyZoneByPrimaryKey(reader.GetInt32(reader.GetOrdinal("Zone"))) : null;
                    input.AllSystemEmergencyZones = reader.GetBoolean(reader.GetOrdinal("UseAllSystemEmergencyZones"));
                    // The mute message stays unless Message is non-NULL, so an input never reads
                    // back with a null message.
                    input.EmergencyMessage = lsi.World.EmergencyMessages.MuteMessage;
                    int ordinal = reader.GetOrdinal("Message");
                    if (!reader.IsDBNull(ordinal))
                    {
                        input.EmergencyMessage = lsi.World.FindEmergencyMessageByPrimaryKey(reader.GetInt32(ordinal));
                    }

                    lsi.VirtualInputs.Add(input);
                }
            }
        }

        /// <summary>
        /// Inserts one LSIVirtualInput row for input under lsiPrimaryKey and returns the key from
        /// ExecuteInsert; a SqlCeException is logged and rethrown.
        /// </summary>
        public static int Insert(int lsiPrimaryKey, LSIInput input)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"INSERT INTO [LSIVirtualInput] ([LSIId], [Channel], [Name], [Description], [Function], [Type], [LogicLevel], [ActiveState], [Zone], [Message], [UseAllSystemEmergencyZones]) VALUES (@lsiId, @channel, @name, @description, @function, @type, @logicLevel, @activeState, @emergencyZonePrimaryKey, @emergencyMessagePrimaryKey, @useAllSystemEmergencyZones)";
                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@lsiId", lsiPrimaryKey);
                    command.Parameters.AddWithValue("@channel", input.Channel);
                    // A null Name or Description is sent as DBNull, and Fill turns NULL back into
                    // null.
                    command.Parameters.AddWithValue("@name", input.Name ?? (object)DBNull.Value);
                    command.Parameters.AddWithValue("@description", input.Description ?? (object)DBNull.Value);
                    command.Parameters.AddWithValue("@function", (int)input.Function);
                    // Type and LogicLevel are written as int, and Fill narrows them back through
                    // byte.
                    command.Parameters.AddWithValue("@type", (int)input.Type);
                    command.Parameters.AddWithValue("@logicLevel", (int)input.LogicLevel);
                    command.Parameters.AddWithValue("@activeState", (Int16)input.ActiveState);
                    command.Parameters.AddWithValue("@useAllSystemEmergencyZones", input.AllSystemEmergencyZones);
                    // Only keys greater than 0 are written; a missing zone, or one with key 0 or
                    // less, becomes NULL and reads back as no zone.
                    int emergencyZonePrimaryKey = input.EmergencyZone != null ? input.EmergencyZone.PrimaryKey : 0;
                    if (emergencyZonePrimaryKey > 0)
                    {
                        command.Parameters.AddWithValue("@emergencyZonePrimaryKey", emergencyZonePrimaryKey);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@emergencyZonePrimaryKey", DBNull.Value);
                    }
                    // Same rule for the message, but a NULL Message reads back as the world's
                    // MuteMessage, so an input without a positive message key returns with
                    // MuteMessage rather than null.
                    int emergencyMessagePrimaryKey = input.EmergencyMessage != null ? input.EmergencyMessage.PrimaryKey : 0;
                    if (emergencyMessagePrimaryKey > 0)
                    {
                        command.Parameters.AddWithValue("@emergencyMessagePrimaryKey", emergencyMessagePrimaryKey);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@emergencyMessagePrimaryKey", DBNull.Value);
                    }

                    primaryKey = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return primaryKey;
        }

        /// <summary>
        /// Returns an open reader over the rows for lsiPrimaryKey; SELECT * supplies every column
        /// Fill asks for by name, and the caller must dispose the reader.
        /// </summary>
        public static SqlCeDataReader List(int lsiPrimaryKey)
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = "SELECT * FROM [LSIVirtualInput] WHERE LSIId = @lsiId";
                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@lsiId", lsiPrimaryKey);

                    dataReader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return dataReader;
        }

        /// <summary>
        /// Only inserts rows, never updates or removes them; item.PrimaryKey must already be set,
        /// as LSIDA.Save does with its own Insert first, and each input's PrimaryKey is overwritten
        /// with its new row key.
        /// </summary>
        internal static void Save(LSI item)
        {
            foreach (var input in item.VirtualInputs)
            {
                input.PrimaryKey = LSIVirtualInputDA.Insert(item.PrimaryKey, input);
            }
        }
    }
}
