/*
 * Runs the compile step for the loaded project. After the base command checks and a
 * compile-permission check, it requires that no other forms are open and that no world in the
 * universe is in emergency. It then marks the configuration window as open and starts an upgrade
 * in a ConfigurationUpgradeDialog, showing that dialog modally only if validation passed.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Gui.Config;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Gui.Main;
using Teltetia.Gui.Dialogs;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Commands
{
    public class CompileProjectCommand : PagingExplorerCommand
    {
        // CompileProjectCommand
        public CompileProjectCommand()
        {
            Name = Resources.IdCompileConfiguration;
            ShortcutKeys = Keys.F6;
            Description = Resources.IdCompileConfigurationDesc;
            Category = Resources.IdCommandsNetwork;
            Image = ImageService.GetBitmap("Compile2_16.bmp");
        }


        // Enabled
        public override bool Enabled
        {
            // base.Enabled is not consulted here; the command is enabled whenever a universe is
            // loaded and no configuration window is flagged open.
            get { return Project.Universe != null && !DialogController.OpenConfigurationWindow; }
        }


        // Execute
        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert) return;

            if (!Project.HasCompilePermission)
            {
                MessageService.ShowError(Resources.IdCompilePermissionDenied);
                return;
            }

            // First close any open windows and check we can

            if (SendProjectConfigurationCommand.CheckOpenForms())
            {
                if (!EmergencyService.AreAnyWorldsInUniverseInEmergency())
                {
                    // The flag is set before the dialog exists, so Enabled turns false while the
                    // upgrade runs; nothing in this method clears it again.
                    DialogController.OpenConfigurationWindow = true;

                    var dlg = new ConfigurationUpgradeDialog(true);
                    dlg.BeginUpgrade();

                    if (dlg.IsValidationValid)
                    {
                        dlg.ShowDialog(MainWindowView.MainWindow);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.IdSystemInEmergencyCompileConfigWindowWarning, Resources.IdSystemIsInEmergency);
                }
            }
            else
                MessageBox.Show(Resources.IdCompileConfigWindowWarning, Resources.IdCloseAllWindows);
        }
    }
}
