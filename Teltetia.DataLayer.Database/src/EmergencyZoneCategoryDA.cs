/*
 * Stores and loads a world's emergency zone categories. Save inserts each category except the
 * default one and writes the new key back onto it. Fill rebuilds the world's category list from
 * the rows List returns, sorted by name. Both database calls log a SqlCeException and rethrow it.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class EmergencyZoneCategoryDA
    {

        /// <summary>
        /// The default category is never inserted, so its PrimaryKey is left as it was. Every other
        /// category gets the key returned by Insert, which EmergencyZoneDA.Save later reads through
        /// zone.Category.
        /// </summary>
        public static void Save( World world )
        {
            foreach ( var category in world.EmergencyZoneCategories )
            {
                if ( !category.IsDefaultCategory ) {
                    category.PrimaryKey = Insert( category.Name, world.PrimaryKey );
                }
            }
        }

        /// <summary>
        /// Each row becomes a new Category whose World is set before it is appended, in name order,
        /// to the world's list.
        /// </summary>
        public static void Fill( World world )
        {
            using ( SqlCeDataReader dataReader = List( world.PrimaryKey ) )
            {
                try
                {
                    while ( dataReader.Read() )
                    {
                        var emergencyZoneCategory = new Teltetia.Core.Category();
                        emergencyZoneCategory.World = world;
                        emergencyZoneCategory.PrimaryKey = dataReader.GetInt32( dataReader.GetOrdinal( "EmergencyZoneCategoryId" ) );
                        emergencyZoneCategory.Name = dataReader.GetString( dataReader.GetOrdinal( "Name" ) );
                        world.EmergencyZoneCategories.Add( emergencyZoneCategory );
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
        /// Inserts one category row under the given world and returns the key reported by
        /// ExecuteInsert.
        /// </summary>
        public static int Insert( string name, int worldPrimaryKey )
        {
            int newId = 0;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase( "Teltetia.Database" );

                var commandText =
                    "INSERT INTO [EmergencyZoneCategory] ([Name], WorldId) VALUES (@Name, @WorldId)";

                using ( var command = dbManager.CreateCommand( commandText ) )
                {
                    command.Parameters.AddWithValue( "@Name", name );
                    command.Parameters.AddWithValue("@WorldId", worldPrimaryKey);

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
        /// Returns an open reader ordered by Name that the caller must dispose; Fill does so with a
        /// using block.
        /// </summary>
        public static SqlCeDataReader List( int worldPrimaryKey )
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase( "Teltetia.Database" );

                var commandText = "SELECT EmergencyZoneCategoryId, [Name] FROM EmergencyZoneCategory WHERE WorldId = @WorldId ORDER BY [Name]";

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
