/*
 * Opens the about dialog modally over the main window and releases it once the user dismisses it;
 * the command is always enabled.
 */
using Teltetia.Gui.Main;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Create an application window that will display verison number of Paging Creator
    /// </summary>
    public class AboutCommand : BaseCommand
    {
        public AboutCommand()
        {
            Name = Resources.IdAboutPagingCreator;
            Description = Resources.IdAboutPagingCreator;
            Category = Resources.IdCommandsHelp;
        }

        public override bool Enabled
        {
            get { return true; }
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes, so Close and Dispose run only afterwards and
        /// release the form's resources.
        /// </summary>
        public override void Execute()
        {
            var dialogForm = new AboutForm();
            dialogForm.ShowDialog(MainWindowView.MainWindow);
            dialogForm.Close();
            dialogForm.Dispose();
        }
    }
}
