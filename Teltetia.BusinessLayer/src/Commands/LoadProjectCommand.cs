using System;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.DataLayer.Database;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Commands
{
    /// <summary>
    /// Loads a project from file
    /// </summary>
    public class LoadProjectCommand : BaseCommand
    {
        private string path;
        private IDataStore dataStore;

        /// <summary>
        /// Occurs when the project is loading and the progress has been changed
        /// </summary>
        public event EventHandler<OverallProgressChangedEventArgs> Progress;

        /// <summary>
        /// Initialises a new <see cref="LoadProjectCommand"/> instance
        /// </summary>
        /// <param name="path">Complete path to a Teltetia PSP file</param>
        public LoadProjectCommand(string path)
        {
            this.path = path;

            // The Loading subscription forwards store progress through this command's Progress
            // event.
            dataStore = DataStore.CreateInstance();
            dataStore.Loading += OnDataStoreLoading;
        }

        private void OnDataStoreLoading(object sender, OverallProgressChangedEventArgs e)
        {
            if (Progress != null)
            {
                Progress(sender, e);
            }
        }

        /// <summary>
        /// Gets the path of the file containing one or more audio files and the corresponding metadata.
        /// </summary>
        public string Path
        {
            get { return path; }
        }

        private void CheckDatabaseVersion()
        {
            // check database version before processing project file, otherwise an exception could occur
            // because the project is incompatible.
            string projectVersion = dataStore.GetDatabaseVersion(path);

            // A blank version counts as compatible, and loading continues. Any other mismatch,
            // higher or lower, always throws.
            if (!string.IsNullOrWhiteSpace(projectVersion) && !projectVersion.Equals(Properties.Settings.Default.DbVersion))
            {
                bool isHigher = false;
                bool isLower = false;

                // This is always true here, because the blank check already ran; with both flags
                // false the versions differ only in text.
                if (projectVersion != null)
                {
                    // new Version throws on text that is not a dotted number, such as "abc", and
                    // that exception is not wrapped.
                    Version projectDBVersion = new Version(projectVersion);
                    Version teltetiaDBVersion = new Version(Properties.Settings.Default.DbVersion);

                    // If the application is at 3.1 and the project at 2.0, the project is lower
                    // and isLower is set.
                    if (teltetiaDBVersion > projectDBVersion)
                    {
                        isLower = true;
                    }
                    else if (teltetiaDBVersion < projectDBVersion)
                    {
                        isHigher = true;
                    }
                }

                throw new ProjectVersionNotSupportedException(string.Format(Resources.IdProjectWasCreatedWithVersion, projectVersion), projectVersion, isHigher, isLower);
            }
        }

        /// <summary>
        /// This is kept out of Execute, so callers raise project-opened events and load diagnostics
        /// only after a successful load.
        /// </summary>
        public void ExecuteEvents()
        {
            // update database
            Project.OnProjectOpened(this);

            // load diagnostic settings from storage
            Project.LoadDiagnosticSettings();
        }

        /// <summary>
        /// Executes the command
        /// </summary>
        /// <exception cref="OpenProjectException">Thrown when an error occurs while loading the project</exception>
        public override void Execute()
        {
            try
            {
                // The project is reset before the version check, so a rejected file still leaves
                // the project state initialised.
                Project.Initialise();

                CheckDatabaseVersion();

                // load project from disk
                Project.Universe = dataStore.Load(path);
                // set project path after possible change in exception was thrown because a new
                // project was being created during the load instead of this project already being loaded.
                Project.UpdateFields(path);

                // load TTS configuration from project
                Project.Universe.TTSVoices.Load(Project.ProjectFolder);

                // This check runs after the universe is assigned, so a rejected project has
                // already replaced the loaded data.
                if (Project.IsTeltetiaReleaseVersion && !Project.WasCreatedWithAReleaseVersion)
                {
                    // there was a release of Teltetia using the 2.x.x database, however some operations did not
                    // have a database upgrade, so prevent using projects of version 2.x.x in a 1.x Teltetia release version
                    throw new ProjectBetaReleaseNotSupportedException();
                }

                // Only DataStoreException is converted; version and release exceptions reach the
                // caller as they are.
                ConfigurationManager.InitializeDeviceLogDataStore(Project.LogPath, true);

                // prepare audio files (prepare conversions)
                AudioFileManager.Initialise();
            }
            catch (DataStoreException ex)
            {
                throw new OpenProjectException(ex.Message);
            }
        }
    }
}
