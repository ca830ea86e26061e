/*
 * Saves and loads the categories that group a world's emergency page codes. Save inserts every
 * category except the default one and stores each new key on its category. Fill creates one
 * Category per row, in name order. EmergencyPageCodeDA reads these keys when saving and looks the
 * categories up when loading, so this class has to run first for the same world.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;

using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class EmergencyPageCodeCategoryDA
    {
        public static void Save(World world)
        {
            foreach (Category category in world.EmergencyPageCodeCategories)
            {
                // The default category is never written. It gets no key from this method and has
                // no row for Fill to read back.
                if (!category.IsDefaultCategory)
                {
                    // The key held in memory is replaced with the new database key, which page
                    // codes then use as their category id when saved.
                    category.PrimaryKey = Insert(category.Name, world.PrimaryKey);
                }
            }
        }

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
                        category.PrimaryKey = reader.GetInt32(reader.GetOrdinal("EmergencyPageCodeCategoryId"));
                        category.Name = reader.GetString(reader.GetOrdinal("Name"));

                        // Categories are appended to the world's collection in name order.
                        world.EmergencyPageCodeCategories.Add(category);
                    }
                }
                catch (SqlCeException exception)
                {
                    ExceptionManager.LogException(exception);

                    throw;
                }
            }
        }

        public static int Insert(string name, int worldPrimaryKey)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCommand =
                    "INSERT INTO [EmergencyPageCodeCategory] ([Name], WorldId) " +
                    "VALUES (@Name, @WorldId)";
                {
                    using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                    {
                        command.Parameters.AddWithValue("@Name", name);
                        command.Parameters.AddWithValue("@WorldId", worldPrimaryKey);

                        // The new row's key is returned, and Save stores it on the category.
                        primaryKey = database.ExecuteInsert(command);
                    }
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return primaryKey;
        }

        /// <summary>
        /// Returns an open reader that the caller must dispose; Fill does this with a using block.
        /// </summary>
        public static SqlCeDataReader List(int worldPrimaryKey)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCommand = "SELECT EmergencyPageCodeCategoryId, [Name] FROM EmergencyPageCodeCategory " +
                    "WHERE WorldId = @WorldId " +
                    "ORDER BY [Name]";
                {
                    using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                    {
                        command.Parameters.AddWithValue("@WorldId", worldPrimaryKey);

                        reader = database.ExecuteReader(command);
                    }
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return reader;
        }
    }
}
