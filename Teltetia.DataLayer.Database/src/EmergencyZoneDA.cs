/*
 * Stores and loads a world's emergency zones. Save inserts every zone and writes each new key
 * back, passing 0 for a zone with no category so that Insert stores NULL. Fill reads the rows from
 * List and maps a NULL category back to the world's default category. Save reads
 * zone.Category.PrimaryKey, so categories need their keys from EmergencyZoneCategoryDA.Save first.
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
    internal static class EmergencyZoneDA
    {
        public static void Save( World world )
        {
            foreach ( EmergencyZone zone in world.EmergencyZones )
            {
                // If the zone's category is the default one, its PrimaryKey is passed as it
                // stands, since EmergencyZoneCategoryDA.Save does not insert that category.
                zone.PrimaryKey = Insert( world.PrimaryKey, zone.Id, zone.Name, zone.Description, zone.DefaultEmergencyState, zone.Category != null ? zone.Category.PrimaryKey : 0, zone.PhasedEvacDelay );
            }
        }

        /// <summary>
        /// Zones arrive ordered by Id, then Name. Each one is given the world reference and
        /// appended to world.EmergencyZones.
        /// </summary>
        public static void Fill( World world )
        {
            using ( SqlCeDataReader dataReader = List( world.PrimaryKey ) )
            {
                while ( dataReader.Read() )
                {
                    var emergencyZone = new EmergencyZone();

                    emergencyZone.PrimaryKey = dataReader.GetInt32( dataReader.GetOrdinal( "EmergencyZoneId" ) );
                    // Id is a byte column, matching the byte id that Insert writes.
                    emergencyZone.Id = dataReader.GetByte( dataReader.GetOrdinal( "Id" ) );
                    emergencyZone.Name = dataReader.GetString( dataReader.GetOrdinal( "Name" ) );
                    emergencyZone.Description = dataReader.GetString( dataReader.GetOrdinal( "Description" ) );
                    // PhasedEvacDelay is stored as an int but narrowed to ushort on load, while
                    // Insert accepts any int.
                    emergencyZone.PhasedEvacDelay = (ushort)dataReader.GetInt32( dataReader.GetOrdinal( "PhasedEvacDelay" ) );
                    // The state column is read as int, narrowed to ushort and then cast to
                    // EmergencyZoneStates.
                    emergencyZone.DefaultEmergencyState = (EmergencyZoneStates)(ushort)dataReader.GetInt32( dataReader.GetOrdinal( "DefaultEmergencyState" ) );
                    // The default is set first, so a row whose EmergencyZoneCategoryId is NULL
                    // keeps the default category; the check below overrides it only for a non-null
                    // key.
                    emergencyZone.Category = world.EmergencyZoneCategories.DefaultCategory;

                    // Category may be Null
                    if ( !dataReader.IsDBNull(dataReader.GetOrdinal("EmergencyZoneCategoryId")) ) {
                        emergencyZone.Category = world.FindEmergencyZoneCategoryByPrimaryKey(dataReader.GetInt32(dataReader.GetOrdinal("EmergencyZoneCategoryId")));
                    }
                    
                    emergencyZone.World = world;

                    world.EmergencyZones.Add( emergencyZone );
                }
            }
        }

        /// <summary>
        /// Inserts one zone row and returns the key reported by ExecuteInsert.
        /// </summary>
        public static int Insert( int worldId, byte id, string name, string description, EmergencyZoneStates defaultEmergencyState, int emergencyZoneCategoryPrimaryKey, int phasedEvacuationDelay )
        {
            int newId = 0;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase( "Teltetia.Database" );

                var commandText =
                    "INSERT INTO EmergencyZone " +
                    "(WorldId, [Id], [Name],[Description], DefaultEmergencyState, EmergencyZoneCategoryId, PhasedEvacDelay)" +
                    "VALUES (@WorldId, @Id, @Name, @Description, @DefaultEmergencyState,@EmergencyZoneCategoryId, @PhasedEvacDelay)";

                using ( var command = dbManager.CreateCommand( commandText ) )
                {
                    command.Parameters.AddWithValue( "@WorldId", worldId );
                    command.Parameters.AddWithValue( "@Id", id );
                    command.Parameters.AddWithValue( "@Name", name );
                    command.Parameters.AddWithValue( "@Description", description );
                    command.Parameters.AddWithValue( "@DefaultEmergencyState", defaultEmergencyState );
                    command.Parameters.AddWithValue("@PhasedEvacDelay", phasedEvacuationDelay);

                    // 0 is the no-category marker: it comes from a null Category in Save, and on
                    // reload the NULL column it produces is turned into the default category by
                    // Fill. Any other key, for example 7, is written as given.
                    if ( emergencyZoneCategoryPrimaryKey == 0 ) {
                        command.Parameters.AddWithValue("@EmergencyZoneCategoryId", DBNull.Value);
                    } else {
                        command.Parameters.AddWithValue( "@EmergencyZoneCategoryId", emergencyZoneCategoryPrimaryKey );
                    }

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
        /// Returns an open reader the caller must dispose. Rows are sorted by Id and then by Name,
        /// so zones sharing an Id keep a stable name order.
        /// </summary>
        public static SqlCeDataReader List( int worldPrimaryKey )
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase( "Teltetia.Database" );

                var commandText =
                    "SELECT EmergencyZoneId, WorldId, [Id], [Name], [Description], DefaultEmergencyState, AlertStateEmergencyMessageId, EvacuationStateEmergencyMessageId, EmergencyZoneCategoryId, PhasedEvacDelay " +
                    "FROM EmergencyZone WHERE WorldId = @WorldId ORDER BY [Id], [Name]";

                using ( var command = dbManager.CreateCommand( commandText ) )
                {
                    command.Parameters.AddWithValue( "@WorldId", worldPrimaryKey );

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
    }
}
