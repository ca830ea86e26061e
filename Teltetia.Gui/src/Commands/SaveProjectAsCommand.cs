/*
 * Saves the loaded project under a new name chosen in a SaveFileDialog and switches to that copy.
 * The universe is first written to a temporary file, which is copied over the chosen file and then
 * deleted, and the log file is copied alongside. The new file is then opened through
 * OpenProjectCommand, added to recent projects and optionally taken online. Choosing the current
 * file name is refused with a message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Gui;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Summary description for SaveProjectAsCommand.
    /// </summary>
    public class SaveProjectAsCommand : SecureCommand
    {
        /// <summary>
        /// Summary description for SaveProjectAsCommand.
        /// </summary>
        public SaveProjectAsCommand()
            : base()
        {
            Name = Resources.IdSaveAsProject;
            Description = Resources.IdSaveAsProjectDesc;
            Image = null;
            Category = Resources.IdCommandsFile;
            ShortcutKeys = Keys.None;
        }

        public override bool Enabled
        {
            get
            {
                // Requires only a loaded universe; base.Enabled is not consulted.
                if (Project.Universe != null)
                    return true;

                return false;
            }
        }

        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert) return;

            try
            {
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.CheckPathExists = true;
                fileDialog.OverwritePrompt = true;
                fileDialog.Filter = "Teltetia Project Files (*.vop)|*.vop|All Files (*.*)|*.*";
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The wait cursor is restored in finally on every exit. The file-name check
                    // that follows ignores case, so choosing C:\Proj\A.vop while c:\proj\a.vop is
                    // open counts as the same project.
                    MainWindowView.MainWindow.Cursor = Cursors.WaitCursor;

                    // Don't save if overwriting the same project
                    if (!fileDialog.FileName.Equals(Project.CurrentFileName, StringComparison.OrdinalIgnoreCase))
                    {
                        // First write project to temporary file . Don't want to modify the current file until
                        // after the save has succeeded.
                        string tempPath = Path.GetTempFileName();
                        new Teltetia.BusinessLayer.Commands.SaveProjectCommand(tempPath, Project.Universe).Execute();

                        // File copy with overwrite
                        File.Copy(tempPath, fileDialog.FileName, true);

                        // Delete temp file now that we're done with it
                        File.Delete(tempPath);

                        // Make a copy of the log file too
                        CopyLogFile(fileDialog.FileName);

                        // Open the new project
                        OpenProjectCommand openCommand = new OpenProjectCommand();
                        // OpenProjectCommand closes the current project first, so its save prompt
                        // can appear here. The recent-project and go-online steps below run
                        // whatever the outcome of the open.
                        openCommand.Execute(fileDialog.FileName);

                        // Add this in our list of recent projects
                        SettingsService.ApplicationSettings.Environment.AddRecentProject(fileDialog.FileName);

                        // Go online
                        if (SettingsService.ApplicationSettings.Environment.ProjectGoOnline &&
                            CommandCacheService.NetworkOnline.CanExecute)
                            CommandCacheService.NetworkOnline.Execute();

                        MainWindowView.MainWindow.Refresh();
                    }
                    else
                    {
                        MessageService.ShowInformation(Resources.IdSaveAsOverwriteCurrentProject);
                    }
                }
                return;
            }
            catch (IOException ex)
            {
                // Only IOException is caught here, covering the temporary save, copy and delete;
                // the message puts a blank line between the failure text and the exception
                // message.
                MessageService.ShowInformation(string.Format("{0}{1}{1}{2}", Resources.IdFailedToSaveProject, Environment.NewLine, ex.Message), Resources.IdSaveAsProject);
                return;
            }
            finally
            {
                MainWindowView.MainWindow.Cursor = Cursors.Default;
                MainWindowView.MainWindow.RefreshRecentMenuCommands();
            }
        }

        /// <summary>
        /// Copies the current log to the log path derived for the new project file, unless both
        /// paths match ignoring case. All four caught exception types are swallowed, so a log that
        /// cannot be copied leaves the Save As standing with no message.
        /// </summary>
        private void CopyLogFile(string newPath)
        {
            try
            {
                string newLogPath = Project.GetLogPath(newPath, true);
                if (!newLogPath.Equals(Project.LogPath, StringComparison.OrdinalIgnoreCase))
                {
                    File.Copy(Project.LogPath, newLogPath, true);
                }
            }
            catch(ArgumentException)
            {
            }
            catch(IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (NotSupportedException)
            {
            }
        }
    }
}
