/*
 * Closes every form owned by the main window, and does nothing when no main window is set.
 */
using System.Windows.Forms;
using Teltetia.Gui.Main;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class CloseAllWindowsCommand : BaseCommand
    {
        public CloseAllWindowsCommand()
        {
            Name = Resources.IdCloseAll;
            Description = Resources.IdCloseAllDesc;
        }

        #region Command Members

        public override void Execute()
        {
            // This guard keeps the command a no-op when MainWindowView.MainWindow is null.
            if(MainWindowView.MainWindow != null)
            {
                foreach(Form childWindow in MainWindowView.MainWindow.OwnedForms)
                {
                    childWindow.Close();
                }       
            }
        }
        #endregion
    }
}
