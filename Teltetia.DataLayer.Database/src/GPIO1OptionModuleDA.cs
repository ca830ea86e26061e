/*
 * Records which option module a GPIO1 device carries and rebuilds it on load. Insert writes a row
 * linking the GPIO1 key to an option module type, and List selects those rows for one GPIO1. Fill
 * turns the rows into the device's OptionModule. The module's PrimaryKey set by Fill is what
 * GPIO1IM16GInputDA.Fill uses to find the module's inputs, so this Fill must run before that one.
 */
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Devices;
using System.Data.SqlServerCe;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Database Access for the GPIO1OptionModule
    /// </summary>
    internal static class GPIO1OptionModuleDA
    {
        /// <summary>
        /// Save the instance into the database
        /// </summary>
        /// <param name="gpio1PrimaryKey"></param>
        /// <returns></returns>
        public static int Insert(int gpio1PrimaryKey,int optionModuleType)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string commandString = "INSERT INTO [GPIO1OptionModule] " +
                                       "([GPIO1Id], [OptionModuleType]) " +
                                       "VALUES (@gpio1Id, @optionModuleType)";

                using (SqlCeCommand command = databaseManager.CreateCommand(commandString))
                {
                    command.Parameters.AddWithValue("@gpio1Id", gpio1PrimaryKey);
                    command.Parameters.AddWithValue("@optionModuleType", optionModuleType);
                    primaryKey = databaseManager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return primaryKey;
        }

        /// <summary>
        /// Return a List of GPIO1OptionModule from the database
        /// </summary>
        /// <param name="gpio1PrimaryKey"></param>
        /// <returns></returns>
        public static SqlCeDataReader List(int gpio1PrimaryKey)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                // Only the two columns that Fill reads are selected.
                string commandString = "SELECT [OptionModuleId], [OptionModuleType] FROM [GPIO1OptionModule] WHERE GPIO1Id=@gpio1Id";

                using (SqlCeCommand command = databaseManager.CreateCommand(commandString))
                {
                    command.Parameters.AddWithValue("@gpio1Id", gpio1PrimaryKey);
                    reader = databaseManager.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }


        /// <summary>
        /// Fill the data into a device. 
        /// </summary>
        /// <param name="device"></param>
        public static void Fill(GPIO1 device)
        {
            // Holds the module built from the most recent row read.
            IM16G optionModule = null;

            using (SqlCeDataReader reader = GPIO1OptionModuleDA.List(device.PrimaryKey))
            {
                // Each row replaces the previous module, so when a GPIO1 has several rows only the
                // last one read is kept. With no ORDER BY, which row comes last depends on the
                // database.
                while (reader.Read())
                {
                    try
                    {
                        // Every row is built as an IM16G whatever its OptionModuleType, and the
                        // type value is only copied onto it.
                        optionModule = new IM16G();
                        optionModule.OptionModuleType = (GPIO1OptionModuleTypes)reader["OptionModuleType"];
                        optionModule.PrimaryKey = (int)reader["OptionModuleId"];
                    }
                    catch (SqlCeException ex)
                    {
                        ExceptionManager.LogException(ex);
                        throw;
                    }
                }
            }

            // With no rows the device still receives a new IM16G whose type and key are left as
            // its constructor sets them, so this method never leaves OptionModule null.
            if (optionModule == null)
            {
                device.OptionModule = new IM16G();
            }
            else
            {
                device.OptionModule = optionModule;
            }
        }
    }

}
