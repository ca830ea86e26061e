/*
 * A developer command on Ctrl+Shift+F12 that opens the compiler log viewer in the main window,
 * after the base command step and a CanExecuteAlert check.
 */
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    public sealed class DeveloperCompilationLogger : DeveloperCommand
    {
        public DeveloperCompilationLogger()
        {
            Name = "Compilation logger";
            Description = "Compilation logger";
            Image = ImageService.GetBitmap("placeholder.bmp");
            ShortcutKeys = Keys.F12 | Keys.Shift | Keys.Control;
        }

        public override void Execute()
        {
            base.Execute();

            // A false CanExecuteAlert leaves the viewer closed.
            if (!CanExecuteAlert)
            {
                return;
            }
            MainWindowView.MainWindow.ShowCompilerLogViewer();
        }
    }
}
