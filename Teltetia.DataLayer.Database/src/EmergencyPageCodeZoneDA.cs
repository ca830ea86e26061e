/*
 * Reads and writes the link rows between emergency page codes and emergency zones. Fill pulls a
 * page code's rows through Get and adds the matching zone objects from the universe to the page
 * code's EmergencyZones, while Insert adds one link row. Every method logs a SqlCeException
 * through ExceptionManager and rethrows it unchanged.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
    internal static class EmergencyPageCodeZoneDA
    {
        /// <summary>
        /// The page code's PrimaryKey must already be set. The query has no ORDER BY, so zones are
        /// appended in whatever order the database returns the rows.
        /// </summary>
        public static void Fill( Universe universe, EmergencyPageCode emergencyPageCode )
        {
            using ( SqlCeDataReader dataReader = Get( emergencyPageCode.PrimaryKey ) )
            {
                try
                {
                    while ( dataReader.Read() )
                    {
                        // Zone data is not read here: each EmergencyZoneId is looked up among the
                        // zones the universe already holds.
                        emergencyPageCode.EmergencyZones.Add( universe.FindEmergencyZoneByPrimaryKey( dataReader.GetInt32( dataReader.GetOrdinal( "EmergencyZoneId" ) ) ) );
                    }
                }
                catch ( SqlCeException exception )
                {
                    ExceptionManager.LogException( exception );
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns an open reader that the caller owns and must dispose, as Fill does with its
        /// using block.
        /// </summary>
        public static SqlCeDataReader Get( int pageCodePrimaryKey )
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase( "Teltetia.Database" );

                var commandText = "SELECT EmergencyPageCodeZoneId, EmergencyPageCodeId, EmergencyZoneId FROM [EmergencyPageCode_EmergencyZone] WHERE [EmergencyPageCodeId] = @EmergencyPageCodeId";

                using ( var command = dbManager.CreateCommand( commandText ) )
                {
                    command.Parameters.AddWithValue( "@EmergencyPageCodeId", pageCodePrimaryKey );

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

        /// <summary>
        /// Returns whatever ExecuteInsert reports as the new row's key. On a SqlCeException nothing
        /// is returned, because the error is logged and rethrown.
        /// </summary>
        public static int Insert( int pageCodePrimaryKey, int zonePrimaryKey )
        {
            int newId = 0;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase( "Teltetia.Database" );

                var commandText =
                    "INSERT INTO [EmergencyPageCode_EmergencyZone] ([EmergencyPageCodeId], [EmergencyZoneId]) VALUES (@EmergencyPageCodeId, @EmergencyZoneId )";

                using ( var command = dbManager.CreateCommand( commandText ) )
                {
                    command.Parameters.AddWithValue( "@EmergencyPageCodeId", pageCodePrimaryKey );
                    command.Parameters.AddWithValue( "@EmergencyZoneId", zonePrimaryKey );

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
    }
}
