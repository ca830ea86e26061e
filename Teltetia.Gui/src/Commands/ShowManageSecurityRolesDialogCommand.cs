/*
 * Shows the role management view as a modal dialog, but only to a logged-in user whose name
 * matches the IdAdmin resource, compared without regard to case. Every other user sees an
 * unauthorised-access error, as does any user who lacks write access.
 */
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Commands
{
    public class ShowManageSecurityRolesDialogCommand : BaseSecurityCommand
    {
        public ShowManageSecurityRolesDialogCommand()
        {
            Name = Resources.IdManageRoles;
            Description = Resources.IdManageRolesDesc;
            Category = Resources.IdCommandsSecurity;
            Image = ImageService.GetBitmap("users.bmp");
        }

        public override void Execute()
        {
            if (!CanAccessFile()) return;

            base.Execute();
            if (!CanExecuteAlert) return;

            if (CommandCacheService.ApplicationLogin.LoginSuccessfull && 
                SecurityService.CurrentUser.UserName.Equals(Resources.IdAdmin, System.StringComparison.OrdinalIgnoreCase))
            {
                RoleView roleView = new RoleView();
                // Roles are loaded before ShowDialog so that the view opens with its list already
                // filled.
                roleView.LoadRoles();
                roleView.ShowDialog();
                roleView.Close();
            }
            else
            {
                MessageService.ShowError(Resources.IdUnauthorisedAccess);
            }
        }
    }
}
