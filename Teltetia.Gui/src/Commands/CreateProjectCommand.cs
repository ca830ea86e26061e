/*
 * Creates a new project from the NewProjectDialog after tearing down the current one: it clears
 * the clipboard, closes open windows and offers to save unsaved changes. Once the dialog is
 * accepted, it takes the network offline and makes sure the project directory exists. It then
 * records the .vop path in recent projects, calls Project.NewProject and copies the global
 * device-interrogation setting into the project. A directory or creation failure shows the
 * exception message and ends the command, and a creation failure also runs CloseProjectCommand. It
 * can finish by going online when the settings ask for it.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Gui;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Gui.Wizards;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Summary description for CreateProjectCommand.
    /// </summary>
    public class CreateProjectCommand : SecureCommand
    {
        /// <summary>
        /// Summary description for CreateProjectCommand.
        /// </summary>
        public CreateProjectCommand()
            : base()
        {
            Name = Resources.IdNewProject;
            Description = Resources.IdNewProjectDesc;
            Image = ImageService.GetBitmap("new.bmp");
            Category = Resources.IdCommandsFile;
            ShortcutKeys = Keys.N | Keys.Control;
        }

        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert) return;

            // clear the clipboard when a project is unloaded
            ClipboardManager.Clear();

            // Close the existing project first
            if (Project.Universe != null)
            {
                new CloseAllWindowsCommand().Execute();

                // If any form is still owned by the main window after CloseAllWindowsCommand, the
                // command stops here and the current project stays loaded.
                if (MainWindowView.MainWindow.OwnedForms.Length > 0)
                {
                    MessageBox.Show(Resources.IdCreateProjectWindowsOpenWarning, Resources.IdCloseAllWindows);
                    return;
                }

                // The save prompt appears only for a dirty project; answering no carries on to the
                // new-project dialog without saving.
                if (Project.IsDirty && MessageService.AskQuestion(string.Format(Resources.IdSaveProjectChanges, Path.GetFileName(Project.CurrentFileName)), Resources.IdSaveProject))
                {
                    SaveProjectCommand command = new SaveProjectCommand();
                    command.ExecuteForeground();
                }
            }

            NewProjectDialog newProject = new NewProjectDialog();
            if (newProject.ShowDialog() == DialogResult.OK)
            {
                // The network goes offline as soon as the dialog is accepted, before the directory
                // or project is created, so a later failure leaves it offline.
                NetworkService.Online = false;

                // Create project directory if it doesn't exist
                if (!Directory.Exists(newProject.ProjectPath))
                {
                    // Each of the four exception types caught here gets the same message: the
                    // failure text and the exception message separated by a blank line. The
                    // command then ends with no project created.
                    try
                    {
                        Directory.CreateDirectory(newProject.ProjectPath);
                    }
                    catch (ArgumentException exc)
                    {
                        MessageService.ShowInformation(string.Format("{0}\n\n{1}", Resources.IdFailedToCreateProject, exc.Message));
                        return;
                    }
                    catch (UnauthorizedAccessException exc)
                    {
                        MessageService.ShowInformation(string.Format("{0}\n\n{1}", Resources.IdFailedToCreateProject, exc.Message));
                        return;
                    }
                    catch (NotSupportedException exc)
                    {
                        MessageService.ShowInformation(string.Format("{0}\n\n{1}", Resources.IdFailedToCreateProject, exc.Message));
                        return;
                    }
                    catch (IOException exc)
                    {
                        MessageService.ShowInformation(string.Format("{0}\n\n{1}", Resources.IdFailedToCreateProject, exc.Message));
                        return;
                    }
                }

                // Combine project dir and universe name to make the file name.
                string projectPath = Path.Combine(newProject.ProjectPath, newProject.UniverseName + ".vop");

                // Add this in our list of recent projects
                SettingsService.ApplicationSettings.Environment.AddRecentProject(projectPath);
                // The path is stored in recent projects and the settings are saved before the
                // project is created, so the entry stays even if NewProject throws below.
                SettingsService.Save();

                // An empty MAC address is passed when no network interface was chosen in the
                // dialog.
                string mac = string.Empty;
                if (newProject.NetworkInterfaceInfo != null)
                {
                    mac = newProject.NetworkInterfaceInfo.MACAddress;
                }

                // Each handler reports the error, then runs CloseProjectCommand before returning,
                // so no creation failure reaches the interrogation-flag and go-online steps below.
                try
                {
                    // Create the project
                    Project.NewProject(AssemblyInfoService.VersionNumber, projectPath, newProject.UniverseName, newProject.WorldName, mac, SettingsService.ApplicationSettings.Environment.SkipInterrogation);
                }
                catch (UnauthorizedAccessException exc)
                {
                    MessageService.ShowInformation(string.Format("{0}\n\n{1}", Resources.IdFailedToCreateProject, exc.Message));
                    new CloseProjectCommand().Execute();
                    return;
                }
                catch (ArgumentException exc)
                {
                    MessageService.ShowInformation(string.Format("{0}\n\n{1}", Resources.IdFailedToCreateProject, exc.Message));
                    new CloseProjectCommand().Execute();
                    return;
                }
                catch (NotSupportedException exc)
                {
                    MessageService.ShowInformation(string.Format("{0}\n\n{1}", Resources.IdFailedToCreateProject, exc.Message));
                    new CloseProjectCommand().Execute();
                    return;
                }
                catch (IOException exc)
                {
                    MessageService.ShowInformation(string.Format("{0}\n\n{1}", Resources.IdFailedToCreateProject, exc.Message));
                    new CloseProjectCommand().Execute();
                    return;
                }

                // Set Skip By User Setting To Be Consistent w/ Global Setting
                Project.Universe.ProjectInfo.SkipDeviceInterrogation = SettingsService.ApplicationSettings.Environment.SkipInterrogation;
                // Settings are saved again after the project's interrogation flag has been set
                // from the global value.
                SettingsService.Save();

                // Go online
                if (SettingsService.ApplicationSettings.Environment.ProjectGoOnline &&
                    CommandCacheService.NetworkOnline.CanExecute)
                    CommandCacheService.NetworkOnline.Execute();
            }
        }
    }
}
