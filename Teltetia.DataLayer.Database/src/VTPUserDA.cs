/*
 * Writes the universe's VTP users to the EtapUser table and reads them back. Save inserts each
 * user and stores the returned key on the user object. Fill reads all rows through List, ordered
 * by Username, and appends a new user object per row to universe.VTPUsers. Only the already
 * encrypted password and its seed are stored and read; nothing here encrypts or decrypts them.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class VTPUserDA
    {
        public static void Save(Universe universe)
        {
            foreach (VTPUser etapUser in universe.VTPUsers)
            {
                // The new key is written back onto the user so that later code can refer to the
                // saved row. An empty user collection inserts nothing.
                etapUser.PrimaryKey = Insert(
                    etapUser.Name,
                    etapUser.EncryptedPassword,
                    etapUser.Seed
                    );
            }
        }

        public static void Fill(Universe universe)
        {
            // The collection is not cleared first, so calling Fill on a universe that already
            // holds users appends the stored users after them.
            using (SqlCeDataReader dataReader = List())
            {
                try
                {
                    while (dataReader.Read())
                    {
                        VTPUser etapUser = new VTPUser();

                        // Each column ordinal is looked up by name on every row. Insert writes an
                        // empty string for a null seed, so rows it creates always have a Seed
                        // value to read here.
                        etapUser.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("EtapUserId"));
                        etapUser.Name = dataReader.GetString(dataReader.GetOrdinal("Username"));
                        etapUser.EncryptedPassword = dataReader.GetString(dataReader.GetOrdinal("Password"));
                        etapUser.Seed = dataReader.GetString(dataReader.GetOrdinal("Seed"));

                        universe.VTPUsers.Add(etapUser);
                    }
                }
                catch (SqlCeException e)
                {
                    ExceptionManager.LogException(e);
                    throw;
                }
            }
        }

        public static int Insert(string userName, string encryptedPassword, string seed)
        {
            int newPrimaryKey = 0;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string insertStatement = @"INSERT INTO [EtapUser] " +
                    "( [Username], [Password], [Seed] ) " +
                    "VALUES ( @Username, @Password, @Seed )";

                using (SqlCeCommand command = databaseManager.CreateCommand(insertStatement))
                {
                    SetCommandParameters(userName, encryptedPassword, seed, command);

                    newPrimaryKey = databaseManager.ExecuteInsert(command);
                }

                return newPrimaryKey;
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                throw;
            }
            finally
            {
            }
        }

        private static void SetCommandParameters(string username, string encryptedPassword, string seed, SqlCeCommand command)
        {
            command.Parameters.AddWithValue("@Username", username);
            command.Parameters.AddWithValue("@Password", encryptedPassword);
            // A null seed is stored as an empty string rather than database null; the username and
            // password are passed as given.
            command.Parameters.AddWithValue("@Seed", seed == null ? string.Empty : seed);
        }

        public static SqlCeDataReader List()
        {
            SqlCeDataReader dataReader = null;
            
            try
            {           
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
          

                // Prepare statement.
                string selectStatement = @"SELECT " +
                    " [EtapUserId], [Username], [Password], [Seed] " +
                    "FROM [EtapUser] ORDER BY [Username]";

                using (SqlCeCommand query = databaseManager.CreateCommand(selectStatement))
                {
                    // Rows come back ordered by Username, so Fill adds users in that order. The
                    // reader is returned open for the caller to dispose.
                    dataReader = databaseManager.ExecuteReader(query);
                }      
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                throw;
            }
            
            return dataReader;
        }

    }
}
