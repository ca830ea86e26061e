/*
 * Gives access to roles and their permitted commands in "Security.Database". The Role table holds
 * names, and RoleCommand links each role id to Command ids. Query methods return open readers that
 * callers must dispose, and Fill consumes ListFeatures to load a Role's SecuredFeatures. Insert
 * writes the role and then its links, InsertFeatures and DeleteAllFeatures add or clear links, and
 * Delete removes the role row. Duplicate-name errors become DuplicateNameException, and other SQL
 * CE errors go through ExceptionHelper, which logs and rethrows them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Role data layer.
    /// </summary>
    internal static class RoleDA
    {
        #region Public Methods

        /// <summary>
        /// Fill the features for the role.
        /// </summary>
        /// <param name="role">The Role.</param>
        internal static void Fill(Role role)
        {
            // Appends to role.SecuredFeatures without clearing it, so filling the same role twice
            // lists each feature twice. The reader from ListFeatures is disposed here.
            using (SqlCeDataReader dataReader = RoleDA.ListFeatures(role.PrimaryKey))
            {
                while (dataReader.Read())
                {
                    SecuredFeature securedFeature = new SecuredFeature();
                    // Ordinals are looked up by name on every row; the join also returns RoleId
                    // and RoleName, which are not read.
                    securedFeature.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("CommandId"));
                    securedFeature.FeatureName = dataReader.GetString(dataReader.GetOrdinal("CommandType"));
                    role.SecuredFeatures.Add(securedFeature);
                }
            }
        }

        /// <summary>
        /// Returns the role.
        /// </summary>
        /// <param name="roleName">Name of the role.</param>
        /// <returns>The role.</returns>
        public static SqlCeDataReader Get(string roleName)
        {
            SqlCeDataReader dataReader = null;
            DatabaseManager db = null;
            try
            {
                db = DatabaseFactory.GetDatabase("Security.Database");
                // The name is matched exactly through a parameter; the reader yields zero rows if
                // no role has that name.
                string sql = @"SELECT RoleId, RoleName FROM Role WHERE RoleName = @RoleName";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@RoleName", roleName);
                    // The reader is returned open after the command is disposed; the caller must
                    // dispose it.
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
        /// Returns the role list.
        /// </summary>
        /// <returns>The role list.</returns>
        public static SqlCeDataReader List()
        {
            SqlCeDataReader dataReader = null;
            DatabaseManager db = null;
            try
            {
                db = DatabaseFactory.GetDatabase("Security.Database");
                string sql = @"SELECT RoleId, RoleName FROM Role ORDER BY RoleName";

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
        /// Returns the permissions for the role.
        /// </summary>
        /// <param name="roleId">Id of the role.</param>
        /// <returns>The permissions for the role.</returns>
        public static SqlCeDataReader ListFeatures(int roleId)
        {
            SqlCeDataReader dataReader = null;
            DatabaseManager db = null;
            try
            {
                db = DatabaseFactory.GetDatabase("Security.Database");
                // Role is joined to RoleCommand and then to Command, so only commands linked to
                // this role come back, one row per link, sorted by CommandType. A role with no
                // links gives an empty reader.
                string sql = @"SELECT Role.RoleId, Role.RoleName, Command.CommandId, Command.CommandType FROM Command INNER JOIN (Role INNER JOIN RoleCommand ON Role.RoleId = RoleCommand.RoleId) ON Command.CommandId = RoleCommand.CommandId WHERE Role.RoleId = @RoleId ORDER BY Command.CommandType";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@RoleId", roleId);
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
        /// Insert the permission for the role.
        /// </summary>
        /// <param name="roleId">Id of the role.</param>
        /// <param name="featureIds">Id of the feature.</param>
        public static void InsertFeatures(int roleId, int[] featureIds)
        {
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Security.Database");
                string sql = "INSERT INTO RoleCommand (RoleId, CommandId ) VALUES (@RoleId, @CommandId )";
                // One insert runs per array entry: for roleId 4 and featureIds {1, 3}, rows (4,1)
                // and (4,3) are added, and an empty array writes nothing. Existing links are not
                // removed first; to replace the set, DeleteAllFeatures has to run before this.
                for (int i = 0; i < featureIds.Length; i++)
                {
                    using (SqlCeCommand command = db.CreateCommand(sql))
                    {
                        command.Parameters.AddWithValue("@RoleId", roleId);
                        command.Parameters.AddWithValue("@CommandId", featureIds[i]);
                        db.ExecuteNonQuery(command);
                    }
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionHelper.HanldeException(exception);
            }
        }

        /// <summary>
        /// Create a role
        /// </summary>
        /// <param name="roleName">Role Name</param>
        /// <param name="commandId">Ids of the commands for the role.</param>
        /// <returns>Role identifier.</returns>
        public static int Insert(string roleName, int[] commandId)
        {
            int roleId = 0;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Security.Database");
                String sql = "INSERT INTO [Role] ([RoleName] ) VALUES (@RoleName )";
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@RoleName", roleName);
                    // The key reported for the new Role row is reused for every RoleCommand link
                    // below.
                    roleId = db.ExecuteInsert(command);
                }

                sql = "INSERT INTO RoleCommand (RoleId, CommandId ) VALUES (@RoleId, @CommandId )";
                // Each command id gets its own insert paired with the new roleId, so commandId {2,
                // 5} adds two links.
                for (int i = 0; i < commandId.Length; i++)
                {
                    using (SqlCeCommand command = db.CreateCommand(sql))
                    {
                        command.Parameters.AddWithValue("@RoleId", roleId);
                        command.Parameters.AddWithValue("@CommandId", commandId[i]);
                        db.ExecuteNonQuery(command);
                    }
                }
            }
            catch (SqlCeException exception)
            {
                // A duplicate-value error from any insert in the try, whether the role row or a
                // link, becomes a DuplicateNameException without logging or an inner exception.
                // Other errors go to ExceptionHelper, which always throws, so roleId is returned
                // only on success.
                if (exception.Message.Contains("duplicate value"))
                {
                    throw new DuplicateNameException();
                }
                else
                {
                    ExceptionHelper.HanldeException(exception);
                }
            }
            return roleId;
        }

        /// <summary>
        /// Update the role.
        /// </summary>
        /// <param name="roleId">Role identifier.</param>
        /// <param name="roleName">Role Name</param>
        public static void Update(int roleId, string roleName)
        {
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Security.Database");
                // Renames only; the role's links in RoleCommand are untouched.
                string sql = "UPDATE Role SET RoleName = @RoleName WHERE RoleId = @RoleId";
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@RoleName", roleName);
                    command.Parameters.AddWithValue("@RoleId", roleId);
                    db.ExecuteNonQuery(command);
                }
            }
            catch (SqlCeException exception)
            {
                // Same mapping as Insert: a name clash is reported as DuplicateNameException, and
                // anything else is logged and rethrown by ExceptionHelper.
                if (exception.Message.Contains("duplicate value"))
                {
                    throw new DuplicateNameException();
                }
                else
                {
                    ExceptionHelper.HanldeException(exception);
                }
            }
        }

        /// <summary>
        /// Delete the permission for a role.
        /// </summary>
        /// <param name="roleId">Role identifier.</param>
        public static void DeleteAllFeatures(int roleId)
        {
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Security.Database");
                // Removes all of the role's links and leaves its Role row in place.
                string sql = "DELETE FROM RoleCommand WHERE RoleId = @RoleId";
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@RoleId", roleId);
                    db.ExecuteNonQuery(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionHelper.HanldeException(exception);
            }
        }

        /// <summary>
        /// Delete the role.
        /// </summary>
        /// <param name="roleId">Role identifier.</param>
        public static void Delete(int roleId)
        {
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Security.Database");
                // Deletes only the Role row; links in RoleCommand are not removed here.
                string sql = "DELETE FROM Role WHERE RoleId = @RoleId";
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@RoleId", roleId);
                    db.ExecuteNonQuery(command);
                }
            }
            catch (SqlCeException exception)
            {
                // Native error 25025 is reported as DataSecurityException with
                // Resources.IdDeleteRoleFailedInUse and the original as inner exception; every
                // other error goes through ExceptionHelper.
                if (exception.NativeError == 25025)
                {
                    throw new DataSecurityException(Resources.IdDeleteRoleFailedInUse, exception);
                }
                else
                {
                    ExceptionHelper.HanldeException(exception);
                }
            }
        }

        #endregion Public Methods
    }
}
