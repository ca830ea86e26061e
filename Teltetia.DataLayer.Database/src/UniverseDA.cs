/*
 * Persists and restores one Universe settings object through a SQL Server Compact table named
 * Universe. Save hands the object to Insert, which binds each property to a named parameter and
 * turns zero in three optional integers into NULL; Save then stores the returned key on the
 * object. Fill pulls rows through List and copies each column back onto a caller-supplied object,
 * mapping NULL in those same three columns back to zero. Insert and List look up the same named
 * database through DatabaseFactory, and both log a SqlCeException before rethrowing it, so callers
 * still see the failure.
 */
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Xml.Schema;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Reads and writes the single system-wide Universe settings row.
    /// </summary>
    internal static class UniverseDA
    {
        /// <summary>
        /// Always inserts a new row and stores the new key on the universe; an existing row is
        /// neither updated nor removed.
        /// </summary>
        internal static void Save(Universe universe)
        {
            // If Insert throws, this assignment never runs and PrimaryKey keeps its previous
            // value.
            universe.PrimaryKey = Insert(universe);
        }

        public static int Insert(Universe universe)
        {
            // This default is returned only if ExecuteInsert itself returns 0; any exception
            // leaves the method before the return.
            int primaryKey = 0;
            try
            {
                // List uses the same name, so reads and writes go to the same configured database.
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The column list and the VALUES list must stay aligned: 25 columns matched to 25
                // parameters. UniverseId is left out, and the key is taken from what ExecuteInsert
                // returns.
                string sql = "INSERT INTO "
                    + "[Universe]"
                    + "([Name],[Description],[MaxPageLength],[PriorityInteruption],[EmergencyInteruption],[EngagedArbitration],[SecondAccurateSchedulingEnabled],[WeekendDay1],[WeekendDay2],[CreationDate],[CancelDelay],[StoreDuration],[SourceMachine],[ConfigChangesMade],[LiveControlChangesMade],[PagingStationLockout],[SystemPasswordEnabled],[DefaultUplinkQuality],[DefaultDownlinkQuality],[DefaultLinkQuality],[EmergencyPriorityThreshold],[MS1StoreDuration],[LiveStreamingInterworldPaging],[EnableFtp],[EnableFtpAnonymousUser])"
                    + "VALUES "
                    + "(@Name,@Description,@MaxPageLength,@PriorityInteruption,@EmergencyInteruption,@EngagedArbitration,@SecondAccurateSchedulingEnabled,@WeekendDay1,@WeekendDay2,@CreationDate,@CancelDelay,@StoreDuration,@SourceMachine,@ConfigChangesMade,@LiveControlChangesMade,@PagingStationLockout,@SystemPasswordEnabled,@DefaultUplinkQuality,@DefaultDownlinkQuality,@DefaultLinkQuality,@EmergencyPriorityThreshold,@MS1StoreDuration,@LiveStreamingInterworldPaging,@EnableFtp,@EnableFtpAnonymousUser)";

                // The command is disposed when this block ends, which is after ExecuteInsert has
                // run.
                using (SqlCeCommand command = databaseManager.CreateCommand(sql))
                {
                    // AddWithValue infers each parameter's database type from the .NET value it
                    // receives, so the property's type decides how the value is sent.
                    command.Parameters.AddWithValue("@Name", universe.Name);
                    command.Parameters.AddWithValue("@Description", universe.Description);
                    // Zero is treated as "not set" and stored as NULL; Fill turns NULL back into
                    // 0, so the value survives a round trip.
                    if (universe.MaxPageLength == 0)
                    {
                        command.Parameters.AddWithValue("@MaxPageLength", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@MaxPageLength", universe.MaxPageLength);
                    }
                    command.Parameters.AddWithValue("@PriorityInteruption", universe.PriorityInteruption);
                    command.Parameters.AddWithValue("@EmergencyInteruption", universe.EmergencyInteruption);
                    command.Parameters.AddWithValue("@EngagedArbitration", universe.EngagedArbitration);
                    command.Parameters.AddWithValue("@SecondAccurateSchedulingEnabled", universe.SecondAccurateSchedulingEnabled);
                    command.Parameters.AddWithValue("@WeekendDay1", universe.WeekendDay1);
                    command.Parameters.AddWithValue("@WeekendDay2", universe.WeekendDay2);
                    // The property and column names differ here: ProjectCreationTime is written to
                    // CreationDate, and Fill reads CreationDate back into ProjectCreationTime.
                    command.Parameters.AddWithValue("@CreationDate", universe.ProjectCreationTime);

                    // CancelDelay and StoreDuration follow the same rule: 0 is stored as NULL.
                    if (universe.CancelDelay == 0)
                    {
                        command.Parameters.AddWithValue("@CancelDelay", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@CancelDelay", universe.CancelDelay);
                    }

                    if (universe.StoreDuration == 0)
                    {
                        command.Parameters.AddWithValue("@StoreDuration", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@StoreDuration", universe.StoreDuration);
                    }
                    // Fill reads this column back as a double and converts it to an unsigned
                    // integer.
                    command.Parameters.AddWithValue("@SourceMachine", universe.SourceMachine);
                    // This line and the next two write properties whose names differ from their
                    // columns: ConfigChangeMade to ConfigChangesMade, LiveControlChangeMade to
                    // LiveControlChangesMade, and PagingStationLockoutDuration to
                    // PagingStationLockout. Renaming either side needs the matching change in Fill
                    // and List.
                    command.Parameters.AddWithValue("@ConfigChangesMade", universe.ConfigChangeMade);
                    command.Parameters.AddWithValue("@LiveControlChangesMade", universe.LiveControlChangeMade);
                    command.Parameters.AddWithValue("@PagingStationLockout", universe.PagingStationLockoutDuration);
                    command.Parameters.AddWithValue("@SystemPasswordEnabled", universe.SystemPasswordEnabled);
                    // The LinkQuality enums are stored as their byte values; Fill casts those
                    // bytes straight back without checking that they are defined members.
                    command.Parameters.AddWithValue("@DefaultUplinkQuality", (byte)universe.DefaultUplinkQuality);
                    command.Parameters.AddWithValue("@DefaultDownlinkQuality", (byte)universe.DefaultDownlinkQuality);
                    command.Parameters.AddWithValue("@DefaultLinkQuality", (byte)universe.DefaultLinkQuality);
                    // Fill reads this value back with GetByte.
                    command.Parameters.AddWithValue("@EmergencyPriorityThreshold", universe.EmergencyPriorityThreshold);
                    command.Parameters.AddWithValue("@MS1StoreDuration", universe.MS1StoreDuration);
                    // EnabledLiveStreamInterWorldPaging is stored in the
                    // LiveStreamingInterworldPaging column.
                    command.Parameters.AddWithValue("@LiveStreamingInterworldPaging", universe.EnabledLiveStreamInterWorldPaging);
                    command.Parameters.AddWithValue("@EnableFtp", universe.EnableFtp);
                    command.Parameters.AddWithValue("@EnableFtpAnonymousUser", universe.EnableFtpAnonymousUser);

                    // Save assigns this return value to the universe's PrimaryKey.
                    primaryKey = databaseManager.ExecuteInsert(command);
                }

            }
            catch (SqlCeException ex)
            {
                // The exception is logged first and then rethrown with a bare throw, which keeps
                // the original stack trace. Other exception types are neither caught nor logged
                // here.
                ExceptionManager.LogException(ex);
                throw;
            }
            return primaryKey;
        }

        /// <summary>
        /// Copies the stored settings onto the given universe. When the table holds several rows,
        /// each overwrites the last, so the final row read wins; with no rows nothing changes.
        /// </summary>
        public static void Fill(Universe universe)
        {
            // A SqlCeException rethrown by List leaves Fill unchanged. The using block closes the
            // reader when the loop ends or when a conversion throws partway through a row.
            using (SqlCeDataReader reader = List())
            {
                // When no reader comes back, the universe is left as it was.
                if(reader != null)
                {
                    while (reader.Read())
                    {
                        // Each column is found by name through GetOrdinal, so the column order in
                        // List's SELECT does not matter, but every name read here must appear in
                        // it.
                        universe.PrimaryKey = reader.GetInt32(reader.GetOrdinal("UniverseId"));
                        universe.Name = reader.GetString(reader.GetOrdinal("Name"));
                        // Name and Description are read without a null check, so a NULL in either
                        // column throws.
                        universe.Description = reader.GetString(reader.GetOrdinal("Description"));
                        // For example, a stored NULL yields 0 and a stored 512 yields 512. When a
                        // value is present, GetOrdinal runs twice for the same column.
                        universe.MaxPageLength = reader.IsDBNull(reader.GetOrdinal("MaxPageLength")) ? 0 : reader.GetInt32(reader.GetOrdinal("MaxPageLength"));
                        universe.PriorityInteruption = reader.GetBoolean(reader.GetOrdinal("PriorityInteruption"));
                        universe.EmergencyInteruption = reader.GetBoolean(reader.GetOrdinal("EmergencyInteruption"));
                        universe.EngagedArbitration = reader.GetBoolean(reader.GetOrdinal("EngagedArbitration"));
                        universe.CancelDelay = reader.IsDBNull(reader.GetOrdinal("CancelDelay")) ? 0 : reader.GetInt32(reader.GetOrdinal("CancelDelay"));
                        universe.StoreDuration = reader.IsDBNull(reader.GetOrdinal("StoreDuration")) ? 0 : reader.GetInt32(reader.GetOrdinal("StoreDuration"));
                        universe.SecondAccurateSchedulingEnabled = reader.GetBoolean(reader.GetOrdinal("SecondAccurateSchedulingEnabled"));
                        universe.WeekendDay1 = reader.GetInt32(reader.GetOrdinal("WeekendDay1"));
                        universe.WeekendDay2 = reader.GetInt32(reader.GetOrdinal("WeekendDay2"));
                        // The value comes back into ProjectCreationTime, the same property Insert
                        // wrote it from.
                        universe.ProjectCreationTime = reader.GetDateTime(reader.GetOrdinal("CreationDate"));
                        // SourceMachine is read as a double and converted, which rounds to the
                        // nearest whole number; negative or over-large values throw
                        // OverflowException.
                        universe.SourceMachine = Convert.ToUInt32(reader.GetDouble(reader.GetOrdinal("SourceMachine")));
                        universe.ConfigChangeMade = reader.GetBoolean(reader.GetOrdinal("ConfigChangesMade"));
                        universe.LiveControlChangeMade = reader.GetBoolean(reader.GetOrdinal("LiveControlChangesMade"));
                        // The lockout duration is narrowed from int to ushort; values above 65535
                        // or below 0 throw.
                        universe.PagingStationLockoutDuration = Convert.ToUInt16(reader.GetInt32(reader.GetOrdinal("PagingStationLockout")));
                        universe.SystemPasswordEnabled = reader.GetBoolean(reader.GetOrdinal("SystemPasswordEnabled"));
                        // Downlink is read before uplink, the reverse of Insert, but each column
                        // maps back to the property it was written from, so the order has no
                        // effect.
                        universe.DefaultDownlinkQuality = (LinkQuality)reader.GetByte(reader.GetOrdinal("DefaultDownlinkQuality"));
                        universe.DefaultUplinkQuality = (LinkQuality)reader.GetByte(reader.GetOrdinal("DefaultUplinkQuality"));
                        universe.DefaultLinkQuality = (LinkQuality)reader.GetByte(reader.GetOrdinal("DefaultLinkQuality"));
                        // The value is read as a single byte, so the property receives a number
                        // from 0 to 255.
                        universe.EmergencyPriorityThreshold = reader.GetByte(reader.GetOrdinal("EmergencyPriorityThreshold"));
                        // Unlike StoreDuration, MS1StoreDuration is written and read as a plain
                        // integer, with no mapping between 0 and NULL.
                        universe.MS1StoreDuration = reader.GetInt32(reader.GetOrdinal("MS1StoreDuration"));
                        universe.EnabledLiveStreamInterWorldPaging = reader.GetBoolean(reader.GetOrdinal("LiveStreamingInterworldPaging"));
                        universe.EnableFtp = reader.GetBoolean(reader.GetOrdinal("EnableFtp"));
                        universe.EnableFtpAnonymousUser = reader.GetBoolean(reader.GetOrdinal("EnableFtpAnonymousUser"));
                    }
                }
            }
        }

        /// <summary>
        /// Returns an open reader over every row of the Universe table; the caller must dispose it.
        /// </summary>
        public static SqlCeDataReader List()
        {
            // The variable stays null only if ExecuteReader returns null; a SqlCeException is
            // rethrown instead of leaving it null.
            SqlCeDataReader reader = null; ;
            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // There is no WHERE clause, so every row is returned and Fill copies each one in
                // turn onto its target.
                string sql
                    = "SELECT "
                    + "[UniverseId],[Name],[Description],[MaxPageLength],[PriorityInteruption],[EmergencyInteruption],[EngagedArbitration],[SecondAccurateSchedulingEnabled],[WeekendDay1],[WeekendDay2],[CreationDate],[CancelDelay],[StoreDuration],[SourceMachine],[ConfigChangesMade],[LiveControlChangesMade],[PagingStationLockout],[SystemPasswordEnabled],[DefaultUplinkQuality],[DefaultDownlinkQuality],[DefaultLinkQuality],[EmergencyPriorityThreshold],[MS1StoreDuration],[LiveStreamingInterworldPaging],[EnableFtp],[EnableFtpAnonymousUser] FROM"
                    + " [Universe]";

                using (SqlCeCommand command = databaseManager.CreateCommand(sql))
                {
                    // The reader goes back to the caller, so closing it is the caller's job; Fill
                    // does this with a using block.
                    reader = databaseManager.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                // Insert uses the same log-then-rethrow pattern, so a failure to open or query the
                // table is recorded and still reaches the caller.
                ExceptionManager.LogException(ex);
                throw;
            }
            return reader;
        }
    }
}
