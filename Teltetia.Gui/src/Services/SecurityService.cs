using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Gui.Security;
using res = Teltetia.Resource;
using System.Threading;


namespace Teltetia.Gui.Services
{
    public static class SecurityService
    {
        /// <summary>
        /// Specifies the name of the workgroup file that is to be used by the current
        /// instance of the Gui application.
        /// </summary>
        public static string WorkgroupFilename
        {
            // Resolved once on first use: workgroup.dat next to the executing assembly.
            get
            {
                if (string.IsNullOrEmpty(mWorkgroupFilename))
                {
                    mWorkgroupFilename = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "workgroup.dat");
                }

                return mWorkgroupFilename;
            }
        }
        private static string mWorkgroupFilename = string.Empty;

        /// <summary>
        /// The current user logged in to the Gui application.
        /// </summary>
        public static User CurrentUser { get { return user; } }
        private static User user;

        public static string DomainUserName
        {
            get
            {
                return string.Format(@"{0}\{1}", Environment.UserDomainName, Environment.UserName);
            }
        }

        public static bool WriteAccess
        {
            get { 
                // Checks the ACL on every read; nothing is cached.
                return HasWriteAccessToWorkgroupFile(DomainUserName, WorkgroupFilename); 
            }
        }

        /// <summary>
        /// A property that returns a list of features supported for the 
        /// current user
        /// </summary>
        public static List<SecuredFeature> FeaturesSupportedForCurrentUser 
        {
            get { 
                // Built on first use and then kept until the next login, which rebuilds it. A read
                // before login caches an empty list.
                if (featuresThatUserIsPermittedToUse == null)
                {
                    LoadSecuredFeaturesForCurrentUser();
                }

                return featuresThatUserIsPermittedToUse; 
            }
        }

        /// <summary>
        /// A list containing the features that the current user is permitted to use
        /// </summary>
        private static List<SecuredFeature> featuresThatUserIsPermittedToUse = null;

        /// <summary>
        /// This method initialises the security service.
        /// It must be called once the Gui has been started.
        /// </summary>
        public static void InitialiseService()
        {
            // Open the user and permissions workgroup (workgroup.dat)
            Workgroup.OpenWorkgroup(WorkgroupFilename, !HasWriteAccessToWorkgroupFile(DomainUserName, WorkgroupFilename));
        }

        public static void FinaliseService()
        {
        }

        /// <summary>
        /// This method checks that the username and password provided correspond to 
        /// a valid Gui user. 
        /// </summary>
        /// <param name="username"> The username to be checked. </param>
        /// <param name="password"> The password to be checked. </param>
        /// <returns> True if both the username and the password is valid. False if both the username and the password is not valid.</returns>
        public static bool AuthenticateUserCredentials(string username, string password)
        {
            // Check that the access control file exists
            if (!WorkgroupExists())
            {
                // A missing workgroup file is treated as an error, not as a failed login.
                throw new Exception("");
            }

            // Get the user associated with the username and password
            user =  Workgroup.Authenticate(username, password);
            featuresThatUserIsPermittedToUse = null;

            if (user == null)
                return false;
            else
                return true;
        }


        /// <summary>
        /// This method assesses whether the current user has permission to use the 
        /// type of feature described by the Type FeatureType, eg. "Teltetia.Gui.Main.MainWindowView" 
        /// as a feature type 
        /// </summary>
        /// <param name="feature">The "feature" that we need to check whether the current user has permission to use. This should be a class the implements "ISecuredFeature".</param>
        public static bool CurrentUserHasPermissionForFeature(Type feature)
        {
            // Check if the feature is supported for the current user
            return Workgroup.HasPermissionForFeature(FeaturesSupportedForCurrentUser, feature);
        }

        /// <summary>
        /// This method checks whether the given 
        /// user has write permissions for a given file
        /// </summary>
        ///
        /// <param name="path"> The path of the file being checked, </param>
        /// <returns>true if the user has write permissions for the file</returns>
        static bool HasWriteAccessToWorkgroupFile(string userName, string path)
        {
            // Initialise the return value to false
            bool allowWrite = false;

            try
            {
                // Get the security descriptor for the file
                FileInfo fi = new FileInfo(path);
                // Includes explicit and inherited rules, with identities resolved to NTAccount
                // names.
                AuthorizationRuleCollection afs = fi.GetAccessControl(AccessControlSections.Access).GetAccessRules(true, true, typeof(NTAccount));

                // Iterate through the list of accounts in the DACL
                // and check their file permissions
                foreach (FileSystemAccessRule fas in afs)
                {
                    bool isInRole = false;

                    // A rule counts if it names the user directly or a group the current thread
                    // principal belongs to.
                    if (Thread.CurrentPrincipal.IsInRole(fas.IdentityReference.Value))
                    {
                        isInRole = true;
                    }

                    // See if the user or any of the users group have permissions
                    if (fas.IdentityReference.Value.Equals(userName, StringComparison.OrdinalIgnoreCase) | isInRole)
                    {
                        // See if any of the account write permissions,
                        // either implicit or explicit
                        allowWrite = ((int)fas.FileSystemRights & (int)FileSystemRights.Write) > 0;

                        // A matching deny rule that comes first in the list withholds write access
                        if (allowWrite && fas.AccessControlType == AccessControlType.Deny)
                        {
                            allowWrite = false;
                            break;
                        }
                    }

                    // Stop checking the accounts if we found write permissions
                    if (allowWrite)
                        break;
                }
            }
            catch (IOException ex)
            {
                // Only IOException is caught. A missing file yields false here and opens the
                // workgroup read-only.
                ExceptionManager.LogException(ex);
            }
            catch (PlatformNotSupportedException)
            {
                // Mono keeps no access control lists: the file's own write permission decides.
                allowWrite = File.Exists(path) && !new FileInfo(path).IsReadOnly;
            }

            // Return whether the current user has permission to write
            return allowWrite;
        }
       
        /// <summary>
        /// This method checks if the file that contains information about users, roles and secured features exists
        /// </summary>
        /// <returns>true if the file exists, false if it does not</returns>
        private static bool WorkgroupExists()
        {
            return File.Exists(WorkgroupFilename);
        }

        /// <summary>
        /// This method uses reflection to get the typenames of all the GUI features that need to be secured. These are 
        /// all the classheaders that implements the ISecuredFeature interface. The names of these classes are added to
        /// a list of strings and returned. 
        /// </summary>
        /// <returns>A list of strings contain the type names of all the GUI features that implement the ISecuredFeature interface</returns>
        private static List<string> CollectSecuredFeatureTypes()
        {
            List<string> securedFeatureTypeNames = new List<string>();

            //Get the type of the interface
            Type securedFeatureInterface = typeof(ISecuredFeature);

            //Iterate over all types available in the executing assembly
            foreach (Type t in Assembly.GetExecutingAssembly().GetTypes())
            {
                //Add all types to the list of strings that are not abstract and implement the ISecuredFeature interface
                if (t != securedFeatureInterface && !t.IsAbstract && securedFeatureInterface.IsAssignableFrom(t))
                {
                    securedFeatureTypeNames.Add(t.ToString());
                }
            }

            return securedFeatureTypeNames;
        }

        private static void LoadSecuredFeaturesForCurrentUser()
        {
            // The union of features from all the user's roles, without duplicates. Stays empty
            // when nobody is logged in.
            featuresThatUserIsPermittedToUse = new List<SecuredFeature>();

            if (user != null)
            {
                // Put every secured feature for every role that the user is a member of in the list
                foreach (Role role in user.Roles)
                {
                    foreach (SecuredFeature securedFeature in role.SecuredFeatures)
                    {
                        if (!featuresThatUserIsPermittedToUse.Contains(securedFeature))
                        {
                            featuresThatUserIsPermittedToUse.Add(securedFeature);
                        }
                    }
                }
            }
        }
    }
}
