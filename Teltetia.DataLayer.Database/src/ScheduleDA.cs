/*
 * Stores and loads a world's generated schedule as a binary blob keyed by config version and
 * world. Save inserts a new row for the universe's last config version, so repeated saves add rows
 * instead of replacing one. Fill reads the newest row for the same pair and copies its bytes into
 * world.Schedule. Reads and writes both log a SqlCeException and rethrow it.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// persist and retreive schedule
    /// </summary>
    internal static class ScheduleDA
    {
        /// <summary>
        /// Save schedule information
        /// </summary>
        /// <param name="universe"></param>
        /// <param name="world"></param>
        public static void Save( Universe universe, World world )
        {
            // Both the parsed XML and its byte form are required: the date comes from the XML and
            // the stored content from the bytes. If either is null, nothing is written and the
            // schedule's PrimaryKey is left unchanged.
            if ( world.Schedule.ScheduleXML != null && world.Schedule.ScheduleXMLInBytes != null )
            {
                // universe.LastConfig.ConfigVersion must already have its key, since the row is
                // tied to it.
                world.Schedule.PrimaryKey = Insert( universe.LastConfig.ConfigVersion.PrimaryKey, world.PrimaryKey,
                                                   world.Schedule.ScheduleXML.
                                                       DateOfGeneration,
                                                   world.Schedule.
                                                       ScheduleXMLInBytes );
            }
        }

        /// <summary>
        /// insert into table
        /// </summary>
        /// <param name="configVersionId"></param>
        /// <param name="worldId"></param>
        /// <param name="dateOfGeneration"></param>
        /// <param name="scheduleInXml"></param>
        /// <returns></returns>
        public static int Insert( int configVersionId, int worldId, DateTime dateOfGeneration, byte[] scheduleInXml )
        {
            int newId = 0;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase( "Teltetia.Database" );

                var commandText = "INSERT INTO Schedule " +
                    "(ConfigVersionId, WorldId, DateOfGeneration, ScheduleInXML) " +
                    "VALUES (@ConfigVersionId, @WorldId, @DateOfGeneration, @ScheduleInXML)";

                using ( var command = dbManager.CreateCommand( commandText ) )
                {
                    command.Parameters.AddWithValue( "@ConfigVersionId", configVersionId );
                    command.Parameters.AddWithValue( "@WorldId", worldId );
                    command.Parameters.AddWithValue( "@DateOfGeneration", dateOfGeneration );
                    command.Parameters.AddWithValue( "@ScheduleInXML", scheduleInXml );

                    newId = dbManager.ExecuteInsert( command );
                }
            }
            catch ( SqlCeException exception )
            {
                ExceptionManager.LogException( exception );
                throw;
            }

            return newId;
        }

        /// <summary>
        /// read  schedule file
        /// </summary>
        /// <param name="worldId"></param>
        /// <param name="configVersionId"></param>
        /// <returns></returns>
        public static SqlCeDataReader GetLatestForWorldAndConfigVersion( int worldId, int configVersionId )
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase( "Teltetia.Database" );

                var commandText = "SELECT ScheduleId, ConfigVersionId, WorldId, DateOfGeneration, " +
                                "ScheduleInXML FROM Schedule " +
                                "WHERE ConfigVersionId = @ConfigVersionId AND WorldId = @WorldId AND " +
                                "DateOfGeneration in (SELECT MAX(DateOfGeneration) " +
                                "FROM Schedule WHERE ConfigVersionId = @ConfigVersionId AND WorldId = @WorldId)";

                using ( var command = dbManager.CreateCommand( commandText ) )
                {
                    command.Parameters.AddWithValue( "@ConfigVersionId", configVersionId );
                    command.Parameters.AddWithValue( "@WorldId", worldId );

                    dataReader = dbManager.ExecuteReader( command );
                }
            }
            catch ( SqlCeException exception )
            {
                ExceptionManager.LogException( exception );
                throw;
            }

            return dataReader;
        }

        internal static void Fill( Universe universe, World world )
        {
            // Looks up the schedule for the universe's last config version, the same key Save
            // writes with.
            using ( SqlCeDataReader dataReader = GetLatestForWorldAndConfigVersion( world.PrimaryKey, universe.LastConfig.ConfigVersion.PrimaryKey ) )
            {

                // With no matching row, the schedule's bytes are left as they were.
                if ( dataReader.Read() )
                {
                    // GetBytes with a null buffer returns the field length, for example 1500 for a
                    // 1500-byte blob. That length sizes the array, and the second call copies the
                    // bytes starting at offset 0.
                    byte[] bytes = new byte[dataReader.GetBytes( dataReader.GetOrdinal( "ScheduleInXML" ), 0, null, 0, Int32.MaxValue )];
                    dataReader.GetBytes( dataReader.GetOrdinal( "ScheduleInXML" ), 0, bytes, 0, bytes.Length );
                    // Only the byte form is set here; ScheduleXML is not rebuilt from it.
                    world.Schedule.ScheduleXMLInBytes = bytes;
                }
            }
        }
    }
}
