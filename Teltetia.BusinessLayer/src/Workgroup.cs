/*
 * Static entry point for workgroup security. OpenWorkgroup points ConfigurationManager's security
 * data store at a file, and the user, role, feature and authentication members pass through to one
 * shared WorkgroupManager. HasPermissionForFeature is the only check done here: it matches a
 * feature list against a type name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using Teltetia.Core;
using Teltetia.DataLayer.Database;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer
{
    public static class Workgroup
    {
        #region Manager

        private static WorkgroupManager manager = new WorkgroupManager();

        #endregion

        /// <summary>
        /// Each read asks the manager again and returns the list it produces.
        /// </summary>
        public static List<SecuredFeature> Features => manager.GetFeatures();
        public static List<Role> Roles => manager.GetRoles();
        public static List<User> Users => manager.GetUsers();

        /// <summary>
        /// A missing file raises ArgumentException. Any failure while initialising the store is
        /// rethrown as SecurityException, and the original exception is not kept.
        /// </summary>
        public static void OpenWorkgroup(string fileName, bool readOnly)
        {
            if (!File.Exists(fileName))
            {
                throw new ArgumentException(Resources.IdWorkgroupDoesNotExist);
            }

            try
            {
                ConfigurationManager.InitializeSecurityDataStore(fileName, readOnly);
            }
            catch
            {
                throw new SecurityException(Resources.IdWorkgroupFileCorrupt);
            }
        }

        public static void AddUser(User user)
        {
            manager.AddUser(user);
        }

        /// <summary>
        /// Writes the role with links to its features; the role takes the new key.
        /// </summary>
        public static void AddRole(Role role)
        {
            // Feature keys are gathered in the order of the role's list; a role with no features
            // passes an empty array.
            int[] pks = new int[role.SecuredFeatures.Count];
            for (int i = 0; i < role.SecuredFeatures.Count; i++)
            {
                pks[i] = role.SecuredFeatures[i].PrimaryKey;
            }

            role.PrimaryKey = manager.AddRole(role.RoleName, pks);
        }

        public static User Authenticate(string userName, string password)
        {
            return manager.Authenticate(userName, password);
        }

        /// <summary>
        /// Matches FeatureName against the type's ToString() form, e.g. a type Foo in namespace A.B
        /// must appear as "A.B.Foo". The comparison is case-sensitive, the first match returns
        /// true, and an empty list gives false.
        /// </summary>
        public static bool HasPermissionForFeature(List<SecuredFeature> features, Type featureType)
        {
            bool hasAccess = false;

            foreach (SecuredFeature feature in features)
            {
                if (feature.FeatureName == featureType.ToString())
                {
                    hasAccess = true;
                    break;
                }
            }

            return hasAccess;
        }

        public static void DeleteUser(User user)
        {
            manager.DeleteUser(user);
        }

        public static void UpdateUser(User user)
        {
            manager.UpdateUser(user);
        }

        public static void UpdateRole(Role role)
        {
            manager.UpdateRole(role);
        }

        public static void DeleteRole(Role role)
        {
            manager.DeleteRole(role);
        }

        public static void LoadFeatures(Role role)
        {
            manager.LoadFeatures(role);
        }
    }
}
