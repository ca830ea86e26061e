/*
 * Holds the single open project as static state: the Universe, its file name, database and
 * creation versions, the signed-in user and role, the dirty flag and the UI settings. NewProject
 * or Convert fill that state, and UpdateFields copies the versions out of a loaded universe.
 * CloseProject raises ProjectClosed, clears the clipboard, closes the device log and resets the
 * fields through Initialise. Log and config paths are derived from the directory of
 * currentFileName, so it has to be set before LogPath or ConfigurationFolderPath is read. Dirty
 * changes, opening and closing are announced through static events.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Teltetia.BinaryUtils;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer.Properties;
using Teltetia.Core;
using Teltetia.DataLayer.Database;
using Teltetia.Devices;
using Teltetia.Encryption;
using Teltetia.Network;
using Teltetia.Network.TimeZones;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer
{
    public static class Project
    {
        #region static public fields

        /// <summary>
        /// Both folder constants begin with a backslash because they are appended to a directory
        /// string by concatenation, not joined with Path.Combine.
        /// </summary>
        internal const string SubDirConfig = @"\Config";
        public const string LogFolderName = @"\Logs";
        #endregion

        #region static private fields

        /// <summary>
        /// One data store shared by every method here for creating and closing the device log.
        /// </summary>
        private static IDataStore dataStore = DataStore.CreateInstance();
        private static Universe universe;
        private static bool dirty;
        private static string databaseVersion;
        private static string creationGUIVersion;
        private static string currentFileName;
        private static string uiSettingPath;
        /// <summary>
        /// User and role are set only through SetCurrentUserAndRole, and Initialise does not clear
        /// them, so they survive closing and reopening a project.
        /// </summary>
        private static string currentUser;
        private static SecurityRole currentRole;
        private static DiagnosticSettings diagnosticSettings = new DiagnosticSettings();
        private static MainWindowSettings mainWindowSettings = new MainWindowSettings();
        private const bool DefaultEmergencyInteruption = true;
        private const bool DefaultEngagedArbitration = true;
        private const bool DefaultPriorityInteruption = true;
        private const byte DefaultWorldId = 1;
        private const Int32 DefaultMaxPageLength = 120;
        private const Int32 DefaultStoreDuration = 60;
        private const Int32 DefaultMS1StoreDuration = 300; //default 300 seconds = 5 minutes
        private const Int32 DefaultCancelDelay = 5;
        private const UInt16 DefaultPagingStationLockout = 180; // Default is 180 seconds = 3 minutes stated in the ACP LLD.
        private const bool DefaultSecondAccurateSchedulingEnabled = false;
        private const byte DefaultEmergencyPriorityThreshold = 101;

        #endregion

        #region static public properties

        /// <summary>
        /// Always true; NewProject stamps it into ProjectInfo, and WasCreatedWithAReleaseVersion
        /// later reads that stored value back.
        /// </summary>
        public static bool IsTeltetiaReleaseVersion => true;

        public static string CurrentFileName => currentFileName;

        public static string ProjectFolder => Path.GetDirectoryName(CurrentFileName);

        public static bool IsDirty => dirty;

        public static string UISettingPath
        {
            get { return uiSettingPath; }
            // Keeps only the directory part of the given path, e.g. @"C:\Data\UISettings.xml"
            // gives @"C:\Data". A path rejected with ArgumentException or PathTooLongException
            // becomes string.Empty, which the load and save methods treat as having no settings
            // location.
            set
            {
                try
                {
                    uiSettingPath = Path.GetDirectoryName(value);
                }
                catch (ArgumentException)
                {
                    uiSettingPath = string.Empty;
                }
                catch (PathTooLongException)
                {
                    uiSettingPath = string.Empty;
                }
            }
        }

        public static Universe Universe
        {
            get { return universe; }
            internal set { universe = value; }
        }

        public static string DatabaseVersion => databaseVersion;

        public static string CurrentUser => currentUser;

        public static SecurityRole CurrentRole => currentRole;

        /// <summary>
        /// Parses the stored creation version, which NewProject sets from the build number's
        /// decimal string. It throws while creationGUIVersion is null, as after Initialise, or when
        /// it holds a non-numeric string.
        /// </summary>
        public static UInt32 CreationGUIBuildNumber => UInt32.Parse(creationGUIVersion);

        /// <summary>
        /// False while no project is loaded.
        /// </summary>
        public static bool WasCreatedWithAReleaseVersion => Universe != null && Universe.ProjectInfo.WasCreatedWithAReleaseVersion;

        public static string LogPath => GetLogPath(currentFileName);

        /// <summary>
        /// Permission holds when the role's integer value is at most the stored level, e.g. level 2
        /// admits roles 0 to 2 and refuses 3. A universe must be loaded.
        /// </summary>
        public static bool HasCompilePermission => universe.ProjectInfo.ConfigSendPermissionLevel >= (int)currentRole;
        #endregion

        #region static internal methods

        /// <summary>
        /// Builds a fresh universe with the default limits and flags, one default world, and a
        /// ProjectInfo stamped with the versions, MAC address and current role. It does not touch
        /// the file name, dirty flag or log, which the public overload handles.
        /// </summary>
        internal static void NewProject(string defaultUniverseName, string defaultUniverseDescription,
            string macAddress, string defaultWorldName, string defaultWorldDescription, string defaultWorldNtpServer,
            string defaultSystemMuteText, string projectVersion, bool performDeviceInterrogation)
        {
            universe = new Universe();
            universe.Name = defaultUniverseName;
            universe.Description = defaultUniverseDescription;
            universe.EmergencyInteruption = DefaultEmergencyInteruption;
            universe.EngagedArbitration = DefaultEngagedArbitration;
            universe.PriorityInteruption = DefaultPriorityInteruption;
            universe.SecondAccurateSchedulingEnabled = DefaultSecondAccurateSchedulingEnabled;
            universe.MaxPageLength = DefaultMaxPageLength;
            universe.StoreDuration = DefaultStoreDuration;
            universe.MS1StoreDuration = DefaultMS1StoreDuration;
            universe.CancelDelay = DefaultCancelDelay;
            universe.PagingStationLockoutDuration = DefaultPagingStationLockout;
            universe.ProjectCreationTime = DateTime.Now;
            universe.ConfigChangeMade = false;
            universe.LiveControlChangeMade = false;
            universe.DefaultDownlinkQuality = LinkQuality.High;
            universe.DefaultUplinkQuality = LinkQuality.High;
            universe.DefaultLinkQuality = LinkQuality.High;
            universe.EmergencyPriorityThreshold = DefaultEmergencyPriorityThreshold;
            // The source machine id is the result of CRC32.ComputeCRC over the ASCII bytes of the
            // MAC address string as given, so the same string yields the same id.
            Byte[] macAddressAsAScii = System.Text.Encoding.ASCII.GetBytes(macAddress);
            universe.SourceMachine = CRC32.ComputeCRC(macAddressAsAScii, 0, macAddressAsAScii.Length, true);

            // Add default world to the universe.
            World world = new World();
            world.Id = DefaultWorldId;
            world.Name = defaultWorldName;
            world.Description = defaultWorldDescription;
            // The world's time zone is mapped from the local Windows time zone of the machine
            // creating the project.
            world.TimeZone = WindowsToLinuxTimeZoneMapping.GetUbuntuTimeZoneThatMatches(TimeZoneInfo.Local);
            world.NtpServerAddress = defaultWorldNtpServer;
            world.SystemMuteText = defaultSystemMuteText;
            world.UplinkQuality = LinkQuality.High;
            world.DownlinkQuality = LinkQuality.High;
            world.LinkQuality = LinkQuality.High;
            // MaxZoneId is narrowed to a byte here, so only settings in the range 0–255 carry over
            // unchanged.
            world.MaxZoneId = (byte)SystemLimits.MaxZoneId;

            // Legacy data - this is only used for backwards compatibility purposes and should be 0.
            world.NumberOfSimultaneousRegularPagesComputedAtLastCompile = 0;

            universe.Worlds.Add(world);

            //Ensure database version gets set.
            databaseVersion = Settings.Default.DbVersion;
            creationGUIVersion = projectVersion;

            universe.ProjectInfo = new ProjectInfo();
            universe.ProjectInfo.WasCreatedWithAReleaseVersion = IsTeltetiaReleaseVersion;
            universe.ProjectInfo.NicMacAddress = macAddress;
            universe.ProjectInfo.SkipDeviceInterrogation = performDeviceInterrogation;
            universe.ProjectInfo.CreationGUIVersion = projectVersion;
            universe.ProjectInfo.DatabaseVersion = databaseVersion;
            // Starting the level at the creator's role means HasCompilePermission admits that role
            // and any role with a lower value.
            universe.ProjectInfo.ConfigSendPermissionLevel = (int)currentRole;
            universe.ProjectInfo.OptimiseBackgroundCobraNetBundleAllocation = false;
            universe.ProjectInfo.SupportLargeMasterSlaveEmergencySystems = false;
        }

        /// <summary>
        /// Resets the project fields to the no-project state; user, role and UI settings are left
        /// as they are.
        /// </summary>
        internal static void Initialise()
        {
            universe = null;
            dirty = false;
            databaseVersion = null;
            creationGUIVersion = null;
            currentFileName = null;
        }

        #endregion

        #region static public methods

        public static void SetCurrentUserAndRole(string username, SecurityRole securityRole)
        {
            currentUser = username;
            currentRole = securityRole;
        }

        /// <summary>
        /// Marking the project dirty also lowers ConfigSendPermissionLevel to the current role's
        /// value when that value is smaller. With level 3 and role 1, the level becomes 1, so a
        /// role-2 user then fails HasCompilePermission. The event fires only when the flag actually
        /// changes.
        /// </summary>
        internal static void SetDirty(bool value)
        {
            if (value && (int) currentRole < universe.ProjectInfo.ConfigSendPermissionLevel)
            {
                universe.ProjectInfo.ConfigSendPermissionLevel = (int) currentRole;
            }

            if (dirty != value)
            {
                dirty = value;
                OnProjectDirtyStatusChanged();
            }
        }

        /// <summary>
        /// ProjectClosed is raised before the state is reset, so handlers can still read Universe
        /// and the paths.
        /// </summary>
        public static void CloseProject()
        {
            OnProjectClosed(null);
            ClipboardManager.Clear();
            dataStore.CloseLog();
            Project.Initialise();
        }

        /// <summary>
        /// Requires a loaded universe. Copies its stored creation and database versions into the
        /// static fields and records the path it came from.
        /// </summary>
        internal static void UpdateFields(string path)
        {
            currentFileName = path;
            creationGUIVersion = universe.ProjectInfo.CreationGUIVersion;
            databaseVersion = universe.ProjectInfo.DatabaseVersion;
        }

        /// <summary>
        /// Closes any open project first, then sets currentFileName before building the universe,
        /// because LogPath, used next, is derived from it. The universe and world names are also
        /// used as their descriptions. SetDirty(true) leaves the permission level unchanged, since
        /// it was just set to the current role, and raises ProjectDirtyStatusChanged when the flag
        /// goes from false to true.
        /// </summary>
        public static void NewProject(UInt32 guiBuildNumber, string fileName, string universe, string world, string macAddress, bool skipInterrogation)
        {
            if(Project.Universe != null)
            {
                CloseProject();
            }
            dataStore.CloseLog();

            currentFileName = fileName;
            NewProject(universe, universe, macAddress, world, world, "ntp.ubuntu.com",
                Teltetia.Resource.Resources.IdDefaultSystemMuteText, guiBuildNumber.ToString(), skipInterrogation);
            if (Directory.Exists(Path.GetFullPath(LogPath)))
            {
                Directory.Delete(Path.GetFullPath(LogPath));
            }
            CreateDeviceLogDatabase();
            SetDirty(true);
            AudioFileManager.Initialise();
            // ProjectOpened is raised last, after the universe, log and audio file manager have
            // been set up.
            OnProjectOpened(null);
        }

        public static void CreateDeviceLogDatabase()
        {
            dataStore.CreateLog(LogPath);
        }

        /// <summary>
        /// Copies the log to a sibling file with a .bak extension, e.g. Logs\log.dat to
        /// Logs\log.bak, replacing an older backup. Nothing happens if no log file exists.
        /// </summary>
        public static void BackupLogFile()
        {
            if(File.Exists(LogPath))
            {
                File.Copy(LogPath, Path.ChangeExtension(LogPath, ".bak"), true);
            }
        }

        /// <summary>
        /// Upgrades the project file at path from the given database version to the version in
        /// Settings.Default.DbVersion, then adopts the converted universe and path. If the
        /// configured version does not parse, nothing is done and no error is raised. A
        /// DataStoreException is rethrown as OpenProjectException with the same message.
        /// </summary>
        public static void Convert(string path, Version databaseVersion)
        {
            Version currentDataBaseVersion = databaseVersion;
            ProjectConversionInfo conversionInfo = BuildProjectConversionInfo();

            if (TryParseVersion(Settings.Default.DbVersion, out currentDataBaseVersion))
            {
                //Ensure the universe library updates the target machine to be the current version.

                try
                {
                    SchemaUpdateCommand updateCommand = new SchemaUpdateCommand(path, databaseVersion, currentDataBaseVersion, "Teltetia.Database", conversionInfo);
                    updateCommand.Execute();
                    universe = updateCommand.Universe;
                    currentFileName = path;
                }
                catch (DataStoreException e)
                {
                    throw new OpenProjectException(e.Message);
                }
            }
        }

        /// <summary>
        /// The conversion receives the default MS1 voice prompts from MS1Manager.
        /// </summary>
        private static ProjectConversionInfo BuildProjectConversionInfo()
        {
            ProjectConversionInfo conversionInfo = new ProjectConversionInfo()
            {
                MS1DefaultVoicePrompts = MS1Manager.DefaultEmilyVoicePrompts
            };

            return conversionInfo;
        }

        public static void SaveSettings()
        {
            // Only marks the project dirty, which can lower the permission level and raises the
            // dirty event if the flag changes.
            SetDirty(true);
        }
    
        #endregion

        #region static public properties

        /// <summary>
        /// Reading this creates the folder when it is missing, e.g. C:\Proj\site.db yields
        /// C:\Proj\Config.
        /// </summary>
        public static string ConfigurationFolderPath
        {
            get
            {
                string path = Path.GetDirectoryName(currentFileName);
                path += Project.SubDirConfig;

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }

        public static DiagnosticSettings DiagnosticSettings => diagnosticSettings;
        public static MainWindowSettings MainWindowSettings => mainWindowSettings;

        #endregion


        #region static public events

        public static event EventHandler ProjectDirtyStatusChanged;
        public static event EventHandler ProjectOpened;
        public static event EventHandler ProjectClosed;

        #endregion

        #region static public methods

        /// <summary>
        /// Builds &lt;project folder&gt;\Logs\log.dat, e.g. C:\Proj\site.db gives
        /// C:\Proj\Logs\log.dat. The Logs folder is created only when it is missing and autoCreate
        /// is true; passing false computes the path without touching the disk.
        /// </summary>
        public static string GetLogPath(string projectFileName, bool autoCreate = true)
        {
            string path = Path.GetDirectoryName(projectFileName);
            path += Project.LogFolderName;

            if (!Directory.Exists(path) & autoCreate)
            {
                Directory.CreateDirectory(path);
            }

            return Path.Combine(path, "log.dat");
        }

        public static void LoadDiagnosticSettings()
        {
        }

        public static void SaveDiagnosticSettings()
        {
        }

        /// <summary>
        /// Replaces mainWindowSettings with the contents of UISettings.xml in UISettingPath when
        /// both exist. XML that cannot be deserialised raises InvalidOperationException and leaves
        /// the current settings in place; IO errors are written to the console.
        /// </summary>
        public static void LoadMainWindowSettings()
        {
            if (UISettingPath != string.Empty && File.Exists(UISettingPath + @"\UISettings.xml"))
            {
                try
                {
                    XmlSerializer serialiser = new XmlSerializer(typeof(MainWindowSettings));
                    TextReader reader = new StreamReader(UISettingPath + @"\UISettings.xml");

                    mainWindowSettings = serialiser.Deserialize(reader) as MainWindowSettings;
                    reader.Close();
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                catch (IOException e)
                {
                    Console.WriteLine("Loading Main Window Settings causes {0}", e.ToString());
                }
            }
        }

        /// <summary>
        /// Deletes any existing UISettings.xml and writes the current settings afresh. With an
        /// empty UISettingPath nothing is written. Errors are written to the console, not thrown.
        /// </summary>
        public static void SaveMainWindowSettings()
        {
            try
            {
                if(UISettingPath != string.Empty)
                {
                    if (File.Exists(UISettingPath + @"\UISettings.xml"))
                    {
                        File.Delete(UISettingPath + @"\UISettings.xml");
                    }
                    XmlSerializer serialiser = new XmlSerializer(typeof(MainWindowSettings));
                    TextWriter writer = new StreamWriter(UISettingPath + @"\UISettings.xml");
                    serialiser.Serialize(writer, mainWindowSettings);
                    writer.Close();
                }
            }
            catch (InvalidOperationException e)
            {
                Console.WriteLine(e);
            }
            catch (IOException e)
            {
                Console.WriteLine("Saving Main Window Settings causes {0}", e.ToString());
            }
        }
        #endregion

        #region internal methods

        /// <summary>
        /// Callers here pass null as the sender; the null check skips raising the event when nobody
        /// has subscribed.
        /// </summary>
        internal static void OnProjectOpened(object sender)
		{
			if (ProjectOpened != null)
			{
				ProjectOpened(sender, EventArgs.Empty);
			}
		}

        #endregion

        #region private methods

        private static void OnProjectClosed(object sender)
        {
            if (ProjectClosed != null)
            {
                ProjectClosed(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised with a null sender; handlers read IsDirty for the new state.
        /// </summary>
        private static void OnProjectDirtyStatusChanged()
        {
            if (ProjectDirtyStatusChanged != null)
            {
                ProjectDirtyStatusChanged(null, new EventArgs());
            }
        }

        /// <summary>
        /// Wraps the System.Version constructor: "1.2.3" gives true, while "1" (too few parts),
        /// "a.b" or null give false and leave version null.
        /// </summary>
        public static bool TryParseVersion(string value, out Version version)
        {
            version = null;

            try
            {
                version = new Version(value);
                return true;
            }
            catch (ArgumentException){}
            catch (FormatException){}
            catch (OverflowException){}

            return false;
        }
        #endregion
    }
}
