namespace Teltetia.Gui.Services
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    using Teltetia.BusinessLayer;
    using Teltetia.Framework;
    using Teltetia.Framework.Xml;
    using Teltetia.Gui.Services.Settings;

    /// <summary>
    /// System wide static Service that provides common functionality and life management
    /// for common user settings.
    /// </summary>
    public static class SettingsService
    {
        #region Constants
        //// --------------------------------------------------
        //// Filenames for Settings
        //// --------------------------------------------------
        //// Define the string id for the settings file
        private const string SettingsFileName = "Settings.xml";
        #endregion

        #region Data Members

        //// Define the File based Settings
        private static ApplicationSettings mApplicationSettings;

        //// Control flag for initialisation
        private static bool mInitialised = false;

        #endregion

        #region Persistable Settings Properties

        /// <summary>
        /// Gets the Application settings holder
        /// </summary>
        public static ApplicationSettings ApplicationSettings
        {
            // This is null until InitialiseService has run Load.
            get { return mApplicationSettings; }
        }
        #endregion

        #region Service Methods

        /// <summary>
        /// Initialises the service for use
        /// </summary>
        public static void InitialiseService()
        {
            // The flag makes repeated calls harmless, so the event handler is never subscribed
            // twice.
            if (!mInitialised)
            {
                Project.ProjectOpened += new EventHandler(ProjectOpened);

                //// Save the proper path for the program to store and retrieve UI settings
                try
                {
                    // The path must be set before LoadMainWindowSettings, which reads from it.
                    Project.UISettingPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    Project.LoadMainWindowSettings();
                }
                catch (ArgumentException)
                {
                    // If the application data folder cannot be resolved, an empty path is stored
                    // and start-up continues.
                    Project.UISettingPath = String.Empty;
                }
                catch (PlatformNotSupportedException)
                {
                    Project.UISettingPath = String.Empty;
                }

                // Settings are loaded after the ProjectOpened subscription. The handler uses
                // mApplicationSettings, so an event raised before Load would meet a null field.
                Load();

                mInitialised = true;
            }
        }

        /// <summary>
        /// Finalises the system for shutdown
        /// </summary>
        public static void FinaliseService()
        {
            // Settings are saved only when the service was initialised, so a Finalise without an
            // Initialise cannot write over the file with null.
            if (mInitialised)
            {
                Save();

                // A fresh delegate with the same static target and method matches the subscribed
                // one, so the handler is removed.
                Project.ProjectOpened -= new EventHandler(ProjectOpened);

                mInitialised = false;
            }
        }

        /// <summary>
        /// Restarts the service.
        /// </summary>
        public static void RestartService()
        {
            // Settings are saved first and then loaded again from the file, so changes held in
            // memory survive the restart.
            FinaliseService();

            InitialiseService();
        }

        /// <summary>
        /// Load physical presistable settings for the class
        /// </summary>       
        public static void Load()
        {
            LoadApplicationSettings();
        }

        /// <summary>
        /// Saves physical presistable settings for the class
        /// </summary>        
        public static void Save()
        {
            SaveApplicationSettings();
        }

        /// <summary>
        /// Loads the application Settings
        /// </summary>
        private static void LoadApplicationSettings()
        {
            // A null result means the file is missing or could not be read; it is handled below.
            mApplicationSettings = GenericXmlStreamer.RunDeSerialization<ApplicationSettings>(Path.Combine(EnvironmentService.TeltetiaSettingsRootDirectory, SettingsFileName));                                                                         

            if (mApplicationSettings == null)
            {
                // Defaults are used only when nothing was loaded. They are not written to disk
                // until Save runs.
                mApplicationSettings = new ApplicationSettings();
                //// the application will use the defaults it comes pre configured from source so no
                //// further initialisation is necessary
                mApplicationSettings.LoadDefaults();
            }
        }

        /// <summary>
        /// Saves the Application settings
        /// </summary>
        private static void SaveApplicationSettings()
        {
            string filePath = Path.Combine(EnvironmentService.TeltetiaSettingsRootDirectory, SettingsFileName);

            GenericXmlStreamer.RunSerialization<ApplicationSettings>(mApplicationSettings, filePath);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles the ProjectOpened event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments.</param>
        private static void ProjectOpened(object sender, EventArgs e)
        {
            // The open project's folder is kept so that it is stored with the settings on the next
            // Save.
            mApplicationSettings.Environment.ProjectFolder = Project.ProjectFolder;
        }
        #endregion
    }
}
