/*
 * Saves a World's user-defined zone categories to ZoneCategory and loads them back in name order.
 * Save skips the default category. ZoneDA stores a zone in the default category with a null
 * category key, and ZoneDA.Fill maps that null back to the default. Save must run before
 * ZoneDA.Save, which reads the category keys assigned here. Fill must run before ZoneDA.Fill,
 * which looks categories up by key.
 */
using System.Data;
using System.Data.SqlServerCe;
using Teltetia.Core;

namespace Teltetia.DataLayer.Database
{
    internal static class ZoneCategoryDA
    {
        public static void Save(World world)
        {
            foreach (Category category in world.ZoneCategories)
            {
                // Skipping the default leaves its PrimaryKey untouched. ZoneDA.Save does not read
                // that key and writes 0 instead for zones in the default category.
                if (!category.IsDefaultCategory)
                {
                    category.PrimaryKey = Insert(category.Name, world.PrimaryKey);
                }
            }
        }

        public static int Insert(string name, int worldId)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql = "INSERT INTO [ZoneCategory] ([Name], [WorldId] " +
                    ") VALUES (@Name, @WorldId " +
                    ")";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@Name", name);
                    sqlCmd.Parameters.AddWithValue("@WorldId", worldId);
                    //add the record to the db and retrieve the new identity
                    primaryKey = dbManager.ExecuteInsert(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                Framework.ExceptionManagement.ExceptionManager.LogException(ex);
                throw;
            }
            return primaryKey;
        }

        /// <summary>
        /// Rows arrive sorted by name, so categories are added in that order. A SqlCeException
        /// while reading is logged and rethrown, and the reader is still disposed.
        /// </summary>
        public static void Fill(World world)
        {
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                try
                {
                    while (reader.Read())
                    {
                        Category category = new Category();
                        category.World = world;
                        category.PrimaryKey = reader.GetInt32(reader.GetOrdinal("ZoneCategoryId"));
                        category.Name = reader.GetString(reader.GetOrdinal("Name"));
                        world.ZoneCategories.Add(category);
                    }
                }
                catch (SqlCeException ex)
                {
                    Framework.ExceptionManagement.ExceptionManager.LogException(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns an open reader that the caller must dispose, as Fill does.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader sqlReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql = "SELECT [ZoneCategoryId], [Name] " +
                    " FROM [ZoneCategory] " +
                    "WHERE [WorldId] = @WorldId  " +
                    "ORDER BY [Name]";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@WorldId", worldId);
                    sqlReader = dbManager.ExecuteReader(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                Framework.ExceptionManagement.ExceptionManager.LogException(ex);
                throw;
            }

            return sqlReader;
        }
    }
}
