/*
 * Saves the current project either synchronously (ExecuteForeground) or on a BackgroundWorker
 * (Execute). Both paths build a new business-layer SaveProjectCommand from Project.CurrentFileName
 * and Project.Universe, hook its Progress event to the status bar, and report failures with an
 * information message. The background path starts the worker and returns at once, leaving
 * status-bar and cursor cleanup to OnRunWorkerCompleted. The foreground path does that cleanup in
 * its own finally block. The saveProjectCommand field is shared with the worker's DoWork handler,
 * so it must be assigned before RunWorkerAsync.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class SaveProjectCommand : SecureCommand
    {
        /// <summary>
        /// Replaced on each save and read by OnWorkerDoWork on the worker thread.
        /// </summary>
        private Teltetia.BusinessLayer.Commands.SaveProjectCommand saveProjectCommand;

        /// <summary>
        /// Created once per command instance, and IsBusy is checked on it so overlapping saves are
        /// not started.
        /// </summary>
        private BackgroundWorker backgroundWorker;

        public SaveProjectCommand()
        {
            Name = Resources.IdSaveProject;
            Description = Resources.IdSaveProjectDesc;
            Image = ImageService.GetBitmap("save.bmp");
            Category = Resources.IdCommandsFile;
            ShortcutKeys = Keys.S | Keys.Control;

            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += OnWorkerDoWork;
            backgroundWorker.RunWorkerCompleted += OnRunWorkerCompleted;
        }

        #region Overrides

        public override bool Enabled
        {
            get { return Project.Universe != null && Project.IsDirty; }
        }

        #endregion

        /// <summary>
        /// Blocking variant in which the save runs on the calling thread. The finally block
        /// restores the status bar, menus, toolbar and cursor whether or not a SaveProjectException
        /// was caught. Other exception types still pass through the finally block and then
        /// propagate.
        /// </summary>
        public void ExecuteForeground()
        {
            base.Execute();

            if (CanExecuteAlert == false)
            {
                return;
            }

            try
            {
                MainWindowView.MainWindow.Cursor = Cursors.WaitCursor;
                MainWindowView.MainWindow.ShowStatusBarProgress(string.Format("{0}...", Resources.IdSaving), this.Image);

                // Pumps pending messages so the wait cursor and progress bar paint before the
                // blocking save begins.
                Application.DoEvents();

                saveProjectCommand = new Teltetia.BusinessLayer.Commands.SaveProjectCommand(Project.CurrentFileName, Project.Universe);
                saveProjectCommand.Progress += OnProjectSaving;
                saveProjectCommand.Execute();
            }
            catch (SaveProjectException e)
            {
                ShowExceptionMessage(e);
            }
            finally
            {
                MainWindowView.MainWindow.HideStatusBarProgress();
                MainWindowView.MainWindow.UpdateProjectStatusBarInfo(true);
                MainWindowView.MainWindow.RefreshRecentMenuCommands();
                MainWindowView.MainWindow.RefreshToolStrip(null, EventArgs.Empty);
                MainWindowView.MainWindow.Cursor = Cursors.Default;
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (CanExecuteAlert == false)
            {
                return;
            }

            // While a previous save is still running, the call is ignored without any message.
            if (backgroundWorker.IsBusy == false)
            {
                try
                {
                    MainWindowView.MainWindow.Cursor = Cursors.WaitCursor;
                    MainWindowView.MainWindow.ShowStatusBarProgress(string.Format("{0}...", Resources.IdSaving), this.Image);

                    saveProjectCommand = new Teltetia.BusinessLayer.Commands.SaveProjectCommand(Project.CurrentFileName, Project.Universe);
                    saveProjectCommand.Progress += OnProjectSaving;
                    backgroundWorker.RunWorkerAsync();
                }
                catch (SaveProjectException e)
                {
                    ShowExceptionMessage(e);
                }
                finally
                {
                    // Runs right after the worker starts, so these refreshes happen before the
                    // save completes. The catch only sees a SaveProjectException thrown during
                    // setup, because errors from the save itself arrive later as e.Error in
                    // OnRunWorkerCompleted.
                    MainWindowView.MainWindow.RefreshRecentMenuCommands();
                    MainWindowView.MainWindow.RefreshToolStrip(null, EventArgs.Empty);
                }
            }
        }

        #region Helper Methods

        private void ShowExceptionMessage(Exception exception)
        {
            string message = exception.Message;
            MessageService.ShowInformation(string.Format("{0}{1}{1}{2}", Resources.IdFailedToSaveProject, Environment.NewLine, message), Resources.IdSaveProject);
        }

        #endregion

        #region Event Handlers

        private void OnProjectSaving(object sender, Teltetia.Core.OverallProgressChangedEventArgs e)
        {
            Teltetia.Gui.Main.MainWindowView.MainWindow.UpdateStatusBarProgress(99);
            Teltetia.Gui.Main.MainWindowView.MainWindow.UpdateStatusBarProgress(e.OverallProgress);
        }

        /// <summary>
        /// Runs on a thread-pool thread. BackgroundWorker captures any exception thrown by the save
        /// and passes it to RunWorkerCompleted.
        /// </summary>
        private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            saveProjectCommand.Execute();
        }

        /// <summary>
        /// Restores the status bar, project info and cursor after a background save, on success and
        /// on failure alike.
        /// </summary>
        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MainWindowView.MainWindow.HideStatusBarProgress();
            MainWindowView.MainWindow.UpdateProjectStatusBarInfo(true);
            MainWindowView.MainWindow.Cursor = Cursors.Default;

            if (e.Error != null)
            {
                // An error occurred while saving the file.
                ShowExceptionMessage(e.Error);
            }
        }

        #endregion
    }
}
