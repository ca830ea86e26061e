/*
 * A developer command on Ctrl+Shift+F11 that opens the main window's log viewer once the base step
 * has run and CanExecuteAlert allows it.
 */
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    public sealed class DeveloperNetworkLogger : DeveloperCommand
    {
        public DeveloperNetworkLogger()
        {
            Name = "Network logger";
            Description = "Network logger";
            Image = ImageService.GetBitmap("placeholder.bmp");
            // F11 here and F12 in the compilation logger keep the two developer viewers on
            // distinct key chords.
            ShortcutKeys = Keys.F11 | Keys.Shift | Keys.Control;
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }
            MainWindowView.MainWindow.ShowLogViewer();
        }
    }
}
