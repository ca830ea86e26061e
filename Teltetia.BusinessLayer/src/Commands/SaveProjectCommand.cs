using System;
using System.IO;
using Teltetia.Core;
using Teltetia.DataLayer.Database;

namespace Teltetia.BusinessLayer.Commands
{
    /// <summary>
    /// Saves a project in a serializable format
    /// </summary>
    public class SaveProjectCommand : BaseCommand
    {
        private string path;
        private IDataStore dataStore;
        private Universe universe;

        /// <summary>
        /// Occurs when the project is saved and the progress has been changed
        /// </summary>
        public event EventHandler<OverallProgressChangedEventArgs> Progress;

        /// <summary>
        /// Initialises a new <see cref="SaveProjectCommand"/> instance
        /// </summary>
        /// <param name="path">Complete path to a Teltetia PSP file</param>
        /// <param name="universe">Universe containing all data model entities</param>
        public SaveProjectCommand(string path, Universe universe)
        {
            this.path = path;
            this.universe = universe;

            // The store is created once per command, so the Saving subscription lives as long as
            // this instance.
            dataStore = DataStore.CreateInstance();
            dataStore.Saving += OnDataStoreSaving;
        }

        private void OnDataStoreSaving(object sender, OverallProgressChangedEventArgs e)
        {
            if (Progress != null)
            {
                // Progress comes from the data store and is passed on with the store as sender.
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

        /// <summary>
        /// Executes the command
        /// </summary>
        /// <exception cref="SaveProjectException">Thrown when an error occurs while saving the project</exception>
        public override void Execute()
        {
            try
            {
                // GetTempFileName creates an empty temp file; the database is written there first
                // so a failed save does not touch the target file.
                string audioFilesDir = System.IO.Path.GetTempFileName();

                // save database
                dataStore.Save(audioFilesDir, universe);

                // copy saved database to final path
                File.Copy(audioFilesDir, path, true);

                // The temp file is removed only after a successful copy; if Save or Copy throws,
                // it stays behind.
                File.Delete(audioFilesDir);

                // save TTS configuration per project
                Project.Universe.TTSVoices.Save(Project.ProjectFolder);

                // mark project as saved
                Project.SetDirty(false);
            }
            catch (ArgumentException ex)
            {
                // occurs when folder name is invalid
                throw new SaveProjectException(ex.Message, ex);
            }
            catch (NotSupportedException ex)
            {
                // occurs when folder name is invalid
                throw new SaveProjectException(ex.Message, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                // Every file-system and store failure is rethrown as SaveProjectException, so
                // callers catch a single type.
                throw new SaveProjectException(ex.Message, ex);
            }
            catch (IOException ex)
            {
                throw new SaveProjectException(ex.Message, ex);
            }
            catch (DataStoreException ex)
            {
                throw new SaveProjectException(ex.Message, ex);
            }
        }
    }
}
