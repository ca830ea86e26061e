/*
 * Persists and reads the zone-state settings row tied to one device control input in the
 * ZoneStateControlInput table. Insert takes six enable flags followed by the state values, binds
 * each to a same-named parameter, and maps a background source id or volume level of 0 to NULL. It
 * returns what ExecuteInsert gives back. GetByDeviceControlInput selects the row's columns in an
 * order that differs from the insert and returns an open reader. Both methods log SqlCeException
 * and rethrow it.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Network;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Zone State Control Input Data Access operations.
    /// </summary>
    static class ZoneStateControlInputDA    {
        /// <summary>
        /// Insert a Zone State Control Input in database.
        /// </summary>
        /// <param name="backgroundSourceId"></param>
        /// <param name="volumeLevel"></param>
        /// <param name="backGroundSourceEnabled"></param>
        /// <param name="volumeLevelEnabled"></param>
        /// <param name="zoneMuteEnabled"></param>
        /// <param name="bgmmuteEnabled"></param>
        /// <param name="pageInhibitEnabled"></param>
        /// <param name="allowPageInhibitEnabled"></param>
        /// <param name="zoneMuted"></param>
        /// <param name="bgmmuted"></param>
        /// <param name="pageInhibit"></param>
        /// <param name="allowPageInhibit"></param>
        /// <param name="deviceControlInputId"></param>
        /// <param name="backgroundSourceType"></param>
        /// <returns></returns>
        public static int Insert(bool backGroundSourceEnabled, bool volumeLevelEnabled, bool zoneMuteEnabled, bool bgmmuteEnabled,
            bool pageInhibitEnabled, bool allowPageInhibitEnabled,
            int backgroundSourceId, int volumeLevel, bool zoneMuted, bool bgmmuted, bool pageInhibit, bool allowPageInhibit, int deviceControlInputId, byte backgroundSourceType)
        {
            // The 0 only satisfies definite assignment: the catch always rethrows, so a value is
            // returned only once ExecuteInsert has completed.
            int result = 0;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // There are fourteen columns and fourteen placeholders in the same order. A new
                // column needs an entry in both lists, plus a matching parameter below.
                string sqlCommand = "INSERT INTO [ZoneStateControlInput]" +
                                    "([BackGroundSourceEnabled]," +
                                    "[VolumeLevelEnabled]," +
                                    "[ZoneMuteEnabled]," +
                                    "[BGMMuteEnabled]," +
                                    "[PageInhibitEnabled]," +
                                    "[AllowPageInhibitEnabled]," +
                                    "[BackgroundSourceId]," +
                                    "[VolumeLevel]," +
                                    "[ZoneMuted]," +
                                    "[BGMMuted]," +
                                    "[PageInhibit]," +
                                    "[AllowPageInhibit]," +
                                    "[DeviceControlInputId]," +
                                    "[BackgroundSourceType])" +
                                    "VALUES " +
                                    "(@BackGroundSourceEnabled," +
                                    "@VolumeLevelEnabled," +
                                    "@ZoneMuteEnabled," +
                                    "@BGMMuteEnabled," +
                                    "@PageInhibitEnabled," +
                                    "@AllowPageInhibitEnabled," +
                                    "@BackgroundSourceId," +
                                    "@VolumeLevel," +
                                    "@ZoneMuted," +
                                    "@BGMMuted," +
                                    "@PageInhibit," +
                                    "@AllowPageInhibit," +
                                    "@DeviceControlInputId," +
                                    "@BackgroundSourceType)";


                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    // The six enable flags are bound straight from their bool arguments, whatever
                    // the values they sit beside.
                    cmd.Parameters.AddWithValue("@BackGroundSourceEnabled", backGroundSourceEnabled);
                    cmd.Parameters.AddWithValue("@VolumeLevelEnabled", volumeLevelEnabled);
                    cmd.Parameters.AddWithValue("@ZoneMuteEnabled", zoneMuteEnabled);
                    cmd.Parameters.AddWithValue("@BGMMuteEnabled", bgmmuteEnabled);
                    cmd.Parameters.AddWithValue("@PageInhibitEnabled", pageInhibitEnabled);
                    cmd.Parameters.AddWithValue("@AllowPageInhibitEnabled", allowPageInhibitEnabled);

                    // A source id of 0 is stored as NULL, meaning no background source. For
                    // example, 0 is written as NULL and 4 is written as 4. Negative ids are not
                    // mapped and are stored as given.
                    if(backgroundSourceId == 0)
                    {
                        cmd.Parameters.AddWithValue("@BackgroundSourceId", DBNull.Value);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@BackgroundSourceId", backgroundSourceId);
                    }

                    // A volume level of 0 is also written as NULL, so the table never holds a
                    // stored level of 0. A level of 0 yields NULL, while 40 yields 40; negative
                    // levels pass through unchanged.
                    if (volumeLevel == 0)
                    {
                        cmd.Parameters.AddWithValue("@VolumeLevel", DBNull.Value);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@VolumeLevel", volumeLevel);
                    }

                    // These flags and the input id are written exactly as passed, with no
                    // zero-to-NULL mapping.
                    cmd.Parameters.AddWithValue("@ZoneMuted", zoneMuted);
                    cmd.Parameters.AddWithValue("@BGMMuted", bgmmuted);
                    cmd.Parameters.AddWithValue("@PageInhibit", pageInhibit);
                    cmd.Parameters.AddWithValue("@AllowPageInhibit", allowPageInhibit);
                    cmd.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);
                    // AddWithValue infers the parameter type from the byte argument. The source
                    // type is stored even when BackgroundSourceId was written as NULL.
                    cmd.Parameters.AddWithValue("@BackgroundSourceType", backgroundSourceType);

                    result = dbo.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                // Only SQL Server Compact exceptions are logged before the rethrow; other
                // exceptions leave the method unlogged.
                ExceptionManager.LogException(sqlEx);

                //Throw again.
                throw;
            }
            return result;
        }
        /// <summary>
        /// Gets a Zone State Control Input by deviceControlInputId. 
        /// </summary>        
        /// <param name="deviceControlInputId">The unique device control input id.</param>
        /// <returns>SqlCeDataReader with Zone State Control Input information.</returns>
        public static SqlCeDataReader GetByDeviceControlInput(int deviceControlInputId)
        {
            SqlCeDataReader zoneStateControlInputDR = null;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Read by ordinal, PrimaryKey is at 0 and the six enable flags are at 1 to 6,
                // followed by BackgroundSourceId 7, VolumeLevel 8, ZoneMuted 9, BGMMuted 10 and
                // DeviceControlInputId 11. PageInhibit is at 13, BackgroundSourceType at 14 and
                // AllowPageInhibit at 15. This is not the insert order, so readers must use these
                // positions. BackgroundSourceId and VolumeLevel may be DBNull because of the zero
                // mapping in Insert.
                string sqlCommand = "SELECT " +
                                    "[PrimaryKey]," +
                                    "[BackGroundSourceEnabled]," +
                                    "[VolumeLevelEnabled]," +
                                    "[ZoneMuteEnabled]," +
                                    "[BGMMuteEnabled]," +
                                    "[PageInhibitEnabled]," +
                                    "[AllowPageInhibitEnabled]," +
                                    "[BackgroundSourceId]," +
                                    "[VolumeLevel]," +
                                    "[ZoneMuted]," +
                                    "[BGMMuted]," +
                                    "[DeviceControlInputId]," +
                                    "[BackgroundSourceId]," +
                                    "[PageInhibit]," +
                                    "[BackgroundSourceType]," +
                                    "[AllowPageInhibit] " +
                                    "FROM [ZoneStateControlInput] " +
                                    "WHERE [DeviceControlInputId] = @DeviceControlInputId";
                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    // The id is bound as given. Zero, one or several rows can match, depending on
                    // how many inserts used this id.
                    cmd.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);

                    // Execute and return as a data reader.
                    zoneStateControlInputDR = dbo.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                ExceptionManager.LogException(sqlEx);
                throw;
            }
            // The reader is returned open; closing it is the caller's job.
            return zoneStateControlInputDR;
        }
    }
}
