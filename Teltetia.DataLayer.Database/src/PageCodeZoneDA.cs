/*
 * Stores and loads which zones each page code covers, as rows of the PageCode_Zone table. Save
 * writes one row for each zone of every page code in the world. Fill reads a page code's rows
 * through Get and appends the matching Zone from the universe to pageCode.Zones. Both rely on data
 * set up elsewhere: Save on page code keys assigned by PageCodeDA.Save, and Fill on zones already
 * loaded into the universe. A SqlCeException is logged and rethrown.
 */
using System.Data.SqlServerCe;

namespace Teltetia.DataLayer.Database
{
    using Teltetia.Core;
    using Teltetia.Framework.ExceptionManagement;

    static class PageCodeZoneDA
    {
        /// <summary>
        /// Must run after PageCodeDA.Save, because it uses each pageCode.PrimaryKey as stored
        /// there. A zone listed twice on one page code gets two rows, and the values Insert returns
        /// are discarded.
        /// </summary>
        public static void Save(World world)
        {
            foreach (PageCode pageCode in world.PageCodes)
            {
                foreach (Zone zone in pageCode.Zones)
                {
                    Insert(pageCode.PrimaryKey, zone.PrimaryKey);
                }
            }
        }

        /// <summary>
        /// Only ZoneId is read from each row; PageCodeZoneId and PageCodeId are selected but not
        /// used here.
        /// </summary>
        public static void Fill(Universe universe, PageCode pageCode)
        {
            using (SqlCeDataReader dataReader = PageCodeZoneDA.Get(pageCode.PrimaryKey))
            {
                try
                {
                    while (dataReader.Read())
                    {
                        Zone zone = universe.FindZoneByPrimaryKey(dataReader.GetInt32(dataReader.GetOrdinal("ZoneId")));

                        pageCode.Zones.Add(zone);
                    }
                }
                catch (SqlCeException ex)
                {
                    ExceptionManager.LogException(ex);

                    throw;
                }
            }
        }   
                     
        /// <summary>
        /// The query has no ORDER BY, so zones come back in whatever order the database yields. The
        /// caller owns the returned reader and must dispose it.
        /// </summary>
        public static SqlCeDataReader Get(int pageCodeId)
        {
            SqlCeDataReader retVal = null;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string commandText = "SELECT PageCodeZoneId, PageCodeId, ZoneId" +
                             " FROM [PageCode_Zone]" +
                             " WHERE [PageCodeId] = @PageCodeId " +
                            " ";
                using (SqlCeCommand sqlCeCommand = databaseManager.CreateCommand(commandText))
                {
                    sqlCeCommand.Parameters.AddWithValue("@PageCodeId", pageCodeId);

                    retVal = databaseManager.ExecuteReader(sqlCeCommand);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);

                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the value of ExecuteInsert for the new link row; Save ignores it.
        /// </summary>
        public static int Insert(int pageCodeId, int zoneId)
        {
            int retVal = 0;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string commandText = @"INSERT INTO [PageCode_Zone] ([PageCodeId], [ZoneId] ) VALUES (@PageCodeId, @ZoneId )";

                using (SqlCeCommand sqlCeCommand = databaseManager.CreateCommand(commandText))
                {
                    sqlCeCommand.Parameters.AddWithValue("@PageCodeId", pageCodeId);
                    sqlCeCommand.Parameters.AddWithValue("@ZoneId", zoneId);

                    retVal = databaseManager.ExecuteInsert(sqlCeCommand);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);

                throw;
            }

            return retVal;
        }
    }
}
