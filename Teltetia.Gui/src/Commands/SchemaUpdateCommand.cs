/*
 * Converts a project at a given path from the database version given as a string, running the
 * conversion on a BackgroundWorker while a blocking progress dialog is shown. Execute hands
 * RunWorkerAsync to the dialog and blocks in ShowDialog; the worker sets succeeded and
 * errorMessage and closes the dialog itself, so Succeeded and ErrorMessage can be read once
 * Execute returns.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    public class SchemaUpdateCommand : BaseCommand
    {
        private BackgroundWorker backgroundWorker;
        private BlockingProgressDialog blockingProgressDialog;
        private bool succeeded;
        private string errorMessage;
        private string databaseVersionString;
        private string path;

        public SchemaUpdateCommand(string path, string databaseVersionString)
        {
            this.path = path;
            Name = "Update Schema";
            Category = "Database";
            this.databaseVersionString = databaseVersionString;
        }

        public bool Succeeded => succeeded;

        public string ErrorMessage => errorMessage;

        public override void Execute()
        {
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += PerformUpdates;
            backgroundWorker.RunWorkerCompleted += OnBackgroundWorkerCompleted;

            using (blockingProgressDialog = new BlockingProgressDialog(Resources.IdConvertingProject, Resources.IdApplyingDataUpates, backgroundWorker.RunWorkerAsync))
            {
                blockingProgressDialog.ShowDialog();
            }
        }

        void OnBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reached with an error only when PerformUpdates itself throws past its own catch
            // blocks; the message is kept so ErrorMessage still reports it.
            if (e.Error != null)
            {
                errorMessage = e.Error.Message;
            }
        }

        void PerformUpdates(object sender, DoWorkEventArgs e)
        {
            // Cleared first so any path that does not finish the conversion reports failure; an
            // unparseable version string sets the unknown-database message and skips conversion.
            succeeded = false;
            System.Version currentDatabaseVersion;
            if (!Project.TryParseVersion(this.databaseVersionString, out currentDatabaseVersion))
            {
                errorMessage = Resources.IdDatabaseUnknown;
            }
            else
            {
                try
                {
                    Project.Convert(path, currentDatabaseVersion);
                    succeeded = true;
                }
                catch (System.ApplicationException ae)
                {
                    errorMessage = ae.Message;
                }
                catch (OpenProjectException pe)
                {
                    errorMessage = pe.Message;
                }
                catch (System.Exception ex)
                {
                    errorMessage = ex.Message;
                }
            }
            // Called on the worker thread on both success and failure paths, passing the outcome
            // so the dialog closes and ShowDialog in Execute returns.
            blockingProgressDialog.CloseDialog(succeeded);
        }
    }
}
