/*
 * Stores and loads TTS device records in a SQL Server Compact database, one row per device in the
 * [TTS] table, keyed to a world by WorldId. Save walks a world's devices and calls Insert for each
 * one. Insert flattens the device's network addresses, model and nurse-call serial settings into a
 * parameterised INSERT. Fill goes the other way: it asks List for the rows of one world and
 * rebuilds a TTS1 from each row, turning text addresses back into IP values and casting stored
 * integers back to their enums. The default voice is stored as a name/language pair and looked up
 * again in the universe's voice list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
namespace Teltetia.DataLayer.Database
{
    internal static class TTSDA
    {
        #region Save

        /// <summary>
        /// Inserts every device in world.TTS1s as a new row and writes the value returned by Insert
        /// back into the device's PrimaryKey. Nothing checks for existing rows, so calling it twice
        /// for the same world inserts each device twice.
        /// </summary>
        public static void Save(World world)
        {
            foreach (TTS1 tts in world.TTS1s)
            {
                // Insert reads the world key from tts.World, not from the world argument, so each
                // device must already have its World set to a saved world.
                tts.PrimaryKey = Insert(tts);
            }
        }

        #endregion

        #region Fill

        /// <summary>
        /// Appends one TTS1 to world.TTS1s for each row whose WorldId matches world.PrimaryKey,
        /// without clearing the list first. universe.TTSVoices should already be loaded, because
        /// the default voice is resolved against it.
        /// </summary>
        public static void Fill(Universe universe, World world)
        {
            // The using block disposes the reader returned by List once every row has been read or
            // an exception escapes.
            using (SqlCeDataReader dataReader = List(world.PrimaryKey))
            {
                while (dataReader.Read())
                {
                    TTS1 tts = new TTS1();
                    tts.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("TTSId"));
                    tts.Id = dataReader.GetByte(dataReader.GetOrdinal("Id"));
                    tts.Name = dataReader.GetString(dataReader.GetOrdinal("Name"));
                    tts.Description = dataReader.GetString(dataReader.GetOrdinal("Description"));
                    // Addresses are stored as the text that Insert got from ToString, so they have
                    // to be parsed back here.
                    tts.PrimaryIPAddress = Utilities.ParseIPAddress(dataReader.GetString(dataReader.GetOrdinal("PrimaryIPAddress")));
                    tts.PrimaryNetmask = Utilities.ParseIPAddress(dataReader.GetString(dataReader.GetOrdinal("PrimaryNetmask")));
                    tts.World = world;
                    // Model is written as a byte by Insert, so it is read with GetByte before the
                    // enum cast. The serial settings below were written as enum values and are
                    // read as Int32.
                    tts.Model = (TTSModel)dataReader.GetByte(dataReader.GetOrdinal("Model"));
                    tts.NurseCallCommunicationsSettings.NurseCallProtocol = (NurseCallProtocol)dataReader.GetInt32(dataReader.GetOrdinal("NurseCallProtocol"));
                    tts.NurseCallCommunicationsSettings.BaudRate = (BaudRate)dataReader.GetInt32(dataReader.GetOrdinal("NurseCallBaudRate"));
                    tts.NurseCallCommunicationsSettings.StopBits = (System.IO.Ports.StopBits)dataReader.GetInt32(dataReader.GetOrdinal("NurseCallStopBits"));
                    tts.NurseCallCommunicationsSettings.Parity = (System.IO.Ports.Parity)dataReader.GetInt32(dataReader.GetOrdinal("NurseCallParity"));
                    tts.NurseCallCommunicationsSettings.DataBits = (DataBits)dataReader.GetInt32(dataReader.GetOrdinal("NurseCallDataBits"));
                    tts.NurseCallCommunicationsSettings.DtrEnable = dataReader.GetBoolean(dataReader.GetOrdinal("NurseCallDTREnable"));
                    tts.NurseCallCommunicationsSettings.RtsEnable = dataReader.GetBoolean(dataReader.GetOrdinal("NurseCallRTSEnable"));
                    tts.NurseCallCommunicationsSettings.FlowControl = (System.IO.Ports.Handshake)dataReader.GetInt32(dataReader.GetOrdinal("NurseCallFlowControl"));
                    // The column names do not match the property names: RaulandAreaFieldWidth
                    // lives in NurseCallFieldWidth1 and RaulandLegacyMode in
                    // NurseCallTapLegacyMode.
                    tts.NurseCallCommunicationsSettings.RaulandAreaFieldWidth = dataReader.GetInt32(dataReader.GetOrdinal("NurseCallFieldWidth1"));
                    tts.NurseCallCommunicationsSettings.RaulandLegacyMode = dataReader.GetBoolean(dataReader.GetOrdinal("NurseCallTapLegacyMode"));
                    tts.NurseCallCommunicationsSettings.PassiveModeEnable = dataReader.GetBoolean(dataReader.GetOrdinal("NurseCallPassiveModeEnable"));
                    tts.NurseCallEnabled = dataReader.GetBoolean(dataReader.GetOrdinal("NurseCallEnabled"));
                    tts.HeartBeatEnabled = dataReader.GetBoolean(dataReader.GetOrdinal("HeartBeatEnabled"));
                    // Insert writes NULL to both voice columns when there is no default voice, so
                    // checking the name column alone decides whether a voice was saved. If it is
                    // NULL, DefaultNurseCallVoice is left as the new object set it.
                    if (!dataReader.IsDBNull(dataReader.GetOrdinal("NurseCallDefaultVoiceName")))
                    {
                        string name = dataReader.GetString(dataReader.GetOrdinal("NurseCallDefaultVoiceName"));
                        string language = dataReader.GetString(dataReader.GetOrdinal("NurseCallDefaultVoiceLanguage"));
                        // The voice is matched by name and language against the universe's list,
                        // not by a stored key.
                        tts.DefaultNurseCallVoice = universe.TTSVoices.Find(name, language);
                    }

                    if (!dataReader.IsDBNull(dataReader.GetOrdinal("NurseCallConfigXmlInBytes")))
                    {
                        // Calling GetBytes with a null buffer returns the field's length in bytes,
                        // and that length sizes the array. The second call then copies the bytes
                        // into it.
                        byte[] xml = new byte[dataReader.GetBytes(dataReader.GetOrdinal("NurseCallConfigXmlInBytes"), 0, null, 0, Int32.MaxValue)];
                        dataReader.GetBytes(dataReader.GetOrdinal("NurseCallConfigXmlInBytes"), 0, xml, 0, xml.Length);
                        tts.NurseCallConfigurationXmlInBytes = xml;
                    }

                    // The device is added only after every column has been read, so an exception
                    // on a row leaves that row out of the world and ends the load.
                    world.TTS1s.Add(tts);
                }
            }
        }
        
        #endregion
                               
        /// <summary>
        /// Inserts a row into the TTS database table.
        /// </summary>
        /// <param name="tts">TTS object.</param>
        /// <returns></returns>
        public static int Insert(TTS1 tts)
        {
            // Stays 0 only if control could reach the return without ExecuteInsert running. A
            // SqlCeException is rethrown instead.
            int result = 0;

            try
            {
                // The database is looked up by this name on each call.
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The column list matches the one List selects except for the generated TTSId key,
                // so every value written here is read back by Fill.
                const string sql = @"INSERT INTO [TTS](" +
                                                       "[Id]," +
                                                       "[Name]," +
                                                       "[Description]," +

                                                       "[PrimaryIPAddress]," +
                                                       "[PrimaryNetmask]," +

                                                       "[WorldId]," +

                                                       "[Model]," +

                                                       "[NurseCallProtocol], " +
                                                       "[NurseCallBaudRate], " +
                                                       "[NurseCallStopBits], " +
                                                       "[NurseCallParity], " +
                                                       "[NurseCallDataBits], " +
                                                       "[NurseCallDTREnable], " +
                                                       "[NurseCallRTSEnable], " +
                                                       "[NurseCallFlowControl], " +
                                                       "[NurseCallFieldWidth1], " +
                                                       "[NurseCallConfigXmlInBytes], " +

                                                       "[NurseCallDefaultVoiceName], " +
                                                       "[NurseCallDefaultVoiceLanguage], " +

                                                       "[NurseCallTapLegacyMode], " +
                                                       "[NurseCallPassiveModeEnable], " +

                                                       "[NurseCallEnabled], " +
                                                       "[HeartBeatEnabled])" +

                                                    @"VALUES (@Id," + 
                                                              "@Name," +
                                                              "@Description," +

                                                              "@PrimaryIPAddress," +
                                                              "@PrimaryNetmask," +

                                                              "@WorldId," +

                                                              "@Model," +

                                                              "@NurseCallProtocol, " +
                                                              "@NurseCallBaudRate, " +
                                                              "@NurseCallStopBits, " +
                                                              "@NurseCallParity, " +
                                                              "@NurseCallDataBits, " +
                                                              "@NurseCallDTREnable," +
                                                              "@NurseCallRTSEnable, " +
                                                              "@NurseCallFlowControl, " +
                                                              "@NurseCallFieldWidth1, " +
                                                              "@NurseCallConfigXmlInBytes," +

                                                              "@NurseCallDefaultVoiceName, " +
                                                              "@NurseCallDefaultVoiceLanguage, " +

                                                              "@NurseCallTapLegacyMode, " +
                                                              "@NurseCallPassiveModeEnable, " +

                                                              "@NurseCallEnabled, " +

                                                              "@HeartBeatEnabled)";
                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@Id", tts.Id);
                    command.Parameters.AddWithValue("@Name", tts.Name);
                    command.Parameters.AddWithValue("@Description", tts.Description);

                    // Addresses are saved as text. Fill parses them back with
                    // Utilities.ParseIPAddress.
                    command.Parameters.AddWithValue("@PrimaryIPAddress", tts.PrimaryIPAddress.ToString());
                    command.Parameters.AddWithValue("@PrimaryNetmask", tts.PrimaryNetmask.ToString());

                    command.Parameters.AddWithValue("@WorldId", tts.World.PrimaryKey);

                    // The explicit byte cast matches the GetByte read in Fill.
                    command.Parameters.AddWithValue("@Model", (byte)tts.Model);

                    command.Parameters.AddWithValue("@NurseCallEnabled", tts.NurseCallEnabled);
                    command.Parameters.AddWithValue("@HeartBeatEnabled", tts.HeartBeatEnabled);
                    // The enum values go in as they are, and Fill reads these columns with
                    // GetInt32 and casts them back.
                    command.Parameters.AddWithValue("@NurseCallProtocol", tts.NurseCallCommunicationsSettings.NurseCallProtocol);
                    command.Parameters.AddWithValue("@NurseCallBaudRate", tts.NurseCallCommunicationsSettings.BaudRate);
                    command.Parameters.AddWithValue("@NurseCallStopBits", tts.NurseCallCommunicationsSettings.StopBits);
                    command.Parameters.AddWithValue("@NurseCallParity", tts.NurseCallCommunicationsSettings.Parity);
                    command.Parameters.AddWithValue("@NurseCallDataBits", tts.NurseCallCommunicationsSettings.DataBits);
                    command.Parameters.AddWithValue("@NurseCallDTREnable", tts.NurseCallCommunicationsSettings.DtrEnable);
                    command.Parameters.AddWithValue("@NurseCallRTSEnable", tts.NurseCallCommunicationsSettings.RtsEnable);
                    command.Parameters.AddWithValue("@NurseCallFlowControl", tts.NurseCallCommunicationsSettings.FlowControl);
                    command.Parameters.AddWithValue("@NurseCallFieldWidth1", tts.NurseCallCommunicationsSettings.RaulandAreaFieldWidth);
                    command.Parameters.AddWithValue("@NurseCallTapLegacyMode", tts.NurseCallCommunicationsSettings.RaulandLegacyMode);
                    command.Parameters.AddWithValue("@NurseCallPassiveModeEnable", tts.NurseCallCommunicationsSettings.PassiveModeEnable);
                    // A missing default voice is stored as NULL in both the name and the language
                    // column, which is the case Fill checks for.
                    if (tts.DefaultNurseCallVoice != null)
                    {
                        command.Parameters.AddWithValue("@NurseCallDefaultVoiceName", tts.DefaultNurseCallVoice.Name);
                        command.Parameters.AddWithValue("@NurseCallDefaultVoiceLanguage", tts.DefaultNurseCallVoice.Language);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@NurseCallDefaultVoiceName", DBNull.Value);
                        command.Parameters.AddWithValue("@NurseCallDefaultVoiceLanguage", DBNull.Value);
                    }
                    // A null configuration becomes a database NULL, so Fill leaves
                    // NurseCallConfigurationXmlInBytes unset for that row.
                    if (tts.NurseCallConfigurationXmlInBytes != null)
                    {
                        command.Parameters.AddWithValue("@NurseCallConfigXmlInBytes", tts.NurseCallConfigurationXmlInBytes);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@NurseCallConfigXmlInBytes", DBNull.Value);
                    }
                    // Save stores this return value as the device's PrimaryKey.
                    result = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException se)
            {
                Teltetia.Framework.ExceptionManagement.ExceptionManager.LogException(se);
                // The exception is logged here, and the bare throw rethrows it with its original
                // stack trace for the caller to handle.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Lists rows in the TTS database table filtered by the world id foreign key.
        /// </summary>
        /// <param name="worldId">World id.</param>
        /// <returns></returns>
        public static SqlCeDataReader List(int worldId)
        {
            // Returns an open reader that the caller must dispose. Fill does this with a using
            // block.
            SqlCeDataReader result = null;
            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // TTSId is the generated key. Fill reads it into PrimaryKey, and Save sets it from
                // Insert's return value.
                const string sql = @"SELECT [TTSId],
                                            [Id],
                                            [Name],
                                            [Description],

                                            [PrimaryIPAddress],
                                            [PrimaryNetmask],

                                            [WorldId],

                                            [Model],

                                            [NurseCallProtocol], 
                                            [NurseCallBaudRate], 
                                            [NurseCallStopBits], 
                                            [NurseCallParity], 
                                            [NurseCallDataBits], 
                                            [NurseCallDTREnable], 
                                            [NurseCallRTSEnable], 
                                            [NurseCallFlowControl], 
                                            [NurseCallFieldWidth1], 
                                            [NurseCallConfigXmlInBytes], 

                                            [NurseCallDefaultVoiceName], 
                                            [NurseCallDefaultVoiceLanguage], 

                                            [NurseCallTapLegacyMode], 
                                            [NurseCallPassiveModeEnable],

                                            [NurseCallEnabled],
                                            [HeartBeatEnabled]

                                     FROM [TTS]

                                     WHERE [WorldId] = @WorldId";

                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    // Only the rows of this one world are returned, in no specified order, since
                    // the query has no ORDER BY.
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    result = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException se)
            {
                Teltetia.Framework.ExceptionManagement.ExceptionManager.LogException(se);
                throw;
            }
            return result;
        }
    }
}
