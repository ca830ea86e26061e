/*
 * Stores and loads the page code categories of a world in the PageCodeCategory table. Save inserts
 * each category that is not the default one and writes the returned value back as its PrimaryKey,
 * which PageCodeDA.Insert later writes into each page code's PageCodeCategoryId. Fill reads a
 * world's categories sorted by Name and adds them to world.PageCodeCategories, where
 * PageCodeDA.Fill looks them up by key. A SqlCeException is logged and rethrown.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.SqlServerCe;

namespace Teltetia.DataLayer.Database
{
    using Teltetia.Core;
    using Teltetia.Framework.ExceptionManagement;
    
    static class PageCodeCategoryDA
    {
        /// <summary>
        /// Save only inserts and never updates, so it has to run before PageCodeDA.Save for page
        /// codes to pick up the new category keys. The default category gets no row and keeps
        /// whatever key it already had.
        /// </summary>
        public static void Save(World world)
        {
            foreach(Category category in world.PageCodeCategories)
            {
                if (!category.IsDefaultCategory)
                {
                    category.PrimaryKey = Insert(category.Name, world.PrimaryKey);
                }
            }
        }     

        /// <summary>
        /// Each category read gets its World set to the given world. The query sorts by Name, so
        /// categories are added alphabetically after any already in the collection.
        /// </summary>
        public static void Fill(World world)
        {
            using (SqlCeDataReader dataReader = PageCodeCategoryDA.List(world.PrimaryKey))
            {
                try
                {
                    while (dataReader.Read())
                    {
                        Category category = new Category();

                        category.World = world;
                        category.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("PageCodeCategoryId"));
                        category.Name = dataReader.GetString(dataReader.GetOrdinal("Name"));

                        world.PageCodeCategories.Add(category);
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
        /// The result of ExecuteInsert is returned from inside the try. On a SqlCeException nothing
        /// is returned, because the exception is logged and then rethrown.
        /// </summary>
        public static int Insert(string name, int worldId)
        {
            int retVal = 0;

            try
            {

                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string commandText = @"INSERT INTO [PageCodeCategory] ([Name], [WorldId] ) VALUES (@Name, @WorldId )";

                using (SqlCeCommand sqlCeCommand = databaseManager.CreateCommand(commandText))
                {
                    sqlCeCommand.Parameters.AddWithValue("@Name", name);
                    sqlCeCommand.Parameters.AddWithValue("@WorldId", worldId);

                    retVal = databaseManager.ExecuteInsert(sqlCeCommand);
                }

                return retVal;
            }
            catch(SqlCeException ex)
            {
                ExceptionManager.LogException(ex);

                throw;
            }
        }

        /// <summary>
        /// The caller owns the returned reader and must dispose it; Fill does so with a using
        /// block.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader retVal = null;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string commandText = "SELECT [PageCodeCategoryId], [Name] FROM [PageCodeCategory] WHERE [WorldId] = @WorldId " +
                                         " ORDER BY [Name]";
                using (SqlCeCommand sqlCeCommand = databaseManager.CreateCommand(commandText))
                {
                    sqlCeCommand.Parameters.AddWithValue("@WorldId", worldId);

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
    }
}
