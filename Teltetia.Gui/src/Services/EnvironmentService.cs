/*
 * Prepares the per-user environment at startup. It builds a folder tree under the user's Documents
 * folder for projects, settings and presets. It then registers the .vop project extension in the
 * registry and makes sure a per-user Teltetia registry key exists. The path fields are computed
 * once, from the current user's special folders, when the type is initialised. InitialiseService
 * creates the folders in parent-first order and stops at the first failure with a message.
 * Registry failures only show a warning, so initialisation still returns true.
 */
using System;
using System.IO;
using System.Reflection;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Main;
using Microsoft.Win32;
using Teltetia.Gui;

namespace Teltetia.Gui.Services
{
    public static class EnvironmentService
    {
        /// <summary>
        /// Kept with its leading dot because it is also the name of the HKEY_CLASSES_ROOT subkey
        /// that InitialiseService looks for. Changing it therefore creates a new association beside
        /// any existing one instead of editing it.
        /// </summary>
        public const string FileExtension = ".vop";
        /// <summary>
        /// Dialog filter made of display text and pattern pairs separated by '|'. The first pair
        /// shows only project files and the second shows all files.
        /// </summary>
        public const string FileFilter = "Teltetia Project Files (*.vop)|*.vop|All Files (*.*)|*.*";
        public const string ProjectsFolderName = "Projects";
        public const string SettingsFolderName = "Settings";
        public const string PresetFolderName = "Presets";
        public const string ConfigFileDescription = "Teltetia Project File";
        private const string SoftwareKey = "Software";
        /// <summary>
        /// Used twice: as the ProgID under HKEY_CLASSES_ROOT that the extension key points to, and
        /// as the per-user subkey under HKEY_CURRENT_USER\Software.
        /// </summary>
        private const string TeltetiaKey = "Teltetia";
        // PATHS
        private static string CurrentUsersSettingPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+"\\Welvitec\\Teltetia";
        private static string AllUsersSettingPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+"\\Welvitec\\Teltetia";

        /// <summary>
        /// The three paths below are derived from this one by static initialisers that run once, in
        /// textual order. Reassigning this public field later therefore does not move them.
        /// </summary>
        public static string TeltetiaDocumentsRootDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Welvitec\\Teltetia");
        /// <summary>
        /// Concatenating the separator gives the same result as Path.Combine here, because the root
        /// ends without a separator. For example, the root plus \Projects.
        /// </summary>
        public static string TeltetiaProjectsRootDirectory = TeltetiaDocumentsRootDirectory + Path.DirectorySeparatorChar + ProjectsFolderName;
        public static string TeltetiaSettingsRootDirectory = TeltetiaDocumentsRootDirectory + Path.DirectorySeparatorChar + SettingsFolderName;
        public static string TeltetiaPresetRootDirectory = Path.Combine(TeltetiaDocumentsRootDirectory, PresetFolderName);

        /// <summary>
        /// Returns true when the directory already existed or was created;
        /// Directory.CreateDirectory also creates any missing parents. Every caught exception type
        /// returns false except PathTooLongException, which falls through to return true.
        /// </summary>
        static bool CreateDirectory(String path)
        {
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (ArgumentNullException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (NotSupportedException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (PathTooLongException)
            {
                // since doesn't exist, doens't really matter if we get this error
            }
            catch (DirectoryNotFoundException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the folders root first, so every later path's parent already exists. The first
        /// failure shows a message naming the failing path and returns false before the registry is
        /// touched. If all folders succeed, the method returns true whatever happens with the
        /// registry.
        /// </summary>
        public static bool InitialiseService()
        {
            if (!CreateDirectory(TeltetiaDocumentsRootDirectory))
            {
                MessageService.ShowInformation(string.Format(Resource.Resources.IdTeltetiaUserProfileDirectoryCreationFailed, TeltetiaDocumentsRootDirectory), Resource.Resources.IdTeltetia);
                return false;
            }

            if (!CreateDirectory(TeltetiaProjectsRootDirectory))
            {
                MessageService.ShowInformation(string.Format(Resource.Resources.IdTeltetiaUserProfileDirectoryCreationFailed, TeltetiaProjectsRootDirectory), Resource.Resources.IdTeltetia);
                return false;
            }

            if (!CreateDirectory(TeltetiaSettingsRootDirectory))
            {
                MessageService.ShowInformation(string.Format(Resource.Resources.IdTeltetiaUserProfileDirectoryCreationFailed, TeltetiaSettingsRootDirectory), Resource.Resources.IdTeltetia);
                return false;
            }
            if (!CreateDirectory(TeltetiaPresetRootDirectory))
            {
                MessageService.ShowInformation(string.Format(Resource.Resources.IdTeltetiaUserProfileDirectoryCreationFailed, TeltetiaPresetRootDirectory), Resource.Resources.IdTeltetia);
                return false;
            }

            //Associate the vop extension with the executable
            try
            {
                // The association is written only when HKEY_CLASSES_ROOT has no .vop key at all.
                // An existing association, even one pointing to another program, is left as it is.
                if (Registry.ClassesRoot.OpenSubKey(FileExtension) == null)
                {
                    // The extension key's default value names the ProgID. The next lines create
                    // that ProgID key with a description and an open command.
                    Registry.ClassesRoot.CreateSubKey(FileExtension, RegistryKeyPermissionCheck.ReadWriteSubTree).SetValue(string.Empty, TeltetiaKey, RegistryValueKind.String);
                    RegistryKey root = Registry.ClassesRoot.CreateSubKey(TeltetiaKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    root.SetValue(string.Empty, ConfigFileDescription, RegistryValueKind.String);
                    // The open command passes the file as %1 and adds /ns, the no-splash switch.
                    string openGuiForKeysLine = string.Format("\"{0}\" \"%1\" /ns", Assembly.GetEntryAssembly().Location);
                    // The executable path is quoted so paths with spaces survive, and the shell
                    // replaces %1 with the opened file. For example, an entry assembly at
                    // C:\Program Files\App\Gui.exe gives "C:\Program Files\App\Gui.exe" "%1" /ns.
                    root.CreateSubKey(@"shell\open\command", RegistryKeyPermissionCheck.ReadWriteSubTree).SetValue(string.Empty, openGuiForKeysLine, RegistryValueKind.String);
                }

                // Makes sure HKCU\Software\Teltetia exists for per-user settings.
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(SoftwareKey, RegistryKeyPermissionCheck.ReadWriteSubTree);

                // The subkey is created only when it is missing, so any per-user values already
                // stored under it are kept.
                if (registryKey.OpenSubKey(TeltetiaKey) == null)
                {
                    registryKey.CreateSubKey(TeltetiaKey);
                }
            }
            catch (System.ArgumentException)
            {
                // All four registry failure kinds show the same warning, and the method still goes
                // on to return true.
                MessageService.ShowWarning(Resource.Resources.IdRegistryAccessDenied);
            }
            catch (System.Security.SecurityException)
            {
                MessageService.ShowWarning(Resource.Resources.IdRegistryAccessDenied);
            }
            catch (System.IO.IOException)
            {
                MessageService.ShowWarning(Resource.Resources.IdRegistryAccessDenied);
            }
            catch (UnauthorizedAccessException)
            {
                MessageService.ShowWarning(Resource.Resources.IdRegistryAccessDenied);
            }


            return true;
        }

        public static void FinaliseService()
        {
        }
    }
}
