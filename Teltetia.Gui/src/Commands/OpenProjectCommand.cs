/*
 * Opens a .vop project, closing the current one first, and loads it on a BackgroundWorker behind a
 * modal blocking progress dialog. Execute(path) asks for a file when no path is given and stops if
 * the project or log file stays write-protected. It then creates a LoadProjectCommand whose
 * progress events are marshalled to the dialog, and the worker's completion handler closes the
 * dialog and stores any error in the exception field. Back on the UI thread, the command either
 * runs the load's events and records the recent project, or passes the stored error to
 * HandleException. HandleException may convert an older project and reopen it with a new instance
 * of this command.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Gui;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Summary description for OpenProjectCommand.
    /// </summary>
    public class OpenProjectCommand : BaseCommand
    {
        /// <summary>
        /// Created for each load in Execute and used by OnProjectLoading and OnRunWorkerCompleted,
        /// which run while it is shown modally.
        /// </summary>
        private BlockingProgressDialogWithItemDetail blockingDialog;

        // Save the filename passed to us to work in the background
        private string path;

        /// <summary>
        /// Summary description for OpenProjectCommand.
        /// </summary>
        public OpenProjectCommand()
            : base()
        {
            Name = Resources.IdOpenProject;
            Description = Resources.IdOpenProjectDesc;
            Image = ImageService.GetBitmap("open.bmp");
            Category = Resources.IdCommandsFile;
            ShortcutKeys = Keys.O | Keys.Control;
        }

        public override void Execute()
        {
            // An empty path makes Execute(string) show the open-file dialog.
            Execute(string.Empty);
        }

        public void Execute(string path)
        {
            this.path = path;
            // Cleared on each call because this field carries the worker's error from
            // OnRunWorkerCompleted back to this method after the dialog closes.
            exception = null;

            // Close the existing project first
            if (Project.Universe != null)
            {
                new CloseAllWindowsCommand().Execute();

                // Any form still owned by the main window after CloseAllWindowsCommand stops the
                // open, keeping the current project loaded.
                if (MainWindowView.MainWindow.OwnedForms.Length > 0)
                {
                    MessageBox.Show(Resources.IdOpenProjectWindowsOpenWarning, Resources.IdCloseAllWindows);
                    return;
                }

                if (Project.IsDirty && MessageService.AskQuestion(string.Format(Resources.IdSaveProjectChanges, Path.GetFileName(Project.CurrentFileName)), Resources.IdSaveProject))
                {
                    SaveProjectCommand command = new SaveProjectCommand();
                    command.ExecuteForeground();
                }
            }

            // Get path to load project from if we don't have one yet
            if (string.IsNullOrEmpty(this.path))
            {
                // Cancelling this dialog leaves path empty, so the check below ends the command
                // with nothing loaded and the current project still open.
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.CheckPathExists = true;
                dlg.CheckFileExists = true;
                dlg.ValidateNames = true;
                dlg.Filter = "Teltetia Project Files (*.vop)|*.vop|All Files (*.*)|*.*";
                dlg.DefaultExt = ".vop";
                dlg.Title = Resources.IdOpenProject;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.path = dlg.FileName;
                }
            }

            // Start the thread
            if (!string.IsNullOrEmpty(this.path))
            {

                // Is this file write protected? We need to find out here in a thread that won't block 
                // the main UI thread since we'll be accessing the network.
                if (IsFileWriteProtected(this.path))
                {
                    return;
                }

                // Is the file log file write protected?
                if (IsFileWriteProtected(Project.GetLogPath(this.path, false)))
                {
                    return;
                }

                // The project file and the log path derived from it must both pass
                // IsFileWriteProtected before anything is loaded or closed.
                try
                {
                    // The Progress handler is attached before the worker starts and detached in
                    // finally, so this instance stops receiving this LoadProjectCommand's events
                    // once the open ends.
                    loadProjectCommand = new LoadProjectCommand(this.path);
                    loadProjectCommand.Progress += OnProjectLoading;

                    // The current project is closed only now, after both file checks have passed,
                    // so a refused file leaves it loaded.
                    if (Project.Universe != null)
                    {
                        Project.CloseProject();
                    }
                    
                    backgroundWorker = new BackgroundWorker();                                        
                    backgroundWorker.DoWork += OnWorkerDoWork;
                    backgroundWorker.RunWorkerCompleted += OnRunWorkerCompleted;

                    // The worker is started through the RunWorkerAsync delegate handed to the
                    // dialog, not directly here. ShowDialog returns once OnRunWorkerCompleted
                    // closes the dialog.
                    blockingDialog = new BlockingProgressDialogWithItemDetail(Resources.IdOpenProject,
                        backgroundWorker.RunWorkerAsync);
                    blockingDialog.DialogMessage = string.Empty;
                    blockingDialog.ShowDialog();
                    blockingDialog.Dispose();

            

                    // exception is non-null only when LoadProjectCommand.Execute threw on the
                    // worker thread.
                    if (exception == null)
                    {
                        // ExecuteEvents runs here on the UI thread after the background load, not
                        // inside the worker.
                        loadProjectCommand.ExecuteEvents();

                        // Add this to our list of recent projects
                        SettingsService.ApplicationSettings.Environment.AddRecentProject(this.path);

                        // Go online
                        if (SettingsService.ApplicationSettings.Environment.ProjectGoOnline &&
                            CommandCacheService.NetworkOnline.CanExecute)
                            CommandCacheService.NetworkOnline.Execute();
                    }
                    else
                    {
                        HandleException();
                    }

                    

                }
                finally
                {
                    // These run after success, failure and HandleException alike.
                    MainWindowView.MainWindow.RefreshRecentMenuCommands();
                    MainWindowView.MainWindow.Refresh();
                    loadProjectCommand.Progress -= OnProjectLoading;
                }
            }
        }

        /// <summary>
        /// Returns false when the file does not exist, when it opens for read/write, or when it is
        /// read-only and the user agrees to clear the attribute. Returns true when the user
        /// declines a read-only file, or after showing the message for any of the four caught
        /// exceptions. For example, a missing log file passes, while a read-only project answered
        /// No stops the open.
        /// </summary>
        private static bool IsFileWriteProtected(string path)
        {
            try
            {
                FileInfo info = new FileInfo(path);
                if (info.Exists)
                {
                    if(info.IsReadOnly)
                    {
                        // Ask if the user wants to open the project anyway
                        if(MessageService.AskQuestion(string.Format(Resources.IdOpenWriteProtectedFile, path), Resources.IdOpenProject))
                        {
                            // Remove the read-only attribute
                            info.Attributes &= ~FileAttributes.ReadOnly;
                            return false;
                        }
                    }
                    else
                    {
                        // try to open the file to see if we can write to it
                        using(FileStream stream = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
                        {
                            // Opening with ReadWrite access proves write permission; the stream is
                            // disposed at once, and a failure lands in the catch blocks below.
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            // File access issues - all treated the same way
            catch(ArgumentException exc)
            {
                MessageService.ShowInformation(string.Format("{0}{1}{1}{2}", Resources.IdFailedToOpenProject, Environment.NewLine, exc.Message), Resources.IdOpenProject);
            }
            catch(IOException exc)
            {
                MessageService.ShowInformation(string.Format("{0}{1}{1}{2}", Resources.IdFailedToOpenProject, Environment.NewLine, exc.Message), Resources.IdOpenProject);
            }
            catch(System.Security.SecurityException exc)
            {
                MessageService.ShowInformation(string.Format("{0}{1}{1}{2}", Resources.IdFailedToOpenProject, Environment.NewLine, exc.Message), Resources.IdOpenProject);
            }
            catch(UnauthorizedAccessException exc)
            {
                MessageService.ShowInformation(string.Format("{0}{1}{1}{2}", Resources.IdFailedToOpenProject, Environment.NewLine, exc.Message), Resources.IdOpenProject);
            }

            // Reached only after a declined read-only prompt or a caught exception.
            return true;
        }
        
        #region backgroundworker members

        /// <summary>
        /// Set up in Execute and used by OnWorkerDoWork on the worker thread and by
        /// OnRunWorkerCompleted, which copies any error into exception.
        /// </summary>
        BackgroundWorker backgroundWorker;
        LoadProjectCommand loadProjectCommand;
        Exception exception;

        /// <summary>
        /// Handles the error kinds in turn. A beta-release project is refused, an older version can
        /// be converted, a newer version is refused, and an OpenProjectException is reported with
        /// an offer to drop the file from recent projects. Each refused case closes the project.
        /// Any other exception type gets no message and no CloseProject call.
        /// </summary>
        private void HandleException()
        {

            if (exception is ProjectBetaReleaseNotSupportedException)
            {
                MessageService.ShowInformation(string.Format(Resources.IdCannotOpenBetaReleaseProjectFile, this.path));
                Project.CloseProject();
                return;
            }

            var exceptionAsProjectVersionNotSupportedException = exception as ProjectVersionNotSupportedException;
            if (exceptionAsProjectVersionNotSupportedException != null)
            {
                if (exceptionAsProjectVersionNotSupportedException.IsOlder)
                {
                    // Declining the conversion falls through to CloseProject below.
                    if (MessageService.AskQuestion(
                        string.Format("{0} \"{1}\" {2}\n\n{3}",
                            Resources.IdProject,
                            this.path,
                            exceptionAsProjectVersionNotSupportedException.Message,
                            Resources.IdAskConvertProject),
                        Resources.IdProjectConversionRequired))
                    {
                        // After a successful schema update, the project is marked as changed and
                        // passed through UpdateCoreCommand and ConfigServerService. It is then
                        // saved to its current file and reopened with a new OpenProjectCommand,
                        // which repeats the whole open flow.
                        SchemaUpdateCommand command = new SchemaUpdateCommand(this.path, exceptionAsProjectVersionNotSupportedException.DatabaseVersion);
                        command.Execute();
                        if (!string.IsNullOrEmpty(command.ErrorMessage)) MessageService.ShowInformation(command.ErrorMessage);
                        if (command.Succeeded)
                        {
                            Project.Universe.ConfigChangeMade = true;
                            UpdateCoreCommand.Execute(Project.Universe, true);

                            // Need to push config updates to RM so we do not over-write RM changes later
                            ConfigServerService.ConfigChangeMade();

                            new Teltetia.BusinessLayer.Commands.SaveProjectCommand(Project.CurrentFileName, Project.Universe).Execute();

                            var opencmd = new OpenProjectCommand();
                            opencmd.Execute(Project.CurrentFileName);
                        }
                        // Returns whether or not the update succeeded, so a failed conversion does
                        // not reach CloseProject here.
                        return;
                    }
                }
                else if (exceptionAsProjectVersionNotSupportedException.IsNewer)
                {
                    MessageService.ShowInformation(Resources.IdCantOpenHigherVersionProject);
                }

                Project.CloseProject();

                return;
            }

            // Error opening the project (but its not do to it being a wrong version)
            var exceptionAsOpenProjectException = exception as OpenProjectException;
            if (exceptionAsOpenProjectException != null)
            {
                MessageService.ShowError(string.Format("{0} {1}\n\n{2}", Resources.IdProjectOpenError, this.path, exceptionAsOpenProjectException.Message));

                // See if it's in our list of recent projects and remove if it is
                if (SettingsService.ApplicationSettings.Environment.RecentProjects.Contains(path) && MessageService.AskQuestion(string.Format(Resources.IdProjectRemoveCorrupt, this.path), Resources.IdRecentProjects))
                {
                    SettingsService.ApplicationSettings.Environment.RecentProjects.Remove(path);
                }

                Project.CloseProject();
            }

        }

        /// <summary>
        /// Raised by LoadProjectCommand on the worker thread. BeginInvoke re-enters this method on
        /// the dialog's thread without waiting, and that second pass updates the message, the world
        /// progress and the overall progress.
        /// </summary>
        private void OnProjectLoading(object sender, OverallProgressChangedEventArgs e)
        {
            if (blockingDialog.InvokeRequired)
            {
                blockingDialog.BeginInvoke(new EventHandler<OverallProgressChangedEventArgs>(OnProjectLoading), new object[] { sender, e });
                return;
            }

            blockingDialog.DialogMessage = string.Format("{0} {1}...", Resources.IdProcessing, e.WorldProgressText);
            blockingDialog.ItemProgress = e.WorldProgress;
            blockingDialog.OverallProgressText = e.OverallProgressText;
            blockingDialog.OverallProgress = e.OverallProgress;
        }

        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Close the blocking dialog if still open
            if (blockingDialog != null)
            {
                // Closing the dialog here is what lets ShowDialog in Execute return.
                blockingDialog.CloseDialog(true);
            }

            // The error is stored rather than shown here, so Execute can handle it after the
            // dialog is gone.
            if (e.Error != null)
            {
                exception = e.Error;
            }
        }
        
        private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Exceptions thrown here reach OnRunWorkerCompleted as e.Error instead of propagating.
            loadProjectCommand.Execute();
        }

        #endregion
    }
}
