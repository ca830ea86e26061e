using System.Drawing;
using System.Windows.Forms;
using Teltetia.Gui.Logging;
using static Teltetia.Gui.Main.MainWindowView;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Menu command that shows the LogViewerDialog.
    /// </summary>
    public class ShowLogViewerCommand : SecureCommand
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ShowLogViewerCommand() : base()
        {
            Name = Resource.Resources.IdLogViewer;
            Description = Resource.Resources.IdLogViewerDesc;
            Category = Resource.Resources.IdCommandsNetwork;
            Image = Services.ImageService.GetBitmap("LogViewer_16.png");

            ShortcutKeys = Keys.L | Keys.Control;
        }

        #endregion

        #region BaseCommand Overrides

        /// <summary>
        /// Returns true if the command has been enabled.
        /// </summary>
        public override bool Enabled
        {
            get 
            {
                // The viewer is only offered while a project universe is loaded.
                return (Project.Universe != null);
            }
        }

        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert)
                return;
        
            // Only one log viewer is kept per main window; a second request reuses the open one.
            LogViewer logViewer = IsLogViewerOpen();
            if (logViewer == null)
            {
                logViewer = new LogViewer();
                // Showing it with the main window as owner is what lets IsLogViewerOpen find it
                // through OwnedForms.
                logViewer.Show(MainWindow);
            }
            else
            {
                logViewer.BringToFront();
            }            
        }
        #endregion

        /// <summary>
        /// Determines if a LogViewer window is already open.
        /// </summary>
        /// <returns>Returns the instance of the LogViewer form that is open.</returns>
        private LogViewer IsLogViewerOpen()
        {
            // Returns null when no owned form is a LogViewer; only the first match is returned.
            LogViewer logViewer = null;

            foreach (Form f in MainWindow.OwnedForms)
            {
                if (f is LogViewer)
                {
                    logViewer = f as LogViewer;
                    break;
                }
            }

            return logViewer;
        }

    }
}
