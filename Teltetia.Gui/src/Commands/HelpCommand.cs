/*
 * Opens the help file from the application's startup folder, with the main window as owner, when
 * F1 is pressed. The command is always enabled, and it runs no base check before opening help.
 */
using System.Windows.Forms;
using System.Drawing;
using static Teltetia.Gui.Main.MainWindowView;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Implements Application command to display Help.
    /// </summary>
    public class HelpCommand : BaseCommand
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="Teltetia.Gui.Commands.HelpCommand"/>.
        /// </summary>
        public HelpCommand() : base()
        {
            Name        = Resource.Resources.IdHelp;
            Description = Resource.Resources.IdHelp;
            Category    = Resource.Resources.IdCommandsHelp;

            ShortcutKeys = Keys.F1;

            Image = Services.ImageService.GetBitmap("help.ico");
        }

        #endregion

        #region ICommand Members

        public override bool Enabled 
        {
            get { return true; }
        }
        
        public override void Execute()
        {
            // The path is built by plain concatenation, so a startup path of C:\App gives
            // C:\App\Teltetia.chm.
            Help.ShowHelp(MainWindow, Application.StartupPath + "\\Teltetia.chm"); 
        }

        #endregion  
    }
}
