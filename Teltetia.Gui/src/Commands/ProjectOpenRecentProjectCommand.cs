/*
 * Opens one entry of the recent-projects menu. An existing file goes to OpenProjectCommand, while
 * a missing one can be removed from the list after asking the user; the menu is refreshed
 * afterwards in both cases.
 */
using System.IO;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Summary description for ProjectOpenRecentProjectCommand.
    /// </summary>
    public class ProjectOpenRecentProjectCommand : BaseCommand
    { 
        // mRecentFile storage
        private string mRecentFile = string.Empty;

        public ProjectOpenRecentProjectCommand() 
        {
            Name = Resources.IdRecentFiles;
            Description = Resources.IdRecentFilesDesc;
            Category = Resources.IdCommandsFile;
        }

        public ProjectOpenRecentProjectCommand( string recentFile ) : this()
        {
            // With the parameterless constructor the path stays empty, which fails File.Exists and
            // leads to the removal prompt.
            mRecentFile = recentFile;
        }
        public override void Execute() 
        {
            if (File.Exists(mRecentFile))
            {
                OpenProjectCommand command = new OpenProjectCommand();
                command.Execute(mRecentFile);
            }
            else if (MessageService.AskQuestion(string.Format(Resources.IdProjectRemoveRecent, mRecentFile), Resources.IdRecentProjects))
            {
                SettingsService.ApplicationSettings.Environment.RecentProjects.Remove(mRecentFile);
            }
            // 0.9.36.1i cull if non-existent
            MainWindowView.MainWindow.RefreshRecentMenuCommands();
        }
    }
}
