using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Security;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Reads and writes users, roles and secured features, and checks logins. The built-in admin
    /// user and administrators role cannot be deleted.
    /// </summary>
    public class WorkgroupManager
    {
        #region Public Methods

        /// <summary>
        /// Method which returns the list of user
        /// </summary>
        /// <returns>Returns a list of users registered in the Configurator.</returns>
        public List<User> GetUsers()
        {
            // List of users to return
            List<User> users = new List<User>();

            // Query the database
            using (SqlCeDataReader reader = UserDA.List())
            {
                // UserDA.Fill runs while this reader is still open, so each user's roles are
                // loaded with a second query while this one is in progress.
                while (reader.Read())
                {
                    User user = new User();
                    user.UserId = reader.GetInt32(reader.GetOrdinal("UserId"));
                    user.UserName = reader.GetString(reader.GetOrdinal("UserName"));
                    user.Password = reader.GetString(reader.GetOrdinal("Password"));
                    users.Add(user);

                    // Fill this user's Role collection
                    UserDA.Fill(user);
                }
            }

            return users;
        }

        /// <summary>
        /// Method which returns a list of features
        /// </summary>
        /// <returns>Returns a list of features Command in the Configurator.</returns>
        public List<SecuredFeature> GetFeatures()
        {
            // List of features to return
            List<SecuredFeature> features = new List<SecuredFeature>();

            // Query the database
            using (SqlCeDataReader reader = CommandDA.List())
            {
                while (reader.Read())
                {
                    SecuredFeature feature = new SecuredFeature();
                    feature.PrimaryKey = reader.GetInt32(reader.GetOrdinal("CommandId"));
                    feature.FeatureName = reader.GetString(reader.GetOrdinal("CommandType"));
                    features.Add(feature);
                }
            }

            return features;
        }

        public List<Role> GetRoles()
        {
            // List of roles to return
            List<Role> roles = new List<Role>();

            // Query the database
            using (SqlCeDataReader reader = RoleDA.List())
            {
                while (reader.Read())
                {
                    Role role = new Role();
                    role.PrimaryKey = reader.GetInt32(reader.GetOrdinal("RoleId"));
                    role.RoleName = reader.GetString(reader.GetOrdinal("RoleName"));
                    roles.Add(role);
                }
            }

            return roles;
        }

        /// <summary>
        /// Copies the keys of the user's roles into an array in list order. A user with no roles
        /// gives an empty array.
        /// </summary>
        private static int[] GetRoleIds(User user)
        {
            int[] rolePrimaryKeys = new int[user.Roles.Count];
            for (int i = 0; i < user.Roles.Count; i++)
            {
                rolePrimaryKeys[i] = user.Roles[i].PrimaryKey;
            }

            return rolePrimaryKeys;
        }

        /// <summary>
        /// Writes one link from the role to each of its features. Any old links must be deleted
        /// first, as UpdateRole does.
        /// </summary>
        private static void AddRoleFeatures(Role role)
        {
            int[] featurePrimaryKeys = new int[role.SecuredFeatures.Count];
            for (int i = 0; i < role.SecuredFeatures.Count; i++)
            {
                featurePrimaryKeys[i] = role.SecuredFeatures[i].PrimaryKey;
            }

            RoleDA.InsertFeatures(role.PrimaryKey, featurePrimaryKeys);
        }

        private static void DeleteRoleFeatures(Role role)
        {
            RoleDA.DeleteAllFeatures(role.PrimaryKey);
        }

        /// <summary>
        /// Method which performs authentication of the specified user nam and password.
        /// </summary>
        /// <returns>Returns the authenticated User, or null if the user is not authenticated.
        /// If authenticated, this will also call UserDA.Fill on the user to fill
        /// the user's roles.</returns>
        public User Authenticate(string userName, string password)
        {
            User user = null;

            // Query the database
            using (SqlCeDataReader reader = UserDA.Get(userName))
            {
                while (reader.Read())
                {
                    User readUser = new User();
                    readUser.UserId = reader.GetInt32(reader.GetOrdinal("UserId"));
                    readUser.UserName = reader.GetString(reader.GetOrdinal("Username"));
                    readUser.Password = reader.GetString(reader.GetOrdinal("Password"));

                    //If password matches, the user is authenticated
                    if (readUser.Password.Equals(User.Hash(password), StringComparison.OrdinalIgnoreCase))
                    {
                        user = readUser;

                        // Fill this user's Role collection
                        UserDA.Fill(user);
                    }
                }
            }

            return user;
        }

        /// <summary>
        /// user.Password is stored as given, so it must already be in the form that Authenticate
        /// compares against.
        /// </summary>
        public void AddUser(User user)
        {
            // Get an integer array of role ids
            int[] rolePrimaryKeys = GetRoleIds(user);

            // Handles database entry
            UserDA.Insert(user.UserName, user.Password, rolePrimaryKeys);
        }

        /// <summary>
        /// Writes the role with links to the given features and returns its new key.
        /// </summary>
        public int AddRole(string roleName, int[] featurePrimaryKeys)
        {
            return RoleDA.Insert(roleName, featurePrimaryKeys);
        }

        public void UpdateUser(User user)
        {
            UserDA.Update(user.UserId, user.UserName, user.Password, GetRoleIds(user));
        }

        /// <summary>
        /// The protected admin account is matched by name, ignoring case, and is refused with a
        /// SecurityException.
        /// </summary>
        public void DeleteUser(User user)
        {
            // Check if this is the admin protected user
            if (user.UserName.Equals(Resources.IdAdmin, StringComparison.OrdinalIgnoreCase))
                throw new SecurityException(Resources.IdErrDeleteAdmin);

            UserDA.Delete(user.UserId);
        }

        /// <summary>
        /// The features are replaced in full: all existing links are deleted, then the current list
        /// is inserted. The order matters, because inserting first would leave duplicate links that
        /// the delete would then remove. The three calls are separate, so a failure partway through
        /// can leave the role with no features.
        /// </summary>
        public void UpdateRole(Role role)
        {
            // Update the object.
            RoleDA.Update(role.PrimaryKey, role.RoleName);

            // Delete role features first.
            DeleteRoleFeatures(role);

            // Insert the role's features.
            AddRoleFeatures(role);
        }

        /// <summary>
        /// The administrators role is protected by name. A DataSecurityException from the delete is
        /// turned into an "in use" SecurityException.
        /// </summary>
        public void DeleteRole(Role role)
        {
            // Check if this is the admin protected group
            if (role.RoleName.Equals(Resources.IdAdministrators, StringComparison.OrdinalIgnoreCase))
                throw new SecurityException(Resources.IdErrDeleteAdmin);

            try
            {
                // Delete the entity
                RoleDA.Delete(role.PrimaryKey);
            }
            catch (DataSecurityException)
            {
                throw new SecurityException(Resources.IdDeleteRoleFailedInUse);
            }
        }

        /// <summary>
        /// Method which fills the rest of an object
        /// </summary>
        public void LoadFeatures(Role role)
        {
            // Update the object.
            RoleDA.Fill(role);
        }

        #endregion
    }
}
