/*
 * Writes a World and its settings as one row of the World table and loads all worlds back into a
 * Universe. Save passes the world's fields and the universe's key to Insert, then stores the value
 * ExecuteInsert returns as world.PrimaryKey; the other per-world data access classes use that key
 * as WorldId. Fill reads every row from List, in Name order, into new World objects added to
 * universe.Worlds. The three link quality values travel as bytes: Save casts the LinkQuality enums
 * to byte and Fill casts them back.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Class which expose data access functions for the World Object
    /// </summary>
    internal static class WorldDA
    {
        #region Methods

        /// <summary>
        /// Each call inserts a new row and replaces world.PrimaryKey; there is no update path, so
        /// the key changes on every save.
        /// </summary>
        public static void Save(Universe universe, World world)
        {
            // Arguments follow Insert's parameter order, which differs from the SQL column order;
            // only the SQL parameter names tie each value to its column.
            world.PrimaryKey = Insert(
                    world.Description,
                    world.Id,
                    world.Name,
                    universe.PrimaryKey,
                    world.TimeZone,
                    world.NtpServerAddress,
                    world.SystemMuteText,
                    world.SchedulerEnabled,
                    (byte) world.UplinkQuality,
                    (byte) world.DownlinkQuality,
                    (byte) world.LinkQuality,
                    world.CustomPreambles,
                    world.MaxZoneId,
                    world.NumberOfSimultaneousRegularPagesComputedAtLastCompile);

        }

        /// <summary>
        /// Builds a parameterized INSERT and returns what ExecuteInsert yields for it; a
        /// SqlCeException is logged and rethrown, so the 0 assigned first comes back only if
        /// ExecuteInsert itself returns 0.
        /// </summary>
        public static int Insert(String description,
                                 byte id,
                                 String name,
                                 int universeId,
                                 String timeZone,
                                 string ntpServerAddress,
                                 string systemMuteText,
                                 Boolean scheduleEnabled,
                                 byte uplinkQuality,
                                 byte downlinkQuality,
                                 byte linkQuality,
                                 bool customPreambles,
                                 byte maxZoneId,
                                 byte numberOfSimultaneousRegularPagesComputedAtLastCompile)
        {
            int inserted = 0;

            // Wrap the database access
            try
            {
                // Get the instance of the database
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                //Create SQL Query
                string sqlCols =
                    "INSERT INTO [World]" +
                    "(" +
                        "[UniverseId]," +
                        "[Id]," +
                        "[Name]," +
                        "[Description]," +
                        "[TimeZone]," +
                        "[NtpServer]," +
                        "[SystemMuteText]," +
                        "ScheduleEnabled," +
                        "[UplinkQuality]," +
                        "[DownlinkQuality]," +
                        "[LinkQuality]," +
                        "[CustomPreambles]," +                                                
                        "[MaxZoneId]," +
                        "[NumberOfSimultaneousRegularPagesComputedAtLastCompile]" +
                    ")" +
                    "VALUES " +
                    "(" +
                        "@UniverseId," +
                        "@Id," +
                        "@Name," +
                        "@Description," +
                        "@TimeZone," +
                        "@NtpServer," +
                        "@SystemMuteText," +
                        "@ScheduleEnabled," +
                        "@UplinkQuality," +
                        "@DownlinkQuality," +
                        "@LinkQuality," +
                        "@CustomPreambles," +                        
                        "@MaxZoneId," +
                        "@NumberOfSimultaneousRegularPagesComputedAtLastCompile" +
                    ")";

                //Create the Command
                using (var command = database.CreateCommand(sqlCols))
                {
                    //add the parameters
                    command.Parameters.AddWithValue("@UniverseId", universeId);
                    command.Parameters.AddWithValue("@Id", id);
                    command.Parameters.AddWithValue("@Name", name);
                    command.Parameters.AddWithValue("@Description", description);
                    // Null strings for TimeZone, NtpServer and SystemMuteText are stored as empty
                    // strings; Fill reads these columns with GetString and no DBNull check, which
                    // would throw on NULL.
                    command.Parameters.AddWithValue("@TimeZone", timeZone == null ? string.Empty : timeZone);
                    command.Parameters.AddWithValue("@NtpServer", ntpServerAddress == null ? string.Empty : ntpServerAddress);
                    command.Parameters.AddWithValue("@SystemMuteText", systemMuteText == null ? string.Empty : systemMuteText);
                    // The bool and byte values are bound directly, and AddWithValue infers each
                    // parameter's type from the .NET type of its value.
                    command.Parameters.AddWithValue("@ScheduleEnabled", scheduleEnabled);
                    command.Parameters.AddWithValue("@UplinkQuality", uplinkQuality);
                    command.Parameters.AddWithValue("@DownlinkQuality", downlinkQuality);
                    command.Parameters.AddWithValue("@LinkQuality", linkQuality);
                    command.Parameters.AddWithValue("@CustomPreambles", customPreambles);                    
                    command.Parameters.AddWithValue("@MaxZoneId", maxZoneId);
                    command.Parameters.AddWithValue("@NumberOfSimultaneousRegularPagesComputedAtLastCompile",
                                                    numberOfSimultaneousRegularPagesComputedAtLastCompile);

                    // Execute the query
                    inserted = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return inserted;
        }

        public static void Fill(Universe universe)
        {
             // The reader is disposed at the end of the using block, after every row has been
             // read.
             using (var reader = WorldDA.List())
            {
                while (reader.Read())
                {
                    // A fresh World per row; properties not stored in the table keep the values a
                    // new World starts with.
                    World world = new World();

                    //read the columns of the record into the World object
                    world.PrimaryKey = reader.GetInt32(reader.GetOrdinal("WorldId"));
                    // Id, MaxZoneId and the page count are read with GetByte, matching the byte
                    // values Insert wrote.
                    world.Id = reader.GetByte(reader.GetOrdinal("Id"));
                    world.Name = reader.GetString(reader.GetOrdinal("Name"));
                    world.Description = reader.GetString(reader.GetOrdinal("Description"));
                    world.TimeZone = reader.GetString(reader.GetOrdinal("TimeZone"));
                    world.NtpServerAddress = reader.GetString(reader.GetOrdinal("NtpServer"));
                    // The ScheduleEnabled column feeds the SchedulerEnabled property, the same
                    // pairing Save uses.
                    world.SchedulerEnabled = reader.GetBoolean(reader.GetOrdinal("ScheduleEnabled"));
                    world.SystemMuteText = reader.GetString(reader.GetOrdinal("SystemMuteText"));
                    // Any byte is accepted by the cast to LinkQuality, including a value with no
                    // named member.
                    world.DownlinkQuality = (LinkQuality) reader.GetByte(reader.GetOrdinal("DownlinkQuality"));
                    world.LinkQuality = (LinkQuality) reader.GetByte(reader.GetOrdinal("LinkQuality"));
                    world.UplinkQuality = (LinkQuality) reader.GetByte(reader.GetOrdinal("UplinkQuality"));
                    world.CustomPreambles = reader.GetBoolean(reader.GetOrdinal("CustomPreambles"));                                                            
                    world.MaxZoneId = reader.GetByte(reader.GetOrdinal("MaxZoneId"));
                    world.NumberOfSimultaneousRegularPagesComputedAtLastCompile =
                        reader.GetByte(reader.GetOrdinal("NumberOfSimultaneousRegularPagesComputedAtLastCompile"));

                    // Worlds are added in the Name order that List returns.
                    universe.Worlds.Add(world);
                }
            }
        }

        /// <summary>
        /// Returns an open reader over every row of the World table regardless of UniverseId,
        /// sorted by Name; the caller must dispose it.
        /// </summary>
        public static SqlCeDataReader List()
        {
            SqlCeDataReader reader = null;

            // Wrap the database access
            try
            {
                // Get the instance of the database
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Fill reads each column by name, so the order of columns in this SELECT does not
                // matter.
                string sqlCols =
                    "SELECT " +
                        "WorldId, " +
                        " Description, " +
                        " Id, " +
                        " Name, " +
                        " UniverseId, " +
                        "TimeZone, " +
                        "NtpServer, " +
                        "SystemMuteText, " +
                        "ScheduleEnabled," +
                        "[UplinkQuality], " +
                        "[DownlinkQuality], " +
                        "[LinkQuality]," +
                        "[CustomPreambles]," +                        
                        "[MaxZoneId]," +
                        "[NumberOfSimultaneousRegularPagesComputedAtLastCompile] " +
                    "FROM World ORDER BY Name";
                
                // This overload runs the SQL text directly because the query has no parameters.
                reader = database.ExecuteReader(sqlCols);
            }
            catch (SqlCeException ex)
            {
                // Logged and rethrown unchanged with throw;, which keeps the original stack trace.
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }
        #endregion
    }
}
