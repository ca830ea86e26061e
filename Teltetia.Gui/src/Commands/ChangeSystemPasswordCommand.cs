/*
 * Lets the user replace the system password. The command is enabled only while a universe is
 * loaded and security is verified. It shows ChangeSystemPasswordDialog and, when that dialog
 * closes with OK and has edits, it sends the new password to the config server and then flags a
 * configuration change.
 */
using System.Drawing;
using System.Windows.Forms;

using Teltetia.BusinessLayer;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class ChangeSystemPasswordCommand : SecureCommand
    {
        public ChangeSystemPasswordCommand()
        {
            Name = Resources.IdChangeSystemPassword;
            Icon icon = ImageService.GetIcon("security.ico");
            if (icon != null)
                Image = icon.ToBitmap();
            Category = Resources.IdCommandsSecurity;
        }

        public override bool Enabled
        {
            get { return Project.Universe != null && NetworkService.IsSecurityVerified; }
        }

        public override void Execute()
        {
            base.Execute();

            if (CanExecuteAlert == false)
                return;

            ChangeSystemPasswordDialog changeSystemPasswordDialog = new ChangeSystemPasswordDialog();
            // If a system password has already been entered on the network side, the dialog opens
            // with the 'use system password' option preselected.
            if (NetworkService.SystemPasswordEntered)
            {
                changeSystemPasswordDialog.SystemPasswordEntryControl.UseSystemPasswordRadioButton.Checked = true;
            }
            // Both conditions are required, so cancelling or pressing OK without edits sends
            // nothing. The password is sent before ConfigChangeMade is called.
            if (changeSystemPasswordDialog.ShowDialog() == DialogResult.OK && changeSystemPasswordDialog.IsDirty)
            {
                ConfigServerService.SpecifySystemPassword(changeSystemPasswordDialog.SystemPassword);
                ConfigServerService.ConfigChangeMade();
            }
        }
    }
}
