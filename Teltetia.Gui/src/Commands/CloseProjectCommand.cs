/*
 * Closes the loaded project, and is enabled only while Project.Universe is set. Execute first asks
 * every child window to close and gives up if any form is still owned by the main window. If the
 * project has unsaved changes, the user chooses to save, discard or cancel. Only then is the
 * project closed and the main window repainted, with a wait cursor shown and reset on every way
 * out of the method.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Object used to close the current project
    /// </summary>
    public class CloseProjectCommand : BaseCommand
    {
        #region Constructors
        /// <summary>
        /// Default Close Project Command
        /// </summary>
        public CloseProjectCommand()
        {
            this.Name = Resources.IdCloseProject;
            this.Description = Resources.IdCloseProject;
            this.Category = Resources.IdCommandsFile;
            this.ShortcutKeys = Keys.None;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Command Enabled?
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // A loaded universe is the only condition; no selection or network state is
                // checked.
                if (Project.Universe != null)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Execute command
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            try
            {
                // Child windows are closed before the ownership check below, so that check sees
                // only the forms still open after this attempt.
                new CloseAllWindowsCommand().Execute();

                // If any owned form is still open, the command shows a warning and stops, and the
                // project stays loaded.
                if (MainWindowView.MainWindow.OwnedForms.Length > 0)
                {
                    MessageBox.Show(Resources.IdCloseProjectWindowsOpenWarning, Resources.IdCloseAllWindows);
                    return;
                }

                if (Project.IsDirty)
                {
                    // Yes saves in the foreground before closing and No closes without saving.
                    // Cancel returns with the project still open. Any other result falls through
                    // and the project is closed.
                    switch (MessageService.AskQuestionWithCancel(string.Format(Resources.IdSaveProjectChanges, Path.GetFileName(Project.CurrentFileName)), Resources.IdSaveProject))
                    {
                        case DialogResult.No:
                            break;
                        case DialogResult.Yes:
                            SaveProjectCommand saveProjectCommand = new SaveProjectCommand();
                            saveProjectCommand.ExecuteForeground();
                            break;
                        case DialogResult.Cancel:
                            return;
                    }
                }

                // The wait cursor is set only once no early return is possible, just before the
                // project is closed.
                MainWindowView.MainWindow.Cursor = Cursors.WaitCursor;

                Project.CloseProject();

                MainWindowView.MainWindow.Refresh();
            }
            finally
            {
                // This runs on every exit, including the early returns above, so the cursor goes
                // back to Default even when it was never changed.
                MainWindowView.MainWindow.Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}
