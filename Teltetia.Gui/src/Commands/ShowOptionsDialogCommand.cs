/*
 * Shows the settings dialog modally once the base command's checks pass, then closes and disposes
 * it. No write-access check is made, unlike the security commands that derive from
 * BaseSecurityCommand.
 */
using Teltetia.Gui.Services;
using Teltetia.Gui.Settings;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public sealed class ShowOptionsDialogCommand : SecureCommand
    {
        public ShowOptionsDialogCommand()
        {
            Name = Resources.IdOptions;
            Description = Resources.IdOptionsDesc;
            Category = Resources.IdCommandsTools;
            Image = ImageService.GetBitmap24x24("options_24.png");
        }

        public override void Execute()
        {
            base.Execute();
            if(!CanExecuteAlert) return;

            SettingsDialog dlg = new SettingsDialog();
            dlg.ShowDialog();
            dlg.Close();
            dlg.Dispose();
        }
    }
}
