/*
 * Unlocks a forgotten system password. The command opens ResetSystemPasswordDialog over the main
 * window. On OK it converts the entered unlock code to bytes and sends it, with the dialog's
 * ConfigId, through NetworkSecurityService.
 */
using System.Drawing;
using System.Windows.Forms;

using Teltetia.BusinessLayer;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Network.Security;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class ResetSystemPasswordCommand : SecureCommand
    {
        public ResetSystemPasswordCommand()
        {
            Name = Resources.IdResetSystemPassword;
            Icon icon = Services.ImageService.GetIcon("security.ico");
            if (icon != null)
                Image = icon.ToBitmap();
            Category = Resources.IdCommandsSecurity;
        }

        public override bool Enabled
        {
            // Enabled only while online with security not yet verified, which is the opposite of
            // the change-password command, since that one needs verified security.
            get { return Project.Universe != null && NetworkService.Online == true && NetworkService.IsSecurityVerified == false; }
        }

        public override void Execute()
        {
            base.Execute();

            if (CanExecuteAlert == false)
                return;
            
            ResetSystemPasswordDialog resetSystemPasswordDialog = new ResetSystemPasswordDialog();
            DialogResult result = resetSystemPasswordDialog.ShowDialog(MainWindowView.MainWindow);
            if (result == DialogResult.OK)
            {
                NetworkSecurityService.SpecifySystemPasswordUnlock(SystemPasswordUnlock.ConvertSystemPasswordUnlockToBytes(resetSystemPasswordDialog.SystemUnlockCode), resetSystemPasswordDialog.ConfigId);
            }
        }
    }
}
