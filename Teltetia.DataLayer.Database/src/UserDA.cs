/*
 * Manages users in "Security.Database": the User table holds name and password, and RoleUser links
 * user ids to role ids. Get, List and ListRoles return open readers for callers to dispose. Fill
 * uses ListRoles and RoleDA.Fill to build a User's roles with their features. Insert and Update
 * write the User row and then its RoleUser links through the private SaveRoles and DeleteRoles
 * helpers, which share the caller's DatabaseManager. Delete clears links before the user row, and
 * SQL CE errors go through ExceptionHelper, which logs and rethrows them.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using Teltetia.Core;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// User data.
    /// </summary>
    internal static class UserDA
    {
        #region Public Methods

        /// <summary>
        /// Fill the user.
        /// </summary>
        /// <param name="user">The user.</param>
        public static void Fill(User user)
        {
            // Appends to user.Roles without clearing it; each Role gets its key and name from this
            // reader and its features from RoleDA.Fill.
            using (SqlCeDataReader dataReader = ListRoles(user.UserId))
            {
                while (dataReader.Read())
                {
                    Role role = new Role();
                    role.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("RoleId"));
                    role.RoleName = dataReader.GetString(dataReader.GetOrdinal("RoleName"));
                    user.Roles.Add(role);
                    // RoleDA.Fill opens a second reader while this one is still open, so a user
                    // with three roles runs three extra queries, one per role.
                    RoleDA.Fill(role);
                }
            }
        }

        /// <summary>
        /// Returns the user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <returns>The user.</returns>
        public static SqlCeDataReader Get(string userName)
        {
            SqlCeDataReader dataReader = null;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Security.Database");
                // Matches the Username column exactly; the reader includes the Password column as
                // stored.
                string sql = @"SELECT [UserId], [UserName], [Password] FROM [User] WHERE [Username] = @Username";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@Username", userName);
                    dataReader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionHelper.HanldeException(exception);
            }
            return dataReader;
        }

        /// <summary>
        /// Returns the user list.
        /// </summary>
        /// <returns>The user list.</returns>
        public static SqlCeDataReader List()
        {
            SqlCeDataReader dataReader = null;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Security.Database");
                // Lists every user sorted by UserName, including the Password column.
                string sql = @"SELECT [UserId], [UserName], [Password] FROM [User] ORDER BY UserName";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    dataReader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionHelper.HanldeException(exception);
            }
            return dataReader;
        }

        /// <summary>
        /// Returns the roles for the user.
        /// </summary>
        /// <param name="userId">Id of the user.</param>
        /// <returns>The roles for the user.</returns>
        public static SqlCeDataReader ListRoles(int userId)
        {
            SqlCeDataReader dataReader = null;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Security.Database");
                // Joins User to RoleUser and Role, giving one row per role link of the user,
                // sorted by RoleName; a user with no roles gives an empty reader.
                string sql = @"SELECT [User].UserId, [User].UserName, Role.RoleId, Role.RoleName FROM [User] INNER JOIN (Role INNER JOIN RoleUser ON Role.RoleId = RoleUser.RoleId) ON [User].UserId = RoleUser.UserId WHERE [User].UserId = @UserId ORDER BY Role.RoleName";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@UserId", userId);
                    dataReader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionHelper.HanldeException(exception);
            }
            return dataReader;
        }

        /// <summary>
        /// Create the user.
        /// </summary>
        /// <param name="userName">User name.</param>
        /// <param name="password">Password.</param>
        /// <returns>Key for the user inserted.</returns>
        public static int Insert(string userName, string password, int[] roleIds)
        {
            int userId = 0;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Security.Database");
                string sql = @"INSERT INTO [User] ([UserName], [Password]) VALUES (@UserName, @Password)";
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@UserName", userName);
                    command.Parameters.AddWithValue("@Password", password);
                    // The new user's key is needed before any RoleUser link can be written.
                    userId = db.ExecuteInsert(command);
                }
                // Runs inside the same try, so a SqlCeException while adding links goes through
                // ExceptionHelper like a failure adding the user.
                SaveRoles(roleIds, userId, db);
            }
            catch (SqlCeException exception)
            {
                ExceptionHelper.HanldeException(exception);
            }
            return userId;
        }

        /// <summary>
        /// Writes one RoleUser row per entry with the given db: for userId 7 and roleId {1, 2} it
        /// adds (1,7) and (2,7). An empty array writes nothing. A null array throws
        /// NullReferenceException, which the callers' catch blocks do not handle because they catch
        /// only SqlCeException.
        /// </summary>
        private static void SaveRoles(int[] roleId, int userId, DatabaseManager db)
        {
            string sql = "INSERT INTO RoleUser (RoleId, UserId) VALUES (@RoleId, @UserId)";
            for (int i = 0; i < roleId.Length; i++)
            {
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@RoleId", roleId[i]);
                    command.Parameters.AddWithValue("@UserId", userId);
                    db.ExecuteNonQuery(command);
                }
            }
        }

        /// <summary>
        /// Removes all links for the user, so Update can write the new set from scratch.
        /// </summary>
        private static void DeleteRoles(int userId, DatabaseManager db)
        {
            string sql = "DELETE FROM RoleUser WHERE [UserId] = @UserId";
            using (SqlCeCommand command = db.CreateCommand(sql))
            {
                command.Parameters.AddWithValue("@UserId", userId);
                db.ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Update the user.
        /// </summary>
        /// <param name="userId">User identifier.</param>
        /// <param name="userName">User name.</param>
        /// <param name="password">Password.</param>
        public static void Update(int userId, string userName, string password, int[] roleIds)
        {
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Security.Database");
                // Overwrites both name and password every time; passing the current values keeps
                // them.
                string sql = @"UPDATE [User] SET [UserName] = @UserName, [Password] = @Password WHERE [UserId] = @UserId";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@UserName", userName);
                    command.Parameters.AddWithValue("@Password", password);
                    command.Parameters.AddWithValue("@UserId", userId);
                    db.ExecuteNonQuery(command);
                }

                // Delete then save replaces the user's roles: with existing roles {1, 2} and
                // roleIds {2, 3}, the user ends with {2, 3}. An empty array leaves the user with
                // no roles.
                UserDA.DeleteRoles(userId, db);
                SaveRoles(roleIds, userId, db);
            }
            catch (SqlCeException exception)
            {
                ExceptionHelper.HanldeException(exception);
            }
        }

        /// <summary>
        /// Delete the user.
        /// </summary>
        /// <param name="userId">User identifier.</param>
        public static void Delete(int userId)
        {
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Security.Database");

                // Links are removed first, so no RoleUser row is left pointing at the deleted user
                // id.
                string sql = @"DELETE FROM [RoleUser] WHERE UserId = @UserId";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@UserId", userId);
                    db.ExecuteNonQuery(command);
                }


                // The sql variable is reused with a fresh command; a userId with no User row
                // affects no rows.
                sql = @"DELETE FROM [User] WHERE UserId = @UserId";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@UserId", userId);
                    db.ExecuteNonQuery(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionHelper.HanldeException(exception);
            }
        }

        #endregion Public Methods
    }
}
